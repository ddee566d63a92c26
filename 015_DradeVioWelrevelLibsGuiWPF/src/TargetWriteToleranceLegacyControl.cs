using System.Collections.Generic;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Tolerances written with a target to an instrument with a fixed table of tolerance items.
    /// </summary>
    public class TargetWriteToleranceLegacyControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toleranceAttachedItemTable">Default tolerance ranges keyed by colour-item id</param>
        public TargetWriteToleranceLegacyControl(Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable, ISensorPlugin plugin, ListItemHistory history)
        {
            DataContext = new TargetWriteToleranceControlViewModel(plugin, null, toleranceAttachedItemTable, null, null, plugin.IsUseSdk, null, history);
        }
    }
}
