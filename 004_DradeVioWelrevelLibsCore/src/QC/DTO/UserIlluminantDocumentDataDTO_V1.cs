using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザ定義イルミナント情報 V1 実装クラスです。
    /// </summary>
    [JsonObject("UserIlluminantDocumentData")]
    public class UserIlluminantDocumentDataDTO_V1 : IUserIlluminantDocumentDataDTO
    {
        /// <summary>
        /// This class has the V1 layout, with no update time. The file name differs from the class
        /// name.
        /// </summary>
        private int _id;
        private string _dbid;
        private string _guid;
        private string _name;
        /// <summary>
        /// The JSON key "RegisterdDateTime" keeps the same misspelling as in V2, so both versions
        /// read the creation date from the same key.
        /// </summary>
        private DateTimeOffset _registerdDateTime;
        /// <summary>
        /// The caller's list is kept as the same instance. A null list is stored as null.
        /// </summary>
        private List<UserIlluminantData> _dataList;
        private bool _isDBData;
        /// <summary>
        /// Readonly, so Version is fixed at 1 for every instance.
        /// </summary>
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
        public UserIlluminantDocumentDataDTO_V1(int id, string dbid, string guid, string name, List<UserIlluminantData> dataList, bool isDBData, DateTimeOffset registerdDateTime)
        {
            Id = id;
            DBID = dbid;
            GUID = guid;
            Name = name;
            DataList = dataList;
            IsDBData = isDBData;
            // Version is assigned between the other fields. This order has no effect because the
            // assignments are independent.
            _version = 1;
            RegisterdDateTime = registerdDateTime;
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
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは固定値1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
