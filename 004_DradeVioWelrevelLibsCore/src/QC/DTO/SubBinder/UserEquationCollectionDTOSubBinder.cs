using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the UserEquationCollectionDTO.
    /// </summary>
    public class UserEquationCollectionDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "UserEquationCollectionDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // The out value must be set before any return, and it stays null on failure.
            t = null;

            // Only the exact constructor value passes, so case and extra text matter.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Reduces the name to the segment after the first '+' or after the last '.'. A null
            // name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(UserEquationCollectionDTO_V1);
                return true;
            }

            // Any suffix but _V1 is not bound.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEquationCollectionDTOSubBinder"/> class.
        /// </summary>
        public UserEquationCollectionDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
