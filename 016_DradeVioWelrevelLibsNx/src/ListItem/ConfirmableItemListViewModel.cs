/*
 * Keeps a copy of the item list taken when it is built, and IsModified compares the live ListItems
 * against that copy.
 */
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 指標リスト（変更確認付き）．作成時のリストを覚えて、変更されたかを答える．
	/// </summary>
	public class ConfirmableItemListViewModel : ItemListViewModel
	{
		/// <summary>
		/// 作成時の指標リスト．
		/// </summary>
		private readonly List<EditListItemViewModel> _originalListItems;

		/// <summary>
		/// 名称なしの指標リストを作る．
		/// </summary>
		/// <param name="editListItemViewModels">指標リスト．</param>
		/// <param name="selectionMode">選択モード．</param>
		public ConfirmableItemListViewModel(IEnumerable<EditListItemViewModel> editListItemViewModels, ListItemSettingsViewModel.SelectionModeEnum selectionMode)
			: base(null, editListItemViewModels, selectionMode)
		{
			// ToList makes a new list, so later adds, removals or moves in ListItems leave this
			// baseline as it was.
			this._originalListItems = this.ListItems.ToList();
		}

		/// <summary>
		/// 作成時から、項目かその並びが変わっていれば true．
		/// </summary>
		public bool IsModified()
		{
			// SequenceEqual compares in order with default equality, so reordering [A, B] to [B,
			// A] alone returns true.
			return !this.ListItems.SequenceEqual(this._originalListItems);
		}
	}
}
