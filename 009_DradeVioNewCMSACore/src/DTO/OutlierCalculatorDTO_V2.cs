/*
 * Holds outlier-calculation settings for Newtonsoft.Json: the same criterion, range and on/off
 * flag as OutlierCalculatorDTO_V1, plus a warning flag. The constructor stores all four unchanged,
 * and Version is fixed at 2 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// 外れ値計算の設定を表すクラスのDTO。
    /// </summary>
    public class OutlierCalculatorDTO_V2 : IPropertyDTO, IOutlierCalculatorDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="parameter">振分基準。</param>
        /// <param name="range">範囲。</param>
        /// <param name="isFunctionWorking">アウトライン機能が有効化。</param>
        /// <param name="isOutlierWarning">アウトライン警告機能有効化。</param>
        public OutlierCalculatorDTO_V2(OutlinerParameter parameter, double range, bool isFunctionWorking, bool isOutlierWarning)
        {
            // Stored without a check against defined OutlinerParameter members.
            Parameter = parameter;
            // Any double, including negative, zero or NaN, is stored as given.
            Range = range;
            // IsFunctionWorking and IsOutlierWarning are independent, so the warning flag can be
            // true while the function flag is false.
            IsFunctionWorking = isFunctionWorking;
            // The only field beyond OutlierCalculatorDTO_V1; its parameter comes last.
            IsOutlierWarning = isOutlierWarning;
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
        /// アウトライン警告機能有効化。
        /// </summary>
        [JsonProperty("IsOutlierWarning")]
        public bool IsOutlierWarning { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Every instance reports 2, distinguishing it from OutlierCalculatorDTO_V1, which
            // reports 1; JsonIgnore keeps it out of the JSON.
            get
            {
                return 2;
            }
        }
    }
}
