/*
 * Maps serialized type names onto WavelengthDTO_V1 when the assembly name equals this binder's own
 * and the simple type name has the WavelengthDTO prefix.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class WavelengthDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "WavelengthDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) return false;

            var typeFullNameSpl = typeFullName;
            if (typeFullNameSpl.Contains("+"))
            {
                typeFullNameSpl = typeFullNameSpl.Split('+')[1];
            }
            else
            {
                // Without a plus the last dot segment is used, e.g. "Ns.Core.WavelengthDTO_V4"
                // becomes "WavelengthDTO_V4"; a null typeFullName throws at Contains before
                // reaching here.
                typeFullNameSpl = typeFullNameSpl.Split('.').Last();
            }

            if (!typeFullNameSpl.StartsWith(BaseTypeName)) return false;

            t = typeof(WavelengthDTO_V1);
            return true;
        }

        public WavelengthDTOSubBinder()
        {
            // Cached once, and TryBindToType compares against it on every call.
            _assemblyName = typeof(WavelengthDTOSubBinder).Assembly.GetName().Name;
        }
    }
}
