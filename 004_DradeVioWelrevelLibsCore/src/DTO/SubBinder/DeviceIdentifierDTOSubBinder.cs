/*
 * Maps "DeviceIdentifierDTO_V1", under the short name of the assembly that defines
 * IDeviceIdentifilerDTO, to the DeviceIdentifierDTO_V1 type. TryBindToType checks the assembly,
 * extracts the bare type name, screens it by BaseTypeName and compares it with the single known
 * version. Every other input returns false with t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DeviceIdentifierDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DeviceIdentifierDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // A null assemblyName is unequal to the cached name and returns false.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            // Without a '+', the last dot segment is used:
            // "DradeVio.Welrevel.Libs.Core.DTO.DeviceIdentifierDTO_V1" gives
            // "DeviceIdentifierDTO_V1".
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // A name outside this family, or an empty segment, stops here.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"DeviceIdentifierDTO_V1")
            {
                t = typeof(DeviceIdentifierDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public DeviceIdentifierDTOSubBinder()
        {
            // The short name of the assembly that holds this interface is the only one
            // TryBindToType accepts.
            _assemblyName = typeof(IDeviceIdentifilerDTO).Assembly.GetName().Name;
        }
    }
}
