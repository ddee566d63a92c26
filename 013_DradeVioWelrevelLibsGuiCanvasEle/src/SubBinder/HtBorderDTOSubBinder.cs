/*
 * Binds a serialized type to HtBorderDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtBorderDTO"; otherwise it returns false
 * with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtBorderDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtBorderDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            // The test is a prefix check, so HtBorderDTO_V2 or any longer name with this start
            // binds to V1.
            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtBorderDTO_V1);

            return true;
        }

        public HtBorderDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
