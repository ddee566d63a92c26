/*
 * Wraps a single data-name string in an object serialized by Newtonsoft.Json under the key
 * DataName, with Version fixed at 1 and excluded from the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// 測定データ名を表すクラスのDTO。
    /// </summary>
    [JsonObject("MeasuredDataName")]
    public class MeasuredDataNameDTO_V1 : IMeasuredDataNameDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="value">データ名。</param>
        public MeasuredDataNameDTO_V1(string value)
        {
            // Stored exactly as passed; null or empty names are kept.
            this.DataName = value;
        }

        #endregion

        /// <summary>
        /// データ名。
        /// </summary>
        [JsonProperty("DataName")]
        public string DataName { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Every instance reports 1, taken from the class rather than from data.
            get
            {
                return 1;
            }
        }
    }
}
