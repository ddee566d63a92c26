/*
 * Holds the editable state of one list-type user-defined search item: the entries that can be
 * chosen, the entries currently selected, and a combo box that mirrors the first selection. Each
 * constructor fills ItemList and SelectedItems, then InitWelrevelComboBoxItemSelectListEntity
 * builds matching combo entries by index. AddItem and RemoveItem edit SelectedItems and re-judge
 * UserDataModified against the original item, while the combo setter marks it modified outright.
 * GetItem folds the combo choice into SelectedItems and returns a new item when modified, or the
 * original item otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;


namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// コンボボックス(リスト)型ユーザ情報アイテムのViewModel基底クラス.
    /// </summary>
    public class ListItemUserDefinedInfoItemViewModel : BindableBase, ISearchUserDefinedInfoItemViewModel
    {
        /// <summary>
        /// 値追加可能かどうか.
        /// </summary>
        private bool _canAddItem;

        /// <summary>
        /// ユーザデータが変更されているかどうか.
        /// </summary>
        private bool _modified;

        /// <summary>
        /// ユーザ情報アイテム.
        /// </summary>
        private UserDefinedInformationRecord _record;

        /// <summary>
        /// アイテム名称.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// GUID.
        /// </summary>
        private readonly DataGUID guid;

        /// <summary>
        /// 元となるユーザ情報アイテム.
        /// </summary>
        private readonly Core.QC.ISearchUserDefinedInfoItem originalItem;

        /// <summary>
        /// 選択アイテム.
        /// </summary>
        private WelrevelComboBoxItem<SelectListEntity> _selectedSelectList;

        /// <summary>
        /// ユーザ情報アイテムコンストラクタ.
        /// </summary>
        /// <param name="record">UserDefinedInformationRecord</param>
        public ListItemUserDefinedInfoItemViewModel(Core.UserDefinedInformationRecord record)
        {
            // Adding values starts allowed in both constructors; apart from them, only the
            // CanAddItem setter writes this field.
            this._canAddItem = true;
            this._record = record;
            this.name = record.ItemName;
            this.guid = record.GUID;
            this.SelectedItems = new List<SelectListEntity>();
            // Entries come straight from the record's select list, while SelectedItems starts
            // empty, so the combo box built below starts with nothing selected.
            this.ItemList = record.SelectListEntities.SelectList.Values.ToList();
            // With no original item, JudgeModification does nothing, so this flag stays true
            // unless set from outside and GetItem builds a new item from the current selection.
            this.UserDataModified = true;

            this.InitWelrevelComboBoxItemSelectListEntity();
        }

        /// <summary>
        /// ユーザ情報アイテムコンストラクタ.
        /// </summary>
        /// <param name="item">リスト型ユーザ情報アイテム</param>
        public ListItemUserDefinedInfoItemViewModel(Core.QC.ListItemUserDefinedInfoItem item)
        {
            this._canAddItem = true;
            this._record = item.Record;
            this.name = item.Name;
            this.guid = item.Record.GUID;

            this.ItemList = new List<SelectListEntity>();

            // ItemList holds fresh SelectListEntity objects built from the source item's entries
            // (GUID, value name, registration flag and DBID), not the source entries themselves.
            this.ItemList.AddRange(item.ItemList.Select(i => new SelectListEntity(i.GUID, i.ValueName, i.IsRegisteredDB, i.DBID, 0)));

            // SelectedItems holds references into ItemList, which lets
            // InitWelrevelComboBoxItemSelectListEntity find the matching combo box entry by
            // reference.
            this.SelectedItems = this.ItemList.Where(i => item.SelectedItems.Any(j => j.GUID.Equals(i.GUID))).ToList();
            // Kept so GetItem can hand back this exact item while nothing has changed, and so
            // JudgeModification has a selection to compare against.
            this.originalItem = item;
            this.UserDataModified = false;

            this.InitWelrevelComboBoxItemSelectListEntity();
        }

        /// <summary>
        /// アイテム名称を取得.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// 値を取得.
        /// </summary>
        public DataGUID GUID
        {
            get
            {
                return this.guid;
            }
        }

        /// <summary>
        /// 元となるISearchUserDefinedInfoItemの参照を取得.
        /// </summary>
        public Core.QC.ISearchUserDefinedInfoItem OriginalItem
        {
            get
            {
                return this.originalItem;
            }
        }

        /// <summary>
        /// リスト.
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<SelectListEntity>> SelectListComboBoxItems { get; private set; }

        /// <summary>
        /// 選択アイテム.
        /// </summary>
        public WelrevelComboBoxItem<SelectListEntity> SelectedSelectList
        {
            get
            {
                return this._selectedSelectList;
            }

            set
            {
                this.SetProperty(ref this._selectedSelectList, value);
                // Any assignment marks the data modified, even re-selecting the current entry;
                // unlike AddItem and RemoveItem, no comparison with the original is made.
                this.UserDataModified = true;
            }
        }

        /// <summary>
        /// リスト.
        /// </summary>
        public List<SelectListEntity> ItemList { get; private set; }

        /// <summary>
        /// 選択アイテム.
        /// </summary>
        public List<SelectListEntity> SelectedItems { get; set; }

        /// <summary>
        /// 値追加可能かどうか.
        /// </summary>
        public bool CanAddItem
        {
            get => this._canAddItem;
            set
            {
                this.SetProperty(ref this._canAddItem, value);
            }
        }

        /// <summary>
        /// ユーザデータ変更プロパティ.
        /// </summary>
        public bool UserDataModified
        {
            get
            {
                return this._modified;
            }

            set
            {
                this.SetProperty(ref this._modified, value);
            }
        }

        /// <summary>
        /// ユーザー定義情報アイテムを取得.
        /// </summary>
        /// <returns>ユーザー定義情報アイテム</returns>
        public Core.QC.ISearchUserDefinedInfoItem GetItem()
        {
            if (this.UserDataModified == true)
            {
                // The combo selection stands in for the first selected entry; the other selected
                // entries, including those added via AddItem, are kept.
                if (this.SelectedSelectList != null && this.SelectedItems.Contains(this.SelectedSelectList.Value) == false)
                {
                    // Example: SelectedItems [A, B] with combo entry C gives [C, B]; an empty list
                    // gives [C]; if C is already in the list, nothing changes. SelectedItems is
                    // changed in place, so the edit stays after this call returns.
                    if (this.SelectedItems.Count > 0)
                    {
                        this.SelectedItems[0] = this.SelectedSelectList.Value;
                    }
                    else
                    {
                        this.SelectedItems.Add(this.SelectedSelectList.Value);
                    }
                }
                return new Core.QC.ListItemUserDefinedInfoItem(this.Name, this.ItemList, this.SelectedItems, this._record);
            }
            else
            {
                return this.OriginalItem;
            }
        }

        /// <summary>
        /// アイテムを追加.
        /// </summary>
        /// <param name="item">SelectListEntity</param>
        public void AddItem(object item)
        {
            // Arguments that are not a SelectListEntity, and entries already selected, are
            // ignored, so this method never adds a duplicate to the list.
            if (item is SelectListEntity value && this.SelectedItems.Contains(value) == false)
            {
                //　選択アイテムに追加.
                this.SelectedItems.Add(value);
                this.JudgeModification();
            }
        }

        /// <summary>
        /// アイテムを削除.
        /// </summary>
        /// <param name="item">SelectListEntity</param>
        public void RemoveItem(object item)
        {
            // Removing an entry that is not selected, or passing any other type, changes nothing
            // and leaves the modified flag as it was.
            if (item is SelectListEntity value && this.SelectedItems.Contains(value) == true)
            {
                //　選択アイテムから削除.
                this.SelectedItems.Remove(value);
                JudgeModification();
            }
        }

        /// <summary>
        /// 変更可否を判定.
        /// </summary>
        private void JudgeModification()
        {
            // Only a view model built from an existing item has something to compare with; for one
            // built from a record the flag is left untouched.
            if (this.OriginalItem != null)
            {
                Core.QC.ListItemUserDefinedInfoItem item = this.OriginalItem as Core.QC.ListItemUserDefinedInfoItem;
                // The comparison is order-sensitive: with original selection [A, B], removing A
                // and adding it back gives [B, A], which still counts as modified.
                this.UserDataModified = !this.SelectedItems.SequenceEqual(item.SelectedItems);
            }
        }

        private void InitWelrevelComboBoxItemSelectListEntity()
        {
            // The collection is built in ItemList order, so combo entry i always wraps
            // ItemList[i]; the loop below relies on that index match.
            this.SelectListComboBoxItems = new ObservableCollection<WelrevelComboBoxItem<SelectListEntity>>();
            foreach(SelectListEntity entity in this.ItemList)
            {
                this.SelectListComboBoxItems.Add(new WelrevelComboBoxItem<SelectListEntity>(entity, entity.ValueName));
            }

            // Only the first selected entry can be shown in the combo box; the others stay in
            // SelectedItems alone. If that entry is not found in ItemList, no combo entry is
            // selected.
            if ((this.SelectedItems != null) && (this.SelectedItems.Count > 0))
            {
                for(int i=0; i<this.ItemList.Count; ++i)
                {
                    if (this.SelectedItems[0] == this.ItemList[i])
                    {
                        this.SelectedSelectList = this.SelectListComboBoxItems[i];
                        break;
                    }
                }
            }
        }
    }
}
