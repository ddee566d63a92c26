/*
 * Code-behind for a debug UserControl, which only loads its XAML. It sits beside a plain
 * view-model that pairs a name with a measured-data component.
 */
using System.Windows;
using System.Windows.Controls;

using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// MeasuredDataDebugViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class MeasuredDataDebugViewer : UserControl
    {
        public MeasuredDataDebugViewer()
        {
            InitializeComponent();
        }
    }
    /// <summary>
    /// Holds a name and a data component through plain properties that raise no change
    /// notification.
    /// </summary>
    public class MesDataViewModel
    {
        string _name;
        IMeasuredDataComponent _data;

        public MesDataViewModel()
        {
        }

        public string Name{
            get { return _name; }
            set { _name = value; }
        }
        public IMeasuredDataComponent Data{
            get { return _data; }
            set { _data = value; }
        }
    }
}
