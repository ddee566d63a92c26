using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the AutoAdjustListItemDTO.
    /// </summary>
    public class AutoAdjustListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "AutoAdjustListItemDTO";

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

            // Exact, case-sensitive match against "DradeVio.Welrevel.Libs.Core", which the
            // constructor builds.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Contains(char) is the System.Linq extension here. For Outer+Inner the compared name
            // is Inner; for A.B.C it is C.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // A shared prefix passes here, so the exact comparisons below decide.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(AutoAdjustListItemDTO_V1);
                return true;
            }
            // Branch order does not matter since each test is an exact match.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(AutoAdjustListItemDTO_V2);
                return true;
            }

            // Names like AutoAdjustListItemDTO_V3 end here with t null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoAdjustListItemDTOSubBinder"/> class.
        /// </summary>
        public AutoAdjustListItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
