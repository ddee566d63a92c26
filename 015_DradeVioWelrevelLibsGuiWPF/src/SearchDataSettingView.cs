using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog of the search conditions. Search closes it with true, Cancel with false.
    /// </summary>
    public class SearchDataSettingView : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public SearchDataSettingView(SearchDataSettingViewModel vm, SessionInfo sessionInfo)
        {
            DataContext = vm;
            vm.SearchAction = () => DialogResult = true;
            vm.CancelAction = () => DialogResult = false;
        }
    }
}
