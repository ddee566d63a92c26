/*
 * Defines a list item tied to one user-defined information record, together with the setting that
 * stores it alongside a record list. Display strings come from the record's ItemName, or from a
 * not-defined key when no record is set. Evaluation looks up the record's GUID in the sample's
 * user-defined information values. A version-1 DTO holds only a record GUID and is resolved
 * against a supplied UserDefinedInformationList. A version-2 DTO, which ToIListItemDTO writes,
 * carries the record itself.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class UserDefInfoListItem : ISpecialListItem
    {
        /// <summary>
        /// The record may be null, in which case the display methods fall back to the not-defined
        /// keys passed through T().
        /// </summary>
        public UserDefInfoListItem(UserDefinedInformationRecord record = null)
        {
            _notdefinedDispstr = "NotDefined";
            _notdefinedDispstr_SerialPrint = "SerialPrint_NotDefined";
            ItemRecord = record;
        }

        /// <summary>
        /// The record list is used only for version-1 DTOs; version 2 ignores it.
        /// </summary>
        public static UserDefInfoListItem FromDTO(IUserDefInfoListItemDTO dto, UserDefinedInformationList sorce)
        {
            if (dto == null)
                throw new ArgumentNullException("dto");

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, sorce);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotSupportedException();
            }
        }

        public UserDefinedInformationRecord ItemRecord { get; set; }

        /// <summary>リストアイテムのID</summary>
        /// <remarks>このIDはリストアイテム設定データへの参照型ID</remarks>
        public int Id
        {
            get { return (int)ListItemCode.UserDefInfo; }
        }

        /// <summary>リストアイテムが表す内容のスコープ</summary>
        public ListItemScope Scope
        {
            get { return ListItemScope.Data; }
        }

        public bool IsJudgeable
        {
            get { return false; }
        }

        /// <summary>リストアイテム同士の比較(順序は軸上の並び順)</summary>
        public int CompareTo(IListItem other)
        {
            // Items of different kinds order by ID. When the IDs are equal, other is cast to
            // UserDefInfoListItem and the GUID hash codes decide, so both items need a record.
            var result = Id - other.Id;
            if (result != 0)
                return result;

            return ItemRecord.GUID.GetHashCode() - (other as UserDefInfoListItem).ItemRecord.GUID.GetHashCode();
        }

        /// <summary>
        /// Replaces the record, which changes the display strings and the GUID used by Evaluate,
        /// CompareTo and Equals.
        /// </summary>
        public void UpdateUserDefInfoData(UserDefinedInformationRecord record)
        {
            ItemRecord = record;
        }

        /// <summary>
        /// The clone holds the same record instance, because the constructor stores the reference
        /// it is given.
        /// </summary>
        public IListItem DeepClone() => new UserDefInfoListItem(ItemRecord);

        /// <summary>目的MODEの評価の名前</summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            return e.Evaluate(this);
        }

        /// <summary>行目的MODEの評価の名前</summary>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        /// <summary>リストアイテムを表現する文字列を返す</summary>
        public string DispString()
        {
            if (ItemRecord == null)
                return _notdefinedDispstr.T();

            return ItemRecord.ItemName;
        }

        public string DispString_Selected()
        {
            return DispString();
        }

        public string DispString_SerialPrint()
        {
            if (ItemRecord == null)
                return _notdefinedDispstr_SerialPrint.T();

            return ItemRecord.ItemName;
        }

        public string DispString_InstrumentDisplay()
        {
            if (ItemRecord == null)
                return _notdefinedDispstr_SerialPrint.T();

            return ItemRecord.ItemName;
        }

        /// <summary>
        /// These are the not-defined keys set in the constructor, and the serial-print key also
        /// serves the instrument display.
        /// </summary>
        private string _notdefinedDispstr;
        private string _notdefinedDispstr_SerialPrint;

        /// <summary>2つのリストアイテムの同一性</summary>
        /// <remarks>種別と完全に同一の場合、表現する内容も同一とみなす</remarks>
        public bool Equals(IListItem other)
        {
            // Requires another UserDefInfoListItem whose record has the same GUID and the same
            // ItemName; a missing record on either side gives false.
            var t = other as UserDefInfoListItem;
            if (t != null)
            {
                if (t.ItemRecord == null || ItemRecord == null)
                    return false;

                return t.ItemRecord.GUID.Equals(ItemRecord.GUID) &&
                    t.ItemRecord.ItemName == ItemRecord.ItemName;
            }

            return false;
        }

        /// <summary>目的MODEの評価</summary>
        /// <remarks>行目的MODEによらず一意な結果となるときに使用する(複数行に亘る平均値等)</remarks>
        public IEvaluationResult Evaluate(Target t, Sample s)
        {
            // Returns the sample's display value for this record's GUID, or the not-available
            // result when the sample lacks that key. The target is unused, and a record must be
            // set because its GUID is read.
            if (s.AdditionalInfomation.UserDefinedInformations.Values.ContainsKey(ItemRecord.GUID))
                return new StringEvaluationResult(s.AdditionalInfomation.UserDefinedInformations.Values[ItemRecord.GUID].DisplayValue);
            else
                return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>行目的MODEの評価(使わないのでNACで返す)</summary>
        public IEvaluationResult Evaluate(Target t, Sample s, int sRow, int tRow)
        {
            return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>IListItem型のDTOを返却する。[XmlInclude]属性を付加し、type="IListItem"のオブジェクトとして転送可能とする</summary>
        /// <returns>DTO</returns>
        public IListItemDTO ToIListItemDTO()
        {
            // Always writes version 2 with the record's own DTO embedded, so reading it back does
            // not need an external record list.
            return new UserDefInfoListItemDTO_V2(this.Id, ItemRecord.ToDTO());
        }

        /// <summary>DevicelasDataからの復元(Version==1)</summary>
        /// <param name="dto">DTO</param>
        private static UserDefInfoListItem FromDTO_V1(IUserDefInfoListItemDTO dto, UserDefinedInformationList source)
        {
            var uid = dto as UserDefInfoListItemDTO_V1;
            if (uid == null)
                throw new InvalidReadDataApplicationException("dtoError", "");

            // The stored GUID must be a key of the supplied list; a missing key is reported as
            // unreadable data.
            var tmp = Infrastructure.DataGUID.FromDTO(uid.UserDefInfoRecordID);
            if (!(source.Records.ContainsKey(tmp)))
                throw new InvalidReadDataApplicationException("The suer defined record by specified GUID not found.", "");

            return new UserDefInfoListItem(source.Records[tmp]);
        }

        private static UserDefInfoListItem FromDTO_V2(IUserDefInfoListItemDTO dto)
        {
            var uid = dto as UserDefInfoListItemDTO_V2;
            if (uid == null)
                throw new InvalidReadDataApplicationException("dtoError", "");

            // A version-2 DTO without an embedded record is rejected.
            if (uid.UserDefInfoRecord == null)
                throw new InvalidReadDataApplicationException("The User defined record by specified not found.", "");

            return new UserDefInfoListItem(UserDefinedInformationRecord.FromDTO(uid.UserDefInfoRecord));
        }

        public void SetDispstrSerialPrint(string dispstr)
        {

        }
    }


    // <summary>リストアイテム設定ファイルに記録されるべき設定要素</summary>
    /// <remarks>
    /// 個別クラス(UserDefInfoListItem)がIListItemを実装しているため、本インターフェイスはXmlSerializableである必要がない
    /// </remarks>
    public class UserDefInfoListItemSetting : IListItemSetting
    {
        #region private members

        /// <summary>リストアイテム</summary>
        private IListItem _listItem;

        /// <summary>リストアイテム設定ファイルに記録されるべきユーザ定義情報</summary>
        private UserDefinedInformationList _availableRecordList;

        #endregion private members
        #region コンストラクタ

        /// <summary>デフォルトコンストラクタ(シリアライズのためだけに存在するので、プロパティは初期化しない)</summary>
        private UserDefInfoListItemSetting() { }

        /// <summary>コンストラクタ</summary>
        /// <param name="listItem">具象クラスのリストアイテム</param>
        /// <param name="recordlist">UserDefinedInformationList</param>
        public UserDefInfoListItemSetting(IListItem listItem, UserDefinedInformationList recordlist = null)
        {
            // The record list is optional and can be assigned later through AvailableRecordList.
            _listItem = listItem;
            AvailableRecordList = recordlist;
        }

        #endregion コンストラクタ
        #region 公開プロパティ

        /// <summary>リストアイテム</summary>
        public IListItem ListItem
        {
            get { return _listItem; }
        }

        /// <summary>検査結果に残る項目</summary>
        public UserDefinedInformationList AvailableRecordList
        {
            get { return _availableRecordList; }
            set { _availableRecordList = value; }
        }

        #endregion 公開プロパティ
        #region クローン

        public IListItemSetting DeepClone()
        {
            UserDefInfoListItemSetting copy = (UserDefInfoListItemSetting)this.MemberwiseClone();
            // The item is deep-cloned, but the record list stays shared by reference between the
            // original and the copy.
            copy._listItem = this.ListItem.DeepClone();
            copy._availableRecordList = this.AvailableRecordList;
            return copy;
        }
        #endregion クローン

    }
}
