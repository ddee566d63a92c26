using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base window of the application's dialogs and windows.
    /// </summary>
    public class HtWindow : Window
    {
        /// <summary>
        /// Whether the user may close the window himself; wizards turn it off and close from their view model.
        /// </summary>
        public bool CanCloseWindow { get; set; } = true;
    }
}
