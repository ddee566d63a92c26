using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserDefInfoListItemDTO.
    /// </summary>
    public class UserDefInfoListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserDefInfoListItemDTO";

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

            // Rejects any other assembly name, compared ordinally and case-sensitively.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Example: "X.Outer+UserDefInfoListItemDTO_V2" becomes "UserDefInfoListItemDTO_V2". A
            // null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Stops other records before the version tests; a prefix alone does not bind.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserDefInfoListItemDTO_V1);
                return true;
            }
            // There is one exact branch per version, so a new version needs its own.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(UserDefInfoListItemDTO_V2);
                return true;
            }

            // Unmatched suffixes return false with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefInfoListItemDTOSubBinder"/> class.
        /// </summary>
        public UserDefInfoListItemDTOSubBinder()
        {
            // Evaluates to "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
