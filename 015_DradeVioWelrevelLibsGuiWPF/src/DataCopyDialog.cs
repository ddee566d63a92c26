using DradeVio.Welrevel.Libs.Nx;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog of the paste-special settings (data name, group traits, target or sample).
    /// </summary>
    public class DataCopyDialog : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public DataCopyDialog(DataCopyDialogViewModel vm)
        {
            DataContext = vm;
        }
    }
}
