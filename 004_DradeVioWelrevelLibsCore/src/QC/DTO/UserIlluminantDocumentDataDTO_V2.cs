/*
 * Describes one user-defined illuminant: an integer Id, two string identifiers, a name, a list of
 * data points, a DB-managed flag, and creation and update timestamps. It differs from the V1 class
 * in the same namespace by the added UpdateDateTime and by reporting version 2, while both use the
 * same JSON object name. Each property is a plain field wrapper serialized under its attribute
 * name, and nothing is validated, so null strings and lists pass through.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザ定義イルミナント情報 V2 実装クラスです。
    /// </summary>
    [JsonObject("UserIlluminantDocumentData")]
    public class UserIlluminantDocumentDataDTO_V2 : IUserIlluminantDocumentDataDTO
    {
        private int _id;
        private string _dbid;
        private string _guid;
        private string _name;
        /// <summary>
        /// DateTimeOffset keeps its UTC offset, so Json.NET writes the offset too, and two equal
        /// instants with different offsets serialize to different text.
        /// </summary>
        private DateTimeOffset _registerdDateTime;
        /// <summary>
        /// Nothing in this class updates the timestamp when other properties change; it holds
        /// whatever value was last assigned.
        /// </summary>
        private DateTimeOffset _updateDateTime;
        /// <summary>
        /// Stored by reference, so items the caller adds to its list after construction appear in
        /// DataList and in later serialization.
        /// </summary>
        private List<UserIlluminantData> _dataList;
        private bool _isDBData;
        private readonly int _version;


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id">管理番号</param>
        /// <param name="dbid">データ管理番号</param>
        /// <param name="guid">イルミナントのID</param>
        /// <param name="name">項目名称</param>
        /// <param name="dataList">ユーザ定義イルミナントリスト</param>
        /// <param name="isDBData">　DB管理判定</param>
        /// <param name="registerdDateTime">作成日</param>
        /// <param name="updateDateTime">更新日</param>
        public UserIlluminantDocumentDataDTO_V2(int id, string dbid, string guid, string name, List<UserIlluminantData> dataList, bool isDBData, DateTimeOffset registerdDateTime, DateTimeOffset updateDateTime)
        {
            // Every parameter name matches a JSON key apart from case, so Json.NET can rebuild an
            // instance through this constructor, which also restores the ignored Version as 2.
            Id = id;
            DBID = dbid;
            GUID = guid;
            Name = name;
            DataList = dataList;
            IsDBData = isDBData;
            _version = 2;
            RegisterdDateTime = registerdDateTime;
            UpdateDateTime = updateDateTime;
        }

        /// <summary>
        /// 管理番号 を取得 / 設定します。
        /// </summary>
        [JsonProperty("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// データ管理番号 を取得 / 設定します。
        /// </summary>
        [JsonProperty("DBID")]
        public string DBID
        {
            get { return _dbid; }
            set { _dbid = value; }
        }
        /// <summary>
        /// イルミナントのID を取得 / 設定します。
        /// </summary>
        [JsonProperty("GUID")]
        public string GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// 項目名称 を取得 / 設定します。
        /// </summary>
        [JsonProperty("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 作成日 を取得 / 設定します。
        /// </summary>
        [JsonProperty("RegisterdDateTime")]
        public DateTimeOffset RegisterdDateTime
        {
            get { return _registerdDateTime; }
            set { _registerdDateTime = value; }
        }
        /// <summary>
        /// 更新日 を取得 / 設定します。
        /// </summary>
        [JsonProperty("UpdateDateTime")]
        public DateTimeOffset UpdateDateTime
        {
            get { return _updateDateTime; }
            set { _updateDateTime = value; }
        }
        /// <summary>
        /// リストデータ を取得 / 設定します。
        /// </summary>
        [JsonProperty("DataList")]
        public List<UserIlluminantData> DataList
        {
            get { return _dataList; }
            set { _dataList = value; }
        }
        /// <summary>
        /// DB管理判定 を取得 / 設定します。
        /// </summary>
        [JsonProperty("IsDBData")]
        public bool IsDBData
        {
            get { return _isDBData; }
            set { _isDBData = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V2実装クラスでは固定値2。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
