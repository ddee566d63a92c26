using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CustomItem
{
    /// <summary>
    /// Edit box for numbers.
    /// </summary>
    public class WelrevelNumericalEditBox : TextBox
    {
    }
}
