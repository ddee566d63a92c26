using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO.SubBinder
{
    /// <summary>
    /// The serialization sub binder of the DataTagListItemDTO.
    /// </summary>
    public class DataTagListItemDTOSubBinder : Infrastructure.IWelrevelSerializationSubBinder
    {
        private string _assemblyName;     // The assembly name that this sub binder applies to.

        /// <summary>
        /// Gets the base type name.
        /// </summary>
        /// <value>
        /// The base name of the type.
        /// </value>
        public string BaseTypeName => "DataTagListItemDTO";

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

            // Rejects any other assembly, including a name with version details appended.
            if (assemblyName != _assemblyName) return false;

            var fullTypeName = typeFullName;
            // System.Linq supplies Contains(char) on .NET Standard 2.0. Plain names keep their
            // last '.' segment.
            if (fullTypeName.Contains('+')) fullTypeName = fullTypeName.Split('+')[1];
            else fullTypeName = fullTypeName.Split('.').Last();

            // Stops names of other records before the exact version test.
            if (!fullTypeName.StartsWith(BaseTypeName)) return false;

            if (fullTypeName == $"{BaseTypeName}_V1")
            {
                t = typeof(DataTagListItemDTO_V1);
                return true;
            }

            // DataTagListItemDTO_V2 or later is not bound here.
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTagListItemDTOSubBinder"/> class.
        /// </summary>
        public DataTagListItemDTOSubBinder()
        {
            _assemblyName = $"{nameof(DradeVio)}.{nameof(Welrevel)}.{ nameof(Libs)}.{nameof(Core)}";
        }
    }
}
