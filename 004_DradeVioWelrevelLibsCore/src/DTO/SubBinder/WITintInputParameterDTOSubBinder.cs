/*
 * Binds any type name from this binder's own assembly whose simple name starts with
 * WITintInputParameterDTO to WITintInputParameterDTO_V1, and returns false otherwise with t left
 * null.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class WITintInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "WITintInputParameterDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Ordinal check against the cached simple assembly name, so version and culture play
            // no part.
            if (assemblyName != _assemblyName) return false;

            var typeFullNameSpl = typeFullName;
            if (typeFullNameSpl.Contains("+"))
            {
                typeFullNameSpl = typeFullNameSpl.Split('+')[1];
            }
            else
            {
                typeFullNameSpl = typeFullNameSpl.Split('.').Last();
            }

            // "WIInputParameterDTO_V1" fails here because its third letter differs, so the two
            // input-parameter binders never claim the same name.
            if (!typeFullNameSpl.StartsWith(BaseTypeName)) return false;

            t = typeof(WITintInputParameterDTO_V1);
            return true;
        }

        public WITintInputParameterDTOSubBinder()
        {
            _assemblyName = typeof(WITintInputParameterDTOSubBinder).Assembly.GetName().Name;
        }
    }
}
