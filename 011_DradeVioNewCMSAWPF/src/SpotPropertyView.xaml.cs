/*
 * Window for skin data detail settings that binds its view model, exposes it through ViewModel,
 * localizes its title and gives the view model a command that closes the window.
 */
using System.Windows;

using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;

using Prism.Commands;

namespace DradeVio.NewCMSA.WPF
{
  /// <summary>
  /// DisplayedSkinDataDetailSettingView.xaml 的交互逻辑
  /// </summary>
  public partial class DisplayedSkinDataDetailSettingView : HtWindow
  {
    public DisplayedSkinDataDetailSettingView(DisplayedSkinDataDetailViewModel vm)
    {
      InitializeComponent();
      ViewModel = vm;
      DataContext = vm;
      Title = TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_DISPLAYEDSKINDATADETAILSETTING");
      vm.CloseCommand = new DelegateCommand(Close);
    }

    private void Button_CancelClick(object sender, RoutedEventArgs e)
    {
      // On a window shown with ShowDialog, setting DialogResult to false closes it and reports
      // cancellation to the caller.
      DialogResult = false;
    }

    public DisplayedSkinDataDetailViewModel ViewModel { get; set; }
  }
}
