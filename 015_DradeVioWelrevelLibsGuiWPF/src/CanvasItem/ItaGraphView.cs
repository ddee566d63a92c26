using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem
{
    /// <summary>
    /// View of an ITA graph: its graph item is set as its <see cref="System.Windows.FrameworkElement.Tag"/>.
    /// Once loaded it hosts the graph form that <see cref="GraphFormDrawing"/> draws the item's model on;
    /// unloading disposes the form, which then stops following the model.
    /// </summary>
    public class ItaGraphView : UserControl
    {
        public ItaGraphView()
        {
            Loaded += (sender, e) => Content = new WindowsFormsHost { Child = GraphFormDrawing.CreateForm((ItaGraphModel)((CanvasContentItem)Tag).CanvasItemModel) };
            Unloaded += (sender, e) => ((IDisposable)Content).Dispose();
        }
    }
}
