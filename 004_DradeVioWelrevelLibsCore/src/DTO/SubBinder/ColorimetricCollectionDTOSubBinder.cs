/*
 * Binds "ColorimetricCollectionDTO_V1", under the short name of the assembly that defines
 * IColorimetricCollectionDTO, to its type. Every other assembly or type name returns false and
 * leaves t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class ColorimetricCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "ColorimetricCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            // A '+' marks a nested type name; otherwise the namespace is stripped by taking the
            // text after the last dot.
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // BaseTypeName is the fixed prefix "ColorimetricCollectionDTO"; a bare name outside
            // this family stops here.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"ColorimetricCollectionDTO_V1")
            {
                t = typeof(ColorimetricCollectionDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public ColorimetricCollectionDTOSubBinder()
        {
            _assemblyName = typeof(IColorimetricCollectionDTO).Assembly.GetName().Name;
        }
    }
}
