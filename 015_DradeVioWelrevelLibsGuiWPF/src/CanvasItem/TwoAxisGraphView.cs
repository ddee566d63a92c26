using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem
{
    /// <summary>
    /// View of a two-axis graph: its graph item is set as its <see cref="System.Windows.FrameworkElement.Tag"/>.
    /// Its XAML is not among the sources, so it shows nothing.
    /// </summary>
    public class TwoAxisGraphView : UserControl
    {
    }
}
