/*
 * Records one conversion step in a data history: a reference to the data before conversion, when
 * and by whom it was updated, and which kind of history link applies. The constructor fills every
 * value through public setters that just copy into backing fields. Json.NET writes the four values
 * under their JsonProperty names and leaves Version, fixed at 1, out of the JSON.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// 変換データ履歴DTO
    /// </summary>
    [JsonObject("ConvertDataHistory")]
    public class ConvertDataHistoryDTO_V1 : IConvertDataHistoryDTO
    {
        /// <summary>
        /// 変換前データ
        /// </summary>
        private IDataGUIDDTO _OriginalData;
        /// <summary>
        /// 更新日時
        /// </summary>
        private DateTimeOffset _UpdatedDate;
        /// <summary>
        /// 更新者
        /// </summary>
        private string _UpdatedBy;
        /// <summary>
        /// 変換履歴紐付けパターン
        /// </summary>
        private ConvertHistoryType _ConvertHistoryType;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 1;
        /// <summary>
        /// Arguments are stored as given with no null checks, so originalData and updatedBy may be
        /// null. Parameter names match the JSON keys apart from case, which lets Json.NET build a
        /// deserialized object through this constructor.
        /// </summary>
        public ConvertDataHistoryDTO_V1(IDataGUIDDTO originalData, DateTimeOffset updatedDate, string updatedBy, ConvertHistoryType convertHistoryType)
        {
            this.OriginalData = originalData;
            this.UpdatedDate = updatedDate;
            this.UpdatedBy = updatedBy;
            this._MyVersion = 1;
            this.ConvertHistoryType = convertHistoryType;
        }

        /// <summary>
        /// 変換前データ
        /// </summary>
        [JsonProperty("OriginalData")]
        public IDataGUIDDTO OriginalData
        {
            get
            {
                return this._OriginalData;
            }
            set
            {
                this._OriginalData = value;
            }
        }


        /// <summary>
        /// 更新日時
        /// </summary>
        [JsonProperty("UpdatedDate")]
        public DateTimeOffset UpdatedDate
        {
            // A DateTimeOffset keeps the UTC offset it was given alongside the time, so two
            // updates at the same instant but with different offsets are still distinct values.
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
        /// 変換履歴紐付けパターン
        /// </summary>
        [JsonProperty("ConvertHistoryType")]
        public ConvertHistoryType ConvertHistoryType
        {
            get
            {
                return this._ConvertHistoryType;
            }
            set
            {
                this._ConvertHistoryType = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Getter-only over a readonly field set to 1 by both the initializer and the
            // constructor, so Version cannot change after construction.
            get
            {
                return _MyVersion;
            }
        }
    }
}
