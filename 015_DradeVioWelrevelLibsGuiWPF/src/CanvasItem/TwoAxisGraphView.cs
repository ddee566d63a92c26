using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem
{
    /// <summary>
    /// View of a two-axis graph: its graph item is set as its <see cref="System.Windows.FrameworkElement.Tag"/>.
    /// Once loaded it hosts the graph form that <see cref="GraphFormDrawing"/> draws the item's model on;
    /// unloading disposes the form, which then stops following the model.
    /// </summary>
    public class TwoAxisGraphView : UserControl
    {
        public TwoAxisGraphView()
        {
            Loaded += (sender, e) => Content = new WindowsFormsHost { Child = GraphFormDrawing.CreateForm((TwoAxisGraphModel)((CanvasContentItem)Tag).CanvasItemModel) };
            Unloaded += (sender, e) => ((IDisposable)Content).Dispose();
        }
    }
}
