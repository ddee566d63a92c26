/*
 * Opens the displayed-detail settings dialog, seeded with the request's detail info and
 * finder-image flag. The edited values are written back only when the view model reports a
 * positive result.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 標準反射率表示明細設定ダイアログアクション
    /// </summary>
    public class DisplayedSkinDataDeteailAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Unlike the guarded actions, this one asserts instead of quietly skipping a missing
            // argument or a wrong request type.
            WelrevelAssert.Assert(args != null);

            DisplayedSkinDataDeteailRequest request = args.Request as DisplayedSkinDataDeteailRequest;
            WelrevelAssert.Assert(request != null);

            var viewModel = new DisplayedSkinDataDetailViewModel(request.DetailInfo);

            // Only a true flag switches the view model on; when it is false, the view model keeps
            // whatever its constructor set.
            if (request.IsDisplayFinderImage)
            {
                viewModel.IsDisplayFinderImage = IsDisplayEnum.IsDisplay;
            }

            var view = new DisplayedSkinDataDetailSettingView(viewModel)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            view.ShowDialog();
            // On a false result the request keeps its old detail info and flag, but IsResult is
            // still copied below so the caller can tell the dialog was dismissed.
            if (viewModel.IsResult)
            {
                request.DetailInfo = viewModel.DetailInfo;
                request.IsDisplayFinderImage = viewModel.IsDisplayFinderImage == IsDisplayEnum.IsDisplay;
            }

            request.IsResult = viewModel.IsResult;
        }
    }
}
