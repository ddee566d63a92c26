using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
    public partial class InstrumentScreenDisplaySettingsData
    {
        /// <summary>
        /// Default settings: the instrument screen display is off, no items are shown and every
        /// judgement colour is the default rule.
        /// </summary>
        public InstrumentScreenDisplaySettingsData()
            : this(false, default(SpecularComponentModeEnum), new List<IListItem>(),
                   new InstrumentScreenDisplayColorRule(), new InstrumentScreenDisplayColorRule(),
                   new InstrumentScreenDisplayColorRule(), new InstrumentScreenDisplayColorRule())
        {
        }
    }
}
