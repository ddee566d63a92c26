/*
 * Binds "DataTagDTO_V1" to its type for the assembly that defines IDataTagDTO. Other inputs return
 * false and leave t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class DataTagDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "DataTagDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // Ordinal comparison, so any difference in case or spelling of the assembly name
            // rejects the type.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                // "DradeVio.Welrevel.Libs.Core.DTO.DataTagDTO_V1" reduces to "DataTagDTO_V1".
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // The one version known to this binder; longer names such as "DataTagDTO_V10" pass the
            // prefix test but fail this equality.
            if (typeName == @"DataTagDTO_V1")
            {
                t = typeof(DataTagDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public DataTagDTOSubBinder()
        {
            _assemblyName = typeof(IDataTagDTO).Assembly.GetName().Name;
        }
    }
}
