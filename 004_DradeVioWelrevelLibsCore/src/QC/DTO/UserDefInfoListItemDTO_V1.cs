using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using Newtonsoft.Json;
using Prism.Logging;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報記録情報 DTO V1 の実装クラスです。
    /// </summary>
    [JsonObject("UserDefInfoListItem")]
    public class UserDefInfoListItemDTO_V1 : IUserDefInfoListItemDTO
    {
        /// <summary>
        /// V1 stores only a GUID reference to the record, whereas V2 embeds the whole record. Both
        /// share the JSON object name "UserDefInfoListItem".
        /// </summary>
        private int _id;
        private IDataGUIDDTO _userDefInfoRecordID;
        /// <summary>
        /// Readonly and set only in the constructor, so Version is 1 for every instance built
        /// through either constructor.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>シリアライザ実装でデシリアライズ時の空コンストラクタ呼出しが抑止されていること前提</para>
        /// </summary>
        public UserDefInfoListItemDTO_V1() : this(9506, null) { }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id"> ID </param>
        /// <param name="userDefInfoRecordID"> ユーザー定義情報記録ID。DB保存時点、IUserDefinedInformationRecordDTO の ID と一致。 </param>
        public UserDefInfoListItemDTO_V1(int id, IDataGUIDDTO userDefInfoRecordID)
        {
            Id = id;
            UserDefInfoRecordID = userDefInfoRecordID;
            // Version has no setter, so it cannot be overwritten after construction.
            _version = 1;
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
        /// ユーザー定義情報記録ID を取得 / 設定します。
        /// </summary>
        [JsonProperty("UserDefInfoRecordID")]
        public IDataGUIDDTO UserDefInfoRecordID
        {
            get { return _userDefInfoRecordID; }
            set { _userDefInfoRecordID = value; }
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
