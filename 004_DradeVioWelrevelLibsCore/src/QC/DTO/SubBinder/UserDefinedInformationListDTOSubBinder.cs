using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserDefinedInformationListDTO.
    /// </summary>
    public class UserDefinedInformationListDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserDefinedInformationListDTO";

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

            // Ordinal exact match; any difference in case or any extra text rejects the name.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Keeps the segment after the first '+', otherwise the text after the last '.'. A null
            // name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Cheap filter for other records before the exact test.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserDefinedInformationListDTO_V1);
                return true;
            }

            // Anything other than UserDefinedInformationListDTO_V1 ends here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedInformationListDTOSubBinder"/> class.
        /// </summary>
        public UserDefinedInformationListDTOSubBinder()
        {
            // Evaluates to "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
