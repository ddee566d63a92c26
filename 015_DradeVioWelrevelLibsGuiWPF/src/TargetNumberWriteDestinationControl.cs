using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Choice of where target numbers are written on the instrument.
    /// </summary>
    public class TargetNumberWriteDestinationControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TargetNumberWriteDestinationControl()
        {
            DataContext = ViewModel;
        }

        /// <summary>
        /// View model of the control
        /// </summary>
        public TargetNumberWriteDestinationControlViewModel ViewModel { get; } = new TargetNumberWriteDestinationControlViewModel();
    }
}
