/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// DefaultNameSettingControl.xaml の相互作用ロジック
    /// </summary>
    public partial class DefaultNameSettingControl : UserControl
    {
        public DefaultNameSettingControl()
        {
            InitializeComponent();
        }
    }
}
