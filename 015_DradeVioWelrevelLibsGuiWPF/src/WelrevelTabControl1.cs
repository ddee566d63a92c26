using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Tab control of the application's setting windows.
    /// </summary>
    public class WelrevelTabControl1 : TabControl
    {
    }
}
