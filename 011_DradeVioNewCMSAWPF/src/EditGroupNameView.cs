using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.NewCMSA.Core;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// Dialog that edits a group name. Its XAML is not among the sources, so it is an empty window
    /// over its view model, which closes it on save or cancel.
    /// </summary>
    public class EditGroupNameView : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        public EditGroupNameView(EditGroupNameViewModel vm)
        {
            DataContext = vm;
            vm.CloseAction = Close;
        }
    }
}
