using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Check box of the application's dialogs.
    /// </summary>
    public class WelrevelCheckBox : CheckBox
    {
    }
}
