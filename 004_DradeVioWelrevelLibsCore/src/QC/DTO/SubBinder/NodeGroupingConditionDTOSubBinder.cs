using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the NodeGroupingConditionDTO.
    /// </summary>
    public class NodeGroupingConditionDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "NodeGroupingConditionDTO";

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

            // Case-sensitive exact match, so a name with appended version details is rejected.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Example: "A.B.NodeGroupingConditionDTO_V2" yields "NodeGroupingConditionDTO_V2". A
            // null name throws.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Narrows to this record family before the version tests.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(NodeGroupingConditionDTO_V1);
                return true;
            }
            // Exact match, so a _V3 needs its own branch and class.
            if (fullTypeName == $"{BaseTypeName}_V2")
            {
                t = typeof(NodeGroupingConditionDTO_V2);
                return true;
            }

            // Unmatched suffixes return false with t still null.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeGroupingConditionDTOSubBinder"/> class.
        /// </summary>
        public NodeGroupingConditionDTOSubBinder()
        {
            // Evaluates to "DradeVio.Welrevel.Libs.Core".
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
