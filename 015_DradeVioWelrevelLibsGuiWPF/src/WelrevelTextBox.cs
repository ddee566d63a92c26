using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Text box of the application's dialogs.
    /// </summary>
    public class WelrevelTextBox : TextBox
    {
    }
}
