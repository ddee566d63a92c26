/*
 * Resolves "DataAveragedHistoryDTO_V1" to its type for the assembly that defines
 * IDataAveragedHistoryDTO. TryBindToType checks the assembly, extracts the bare type name, screens
 * it by prefix and compares it with the one known version. Any other input returns false with t
 * null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DataAveragedHistoryDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DataAveragedHistoryDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // Compared with the short name, which the serializer writes without a version.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // Only the part between the first and any second '+' survives; the text before the
                // first '+' is dropped.
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // A bare name from another family, such as "DataTagDTO_V1", stops here.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"DataAveragedHistoryDTO_V1")
            {
                t = typeof(DataAveragedHistoryDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public DataAveragedHistoryDTOSubBinder()
        {
            // The constructor runs this once, and TryBindToType compares every incoming name with
            // the result.
            _assemblyName = typeof(IDataAveragedHistoryDTO).Assembly.GetName().Name;
        }
    }
}
