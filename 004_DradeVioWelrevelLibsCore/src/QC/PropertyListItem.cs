/*
 * Describes a list item that is never judgeable, identified by its ListItemCode, with a scope
 * chosen by the caller and translated display keys, and converts it to and from versioned DTOs.
 * Identity, ordering and hashing rest on Id alone, and Evaluator calls come back through Dispatch
 * with the item typed as PropertyListItem. PropertyListItemSetting wraps one item and deep-clones
 * it together with itself.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 評価可能な測定値のアイテム
    /// </summary>
    public class PropertyListItem : IListItem
    {

        #region メンバと構築

        /// <summary>
        /// Identity of the item; Id, CompareTo, Equals and GetHashCode all come from this code cast
        /// to int.
        /// </summary>
        private ListItemCode _code;
        private ListItemScope _scope;
        private string _dispstr;
        private string _dispstr_selected;
        private string _dispstr_serialprint;


        /// <summary>
        /// 構築
        /// </summary>
        /// <param name="code"></param>
        /// <param name="scope"></param>
        /// <param name="dispstr"></param>
        /// <param name="dispstr_selected"></param>
        /// <param name="dispstr_serialprint"></param>
        public PropertyListItem(ListItemCode code, ListItemScope scope, string dispstr, string dispstr_selected, string dispstr_serialprint = "")
        {
            _code = code;
            // The scope comes from the caller and is restored from both DTO versions, unlike
            // PhysicalListItem, which always uses Data.
            _scope = scope;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint = dispstr_serialprint;
        }
        #endregion

        #region IListItem

        /// <summary>
        /// CodeScope とは内部形が異なる。
        /// 計算上の都合である。
        /// </summary>
        public int Id
        {
            get { return (int)_code; }
        }

        /// <summary>
        /// CodeScope とは内部形が異なる。
        /// 計算上の都合である。
        /// </summary>
        public ListItemScope Scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// 判定対象かどうか?
        /// Physicalの場合は true
        /// Propertyの場合は false ( dE76 dE2000 などは判定対象外)
        /// </summary>
        public bool IsJudgeable { get { return false; } }

        /// <summary>
        /// 表示用文字列を与える
        /// </summary>
        /// <returns></returns>
        public string DispString()
        {
            return TheGlobalization.Default.T((IDString)_dispstr);
        }
        public string DispString_Selected()
        {
            return TheGlobalization.Default.T((IDString)_dispstr_selected);
        }
        public string DispString_SerialPrint()
        {
            return TheGlobalization.Default.T((IDString)_dispstr_serialprint);
        }
        public string DispString_InstrumentDisplay()
        {
            // Uses the serial-print key, so it returns the same text as DispString_SerialPrint.
            return TheGlobalization.Default.T((IDString)_dispstr_serialprint);
        }
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Passing this binds the call to the Evaluator overload that matches the static type
            // PropertyListItem.
            return e.Evaluate(this);
        }
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }
        #endregion


        public static PropertyListItem FromDTO(IPropertyListItemDTO dto)
        {
            // Null input, or a DTO type that does not match its Version, raises
            // InvalidReadDataApplicationException; any Version other than 1 or 2 raises
            // NotImplementedException.
            if (dto == null) throw new InvalidReadDataApplicationException(Resources.Default);
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }
        private static PropertyListItem FromDTO_V1(IPropertyListItemDTO dto)
        {
            var dto2 = dto as PropertyListItemDTO_V1;
            if (dto2 == null) throw new InvalidReadDataApplicationException(Resources.Default);
            // Version 1 has no serial-print key, so the constructor's default value fills it.
            return new PropertyListItem(
                (ListItemCode)dto2.Code, dto2.Scope, dto2.Dispstr, dto2.DispstrSelected);
        }
        private static PropertyListItem FromDTO_V2(IPropertyListItemDTO dto)
        {
            var dto2 = dto as PropertyListItemDTO_V2;
            if (dto2 == null) throw new InvalidReadDataApplicationException(Resources.Default);
            return new PropertyListItem(
                (ListItemCode)dto2.Code, dto2.Scope, dto2.Dispstr, dto2.DispstrSelected, dto2.DispstrSerialPrint);
        }

        public IListItemDTO ToIListItemDTO()
        {
            // Writes both _code and Id, which are the same number, and IsJudgeable, which is
            // always false. Both serializers write version 2.
            return new PropertyListItemDTO_V2((int)_code, Id, Scope, IsJudgeable, _dispstr, _dispstr_selected, _dispstr_serialprint);
        }
        public IPropertyListItemDTO ToDTO()
        {
            return new PropertyListItemDTO_V2((int)_code, Id, Scope, IsJudgeable, _dispstr, _dispstr_selected, _dispstr_serialprint);
        }
        #region Comparable<T>

        public int CompareTo(IListItem other)
        {
            // The result is negative, zero or positive by the Id difference; for Ids 3 and 8 it is
            // -5, so Id 3 sorts first.
            return Id - other.Id;
        }

        #endregion

        #region Equatable<T>

        public bool Equals(IListItem other)
        {
            return this.CompareTo(other) == 0;
        }

        #endregion

        #region オブジェクトごとのハッシュコードの生成

        public override int GetHashCode()
        {
            return Id;
        }
        #endregion

        #region IDeepCloneable<IListItem>
        public IListItem DeepClone()
        {
            // A field-wise copy is enough, because the fields are enums and immutable strings.
            return (PropertyListItem)MemberwiseClone();
        }
        #endregion

        #region その他
        public void SetDispstrSerialPrint(string dispstr)
        {
            _dispstr_serialprint = dispstr;
        }
        #endregion
    }

    public class PropertyListItemSetting : IListItemSetting
    {
        private IListItem _listItem;

        private PropertyListItemSetting()
        {
        }

        public PropertyListItemSetting(IListItem listItem)
        {
            _listItem = listItem;
        }

        public IListItem ListItem { get { return _listItem; } }

        public IListItemSetting DeepClone()
        {
            var clonedObject = (PropertyListItemSetting)MemberwiseClone();
            // Replaces the list item that MemberwiseClone would share with a deep clone of it, so
            // the copy owns a separate item.
            clonedObject._listItem = this.ListItem.DeepClone();
            return clonedObject;
        }
    }
}
