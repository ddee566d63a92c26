/*
 * Maps a stored LabGraphModelDTO type name to one of four version classes. The name is reduced to
 * its nested or last dotted segment and must start with BaseTypeName. The switch then picks V1 to
 * V3 exactly, or V4 for anything else.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class LabGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(LabGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "LabGraphModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Any assembly other than Welrevel's returns false so that t stays null.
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

            // DeltaLabGraphModelDTO_V2 does not start with LabGraphModelDTO, so it returns false
            // here and is left to DeltaLabGraphModelDTOSubBinder.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "LabGraphModelDTO_V1": t = typeof(LabGraphModelDTO_V1); break;
                case "LabGraphModelDTO_V2": t = typeof(LabGraphModelDTO_V2); break;
                case "LabGraphModelDTO_V3": t = typeof(LabGraphModelDTO_V3); break;
                // Unlisted prefixed names, including a bare LabGraphModelDTO, resolve to V4.
                default: t = typeof(LabGraphModelDTO_V4); break;
            }
            return true;
        }
    }
}
