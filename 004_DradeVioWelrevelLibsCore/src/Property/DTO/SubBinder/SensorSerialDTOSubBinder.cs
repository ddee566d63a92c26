/*
 * Maps serialized SensorSerialDTO type names from the Device assembly onto SensorSerialDTO_V1.
 * Each name is reduced to the segment after the first '+' or the last '.', then given a
 * case-sensitive prefix test.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class SensorSerialDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "SensorSerialDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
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
            // For example, "SensorSerialDTO_V2" passes and binds to V1, while other prefixes leave
            // t null.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(SensorSerialDTO_V1);
            return true;
        }
    }
}
