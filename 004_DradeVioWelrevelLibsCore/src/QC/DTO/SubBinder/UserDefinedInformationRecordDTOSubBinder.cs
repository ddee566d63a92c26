using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserDefinedInformationRecordDTO.
    /// </summary>
    public class UserDefinedInformationRecordDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserDefinedInformationRecordDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // t stays null on every false path.
            t = null;

            // Exact, case-sensitive match against "DradeVio.Welrevel.Libs.Core".
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Contains(char) comes from System.Linq on .NET Standard 2.0. Nested names keep the
            // segment after the first '+'.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // This is a prefix screen only; the exact comparisons below choose the class.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserDefinedInformationRecordDTO_V1);
                return true;
            }
            // Exact match, so the test order does not matter.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(UserDefinedInformationRecordDTO_V2);
                return true;
            }

            // _V3 or any unknown suffix is left unbound.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedInformationRecordDTOSubBinder"/> class.
        /// </summary>
        public UserDefinedInformationRecordDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
