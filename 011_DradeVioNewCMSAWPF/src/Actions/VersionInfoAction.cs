/*
 * Shows the version information window modally, in the language setting carried by the request.
 * Nothing is returned.
 */
using System.Windows;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.Requests;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// Defines the <see cref="VersionInfoAction" />
    /// </summary>
    public class VersionInfoAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Any other parameter or request type is skipped without showing a window.
            if (args != null 
                && args.Request is VersionInfoRequest request)
            {
                // The window takes the language setting directly; no view model is created here.
                VersionInfoView view = new VersionInfoView(request.LanguageSetting)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };

                view.ShowDialog();
            }
        }
    }
}
