/*
 * Binds the serialized name "ColorBankCollectionDTO_V1" to its type when it arrives under the
 * short name of the assembly that defines IColorBankCollectionDTO. Other names and other
 * assemblies return false and leave t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorBankCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorBankCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // A null assemblyName is unequal to the cached name, so it returns false here.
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

            // "ColorBankDTO_V1" fails this prefix test, because it differs from
            // "ColorBankCollectionDTO" at the tenth character.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"ColorBankCollectionDTO_V1")
            {
                t = typeof(ColorBankCollectionDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public ColorBankCollectionDTOSubBinder()
        {
            _assemblyName = typeof(IColorBankCollectionDTO).Assembly.GetName().Name;
        }
    }
}
