/*
 * Converts a stored MeasurementTypeSettingDTO type name into the V1 class. The type part is
 * reduced to the segment after the first plus, or to the last dotted segment, and must begin with
 * BaseTypeName.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class MeasurementTypeSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(MeasurementTypeSettingDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "MeasurementTypeSettingDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Only the Welrevel assembly name is accepted. Any other returns false and t stays null.
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                // For Ns.Outer+MeasurementTypeSettingDTO_V1 the result is
                // MeasurementTypeSettingDTO_V1. Text after a second plus is dropped.
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "MeasurementTypeSettingDTO_V1": t = typeof(MeasurementTypeSettingDTO_V1); break;
                // Any other prefixed name also resolves to V1, so every accepted name returns true
                // with that class.
                default: t = typeof(MeasurementTypeSettingDTO_V1); break;
            }
            return true;
        }
    }
}
