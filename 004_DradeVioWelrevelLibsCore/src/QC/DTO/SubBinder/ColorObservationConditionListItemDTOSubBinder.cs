using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the ColorObservationConditionListItemDTO.
    /// </summary>
    public class ColorObservationConditionListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "ColorObservationConditionListItemDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // The out parameter must be assigned before any return.
            t = null;

            // Only the assembly name built in the constructor is accepted; version or culture
            // details make the match fail.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // For nested names only the segment after the first '+' is compared. A null
            // typeFullName throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            // Exact match only, so ColorObservationConditionListItemDTO_V2 would fall through to
            // false.
            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(ColorObservationConditionListItemDTO_V1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorObservationConditionListItemDTOSubBinder"/> class.
        /// </summary>
        public ColorObservationConditionListItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
