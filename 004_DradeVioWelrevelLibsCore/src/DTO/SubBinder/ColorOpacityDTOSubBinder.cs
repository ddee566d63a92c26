/*
 * Binds serialized ColorOpacityDTO names to the V1 or V2 class when they come from the assembly
 * that defines IColorOpacityDTO. The constructor stores that assembly's short name. TryBindToType
 * checks it, then reduces the type name and filters it by prefix before the exact version tests. A
 * mismatch at any stage returns false with t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorOpacityDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorOpacityDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // Exact ordinal match against the cached short assembly name.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // If typeFullName ends with a '+', index 1 is an empty string, which then fails
                // the prefix test.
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

            if (typeName == @"ColorOpacityDTO_V1")
            {
                t = typeof(ColorOpacityDTO_V1);
                return true;
            }

            // Versions are tested in order; the first exact match sets t and returns true.
            if (typeName == @"ColorOpacityDTO_V2")
            {
                t = typeof(ColorOpacityDTO_V2);
                return true;
            }

            t = default;
            return false;
        }
        public ColorOpacityDTOSubBinder()
        {
            // The cached name is the bare assembly name, with no version or culture text.
            _assemblyName = typeof(IColorOpacityDTO).Assembly.GetName().Name;
        }
    }
}
