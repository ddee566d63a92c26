/*
 * Binds a serialized type to HtNumericalValueDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtNumericalValueDTO"; otherwise it returns
 * false with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtNumericalValueDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtNumericalValueDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            // A prefix test, so HtNumericalValueDTO_V2 or any other suffix binds to the same V1
            // type.
            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtNumericalValueDTO_V1);

            return true;
        }

        public HtNumericalValueDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
