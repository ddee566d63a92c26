/*
 * Raises the view model's AutoToleranceSettingBySampleDippersionRequest with a new request built
 * from its current target, samples, warning level, distribution option, illuminants, editing
 * tolerance set, session and history, with UpdateEditingToleranceSet as the callback. The command
 * can always execute.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx.Commands
{
    /// <summary>
    /// 指定したサンプル分布による自動公差設定用のCommand処理用クラスです。
    /// </summary>
    public class AutoToleranceSettingBySampleDispersionCommand : DelegateCommand
    {
        /// <summary>
        /// 指定したサンプル分布による自動公差設定コマンドクラスのコンストラクタです。
        /// </summary>
        public AutoToleranceSettingBySampleDispersionCommand(ToleranceSettingViewModel vm) : base(
            () =>
            {
                // Only WelrevelApplicationException is logged here; other exceptions pass to the
                // caller unlogged.
                try
                {
                    // The lambda reads vm when the command runs, so the request holds the values
                    // current at that moment, not those at construction.
                    vm.AutoToleranceSettingBySampleDippersionRequest.Raise(
                        new AutoToleranceSettingBySampleDispersionRequest(vm.Target, vm.Samples, vm.WarningLevel, vm.SelectedAdjustRadioButtonByDistribution, 
                        vm.UserIlluminantCollection, vm.EditingToleranceSet, vm.SessionInfo, vm.ListItemHistory),
                        vm.UpdateEditingToleranceSet);
                }
                catch(WelrevelApplicationException ex) {
                    TheLogger.Error(ex.Message);
                    // A bare throw keeps the original stack trace after logging.
                    throw;
                }
            },
            () => true)
        {
        }
    }
}
