/*
 * Records that a piece of data was produced by averaging others, holding the list of source data
 * references plus the update time and user. The constructor stores each argument through its
 * setter with no checks. Json.NET writes the three values under their JsonProperty names, and
 * Version stays 1 and is left out of the JSON.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// データ平均做成履歴DTO
    /// </summary>
    [JsonObject("DataAveragedHistory")]
    public class DataAveragedHistoryDTO_V1 : IDataAveragedHistoryDTO
    {
        /// <summary>
        /// 平均元データ
        /// </summary>
        private List<IDataGUIDDTO> _AverageData;
        /// <summary>
        /// 更新日時
        /// </summary>
        private DateTimeOffset _UpdatedDate;
        /// <summary>
        /// 更新者
        /// </summary>
        private string _UpdatedBy;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 1;
        /// <summary>
        /// averageData is stored as the same list instance, so the caller and this object share it,
        /// and an empty or null list is accepted as is.
        /// </summary>
        public DataAveragedHistoryDTO_V1(List<IDataGUIDDTO> averageData, DateTimeOffset updatedDate, string updatedBy)
        {
            this.AverageData = averageData;
            this.UpdatedDate = updatedDate;
            this.UpdatedBy = updatedBy;
            this._MyVersion = 1;
        }

        /// <summary>
        /// 平均元データ
        /// </summary>
        [JsonProperty("AverageData")]
        public List<IDataGUIDDTO> AverageData
        {
            // The getter returns the stored list itself, so callers that add or remove entries
            // change this object's history directly.
            get
            {
                return this._AverageData;
            }
            set
            {
                this._AverageData = value;
            }
        }


        /// <summary>
        /// 更新日時
        /// </summary>
        [JsonProperty("UpdatedDate")]
        public DateTimeOffset UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this._UpdatedDate = value;
            }
        }

        /// <summary>
        /// 更新者
        /// </summary>
        [JsonProperty("UpdatedBy")]
        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this._UpdatedBy = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 by both the field initializer and the constructor, and never written to
            // JSON.
            get
            {
                return _MyVersion;
            }
        }
    }
}
