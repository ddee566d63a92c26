using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the NodeSelectionInfoDTO.
    /// </summary>
    public class NodeSelectionInfoDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "NodeSelectionInfoDTO";

        /// <summary>
        /// Tries the type of to.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeFullName">Full name of the type.</param>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Assigned first because an out parameter must be set on every return path.
            t = null;

            // Only "DradeVio.Welrevel.Libs.Core" passes, compared ordinally.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // Uses LINQ's Contains(char). A plain name keeps its last '.' segment; a nested one
            // keeps the segment after the first '+'.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            // Exact match, so NodeSelectionInfoDTO_V2 would reach the final false.
            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(NodeSelectionInfoDTO_V1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeSelectionInfoDTOSubBinder"/> class.
        /// </summary>
        public NodeSelectionInfoDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
