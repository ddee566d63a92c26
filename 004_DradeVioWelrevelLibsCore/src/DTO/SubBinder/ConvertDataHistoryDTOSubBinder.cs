/*
 * Binds the serialized name "ConvertDataHistoryDTO_V1" to its type when it comes from the assembly
 * that defines IConvertDataHistoryDTO. Other names, versions and assemblies return false and leave
 * t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ConvertDataHistoryDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ConvertDataHistoryDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // A null assemblyName differs from the cached value and returns false.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // "Ns.Outer+ConvertDataHistoryDTO_V1" yields "ConvertDataHistoryDTO_V1" here.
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

            // Only V1 is known; "ConvertDataHistoryDTO_V2" passes the prefix test and still
            // returns false.
            if (typeName == @"ConvertDataHistoryDTO_V1")
            {
                t = typeof(ConvertDataHistoryDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public ConvertDataHistoryDTOSubBinder()
        {
            _assemblyName = typeof(IConvertDataHistoryDTO).Assembly.GetName().Name;
        }
    }
}
