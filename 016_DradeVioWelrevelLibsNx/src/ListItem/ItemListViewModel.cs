/*
 * Holds a named group of list-item rows for display, together with a separate collection for the
 * rows currently selected. The constructor translates the name, copies the rows into an observable
 * collection and starts the selection empty. The selection mode is fixed at construction and only
 * exposed here. Both collections can be replaced later through setters that raise change
 * notification.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 指標リスト
	/// </summary>
	public class ItemListViewModel : ViewModelBase, IItemListViewModel
	{
		/// <summary>
		/// 名称．
		/// </summary>
		private readonly string _name;

		/// <summary>
		/// 名称．.
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// 指標リスト．
		/// </summary>
		private ObservableCollection<EditListItemViewModel> _listItems;

		/// <summary>
		/// 指標リスト．
		/// </summary>
		public ObservableCollection<EditListItemViewModel> ListItems
		{
			get { return this._listItems; }
			set { this.SetProperty(ref this._listItems, value); }
		}

		/// <summary>
		/// 選択されている指標リスト．
		/// </summary>
		private ObservableCollection<EditListItemViewModel> _selectedListItems;

		/// <summary>
		/// 選択されている指標リスト．
		/// </summary>
		public ObservableCollection<EditListItemViewModel> SelectedListItems
		{
			get { return this._selectedListItems; }
			set { this.SetProperty(ref this._selectedListItems, value); }
		}

		/// <summary>
		/// 選択モード．
		/// </summary>
		private readonly ListItemSettingsViewModel.SelectionModeEnum _selectionMode;

		/// <summary>
		/// 選択モード．
		/// </summary>
		public ListItemSettingsViewModel.SelectionModeEnum SelectionMode
		{
			get { return this._selectionMode; }
		}

		/// <summary>
		/// 指標リストのViewModelのコンストラクタ．
		/// </summary>
		/// <param name="name">リスト表示名称．．</param>
		/// <param name="editListItemViewModels">指標リスト．</param>
		/// <param name="selectionMode">選択モード．</param>
		public ItemListViewModel(string name, IEnumerable<EditListItemViewModel> editListItemViewModels, ListItemSettingsViewModel.SelectionModeEnum selectionMode)
		{
			// A non-empty name is treated as a resource id, cast to IDString and translated; a
			// null or empty name becomes empty without a lookup.
			this._name = string.IsNullOrEmpty(name) ? string.Empty : TheGlobalization.Default.T((IDString)name);
			// The rows are copied into a new collection, so later changes to the passed sequence
			// are not reflected here; a null sequence makes the ObservableCollection constructor
			// throw.
			this.ListItems = new ObservableCollection<EditListItemViewModel>(editListItemViewModels);
			// Nothing is selected after construction; callers fill or replace this collection.
			this.SelectedListItems = new ObservableCollection<EditListItemViewModel>();
			this._selectionMode = selectionMode;
		}
	}
}
