/*
 * Maps Device-assembly type names beginning with DeviceManufactureDTO onto
 * DeviceManufactureDTO_V1; names from other assemblies or with other prefixes leave t null and
 * return false.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class DeviceManufactureDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "DeviceManufactureDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // If the assembly matches and typeFullName is null, the Contains call below throws.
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
            // "DeviceManufactureDTO_V2" passes and binds to V1.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(DeviceManufactureDTO_V1);
            return true;
        }
    }
}
