/*
 * Binds serialized type names from the Device assembly whose short name starts with
 * AnnualCalibrationDateDTO to AnnualCalibrationDateDTO_V1. For anything else it returns false and
 * leaves t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.Property.DTO.SubBinder
{
    public class AnnualCalibrationDateDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = "DradeVio.Welrevel.Libs.Core.Device";

        public string BaseTypeName => "AnnualCalibrationDateDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Ordinal string equality, so different casing or any appended version text makes this
            // fail.
            if (assemblyName != _assemblyName)
                return false;
            var name = typeFullName;
            if (name.Contains('+'))
            {
                // For a nested name such as "Ns.Outer+AnnualCalibrationDateDTO_V2", this keeps
                // "AnnualCalibrationDateDTO_V2".
                name = name.Split('+')[1];
            }
            else
            {
                name = name.Split('.').Last();
            }
            if (!name.StartsWith(BaseTypeName))
                return false;
            t = typeof(AnnualCalibrationDateDTO_V1);
            return true;
        }
    }
}
