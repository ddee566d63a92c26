using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base window of the application's dialogs and windows.
    /// </summary>
    public class HtWindow : Window
    {
    }
}
