/*
 * Shows a modal popup graph for the request's canvas item model and two-axis graph category, and
 * writes nothing back to the request.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 標準反射率リストの「スキン反射率」、「フィンガー反射率」ダイアログアクション
    /// </summary>
    public class GraphPopupDialogAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Asserts instead of returning early when the argument is missing or the request has
            // the wrong type.
            WelrevelAssert.Assert(args != null);

            GraphPopupDialogRequest request = args.Request as GraphPopupDialogRequest;
            WelrevelAssert.Assert(request != null);

            GraphPopupDialogView view = new GraphPopupDialogView(
                request.CanvasItemModel,
                request.TwoAxisGraphCategoryEnum)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            // The dialog's outcome is never read; this action only displays the graph.
            view.ShowDialog();
        }
    }
}
