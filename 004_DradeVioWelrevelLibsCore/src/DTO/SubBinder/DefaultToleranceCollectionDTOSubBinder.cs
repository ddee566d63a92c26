/*
 * Binds "DefaultToleranceCollectionDTO_V1" to its type for the assembly that defines
 * IDefaultToleranceCollectionDTO. The constructor caches that short name. TryBindToType applies
 * the assembly check, extracts the bare name, filters by prefix and makes one exact comparison,
 * returning false with t null otherwise.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DefaultToleranceCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DefaultToleranceCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // Exact ordinal comparison with the cached short assembly name.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // A trailing '+' leaves an empty string at index 1, which the prefix test rejects.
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

            // "DefaultToleranceCollectionDTO_V2" passes the prefix test and still returns false,
            // because only V1 is listed.
            if (typeName == @"DefaultToleranceCollectionDTO_V1")
            {
                t = typeof(DefaultToleranceCollectionDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public DefaultToleranceCollectionDTOSubBinder()
        {
            // Only the simple Name is kept, without version, culture or token.
            _assemblyName = typeof(IDefaultToleranceCollectionDTO).Assembly.GetName().Name;
        }
    }
}
