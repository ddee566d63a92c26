/*
 * Runs the language setting dialog for a request, seeded with the current language setting, then
 * returns the completion flag and the chosen language.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 「言語設定」ダイアログアクション
    /// </summary>
    public class LanguageSettingAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // A parameter that is not interaction args carrying a language request is ignored.
            if (args != null && args.Request is LanguageSettingRequest request)
            {
                LanguageSettingViewModel viewModel = new LanguageSettingViewModel(request.LanguageSetting);
                LanguageSettingView languageSettingView = new LanguageSettingView(viewModel)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };

                languageSettingView.ShowDialog();

                request.IsCompleted = viewModel.IsCompleted;
                // SelectedLanguage.Value is copied even when IsCompleted is false, so the caller
                // should decide from IsCompleted whether to apply it.
                request.LanguageSetting = viewModel.SelectedLanguage.Value;
            }
        }
    }
}
