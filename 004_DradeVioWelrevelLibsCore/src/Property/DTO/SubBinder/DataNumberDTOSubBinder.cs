/*
 * Maps Device-assembly type names whose short name begins with DataNumberDTO to DataNumberDTO_V1,
 * returning false and a null t for other assemblies or prefixes.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class DataNumberDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "DataNumberDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // The assembly must match exactly before any name parsing is done.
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
            if (!name.StartsWith(BaseTypeName))
                return false;
            // All matching versions share this one target.
            t = typeof(DataNumberDTO_V1);
            return true;
        }
    }
}
