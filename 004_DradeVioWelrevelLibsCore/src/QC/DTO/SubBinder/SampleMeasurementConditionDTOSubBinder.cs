using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the SampleMeasurementConditionDTO.
    /// </summary>
    public class SampleMeasurementConditionDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "SampleMeasurementConditionDTO";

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

            // Rejects every assembly name that differs in any character, including case.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Reduces the name to its short form. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Culture-sensitive prefix test that screens out other records.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            // Only the exact short name SampleMeasurementConditionDTO_V1 binds.
            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(SampleMeasurementConditionDTO_V1);
                return true;
            }

            // Other versions or lookalike names end here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleMeasurementConditionDTOSubBinder"/> class.
        /// </summary>
        public SampleMeasurementConditionDTOSubBinder()
        {
            // Built with nameof, giving "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
