using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the SignalColorListItemDTO.
    /// </summary>
    public class SignalColorListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "SignalColorListItemDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Must be set before any return, as t is an out parameter.
            t = null;

            // Only the constructor's name passes; extra version or culture text fails the match.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Example: "N.SignalColorListItemDTO_V2" becomes "SignalColorListItemDTO_V2". A null
            // name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Stops other records before the version tests.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(SignalColorListItemDTO_V1);
                return true;
            }
            // There is a separate branch per version, so a new version needs one more.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(SignalColorListItemDTO_V2);
                return true;
            }

            // Unmatched names return false with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalColorListItemDTOSubBinder"/> class.
        /// </summary>
        public SignalColorListItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
