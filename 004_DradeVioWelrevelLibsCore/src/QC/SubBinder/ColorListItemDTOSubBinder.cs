/*
 * Resolves serialized type names for the color list item DTO. It accepts only names from this
 * assembly whose class name starts with ColorListItemDTO, and maps them to ColorListItemDTO_V1 or
 * ColorListItemDTO_V2.
 */
using System;
using System.Linq;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
    public class ColorListItemDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public ColorListItemDTOSubBinder()
        {
            this._assemblyName = typeof (ColorListItemDTOSubBinder).Assembly.GetName().Name;
        }

        public string BaseTypeName => "ColorListItemDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != this._assemblyName)
                return false;
            // For a nested name such as Ns.Outer+ColorListItemDTO_V1, the segment after the first
            // plus is taken. Otherwise the last dotted segment is taken, so Ns.ColorListItemDTO_V2
            // gives ColorListItemDTO_V2.
            string className = typeFullName.Contains<char>('+') ? typeFullName.Split('+')[1] : typeFullName.Split('.').Last<string>();
            if (!className.StartsWith(this.BaseTypeName))
                return false;
            // Only the exact V1 name maps to V1; any other name with the prefix, such as
            // ColorListItemDTO_V3, binds to V2.
            if (className == "ColorListItemDTO_V1")
                t = typeof (ColorListItemDTO_V1);
            else
                t = typeof (ColorListItemDTO_V2);
            return true;
        }
    }
}
