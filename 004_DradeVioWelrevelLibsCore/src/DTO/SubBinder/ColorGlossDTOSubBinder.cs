/*
 * Resolves serialized ColorGlossDTO names to ColorGlossDTO_V1 or ColorGlossDTO_V2 for the assembly
 * that defines IColorGlossDTO. TryBindToType narrows the full name to a bare type name and rejects
 * anything that does not start with BaseTypeName. It then checks the two versions in order,
 * returning false with t null when neither matches.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorGlossDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorGlossDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // The assembly name must equal the cached short name exactly, or no binding happens.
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
                // A name with no dots, such as "ColorGlossDTO_V2", is kept whole, since Split
                // returns the input as its only element.
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // StartsWith(string) compares using the current culture, unlike the ordinal equality
            // tests that follow.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"ColorGlossDTO_V1")
            {
                t = typeof(ColorGlossDTO_V1);
                return true;
            }

            if (typeName == @"ColorGlossDTO_V2")
            {
                t = typeof(ColorGlossDTO_V2);
                return true;
            }

            t = default;
            return false;
        }
        public ColorGlossDTOSubBinder()
        {
            // Only the Name part of the AssemblyName is kept, so version and public key play no
            // part in matching.
            _assemblyName = typeof(IColorGlossDTO).Assembly.GetName().Name;
        }
    }
}
