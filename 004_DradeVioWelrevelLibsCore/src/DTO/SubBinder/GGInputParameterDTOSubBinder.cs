/*
 * Binds "GGInputParameterDTO_V1" to its type for the assembly that defines IGGInputParameterDTO.
 * The constructor caches the short assembly name. TryBindToType requires that name, reduces the
 * type name to its bare segment, checks the BaseTypeName prefix and then compares exactly,
 * returning false with t null on any mismatch.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class GGInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "GGInputParameterDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            // Compared with the short assembly name, which the serializer writes without version,
            // culture or token.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            // A null typeFullName throws here, because Contains is called on it without a check.
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                // A name with no dots is kept whole, since Split returns the original string as
                // its single element.
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // "GGInputParameterDTO_V2" passes the prefix test but is not listed, so it returns
            // false.
            if (typeName == @"GGInputParameterDTO_V1")
            {
                t = typeof(GGInputParameterDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public GGInputParameterDTOSubBinder()
        {
            _assemblyName = typeof(IGGInputParameterDTO).Assembly.GetName().Name;
        }
    }
}
