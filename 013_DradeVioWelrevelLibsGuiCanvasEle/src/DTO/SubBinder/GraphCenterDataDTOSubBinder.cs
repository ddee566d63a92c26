/*
 * Resolves a serialized assembly and type name to GraphCenterDataDTO_V1 when the assembly matches
 * the name fixed in the constructor and the bare type name starts with "GraphCenterData"; any
 * other input returns false with a null type.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO.SubBinder
{
    public class GraphCenterDataDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName
        {
            get { return "GraphCenterData"; }
        }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var pureTypeName = typeFullName;
            // "Outer+Inner" keeps the segment right after the first '+'; otherwise
            // "A.B.GraphCenterData" keeps its last dot segment, "GraphCenterData".
            if (typeFullName.Contains('+'))
            {
                pureTypeName = typeFullName.Split('+')[1];
            }
            else
            {
                pureTypeName = typeFullName.Split('.').Last();
            }
            if (!pureTypeName.StartsWith(BaseTypeName)) { return false; }

            if (pureTypeName == "GraphCenterData") { t = typeof(GraphCenterDataDTO_V1); return true; }

            // Prefixed names such as "GraphCenterDataX" bind to the same V1 type.
            t = typeof(GraphCenterDataDTO_V1);
            return true;
        }

        public GraphCenterDataDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
