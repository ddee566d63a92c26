/*
 * Raises ParametricInputDialogRequest on the auto tolerance view model, built from that view
 * model, with no completion callback. A WelrevelApplicationException is logged and rethrown, other
 * exceptions pass up unlogged, and the command can always execute.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx.Commands
{
    /// <summary>
    /// 数式で入力編集ダイアログ用のCommand処理用クラスです。
    /// </summary>
    public class ParametricInputDialogCommand : DelegateCommand
    {
        /// <summary>
        /// 数式で入力編集ダイアログコマンドクラスのコンストラクタです。
        /// </summary>
        public ParametricInputDialogCommand(AutoToleranceSettingBySampleDispersionViewModel vm) : base(
            () =>
            {
                try
                {
                    vm.ParametricInputDialogRequest.Raise(new ParametricInputDialogRequest(vm));
                }
                catch (WelrevelApplicationException ex) {
                    TheLogger.Error(ex.Message);
                    throw;
                }
            },
            () => true)
        {
        }
    }
}
