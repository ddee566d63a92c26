using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the WaveLengthCorrectionInfoDTO.
    /// </summary>
    public class WaveLengthCorrectionInfoDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "WaveLengthCorrectionInfoDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Case-sensitive exact match, so extra version or culture text fails.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Nested names keep the segment after the first '+'; plain names keep the part after
            // the last '.'. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Stops other records before the exact test.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(WaveLengthCorrectionInfoDTO_V1);
                return true;
            }

            // Any suffix but _V1 ends here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveLengthCorrectionInfoDTOSubBinder"/> class.
        /// </summary>
        public WaveLengthCorrectionInfoDTOSubBinder()
        {
            // Evaluates to "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
