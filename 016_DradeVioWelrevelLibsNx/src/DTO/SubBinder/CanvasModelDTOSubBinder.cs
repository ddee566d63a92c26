/*
 * Maps a stored type name to one of the canvas model DTO classes, but only when the assembly name
 * matches exactly. The short name is the part after the first '+' for nested names, or else the
 * last dot-separated part. It must start with CanvasModelDTO_V. V1 to V3 then map to their own
 * classes, and any other suffix maps to CanvasModelDTO_V4.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.DTO.SubBinder
{
    public class CanvasModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName 
        {
            get { return "CanvasModelDTO_V"; }
        }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        { 
            t = null;

            if(assemblyName != _assemblyName)
            {
                return false;
            }

            var tName = typeFullName;

            if (tName.Contains('+'))
            {
                tName = tName.Split('+')[1];
            }
            else
            {
                tName = tName.Split('.').Last();
            }

            if (!tName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if(tName == "CanvasModelDTO_V1")
            {
                t = typeof(CanvasModelDTO_V1);
                return true;
            }
            if (tName == "CanvasModelDTO_V2")
            {
                t = typeof(CanvasModelDTO_V2);
                return true;
            }
            if (tName == "CanvasModelDTO_V3")
            {
                t = typeof(CanvasModelDTO_V3);
                return true;
            }
            // Fallback: for example, CanvasModelDTO_V7 or a bare CanvasModelDTO_V lands here and
            // binds to V4.
            t = typeof(CanvasModelDTO_V4);
            return true;
        }
           
        public CanvasModelDTOSubBinder()
        {
            _assemblyName = "DradeVio.Welrevel.Libs.Nx";
        }
    }
}
