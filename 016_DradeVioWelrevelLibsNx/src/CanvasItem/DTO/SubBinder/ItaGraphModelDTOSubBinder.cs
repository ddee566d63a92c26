/*
 * Binds stored ItaGraphModelDTO type names from the binder's own assembly to V1. Other assemblies,
 * or reduced names without the prefix, return false with a null type.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class ItaGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(ItaGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "ItaGraphModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // The stored name must equal the simple assembly name exactly. A full display name
            // with version and culture text returns false.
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
                case "ItaGraphModelDTO_V1": t = typeof(ItaGraphModelDTO_V1); break;
                // Any prefixed suffix, such as ItaGraphModelDTO_V2, resolves to V1.
                default: t = typeof(ItaGraphModelDTO_V1); break;
            }
            return true;
        }
    }
}
