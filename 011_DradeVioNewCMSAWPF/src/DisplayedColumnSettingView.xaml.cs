/*
 * Dialog for column display settings: the constructor gives the view model a close action and
 * binds it, and of the two button handlers only the completing one reports success.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;

using System;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF
{
  /// <summary>
  /// DisplayedColumnSettingView.xaml 的交互逻辑
  /// </summary>
  public partial class DisplayedColumnSettingView : HtWindow
  {
    private DisplayedColumnSettingViewModel _displayedColumnSettingVM;
    public DisplayedColumnSettingView(DisplayedColumnSettingViewModel vm)
    {
      Title = TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_COLUMN_SETTING_TITLE");
      vm.CloseAction = this.Close;
      InitializeComponent();

      this.DataContext = vm;
    }

    private void CompleteSetting(object sender, EventArgs e)
    {
      // Setting DialogResult works only when the window was shown with ShowDialog, whose caller
      // then receives true.
      DialogResult = true;
      Close();
    }

    private void CancelSetting(object sender, EventArgs e)
    {
      Close();
    }
  }
}
