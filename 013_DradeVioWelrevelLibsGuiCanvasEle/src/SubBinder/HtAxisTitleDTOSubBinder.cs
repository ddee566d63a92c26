/*
 * Binds a serialized type to HtAxisTitleDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtAxisTitleDTO"; otherwise it returns false
 * with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtAxisTitleDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtAxisTitleDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Outer+HtAxisTitleDTO_V1 keeps the text after the first plus; Ns.HtAxisTitleDTO_V1
            // keeps its last dotted segment.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtAxisTitleDTO_V1);

            return true;
        }

        public HtAxisTitleDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
