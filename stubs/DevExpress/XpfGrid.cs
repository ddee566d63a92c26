// Stand-in for DevExpress.Xpf.Grid (DevExpress is not served by any registry): a tree list that holds its items source, columns, view and selection and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
    public enum MultiSelectMode { None, Row, Cell, MultipleRow }
    public enum TreeDerivationMode { Selfreference, HierarchicalDataTemplate, ChildNodesSelector }

    public class ColumnBase
    {
        public string FieldName { get; set; }
        public DefaultBoolean AllowEditing { get; set; } = DefaultBoolean.Default;
    }

    public class TreeListColumn : ColumnBase
    {
    }

    public class TreeListColumnCollection : ObservableCollection<TreeListColumn>
    {
    }

    /// <summary>A row of the tree list.</summary>
    public class TreeListNode
    {
        public TreeListNode(object content, int rowHandle)
        {
            Content = content;
            RowHandle = rowHandle;
        }

        public object Content { get; }
        public int RowHandle { get; }
        public TreeListNode ParentNode { get; set; }
        public bool IsExpanded { get; set; }
    }

    public abstract class DataViewBase : Control
    {
    }

    /// <summary>The tree view of a tree list; it scrolls nowhere and opens no editor.</summary>
    public class TreeListView : DataViewBase
    {
        public TreeDerivationMode TreeDerivationMode { get; set; }
        public string ChildNodesPath { get; set; }
        public IBaseEdit ActiveEditor { get; set; }

        public event TreeListEditorEventHandler HiddenEditor;

        public void ScrollIntoView(int rowHandle) { }

        public void ShowEditor() { }
    }

    /// <summary>
    /// Tree list: holds its items source and selection. It has no rows of its own, so a row handle
    /// is the item's place in the selection and each selected item is a top-level node.
    /// </summary>
    public class TreeListControl : Control
    {
        public object ItemsSource { get; set; }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListView View { get; set; }
        public MultiSelectMode SelectionMode { get; set; }
        public object CurrentItem { get; set; }
        public object SelectedItem { get; set; }
        public IList SelectedItems { get; } = new ArrayList();

        public event TreeListCopyingToClipboardEventHandler CopyingToClipboard;
        public event PastingFromClipboardEventHandler PastingFromClipboard;
        public event TreeListSelectionChangedEventHandler SelectionChanged;

        public void BeginSelection() { }

        public void EndSelection() { }

        public void RefreshData() { }

        public int FindRow(object value)
        {
            return SelectedItems.IndexOf(value);
        }

        public TreeListNode[] GetSelectedNodes()
        {
            return SelectedItems.Cast<object>().Select((item, i) => new TreeListNode(item, i)).ToArray();
        }
    }

    /// <summary>The data of a cell being drawn or edited.</summary>
    public class EditGridCellData
    {
        public object Row { get; set; }
    }

    /// <summary>What a grid context menu was opened on.</summary>
    public class GridMenuInfo
    {
        public DataViewBase View { get; set; }
        public ColumnBase Column { get; set; }
    }

    public class TreeListCopyingToClipboardEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class PastingFromClipboardEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class TreeListSelectionChangedEventArgs : EventArgs
    {
    }

    public class TreeListEditorEventArgs : EventArgs
    {
        public ColumnBase Column { get; set; }
        public IBaseEdit Editor { get; set; }
    }

    public delegate void TreeListCopyingToClipboardEventHandler(object sender, TreeListCopyingToClipboardEventArgs e);
    public delegate void PastingFromClipboardEventHandler(object sender, PastingFromClipboardEventArgs e);
    public delegate void TreeListSelectionChangedEventHandler(object sender, TreeListSelectionChangedEventArgs e);
    public delegate void TreeListEditorEventHandler(object sender, TreeListEditorEventArgs e);
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>An in-place editor.</summary>
    public interface IBaseEdit
    {
        object EditValue { get; set; }
    }
}
