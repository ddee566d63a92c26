/*
 * Maps "DataHistoryCollectionDTO_V1", under the short name of the assembly that defines
 * IDataHistoryCollectionDTO, to its type. The constructor stores the assembly name. TryBindToType
 * then applies the assembly check, name extraction, prefix filter and exact match, and returns
 * false with t null on any mismatch.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DataHistoryCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DataHistoryCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Every false return leaves t null.
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // For "Ns.Outer+DataHistoryCollectionDTO_V1", this keeps
                // "DataHistoryCollectionDTO_V1".
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // "DataHistoryCollectionDTO_V2" would pass the prefix test and still fall through to
            // false.
            if (typeName == @"DataHistoryCollectionDTO_V1")
            {
                t = typeof(DataHistoryCollectionDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        /// <summary>
        /// The cached short assembly name is the only one TryBindToType accepts.
        /// </summary>
        public DataHistoryCollectionDTOSubBinder()
        {
            _assemblyName = typeof(IDataHistoryCollectionDTO).Assembly.GetName().Name;
        }
    }
}
