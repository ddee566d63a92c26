/*
 * Opens the data property image edit dialog by raising DataPropertyImageEditDialogRequest. A
 * WelrevelApplicationException is logged and then rethrown, while other exceptions pass up
 * unlogged. The command can always execute.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx.Commands
{
    /// <summary>
    /// データ属性付加画像編集ダイアログ用のCommand処理用クラスです。
    /// </summary>
    public class DataPropertyImageEditDialogCommand : DelegateCommand
    {
        /// <summary>
        /// データ属性付加画像編集ダイアログコマンドクラスのコンストラクタです。
        /// </summary>
        public DataPropertyImageEditDialogCommand(DataPropertyAddtionalControlViewModel vm) : base(
            () =>
            {
                try
                {
                            // The request is given the view model object itself, and no completion
                            // callback is passed.
                            vm.DataPropertyImageEditDialogRequest.Raise(new DataPropertyImageEditDialogRequest(vm));
                   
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
