/*
 * Resolves a serialized type name to WIInputParameterDTO_V1 whenever it comes from the assembly
 * holding this binder and its simple name begins with WIInputParameterDTO, so every suffix maps to
 * that one class.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class WIInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "WIInputParameterDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) return false;

            var typeFullNameSpl = typeFullName;
            if (typeFullNameSpl.Contains("+"))
            {
                // Nested names keep the segment after the first plus, e.g.
                // "Ns.Outer+WIInputParameterDTO_V2" gives "WIInputParameterDTO_V2", which passes
                // the prefix test.
                typeFullNameSpl = typeFullNameSpl.Split('+')[1];
            }
            else
            {
                typeFullNameSpl = typeFullNameSpl.Split('.').Last();
            }

            if (!typeFullNameSpl.StartsWith(BaseTypeName)) return false;

            t = typeof(WIInputParameterDTO_V1);
            return true;
        }

        public WIInputParameterDTOSubBinder()
        {
            _assemblyName = typeof(WIInputParameterDTOSubBinder).Assembly.GetName().Name;
        }
    }
}
