/*
 * Code-behind for a settings user control that only loads its XAML layout and holds no state or
 * handlers.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.NewCMSA.Core;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF {
    /// <summary>
    /// OthersMeasuredDataSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class OthersMeasuredDataSettingView : UserControl {
        public OthersMeasuredDataSettingView() {
            InitializeComponent();

        }
    }
}
