/*
 * Maps any type name from the Device assembly whose last name segment begins with
 * AnnualCalibrationIDDTO onto AnnualCalibrationIDDTO_V1; every other name leaves t null and
 * returns false.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class AnnualCalibrationIDDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "AnnualCalibrationIDDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;
            var name = typeFullName;
            if (name.Contains('+'))
            {
                // Only the part after the first '+' is kept, so "Ns.A+B+C" yields "B", not "C".
                name = name.Split('+')[1];
            }
            else
            {
                name = name.Split('.').Last();
            }
            // This is a prefix match, so "AnnualCalibrationIDDTO_V3" passes.
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(AnnualCalibrationIDDTO_V1);
            return true;
        }
    }
}
