/*
 * Binds a serialized type to HtAxisDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtAxisDTO"; otherwise it returns false with
 * t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtAxisDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtAxisDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Nested names keep the text after the first plus, others the last dotted segment:
            // Ns.HtAxisDTO_V2 gives HtAxisDTO_V2, which still binds to V1.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtAxisDTO_V1);

            return true;
        }

        public HtAxisDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
