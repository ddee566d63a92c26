using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報記録 DTO V1 の実装クラスです。
    /// </summary>
    [JsonObject("UserDefinedInformationRecord")]
    public class UserDefinedInformationRecordDTO_V1 : IUserDefinedInformationRecordDTO
    {
        /// <summary>
        /// Persisted under the JSON names given on each property, so renaming a C# member keeps the
        /// stored format, but changing a JsonProperty string does not.
        /// </summary>
        private IDataGUIDDTO _guid;
        private int _id;
        private string _itemName;
        private int _itemType;
        private string _comment;
        /// <summary>
        /// The constructor never sets this, so it stays null until assigned after construction or
        /// read back from JSON.
        /// </summary>
        private string _registeredDate;
        private bool _isEditable;
        private IDataGUIDDTO _dbid;
        private ISelectListEntitiesDTO _selectListEntities;
        /// <summary>
        /// Not serialized, so a deserialized instance only shows 1 here if Newtonsoft runs the
        /// constructor.
        /// </summary>
        private int _version;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="guid"> GUID </param>
        /// <param name="id">ID。DB保存時点、ユニークな整数</param>
        /// <param name="itemName">項目名</param>
        /// <param name="itemType">項目タイプ。ユーザー定義情報記録入力タイプ に定義</param>
        /// <param name="selectListEntities">選択リスト値</param>
        /// <param name="isEditable">編集可能判定。鑑・標準イルミナント等の項目のようにユーザーが名称変更可能な場合に、true になる。</param>
        /// <param name="dbid">保存データ管理のバージョンに対するGUID</param>
        /// <param name="comment">備考</param>
        public UserDefinedInformationRecordDTO_V1(IDataGUIDDTO guid, int id, string itemName, int itemType, ISelectListEntitiesDTO selectListEntities, bool isEditable, IDataGUIDDTO dbid, string comment)
        {
            // Every argument, including null references, is stored as given without checks or
            // copies.
            GUID = guid;
            Id = id;
            ItemName = itemName;
            ItemType = itemType;
            SelectListEntities = selectListEntities;
            IsEditable = isEditable;
            DBID = dbid;
            Comment = comment;
            // The V1 class fixes its version to 1 at construction. The public setter still lets
            // callers overwrite it.
            Version = 1;
        }

        /// <summary>
        /// GUID を取得 / 設定します。
        /// </summary>
        [JsonProperty("GUID")]
        public IDataGUIDDTO GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// ID を取得 / 設定します。
        /// </summary>
        [JsonProperty("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 項目名 を取得 / 設定します。
        /// </summary>
        [JsonProperty("ItemName")]
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// 項目タイプ を取得 / 設定します。
        /// </summary>
        [JsonProperty("ItemType")]
        public int ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }
        /// <summary>
        /// 備考 を取得 / 設定します。
        /// </summary>
        [JsonProperty("Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        /// <summary>
        /// 登録日時 を取得 / 設定します。
        /// </summary>
        [JsonProperty("RegisteredDate")]
        public string RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }
        /// <summary>
        /// 編集可能判定 を取得 / 設定します。
        /// </summary>
        [JsonProperty("IsEditable")]
        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }
        /// <summary>
        /// 保存データ管理のバージョンに対するGUID を取得 / 設定します。
        /// </summary>
        [JsonProperty("DBID")]
        public IDataGUIDDTO DBID
        {
            get { return _dbid; }
            set { _dbid = value; }
        }
        /// <summary>
        /// 選択リスト値 を取得 / 設定します。
        /// </summary>
        [JsonProperty("SelectListEntities")]
        public ISelectListEntitiesDTO SelectListEntities
        {
            get { return _selectListEntities; }
            set { _selectListEntities = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
