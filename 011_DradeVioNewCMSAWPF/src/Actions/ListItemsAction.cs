/*
 * Opens the displayed-column settings dialog for a list-items request, starting from the request's
 * skin list item collection, then returns the save flag and the resulting collection.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using Prism.Unity;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 「表示した項目を設定」ダイアログアクション
    /// </summary>
    public class ListItemsAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Any other parameter or request type leaves the request untouched.
            if (args != null && args.Request is ListItemsRequest request)
            {
                DisplayedColumnSettingViewModel viewModel = new DisplayedColumnSettingViewModel(request.SkinListItemCollection);
                DisplayedColumnSettingView displayedColumnSettingView = new DisplayedColumnSettingView(viewModel)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };
                displayedColumnSettingView.ShowDialog();

                // The view model's IsSave becomes IsComplete, and the collection is written back
                // in both cases, so the caller must check IsComplete before trusting it.
                request.IsComplete = viewModel.IsSave;
                request.SkinListItemCollection = viewModel.ListItemCollection;
            }
        }
    }
}
