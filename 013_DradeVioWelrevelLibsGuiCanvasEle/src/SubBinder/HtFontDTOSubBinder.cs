/*
 * Binds a serialized type to HtFontDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtFontDTO"; otherwise it returns false with
 * t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtFontDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtFontDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Reduces to a short name: after the first plus when nested, else the last dotted
            // segment, so Ns.HtFontDTO_V1 gives HtFontDTO_V1.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtFontDTO_V1);

            return true;
        }

        public HtFontDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
