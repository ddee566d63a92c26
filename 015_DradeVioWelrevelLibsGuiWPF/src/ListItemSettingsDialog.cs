using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.ListItem;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Dialog that adds and edits list items. The view model closes it through CloseAction.
    /// </summary>
    public class ListItemSettingsDialog : HtWindow
    {
        private readonly ListItemSettingsViewModel _vm;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="param">Setting parameters of the dialog</param>
        public ListItemSettingsDialog(ListItemSettingParameter param)
        {
            _vm = new ListItemSettingsViewModel(param);
            DataContext = _vm;
            _vm.CloseAction = () => DialogResult = _vm.DialogResult;
            Closed += (sender, e) => _vm.Dispose();
        }

        /// <summary>
        /// List items chosen in the dialog
        /// </summary>
        public ListItemCollection WelrevelDialogResult
        {
            get { return _vm.Result; }
        }
    }
}
