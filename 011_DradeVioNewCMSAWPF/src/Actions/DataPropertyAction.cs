/*
 * Shows the spectral data property dialog for a data-property request, built around the request's
 * skin data, and reports back whether the user completed it.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// Spectral Data Property Dialog Action
    /// </summary>
    public class DataPropertyAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // A parameter that is not interaction args carrying this request type is skipped
            // silently.
            if (args != null && args.Request is DataPropertyRequest request)
            {
                DataPropertyViewModel viewModel = new DataPropertyViewModel(request.RealSkinData);

                DataPropertyView view = new DataPropertyView()
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    DataContext = viewModel,
                };

                view.ShowDialog();

                // ShowDialog blocks until the window closes, so IsComplete holds the last value
                // the view model set while the dialog was open.
                request.IsComplete = viewModel.IsComplete;
            }
        }
    }
}
