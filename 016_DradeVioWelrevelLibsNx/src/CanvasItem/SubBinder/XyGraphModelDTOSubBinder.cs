/*
 * Maps a stored assembly and type name to one of the XyGraphModelDTO version classes during
 * deserialization. The assembly name must equal the one fixed in the constructor, and the short
 * type name must start with BaseTypeName. Three exact names select V1 to V3, and any other
 * matching name falls through to V4.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.SubBinder
{
    using EncodedStrings = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV;
    public class XyGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        public string BaseTypeName { get => EncodedStrings.C0g6cNfKm(72768); }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            // A nested name keeps the part after the first '+', so "Ns.Outer+Inner" gives "Inner";
            // otherwise it keeps the last dot segment, so "Ns.Name" gives "Name".
            var trimmedTypeName = typeFullName;
            if (typeFullName.Contains('+'))
            {
                trimmedTypeName = typeFullName.Split('+')[1];
            }
            else
            {
                trimmedTypeName = typeFullName.Split('.').Last();
            }
            if (!trimmedTypeName.StartsWith(this.BaseTypeName))
            {
                return false;
            }

            if (trimmedTypeName == EncodedStrings.C0g6cNfKm(72802))
            {
                t = typeof(XyGraphModelDTO_V1);
                return true;
            }
            if (trimmedTypeName == EncodedStrings.C0g6cNfKm(72842))
            {
                t = typeof(XyGraphModelDTO_V2);
                return true;
            }
            if (trimmedTypeName == EncodedStrings.C0g6cNfKm(72882))
            {
                t = typeof(XyGraphModelDTO_V3);
                return true;
            }
            t = typeof(XyGraphModelDTO_V4);
            return true;
        }
        private string _assemblyName;
        public XyGraphModelDTOSubBinder()
        {
            _assemblyName = EncodedStrings.C0g6cNfKm(744);
        }
    }
}
