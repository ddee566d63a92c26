using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Read-only area for the measurement options of a measurement condition.
    /// </summary>
    public class ReadOnlyMeasurementOptionControl : UserControl
    {
    }
}
