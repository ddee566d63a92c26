/*
 * Builds a user control whose data context is a tolerance view model made from the plugin,
 * firmware version, the instrument's observer and illuminant pairs, usable list item codes, user
 * illuminants and list item history.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Tolerances written with a target to an instrument that reports its observers, illuminants and list items.
    /// </summary>
    public class TargetWriteToleranceModernControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TargetWriteToleranceModernControl(ISensorPlugin plugin, DeviceFirmwareVersion firmwareVersion, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants,
            IEnumerable<ListItemCode> usableListItemCodes, UserIlluminantCollection userIlluminantCollection, ListItemHistory history)
        {
            // The arguments pass through unchanged and unchecked. Unlike the legacy control, this
            // one gives no fixed tolerance table and no SDK flag.
            DataContext = new TargetWriteToleranceControlViewModel(plugin, firmwareVersion, sensorObserverIlluminants, usableListItemCodes, userIlluminantCollection, history);
        }
    }
}
