using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserIlluminantDocumentDataDTO.
    /// </summary>
    public class UserIlluminantDocumentDataDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserIlluminantDocumentDataDTO";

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

            // Ordinal and exact, so only the constructor value passes.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Example: "A.B.UserIlluminantDocumentDataDTO_V2" becomes
            // "UserIlluminantDocumentDataDTO_V2". Contains(char) is the LINQ extension here, and a
            // null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Screens out other records; the exact tests below pick the class.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserIlluminantDocumentDataDTO_V1);
                return true;
            }
            // Exact match, so branch order is free, and a new version needs its own branch.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(UserIlluminantDocumentDataDTO_V2);
                return true;
            }

            // _V3 and other suffixes are not bound.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserIlluminantDocumentDataDTOSubBinder"/> class.
        /// </summary>
        public UserIlluminantDocumentDataDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
