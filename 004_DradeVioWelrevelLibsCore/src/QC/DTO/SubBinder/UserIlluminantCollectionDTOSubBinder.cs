using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserIlluminantCollectionDTO.
    /// </summary>
    public class UserIlluminantCollectionDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserIlluminantCollectionDTO";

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

            // Case-sensitive exact match, so a name with added version details fails.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Keeps the text after the last '.', or after the first '+' for nested names. A null
            // name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Culture-sensitive prefix screen for this record family.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            // Exact match only, so UserIlluminantCollectionDTO_V2 would fall through.
            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserIlluminantCollectionDTO_V1);
                return true;
            }

            // Unmatched names return false with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserIlluminantCollectionDTOSubBinder"/> class.
        /// </summary>
        public UserIlluminantCollectionDTOSubBinder()
        {
            // Built from nameof as "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
