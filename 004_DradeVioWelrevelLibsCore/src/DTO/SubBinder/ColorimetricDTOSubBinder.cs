/*
 * Resolves ColorimetricDTO names from the assembly that defines IColorimetricDTO to the V1, V2 or
 * V3 class. TryBindToType first compares the assembly name, then extracts the bare type name and
 * screens it by prefix. After that it tries the three exact names in turn, and returns false with
 * t null when none fits.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorimetricDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorimetricDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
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

            // "ColorimetricCollectionDTO_V1" fails this prefix test, since it differs from
            // "ColorimetricDTO" at the thirteenth character.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // Exact case-sensitive equality, so a suffix such as "_v1" in lower case does not
            // match.
            if (typeName == @"ColorimetricDTO_V1")
            {
                t = typeof(ColorimetricDTO_V1);
                return true;
            }

            if (typeName == @"ColorimetricDTO_V2")
            {
                t = typeof(ColorimetricDTO_V2);
                return true;
            }

            if (typeName == @"ColorimetricDTO_V3")
            {
                t = typeof(ColorimetricDTO_V3);
                return true;
            }

            t = default;
            return false;
        }
        public ColorimetricDTOSubBinder()
        {
            // The name comes from the assembly that holds the interface, and incoming names must
            // equal it.
            _assemblyName = typeof(IColorimetricDTO).Assembly.GetName().Name;
        }
    }
}
