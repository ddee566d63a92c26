/*
 * Turns a stored InformationDisplayItemSettingDTO type name into the V1 class when it comes from
 * this binder's assembly. The type part is reduced to its nested or last dotted segment,
 * prefix-checked, and then switched.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class InformationDisplayItemSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(InformationDisplayItemSettingDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "InformationDisplayItemSettingDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // Ns.Items.InformationDisplayItemSettingDTO_V1 splits on dots and keeps
                // InformationDisplayItemSettingDTO_V1.
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "InformationDisplayItemSettingDTO_V1": t = typeof(InformationDisplayItemSettingDTO_V1); break;
                // Any other prefixed name also gives V1, so a matching name always returns true.
                default: t = typeof(InformationDisplayItemSettingDTO_V1); break;
            }
            return true;
        }
    }
}
