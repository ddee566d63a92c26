/*
 * Binds a serialized type to HtInformationCaptionLabelDTO_V1 when its assembly name is exactly the
 * fixed CanvasElements name and its short name starts with "HtInformationCaptionLabelDTO";
 * otherwise it returns false with t null.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
    public class HtInformationCaptionLabelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string
            _assemblyName;

        public string BaseTypeName { get { return "HtInformationCaptionLabelDTO"; } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            string s = typeFullName;
            // Nested names keep the text after the first plus, others the last dotted segment, so
            // Ns.HtInformationCaptionLabelDTO_V2 gives the matching short name.
            if (s.Contains('+')) { s = s.Split(new char[] { '+' })[1];}
            else                 { s = s.Split(new char[] { '.' }).Last();}

            if (!s.StartsWith(BaseTypeName)) { return false; }

            t = typeof(HtInformationCaptionLabelDTO_V1);

            return true;
        }

        public HtInformationCaptionLabelDTOSubBinder()
        {
            _assemblyName = "Welrevel.Libs.Gui.CanvasElements";
        }
    }
}
