/*
 * Resolves stored AutoAverageTimesDTO type names from the Device assembly to the single
 * AutoAverageTimesDTO_V1 class, whatever suffix follows the base name.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class AutoAverageTimesDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "AutoAverageTimesDTO";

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
                // A plain name such as "Ns.AutoAverageTimesDTO_V2" splits on '.' and keeps
                // "AutoAverageTimesDTO_V2".
                name = name.Split('.').Last();
            }
            if (!name.StartsWith(BaseTypeName))
                return false;
            // Every accepted name, whatever its suffix, lands on the V1 class.
            t = typeof(AutoAverageTimesDTO_V1);
            return true;
        }
    }
}
