/*
 * Records one revision entry as a JSON object: what content was changed, when it was changed and
 * who changed it, with a Version the constructor sets to 1 that is not written out. Json.NET can
 * construct it directly, since each constructor parameter name matches one of the three JSON keys
 * ignoring case.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{

    [JsonObject("RevisionHistory")]
    public class RevisionHistoryDTO_V1 : IRevisionHistoryDTO
    {
        #region Ver.1

        /// <summary>
        /// 更新対象の履歴コンテンツ
        /// </summary>
        [JsonProperty("RevisionContents")]
        public RevisionContents RevisionContents
        {
            get => _revisionContents;
            set => _revisionContents = value;
        }
        private RevisionContents _revisionContents;

        /// <summary>
        /// 更新日時(タイムゾーン付き)
        /// </summary>
        [JsonProperty("UpdatedDate")]
        public DateTimeOffset UpdatedDate
        {
            get => _updatedDate;
            set => _updatedDate = value;
        }
        /// <summary>
        /// DateTimeOffset keeps the offset together with the time, so it is written and read back
        /// with it; if UpdatedDate is missing from the JSON, the constructor receives the default
        /// DateTimeOffset value.
        /// </summary>
        private DateTimeOffset _updatedDate;

        /// <summary>
        /// 更新ユーザー名
        /// </summary>
        [JsonProperty("UpdatedBy")]
        public string UpdatedBy
        {
            get => _updatedBy;
            set => _updatedBy = value;
        }
        private string _updatedBy;

        #endregion

        #region Ver.共通

        /// <summary>
        /// DTO.Versionプロパティ
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 基本Ver.1.0.

        /// </summary>
        public RevisionHistoryDTO_V1(DateTimeOffset updatedDate, string updatedBy, RevisionContents revisionContents)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            UpdatedDate = updatedDate;
            // The user name is a plain string stored with no check, so null or empty text is kept
            // exactly as passed.
            UpdatedBy = updatedBy;
            RevisionContents = revisionContents;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 1;
        }

        #endregion
    }
}
