using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the ListItemHistoryDTO.
    /// </summary>
    public class ListItemHistoryDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "ListItemHistoryDTO";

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

            // Exact ordinal match against the constructor value, with no partial or
            // case-insensitive match.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // For a nested name only the part right after the first '+' is kept. A null name
            // throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // A prefix match alone is not enough; the exact test follows.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(ListItemHistoryDTO_V1);
                return true;
            }

            // Any suffix other than _V1 ends here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItemHistoryDTOSubBinder"/> class.
        /// </summary>
        public ListItemHistoryDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
