/*
 * Binds a serialized type to HtLabelDoNotSaveStringsDTO_V1 when its assembly name is exactly the
 * fixed CanvasElements name and its short name starts with "HtLabelDoNotSaveStringsDTO"; otherwise
 * it returns false with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtLabelDoNotSaveStringsDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtLabelDoNotSaveStringsDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Nested names keep the part after the first plus, others the last dotted segment, so
            // a namespace-qualified name reduces to HtLabelDoNotSaveStringsDTO_V1.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtLabelDoNotSaveStringsDTO_V1);

            return true;
        }

        public HtLabelDoNotSaveStringsDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
