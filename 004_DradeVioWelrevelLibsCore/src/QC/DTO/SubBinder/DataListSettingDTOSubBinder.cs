using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the DataListSettingDTO.
    /// </summary>
    public class DataListSettingDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "DataListSettingDTO";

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

            // Plain string inequality, so the comparison is ordinal and case-sensitive.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Example: "X.Y.DataListSettingDTO_V2" becomes "DataListSettingDTO_V2", and
            // "X.Outer+DataListSettingDTO_V1" becomes "DataListSettingDTO_V1".
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Culture-sensitive prefix test; a name like DataListSettingDTO_V3 passes here but
            // matches no branch.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(DataListSettingDTO_V1);
                return true;
            }
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(DataListSettingDTO_V2);
                return true;
            }

            // Leaves t null when no version matches.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataListSettingDTOSubBinder"/> class.
        /// </summary>
        public DataListSettingDTOSubBinder()
        {
            // Assembled with nameof, so a namespace rename keeps the value in step.
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
