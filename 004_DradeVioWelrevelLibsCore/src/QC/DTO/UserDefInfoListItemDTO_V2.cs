/*
 * Holds one entry of a user-defined information list, pairing an integer Id with the full record
 * object rather than only the record's identifier. Both properties are plain read/write wrappers
 * around their fields and are serialized under their JsonProperty names, while Version is
 * read-only and excluded from JSON. The parameterless constructor routes through the two-argument
 * one, so every instance, however it is built, reports version 2.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using Newtonsoft.Json;
using Prism.Logging;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報記録情報 DTO の実装クラスです。
    /// </summary>
    [JsonObject("UserDefInfoListItem")]
    public class UserDefInfoListItemDTO_V2 : IUserDefInfoListItemDTO
    {
        private int _id;
        /// <summary>
        /// Holds the nested record itself, so serializing this item writes the whole record inside
        /// it; null is accepted and is what the parameterless constructor supplies.
        /// </summary>
        private IUserDefinedInformationRecordDTO _userDefInfoRecord;
        private readonly int _version;

        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>シリアライザ実装でデシリアライズ時の空コンストラクタ呼出しが抑止されていること前提</para>
        /// </summary>
        public UserDefInfoListItemDTO_V2() : this(9506, null) { }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id"> ID </param>
        /// <param name="userDefInfoRecord"> ユーザー定義情報記録。 </param>
        public UserDefInfoListItemDTO_V2(int id, IUserDefinedInformationRecordDTO userDefInfoRecord)
        {
            Id = id;
            UserDefInfoRecord = userDefInfoRecord;
            _version = 2;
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
        /// ユーザー定義情報記録 を取得 / 設定します。
        /// </summary>
        [JsonProperty("UserDefInfoRecord")]
        public IUserDefinedInformationRecordDTO UserDefInfoRecord
        {
            get { return _userDefInfoRecord; }
            set { _userDefInfoRecord = value; }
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
