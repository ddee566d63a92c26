// Stand-in for DevExpress.Xpf.Diagram (DevExpress is not served by any registry): a diagram that holds its items and selection and draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Bars;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/diagram", "DevExpress.Xpf.Diagram")]

namespace DevExpress.Xpf.Diagram
{
    public class DiagramItem : Control
    {
        public Point Position { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public object CustomStyleId { get; set; }
    }

    public class DiagramContentItem : DiagramItem
    {
    }

    public class DiagramShape : DiagramItem
    {
        public ShapeDescription Shape { get; set; }
    }

    public class DiagramItemCollection : Collection<DiagramItem>
    {
    }

    /// <summary>Diagram control: holds items and selected items; paints nothing and opens no menu.</summary>
    public class DiagramControl : Control, IDiagramControl
    {
        public DiagramCommands Commands { get; } = new DiagramCommands();

        public DiagramItemCollection Items { get; } = new DiagramItemCollection();

        public IList<DiagramItem> SelectedItems { get; } = new List<DiagramItem>();

        public System.Drawing.Printing.PaperKind PaperKind { get; set; }

        public bool Landscape { get; set; }

        /// <summary>Sends the diagram to the printer: there is no printer here, so nothing is printed.</summary>
        public void Print() { }

        protected virtual IEnumerable<IBarManagerControllerAction> CreateContextMenu()
        {
            return Enumerable.Empty<IBarManagerControllerAction>();
        }

        MessageBoxResultKind IDiagramControl.ShowMessage(string message, string caption, MessageBoxImageKind image, MessageBoxButtonKind button)
        {
            return MessageBoxResultKind.None;
        }
    }
}
