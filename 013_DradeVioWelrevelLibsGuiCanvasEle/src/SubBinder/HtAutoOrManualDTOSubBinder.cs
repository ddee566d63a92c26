/*
 * Binds any serialized HtAutoOrManualDTO type from the fixed CanvasElements assembly name to
 * HtAutoOrManualDTO_V1 closed over this binder's own T, whatever type argument was recorded; any
 * other input returns false with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtAutoOrManualDTOSubBinder<T> : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtAutoOrManualDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            // Cuts at the first bracket before splitting, because the generic argument list holds
            // dotted type names: Ns.HtAutoOrManualDTO_V1`1[[...]] becomes
            // Ns.HtAutoOrManualDTO_V1`1.
            string s = typeFullName.Split(new char[] { '[' })[0];
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtAutoOrManualDTO_V1<T>);

            return true;
        }

        public HtAutoOrManualDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
