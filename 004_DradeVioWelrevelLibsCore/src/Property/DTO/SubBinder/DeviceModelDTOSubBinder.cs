/*
 * Binds serialized DeviceModelDTO type names from the Device assembly to DeviceModelDTO_V1 after
 * reducing each name to its short form and checking its prefix.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class DeviceModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "DeviceModelDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;
            var name = typeFullName;
            if (name.Contains('+'))
            {
                // Splitting on '+' keeps segment one, so "Ns.A+B+C" yields "B".
                name = name.Split('+')[1];
            }
            else
            {
                name = name.Split('.').Last();
            }
            // For example, "DeviceModelDTO_V2" passes and "DeviceClassDTO_V1" fails.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(DeviceModelDTO_V1);
            return true;
        }
    }
}
