using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Nx.ListItem;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Item list view model.
    /// </summary>
    public interface IItemListViewModel
    {
        /// <summary>
        /// Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// ListItems.
        /// </summary>
        ObservableCollection<EditListItemViewModel> ListItems { get; set; }

        /// <summary>
        /// Selected ListItems.
        /// </summary>
        ObservableCollection<EditListItemViewModel> SelectedListItems { get; set; }

        /// <summary>
        /// SelectionModeEnum.
        /// </summary>
        ListItemSettingsViewModel.SelectionModeEnum SelectionMode { get; }
    }
}
