using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserEquationListItemDTO.
    /// </summary>
    public class UserEquationListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserEquationListItemDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Set first, since an out parameter must be assigned on every path.
            t = null;

            // Ordinal comparison with "DradeVio.Welrevel.Libs.Core"; nothing else passes.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Uses LINQ's Contains(char). For Outer+Inner only Inner is compared; for A.B.C only
            // C. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Screens out other records before the exact test.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            // Only the exact name UserEquationListItemDTO_V1 binds.
            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserEquationListItemDTO_V1);
                return true;
            }

            // Other suffixes end here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEquationListItemDTOSubBinder"/> class.
        /// </summary>
        public UserEquationListItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
