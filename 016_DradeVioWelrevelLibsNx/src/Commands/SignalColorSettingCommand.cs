/*
 * Prepares the signal color settings view model, then shows its dialog. SetSCINames receives the
 * added item list's entries and the selected signal color list item. After that,
 * SignalColorSettingRequest is raised with SaveSignalColorParameters as the callback. The command
 * can always execute.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx.Commands
{
    /// <summary>
    /// 指定した信号値色入力用のCommand処理用クラスです。
    /// </summary>
    public class SignalColorSettingCommand : DelegateCommand
    {
        /// <summary>
        /// 指定した信号値色入力コマンドクラスのコンストラクタです。
        /// </summary>
        public SignalColorSettingCommand(ListItemSettingsViewModel vm) : base(
            () =>
            {
                // Only WelrevelApplicationException is caught and logged; anything else propagates
                // without a log entry.
                try
                {
                    // Null when no signal color list item is selected.
                    EditListItemViewModel editListItemViewModel = vm.GetSelectedSignalColorListItem();
                    if(editListItemViewModel != null)
                        vm.ListItemSettingSignalColorViewModel.SetSCINames(vm.AddedItemListViewModel.ListItems, vm.GetSelectedSignalColorListItem());

                    // Runs whether or not an item is selected, so SetSCINames is also called with
                    // null.
                    vm.ListItemSettingSignalColorViewModel.SetSCINames(vm.AddedItemListViewModel.ListItems, editListItemViewModel);
                    // The request wraps the settings view model only after SetSCINames has filled
                    // it.
                    vm.ListItemSettingSignalColorViewModel.SignalColorSettingRequest.Raise(
                        new SignalColorSettingRequest(vm.ListItemSettingSignalColorViewModel), 
                                                                    vm.SaveSignalColorParameters);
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
