using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Calibration steps of a sensor plug-in; its DataContext is the plug-in's CalibrationControlViewModel.
    /// </summary>
    public class CalibrationControl : UserControl
    {
    }
}
