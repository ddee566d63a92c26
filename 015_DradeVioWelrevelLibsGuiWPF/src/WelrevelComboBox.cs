using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Combo box of the application's dialogs.
    /// </summary>
    public class WelrevelComboBox : ComboBox
    {
    }
}
