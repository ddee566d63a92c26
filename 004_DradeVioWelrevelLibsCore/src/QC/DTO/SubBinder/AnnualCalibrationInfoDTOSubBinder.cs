using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the AnnualCalibrationInfoDTO.
    /// </summary>
    public class AnnualCalibrationInfoDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "AnnualCalibrationInfoDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Every false return leaves the out value null.
            t = null;

            // Ordinal, exact comparison, so a name with version or culture parts is rejected.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Nested names keep the segment after the first '+'; other names keep the text after
            // the last '.'. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Filters out other records before the version checks.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(AnnualCalibrationInfoDTO_V1);
                return true;
            }

            // Unknown suffixes such as _V2 are not bound.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnualCalibrationInfoDTOSubBinder"/> class.
        /// </summary>
        public AnnualCalibrationInfoDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
