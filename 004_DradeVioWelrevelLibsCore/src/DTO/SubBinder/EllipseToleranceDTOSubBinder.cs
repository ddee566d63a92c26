/*
 * Binds "EllipseToleranceDTO_V1" to its type when it comes from the assembly that defines
 * IEllipseToleranceDTO. Other names and assemblies return false and leave t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class EllipseToleranceDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "EllipseToleranceDTO";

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
                // "Ns.Outer+EllipseToleranceDTO_V1" reduces to "EllipseToleranceDTO_V1".
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // Prefix screen: names from other DTO families return false before any version test.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // Only V1 is known; any other suffix reaches the final false.
            if (typeName == @"EllipseToleranceDTO_V1")
            {
                t = typeof(EllipseToleranceDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public EllipseToleranceDTOSubBinder()
        {
            _assemblyName = typeof(IEllipseToleranceDTO).Assembly.GetName().Name;
        }
    }
}
