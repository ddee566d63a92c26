/*
 * Maps serialized ColorHazeDTO names to their V1 or V2 classes when the assembly name equals the
 * short name of the assembly that defines IColorHazeDTO. Unknown versions, other type families and
 * other assemblies all return false with t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorHazeDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorHazeDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Set first so that the early false returns need no assignment of their own.
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // "ColorHazeDTO_V3" passes the prefix test but matches neither branch, so it reaches
            // the final false.
            if (typeName == @"ColorHazeDTO_V1")
            {
                t = typeof(ColorHazeDTO_V1);
                return true;
            }

            if (typeName == @"ColorHazeDTO_V2")
            {
                t = typeof(ColorHazeDTO_V2);
                return true;
            }

            t = default;
            return false;
        }
        public ColorHazeDTOSubBinder()
        {
            // Computed once per instance; each TryBindToType call reads this cached value.
            _assemblyName = typeof(IColorHazeDTO).Assembly.GetName().Name;
        }
    }
}
