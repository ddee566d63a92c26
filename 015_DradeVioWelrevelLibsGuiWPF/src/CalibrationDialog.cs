using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Calibration dialog of a sensor plug-in; its DataContext is the plug-in's CalibrationControlViewModel.
    /// </summary>
    public class CalibrationDialog : Window
    {
    }
}
