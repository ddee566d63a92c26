/*
 * Holds valid-value extraction settings for Newtonsoft.Json: how valid values are chosen and how
 * many. The constructor stores both as passed, each under an explicit JSON key, and Version is
 * fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// バリッドバリューの抽出を表すクラスのDTO。
    /// </summary>
    [JsonObject("ValidValuesExtractor")]
    public class ValidValuesExtractorDTO_V1 : IValidValuesExtractorDTO
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="parameter">バリッドバリュー選択方法。</param>
        /// <param name="validValuesCount">バリッドバリューの数。</param>
        public ValidValuesExtractorDTO_V1(ValidValuesParameter parameter, int validValuesCount)
        {
            // The selection method is stored without a check against defined ValidValuesParameter
            // members.
            this.ValidValuesParameter = parameter;
            // The count is not range-checked; zero or negative values are kept as given.
            ValidValuesCount = validValuesCount;
        }

        /// <summary>
        /// バリッドバリュー選択方法。
        /// </summary>
        [JsonProperty("ValidValuesParameter")]
        public ValidValuesParameter ValidValuesParameter { get; set; }

        /// <summary>
        /// バリッドバリューの数。
        /// </summary>
        [JsonProperty("ValidValuesCount")]
        public int ValidValuesCount { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 by the class; JsonIgnore keeps it out of the JSON.
            get
            {
                return 1;
            }
        }
    }
}
