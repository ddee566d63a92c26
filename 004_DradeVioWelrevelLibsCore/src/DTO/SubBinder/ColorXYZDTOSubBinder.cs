/*
 * Resolves ColorXYZDTO names from the assembly that defines IColorXYZDTO to one of three version
 * types, ColorXYZDTO_V1 to V3. The shared flow is: exact assembly check, reduce to a bare name,
 * prefix filter on BaseTypeName, then exact version match. Any failure returns false with t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorXYZDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorXYZDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // The != operator on strings compares ordinally, so the case must match exactly.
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
                // An empty typeFullName yields an empty last segment here, which the prefix test
                // then rejects.
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // For "DradeVio.Welrevel.Libs.Core.DTO.ColorXYZDTO_V2", the bare name "ColorXYZDTO_V2"
            // skips this branch and matches the next one.
            if (typeName == @"ColorXYZDTO_V1")
            {
                t = typeof(ColorXYZDTO_V1);
                return true;
            }

            if (typeName == @"ColorXYZDTO_V2")
            {
                t = typeof(ColorXYZDTO_V2);
                return true;
            }

            if (typeName == @"ColorXYZDTO_V3")
            {
                t = typeof(ColorXYZDTO_V3);
                return true;
            }

            t = default;
            return false;
        }
        public ColorXYZDTOSubBinder()
        {
            _assemblyName = typeof(IColorXYZDTO).Assembly.GetName().Name;
        }
    }
}
