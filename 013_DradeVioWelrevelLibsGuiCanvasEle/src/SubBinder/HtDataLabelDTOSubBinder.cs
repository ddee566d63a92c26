/*
 * Binds a serialized type to HtDataLabelDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtDataLabelDTO"; otherwise it returns false
 * with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtDataLabelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtDataLabelDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Nested names keep the text after the first plus, others the last dotted segment:
            // Ns.HtDataLabelDTO_V2 gives HtDataLabelDTO_V2.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtDataLabelDTO_V1);

            return true;
        }

        public HtDataLabelDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
