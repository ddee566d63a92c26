// Stand-in for DevExpress's data grid (DevExpress.Xpf.Grid), its unbound column type (DevExpress.Data) and its print link (DevExpress.Xpf.Printing), which no registry serves: a grid that holds its columns and view and draws nothing, and a print link that holds its settings and prints nothing.
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>A column of a data grid; it only holds its settings.</summary>
    public class GridColumn : ColumnBase
    {
        public double Width { get; set; }
        public object Header { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public BindingBase Binding { get; set; }
    }

    /// <summary>The table view of a data grid; it draws nothing.</summary>
    public class TableView : DataViewBase
    {
        public double PrintRowIndentWidth { get; set; }
    }

    /// <summary>Data grid: holds its items source, columns and view, and draws nothing.</summary>
    public class GridControl : System.Windows.Controls.Control
    {
        public object ItemsSource { get; set; }
        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();
        public TableView View { get; set; }
    }
}

namespace DevExpress.Xpf.Printing
{
    /// <summary>Print link of a grid view: holds the page settings; <see cref="Print"/> prints nothing.</summary>
    public class PrintableControlLink
    {
        public PrintableControlLink(DevExpress.Xpf.Grid.DataViewBase view)
        {
            View = view;
        }

        public DevExpress.Xpf.Grid.DataViewBase View { get; }
        public object PageHeaderData { get; set; }
        public DataTemplate PageHeaderTemplate { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public Margins MinMargins { get; set; }
        public Margins Margins { get; set; }

        /// <summary>Sends the view to the printer: there is no printer here, so nothing is printed.</summary>
        public void Print()
        {
        }
    }
}
