/*
 * Converts a stored HunterLabGraphModelDTO type name into one of four version classes. Matching
 * needs the binder's assembly name and the BaseTypeName prefix on the reduced name. After that,
 * the switch picks V1 to V3 exactly, or V4 otherwise.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class HunterLabGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(HunterLabGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "HunterLabGraphModelDTO"; } }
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
                typeName = typeName.Split('.').Last();
            }

            // DeltaHunterLabGraphModelDTO_V1 does not start with this prefix, so it is rejected
            // here and is matched by DeltaHunterLabGraphModelDTOSubBinder instead.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "HunterLabGraphModelDTO_V1": t = typeof(HunterLabGraphModelDTO_V1); break;
                case "HunterLabGraphModelDTO_V2": t = typeof(HunterLabGraphModelDTO_V2); break;
                case "HunterLabGraphModelDTO_V3": t = typeof(HunterLabGraphModelDTO_V3); break;
                // Any unlisted prefixed name, for example HunterLabGraphModelDTO_V5, becomes V4.
                default: t = typeof(HunterLabGraphModelDTO_V4); break;
            }
            return true;
        }
    }
}
