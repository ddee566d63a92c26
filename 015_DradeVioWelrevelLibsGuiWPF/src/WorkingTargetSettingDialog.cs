using DradeVio.Welrevel.Libs.Nx;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog that picks the master target of a working target.
    /// </summary>
    public class WorkingTargetSettingDialog : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public WorkingTargetSettingDialog(WorkingTargetSettingsViewModel vm)
        {
            DataContext = vm;
        }
    }
}
