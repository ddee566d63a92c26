/*
 * A user control whose code only loads its XAML-defined layout through InitializeComponent, adding
 * no fields, events or handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Nx;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// DataPropertyImageControl.xaml の相互作用ロジック
    /// </summary>
    public partial class DataPropertyImageControl : UserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DataPropertyImageControl()
        {
            InitializeComponent();
        }
    }
}
