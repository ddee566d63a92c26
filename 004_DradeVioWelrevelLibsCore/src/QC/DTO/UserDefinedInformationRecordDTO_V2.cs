/*
 * Carries one user-defined information record: two IDataGUIDDTO identifiers, a numeric Id, item
 * name, item type, default value, comment, registered date, an editable flag and the selectable
 * entities. Each is a get/set property that Newtonsoft.Json serializes under its own name. The
 * constructor fills every property except RegisteredDate and sets Version to 2; Version is
 * settable but excluded from JSON.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報Itemを表すDTOクラスを表します。
    /// </summary>
    [JsonObject("UserDefinedInformationRecord")]
    public class UserDefinedInformationRecordDTO_V2 : IUserDefinedInformationRecordDTO
    {
        private IDataGUIDDTO _GUID;
        private int _Id;
        private string _ItemName;
        private int _ItemType;
        private string _ItemDefaultValue;
        private string _Comment;
        /// <summary>
        /// Not a constructor parameter, so it stays null until assigned through the property; being
        /// a string, it holds whatever text the assigning code writes.
        /// </summary>
        private string _RegisteredDate;
        private bool _IsEditable;
        private IDataGUIDDTO _DBID;
        private ISelectListEntitiesDTO _SelectListEntities;
        private int _version;

        /// <summary>
        /// 各プロパティを指定の値で初期化し、新しいインスタンスを生成します。
        /// </summary>
        public UserDefinedInformationRecordDTO_V2(IDataGUIDDTO guid, int id, string itemName, int itemType, string itemDefaultValue, ISelectListEntitiesDTO selectListEntities, bool isEditable, IDataGUIDDTO dbid, string comment)
        {
            // Arguments go straight into the properties without checks; null references and any
            // int values are accepted as given.
            this.GUID = guid;
            this.Id = id;
            this.ItemName = itemName;
            this.ItemType = itemType;
            this.ItemDefaultValue = itemDefaultValue;
            // Parameter order differs from field order: selectListEntities comes right after
            // itemDefaultValue and comment comes last, so positional callers must follow the
            // signature rather than the property list.
            this.SelectListEntities = selectListEntities;
            this.IsEditable = isEditable;
            // DBID is a second IDataGUIDDTO next to GUID; the two are stored independently and
            // nothing here links one to the other.
            this.DBID = dbid;
            this.Comment = comment;
            // Version is not read from JSON, so this 2 stays until code assigns another value
            // through the public setter.
            this.Version = 2;
        }

        #region IUserDefinedInformationRecordDTO プロパティ実装部 

        /// <summary>
        /// GUIDを取得または設定します。
        /// </summary>
        [JsonProperty("GUID")]
        public IDataGUIDDTO GUID
        {
            get { return this._GUID; }
            set { this._GUID = value; }
        }
        /// <summary>
        /// Idを取得または設定します。
        /// </summary>
        [JsonProperty("Id")]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        /// <summary>
        /// アイテム名を取得または設定します。
        /// </summary>
        [JsonProperty("ItemName")]
        public string ItemName
        {
            get { return this._ItemName; }
            set { this._ItemName = value; }
        }
        /// <summary>
        /// アイテム種別Idを取得または設定します。
        /// </summary>
        [JsonProperty("ItemType")]
        public int ItemType
        {
            // A plain int; no range is enforced on it here.
            get { return this._ItemType; }
            set { this._ItemType = value; }
        }

        /// <summary>
        /// アイテムDefault値を取得または設定します。
        /// </summary>
        [JsonProperty("ItemDefaultValue")]
        public string ItemDefaultValue
        {
            get { return this._ItemDefaultValue; }
            set { this._ItemDefaultValue = value; }
        }

        /// <summary>
        /// コメントを取得または設定します。
        /// </summary>
        [JsonProperty("Comment")]
        public string Comment
        {
            get { return this._Comment; }
            set { this._Comment = value; }
        }

        /// <summary>
        /// 登録日を取得または設定します。
        /// </summary>
        [JsonProperty("RegisteredDate")]
        public string RegisteredDate
        {
            get { return this._RegisteredDate; }
            set { this._RegisteredDate = value; }
        }

        /// <summary>
        /// 編集許可Flagを取得または設定します。
        /// </summary>
        [JsonProperty("IsEditable")]
        public bool IsEditable
        {
            get { return this._IsEditable; }
            set { this._IsEditable = value; }
        }

        /// <summary>
        /// DBIDを取得または設定します。
        /// </summary>
        [JsonProperty("DBID")]
        public IDataGUIDDTO DBID
        {
            get { return this._DBID; }
            set { this._DBID = value; }
        }

        /// <summary>
        /// SelectListEntitiesを取得または設定します。
        /// </summary>
        [JsonProperty("SelectListEntities")]
        public ISelectListEntitiesDTO SelectListEntities
        {
            get { return this._SelectListEntities; }
            set { this._SelectListEntities = value; }
        }


        #endregion IUserDefinedInformationRecordDTO プロパティ実装部

        #region それ以外のプロパティ実装部

        /// <summary>
        /// クラスのバージョンを取得します。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        #endregion それ以外のプロパティ実装部

    }
}
