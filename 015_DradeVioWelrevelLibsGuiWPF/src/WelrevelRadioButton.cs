using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Radio button of the application's dialogs.
    /// </summary>
    public class WelrevelRadioButton : RadioButton
    {
    }
}
