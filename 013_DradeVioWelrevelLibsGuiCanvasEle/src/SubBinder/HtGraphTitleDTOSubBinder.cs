/*
 * Binds a serialized type to HtGraphTitleDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtGraphTitleDTO"; otherwise it returns false
 * with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtGraphTitleDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtGraphTitleDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            // A prefix test, so any versioned suffix after HtGraphTitleDTO still binds to the
            // single V1 type.
            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtGraphTitleDTO_V1);

            return true;
        }

        public HtGraphTitleDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
