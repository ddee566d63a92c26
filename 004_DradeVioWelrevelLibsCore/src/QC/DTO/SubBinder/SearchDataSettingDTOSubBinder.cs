using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the SearchDataSettingDTO.
    /// </summary>
    public class SearchDataSettingDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "SearchDataSettingDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Every false return leaves t null.
            t = null;

            // Exact, case-sensitive comparison with the constructor value.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // For Outer+Inner only Inner is compared; for A.B.C only C. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Screens out other records; a name sharing the prefix still needs an exact match
            // below.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(SearchDataSettingDTO_V1);
                return true;
            }
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(SearchDataSettingDTO_V2);
                return true;
            }
            // Each version maps to its own class, and the order of the tests does not matter.
            if (fullTypeName == $"{BaseTypeName}_V3")
            {
                t = typeof(SearchDataSettingDTO_V3);
                return true;
            }

            // A suffix beyond _V3 is not bound.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchDataSettingDTOSubBinder"/> class.
        /// </summary>
        public SearchDataSettingDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
