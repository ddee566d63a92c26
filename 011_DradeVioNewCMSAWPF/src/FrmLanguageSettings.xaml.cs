/*
 * Language settings window driven by its view model: the view model gets a close action that
 * closes this window and becomes the DataContext, and the title is translated.
 */
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// FrmLanguageSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class LanguageSettingView : HtWindow
    {
        public LanguageSettingView(LanguageSettingViewModel vm)
        {
            this.InitializeComponent();

            vm.CloseAction = () => this.Close();
            this.DataContext = vm;

            this.Title = TheGlobalization.Default.T(IDS.IDS_CMSA_WPF_LANGUAGE_SETTING_VIEW_TITLE);
        }
    }
}
