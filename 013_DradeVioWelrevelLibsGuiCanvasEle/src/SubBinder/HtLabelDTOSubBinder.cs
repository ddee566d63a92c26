/*
 * Binds a serialized type to HtLabelDTO_V1 when its assembly name is exactly the fixed
 * CanvasElements name and its short name starts with "HtLabelDTO"; otherwise it returns false with
 * t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtLabelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtLabelDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            // HtLabelDoNotSaveStringsDTO does not start with "HtLabelDTO", so this prefix test
            // leaves that type to its own binder.
            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtLabelDTO_V1);

            return true;
        }

        public HtLabelDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
