// Stand-in for DevExpress.Xpf.Bars (DevExpress is not served by any registry): the menu items 015's diagram context menu builds; they hold their settings and draw nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]

namespace DevExpress.Xpf.Bars
{
    /// <summary>An entry of a bar or context menu.</summary>
    public interface IBarManagerControllerAction
    {
    }

    public abstract class BarItem : FrameworkContentElement, IBarManagerControllerAction
    {
        public object Content { get; set; }
        public ImageSource Glyph { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItemSeparator : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        public bool? IsChecked { get; set; }
        public bool CloseSubMenuOnClick { get; set; } = true;
        public int GroupIndex { get; set; } = -1;
        public bool AllowUncheckInGroup { get; set; }
    }

    public class BarSubItem : BarItem
    {
        public Collection<IBarManagerControllerAction> Items { get; } = new Collection<IBarManagerControllerAction>();
    }

    public class ItemClickEventArgs : EventArgs
    {
    }
}
