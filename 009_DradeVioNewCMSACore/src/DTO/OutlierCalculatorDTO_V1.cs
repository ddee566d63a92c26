/*
 * Holds outlier-calculation settings for Newtonsoft.Json: a sorting criterion, a numeric range and
 * an on/off flag. It implements both IPropertyDTO and IOutlierCalculatorDTO. The constructor
 * stores all three unchanged, and Version is fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// 外れ値計算の設定を表すクラスのDTO。
    /// </summary>
    [JsonObject("MeasuredDataComment")]
    public class OutlierCalculatorDTO_V1 : IPropertyDTO, IOutlierCalculatorDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="parameter">振分基準。</param>
        /// <param name="range">範囲。</param>
        /// <param name="isFunctionWorking">アウトライン機能が有効化。</param>
        public OutlierCalculatorDTO_V1(OutlinerParameter parameter, double range, bool isFunctionWorking)
        {
            // The criterion is stored as passed, with no check against defined OutlinerParameter
            // members.
            Parameter = parameter;
            // Range is not checked for sign, zero or NaN; any double is kept.
            Range = range;
            // When this flag is false, Parameter and Range are still stored and serialized.
            IsFunctionWorking = isFunctionWorking;
        }

        #endregion

        /// <summary>
        /// 振分基準。
        /// </summary>
        [JsonProperty("Parameter")]
        public OutlinerParameter Parameter { get; set; }

        /// <summary>
        /// 範囲。
        /// </summary>
        [JsonProperty("Range")]
        public double Range { get; set; }

        /// <summary>
        /// アウトライン機能が有効化。
        /// </summary>
        [JsonProperty("IsFunctionWorking")]
        public bool IsFunctionWorking { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps Version out of the JSON; every instance reports 1.
            get
            {
                return 1;
            }
        }
    }
}
