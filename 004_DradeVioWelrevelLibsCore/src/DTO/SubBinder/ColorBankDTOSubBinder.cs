/*
 * Resolves "ColorBankDTO_V1", when it comes under the short name of the assembly that defines
 * IColorBankDTO, to the ColorBankDTO_V1 type, and yields false for every other input. The name it
 * compares against is cached once, by the constructor.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorBankDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorBankDTO";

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
                // Only the segment right after the first '+' is kept: for "A+B+C" that is "B", so
                // a type nested two levels deep is matched by its middle name.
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

            if (typeName == @"ColorBankDTO_V1")
            {
                t = typeof(ColorBankDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public ColorBankDTOSubBinder()
        {
            _assemblyName = typeof(IColorBankDTO).Assembly.GetName().Name;
        }
    }
}
