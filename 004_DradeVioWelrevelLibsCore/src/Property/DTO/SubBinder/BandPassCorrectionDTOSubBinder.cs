/*
 * Turns a serialized assembly name and full type name into the BandPassCorrectionDTO_V1 type when
 * the assembly is the Device one and the short name starts with BandPassCorrectionDTO.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class BandPassCorrectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "BandPassCorrectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // A mismatched assembly returns before typeFullName is read, so t stays null.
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
            // For example, "BandPassCorrectionDTO_V2" passes and "BandPassDTO" fails.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(BandPassCorrectionDTO_V1);
            return true;
        }
    }
}
