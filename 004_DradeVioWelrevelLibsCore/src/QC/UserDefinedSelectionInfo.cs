/*
 * Holds a user-defined item whose answer is picked from that item's select list. It stores only
 * the chosen entry's key and looks that key up in the list whenever Value or DisplayValue is read.
 * Both ways of setting the key, the two-argument constructor and the Value setter, first check
 * that the key exists in Item.SelectListEntities.SelectList. ToDTO writes a version 1 DTO with the
 * record and the key or null, and FromDTO rebuilds the record and key and runs the constructor's
 * check again. The Value setter and SetItemDefaultValue read the list, so Item must be set before
 * either is used.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// ユーザー定義情報（選択入力用）クラス
    /// </summary>
    public class UserDefinedSelectionInfo : IUserDefinedInformation
    {
        #region フィールド
        private UserDefinedInformationRecord userDefinedinfo;
        /// <summary>
        /// Key of the selected list entry; null means nothing is selected. The entry is looked up
        /// on every read, so if the list changes after selection, the getter throws instead of
        /// returning an old entry.
        /// </summary>
        private DataGUID _selectedValueId;
        #endregion

        #region プロパティ
        public UserDefinedInformationRecord Item
        {
            get { return userDefinedinfo; }
            set { userDefinedinfo = value; }
        }

        public SelectListEntity Value
        {
            get
            {
                if (_selectedValueId == null) { return null; }

                // A stored key that is no longer in the list raises InvalidOperationException
                // rather than yielding null.
                if (!Item.SelectListEntities.SelectList.ContainsKey(_selectedValueId))
                {
                    throw new InvalidOperationException(Resources.Msg_Err_IsPostiveSelectListState_Check);
                }

                return Item.SelectListEntities.SelectList[_selectedValueId];
            }
            set
            {
                // Assigning null is ignored, so the previous selection stays; this setter cannot
                // clear it.
                if (value == null) { return; }
                if (!Item.SelectListEntities.SelectList.ContainsKey(value.GUID))
                {
                    throw new InvalidOperationException(Resources.Msg_Err_BedItemListState);
                }
                _selectedValueId = value.GUID;
            }
        }

        public string DisplayValue
        {
            get
            {
                // Reads Value twice, so each call does two dictionary lookups and throws if the
                // stored key has left the list.
                if (Value == null) { return string.Empty; }
                return Value.ValueName;
            }
        }
        #endregion

        /// <summary>
        /// ユーザー定義（コンボボックス）情報クラスのコンストラクター
        /// </summary>
        /// <param name="item">ユーザー定義情報（基本情報)</param>
        public UserDefinedSelectionInfo(UserDefinedInformationRecord item)
        {
            Item = item;
        }

        public UserDefinedSelectionInfo(UserDefinedInformationRecord item, DataGUID selectedValue)
        {
            Item = item;
            // A null key leaves the selection empty and skips the check, even when item is null.
            if (selectedValue == null) { return; }
            if (item == null || !item.SelectListEntities.SelectList.ContainsKey(selectedValue))
            {
                throw new InvalidOperationException(Resources.Msg_Err_Invalid_Valuer);
            }
            _selectedValueId = selectedValue;
        }

        public static IUserDefinedInformation FromDTO(IUserDefinedSelectionInfoDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.Msg_NotFoundFile, ""); }
            // A null DTO throws InvalidReadDataApplicationException before this point; any version
            // other than 1 throws NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                default: throw new NotImplementedException();
            }
        }

        public IUserDefinedInfomationDTO ToDTO()
        {
            IDataGUIDDTO dto = null;
            // No selection becomes a null key DTO, which FromDTO_V1 reads back as no selection.
            if (_selectedValueId != null) { dto = _selectedValueId.ToDTO(); }
            return new UserDefinedSelectionInfoDTO_V1(Item.ToDTO(), dto);
        }

        private static UserDefinedSelectionInfo FromDTO_V1(IUserDefinedSelectionInfoDTO dto)
        {
            // Version 1 is decoded only when the object is the concrete
            // UserDefinedSelectionInfoDTO_V1 class; any other implementation that reports version
            // 1 is rejected as unreadable data.
            UserDefinedSelectionInfoDTO_V1 _dto = dto as UserDefinedSelectionInfoDTO_V1;
            if (_dto == null) { throw new InvalidReadDataApplicationException(Resources.CSV_FileCorruption, ""); }
            UserDefinedInformationRecord item = UserDefinedInformationRecord.FromDTO(_dto.Item);
            DataGUID selectedValue = null;
            if (_dto.Value != null) { selectedValue = DataGUID.FromDTO(_dto.Value); }
            return new UserDefinedSelectionInfo(item, selectedValue);
        }

        public bool IsSame(IUserDefinedInformation other)
        {
            UserDefinedSelectionInfo dest = other as UserDefinedSelectionInfo;
            if (dest == null) { return false; }
            // Both Value getters run here, so each side's key must still be in its own list or
            // this call throws before any other field is compared.
            if (this.Value != dest.Value) { return false; }
            if (Item.GUID != dest.Item.GUID) { return false; }
            if (Item.ItemType != dest.Item.ItemType) { return false; }
            // When only one side has a selection, this block is skipped and the Value comparison
            // above decides.
            if (this._selectedValueId != null && dest._selectedValueId != null)
            {
                if (!this._selectedValueId.Equals(dest._selectedValueId)) { return false; }
            }
            // The lists must match in size and, key by key, in ValueName; order does not matter,
            // so {k1:"A", k2:"B"} and {k2:"B", k1:"A"} count as the same.
            if (Item.SelectListEntities.SelectList.Count != dest.Item.SelectListEntities.SelectList.Count) { return false; }
            foreach (DataGUID key in Item.SelectListEntities.SelectList.Keys)
            {
                if (!dest.Item.SelectListEntities.SelectList.ContainsKey(key)) { return false; }
                if (Item.SelectListEntities.SelectList[key].ValueName != dest.Item.SelectListEntities.SelectList[key].ValueName)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// アイテムのデフォルト値の設定
        /// </summary>
        public void SetItemDefaultValue()
        {
            // 初期値無し
            if (!Item.HasItemDefaultValue()) { return; }

            foreach (var item in Item.SelectListEntities.SelectList.Values)
            {
                // Matches on the display name, not the key. The loop has no break, so the last
                // entry whose ValueName equals the default wins; if none matches, the current
                // selection is kept.
                if (item.ValueName == Item.ItemDefaultValue)
                {
                    this.Value = item;
                }
            }
        }
    }
}
