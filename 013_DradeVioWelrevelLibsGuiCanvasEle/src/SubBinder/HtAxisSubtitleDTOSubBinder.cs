/*
 * Binds a serialized type to HtAxisSubtitleDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtAxisSubtitleDTO"; otherwise it returns
 * false with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtAxisSubtitleDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtAxisSubtitleDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            // A prefix test, so every suffix after the base name, such as _V2, binds to the same
            // V1 type.
            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtAxisSubtitleDTO_V1);

            return true;
        }

        public HtAxisSubtitleDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
