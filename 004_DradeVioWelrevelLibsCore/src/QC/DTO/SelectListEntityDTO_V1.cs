/*
 * Carries one select-list value as a serializable record: an identifier, its display name, a
 * registered flag, a second identifier and a use count. The constructor copies each argument into
 * its property, and every property only reads or writes its backing field with no validation, so
 * null identifiers, a null name or a negative count pass through unchanged. Json.NET writes the
 * five JsonProperty members under their attribute names and skips Version, which the constructor
 * sets to 1 but which stays publicly settable.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;


namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// 選択リスト値(単一) DTO V1 の実装クラスです。
    /// </summary>
    [JsonObject("SelectListEntity")]
    public class SelectListEntityDTO_V1 : ISelectListEntityDTO
    {
        /// <summary>
        /// Interface-typed, so this DTO stores the reference it is given; an identifier object
        /// shared with other DTOs stays shared.
        /// </summary>
        private IDataGUIDDTO _guid;
        private string _valueName;
        private bool _isResisteredDB;
        private IDataGUIDDTO _dbid;
        /// <summary>
        /// No bounds are enforced, so the count is kept exactly as passed in, including zero or
        /// negative values.
        /// </summary>
        private int _refCount;
        private int _version;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="guid">GUID</param>
        /// <param name="valueName">値名称</param>
        /// <param name="isResisteredDB">登録済み判定。定義済み有無を示す。</param>
        /// <param name="dbid">保存データ管理のバージョンに対するGUID</param>
        /// <param name="refCount">使用回数</param>
        public SelectListEntityDTO_V1(IDataGUIDDTO guid, string valueName, bool isResisteredDB, IDataGUIDDTO dbid, int refCount)
        {
            GUID = guid;
            ValueName = valueName;
            IsResisteredDB = isResisteredDB;
            DBID = dbid;
            RefCount = refCount;
            // Version is excluded from JSON, so this assignment is what gives an instance its
            // value. The class has only this constructor, and each parameter name matches a JSON
            // key apart from case, so Json.NET rebuilds instances through it and Version comes
            // back as 1.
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
        /// 値名称 を取得 / 設定します。
        /// </summary>
        [JsonProperty("ValueName")]
        public string ValueName
        {
            get { return _valueName; }
            set { _valueName = value; }
        }
        /// <summary>
        /// 登録済み判定 を取得 / 設定します。
        /// </summary>
        [JsonProperty("IsResisteredDB")]
        public bool IsResisteredDB
        {
            get { return _isResisteredDB; }
            set { _isResisteredDB = value; }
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
        /// 使用回数 を取得 / 設定します。
        /// </summary>
        [JsonProperty("RefCount")]
        public int RefCount
        {
            get { return _refCount; }
            set { _refCount = value; }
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
