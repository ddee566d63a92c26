/*
 * Runs the modal group-name editing dialog for an edit request and returns the saved flag and the
 * group name from its view model.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 「グループ名編集」ダイアログアクション
    /// </summary>
    public class EditGroupNameAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Any other parameter or request type is ignored.
            if (args != null && args.Request is EditGroupNameRequest request)
            {
                EditGroupNameViewModel viewModel = new EditGroupNameViewModel(request.GroupName);
                EditGroupNameView editGroupNameView = new EditGroupNameView(viewModel)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };

                editGroupNameView.ShowDialog();

                // GroupName is copied back whether or not the user saved, so callers should check
                // IsCompleted before using the name.
                request.IsCompleted = viewModel.IsSaved;
                request.GroupName = viewModel.GroupName;
            }
        }
    }
}
