/*
 * Resolves DataTreeDTO names from the assembly that defines IDataTreeDTO to the V1, V2 or V3
 * class. TryBindToType checks the assembly name, reduces the type name to its bare segment,
 * filters on BaseTypeName and compares exact version names in order. It returns false with t null
 * when nothing matches.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DataTreeDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DataTreeDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // Nested names give the segment after the first '+'; the namespace and the outer
                // class are discarded.
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // "DataTagDTO_V1" fails here, since it differs from "DataTreeDTO" at the fifth
            // character.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"DataTreeDTO_V1")
            {
                t = typeof(DataTreeDTO_V1);
                return true;
            }

            if (typeName == @"DataTreeDTO_V2")
            {
                t = typeof(DataTreeDTO_V2);
                return true;
            }

            // The last known version; any other "DataTreeDTO" suffix goes on to the final false.
            if (typeName == @"DataTreeDTO_V3")
            {
                t = typeof(DataTreeDTO_V3);
                return true;
            }

            t = default;
            return false;
        }
        public DataTreeDTOSubBinder()
        {
            _assemblyName = typeof(IDataTreeDTO).Assembly.GetName().Name;
        }
    }
}
