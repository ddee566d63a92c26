using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the SearchRangeItemDTO.
    /// </summary>
    public class SearchRangeItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "SearchRangeItemDTO";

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

            // Plain string inequality, so the comparison is ordinal and case-sensitive.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Contains(char) is the LINQ extension here. Only the segment after the first '+'
            // survives for nested names. A null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Passes anything that begins with SearchRangeItemDTO, so the exact tests below
            // decide.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(SearchRangeItemDTO_V1);
                return true;
            }
            // Exact match, so the branches can be checked in any order.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(SearchRangeItemDTO_V2);
                return true;
            }

            // Reached by _V3 or any other suffix, with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchRangeItemDTOSubBinder"/> class.
        /// </summary>
        public SearchRangeItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
