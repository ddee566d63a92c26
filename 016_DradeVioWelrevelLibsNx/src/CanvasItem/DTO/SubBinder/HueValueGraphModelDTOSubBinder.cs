/*
 * Binds stored HueValueGraphModelDTO type names from the binder's own assembly to the single V1
 * class. It returns false for other assemblies or for names lacking the BaseTypeName prefix.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class HueValueGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(HueValueGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "HueValueGraphModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // The equality test is exact, so a full display name carrying version or culture text
            // returns false.
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "HueValueGraphModelDTO_V1": t = typeof(HueValueGraphModelDTO_V1); break;
                // Every prefixed name, versioned or not, resolves to V1, so the switch has one
                // outcome.
                default: t = typeof(HueValueGraphModelDTO_V1); break;
            }
            return true;
        }
    }
}
