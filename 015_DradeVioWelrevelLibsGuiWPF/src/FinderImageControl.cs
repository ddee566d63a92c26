using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Finder image of an instrument with a view finder.
    /// </summary>
    public class FinderImageControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sensor">Instrument whose finder image is shown</param>
        public FinderImageControl(ISensor sensor)
        {
            DataContext = new FinderImageControlViewModel(sensor, null);
        }
    }
}
