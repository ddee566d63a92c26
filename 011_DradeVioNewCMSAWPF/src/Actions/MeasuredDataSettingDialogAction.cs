/*
 * Shows the data-type display settings dialog for a request, seeded with its measured data
 * setting, and copies back the save flag and the setting.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 「表示するデータタイプ」設定ダイアログアクション
    /// </summary>
    public class MeasuredDataSettingDialogAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // A parameter that is not interaction args carrying this request type is ignored.
            if (args != null && args.Request is MeasuredDataSettingDialogRequest request)
            {
                MeasuredDataSettingViewModel viewModel = new MeasuredDataSettingViewModel(request.MeasuredDataSetting);
                MeasuredDataSettingView measuredDataSettingView = new MeasuredDataSettingView(viewModel)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };
                measuredDataSettingView.ShowDialog();

                // The setting is assigned even when IsSaved is false, so callers should check
                // IsComplete before applying it.
                request.IsComplete = viewModel.IsSaved;
                request.MeasuredDataSetting = viewModel.MeasuredDataSetting;
            }
        }
    }
}
