using DradeVio.Welrevel.Libs.Nx;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog that edits a data name. It closes when the view model reports the edit finished.
    /// </summary>
    public class EditDataNameView : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public EditDataNameView(EditDataNameViewModel vm)
        {
            DataContext = vm;
            vm.EditDataNameFinshed = Close;
        }
    }
}
