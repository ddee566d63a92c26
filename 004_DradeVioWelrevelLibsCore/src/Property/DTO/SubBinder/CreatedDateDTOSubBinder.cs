/*
 * Binds Device-assembly names of CreatedDateDTO types, with any version suffix, to
 * CreatedDateDTO_V1; the out parameter is null whenever false is returned.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class CreatedDateDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "CreatedDateDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // The assembly name is compared with ordinal equality against the fixed Device
            // assembly name.
            if (assemblyName != _assemblyName)
                return false;
            var name = typeFullName;
            if (name.Contains('+'))
            {
                name = name.Split('+')[1];
            }
            else
            {
                name = name.Split('.').Last();
            }
            // For example, "CreatedDateDTO_V2" passes and binds to V1, while "CreatedDTO" returns
            // false.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(CreatedDateDTO_V1);
            return true;
        }
    }
}
