/*
 * Raises XYPointInputDialogRequest built from the signal color view model, logging a
 * WelrevelApplicationException and then rethrowing it. The command is enabled only while the
 * selected XY point's Wavelength is exactly 0.0. Prism's DelegateCommand re-reads that condition
 * only when CanExecuteChanged is raised.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx.Commands
{
    /// <summary>
    /// XY点入力ダイアログ用のCommand処理用クラスです。
    /// </summary>
    public class XYPointInputDialogCommand : DelegateCommand
    {
        /// <summary>
        /// XY点入力ダイアログ用のCommand処理用クラスのコンストラクタです。
        /// </summary>
        public XYPointInputDialogCommand(SignalColorSettingViewModel vm) : base(
            () =>
            {
                try
                {
                        vm.XYPointInputDialogRequest.Raise(new XYPointInputDialogRequest(vm));
                }
                catch (WelrevelApplicationException ex) {
                    TheLogger.Error(ex.Message);
                    throw;
                }
            },
            () => vm.SelectedXYPoint.Wavelength == 0.0)
        {
        }
    }
}
