/*
 * Edit view model contract for one user-defined item: its record id, name and integer type, an
 * editable selection list with add and delete commands, and Prism OK and close commands. IsNewItem
 * and IsCanceled are read-only results for the caller, and CloseWindow is an action the caller
 * assigns.
 */
using System;
using System.Collections.ObjectModel;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IUserDefinedInfoItemEditViewModel
    {
        string RecordId { get; set; }

        string ItemName { get; set; }

        int ItemType { get; set; }

        string AddSelectionItemTextBox { get; set; }

        bool IsEnableAddSelectionTextbox { get; set; }

        ObservableCollection<SelectionListDataGridItem> SelectList { get; set; }

        SelectionListDataGridItem SelectedSelectionItemName { get; set; }

        bool IsNewItem { get; }

        bool IsCanceled { get; }

        Action CloseWindow { get; set; }

        DelegateCommand OkButtonCommand { get; }

        DelegateCommand CloseButtonCommand { get; }

        DelegateCommand AddNewSelectionButtonCommand { get; }

        DelegateCommand DeleteSelectionItemButtonCommand { get; }
    }
}
