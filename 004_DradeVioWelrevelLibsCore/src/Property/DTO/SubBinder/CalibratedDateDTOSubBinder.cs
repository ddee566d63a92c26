/*
 * Binds Device-assembly type names beginning with CalibratedDateDTO to CalibratedDateDTO_V1; names
 * from other assemblies or with other prefixes return false and a null t.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class CalibratedDateDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "CalibratedDateDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // If the assembly matches but typeFullName is null, the Contains call below throws.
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
            // The test is case-sensitive and checks only the prefix.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(CalibratedDateDTO_V1);
            return true;
        }
    }
}
