/*
 * Holds one manual-average entry for Newtonsoft.Json: an overall average result, a per-bank
 * average result, a custom name and a comment. The constructor stores all four as passed, without
 * copying or validation. Each property has an explicit JSON key, and Version is fixed at 1 by the
 * class and excluded from the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// マニュアル平均の平均値を表すクラスのDTO。
    /// </summary>
    [JsonObject("ManualAverageData")]
    public class ManualAverageDataDTO_V1 : IManualAverageDataDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="totalResult">トータルでの平均結果を保持したクラス。</param>
        /// <param name="bankResult">バンク単位での平均結果を保持したクラス。</param>
        /// <param name="name">平均値のカスタム名。</param>
        /// <param name="comment">平均値に付加するコメント。</param>
        public ManualAverageDataDTO_V1(ISkinAverageTotalResultDTO totalResult, ISkinAverageBankResultDTO bankResult, string name, string comment)
        {
            // Total and bank results are separate objects; nothing here checks that they come from
            // the same data.
            TotalResult = totalResult;
            // Kept by reference, like the total result.
            BankResult = bankResult;
            // The name parameter fills CustomAverageName, whose JSON key is CustomAverageName.
            CustomAverageName = name;
            // A null or empty comment is stored as given.
            Comment = comment;
        }

        #endregion

        /// <summary>
        /// トータルでの平均結果を保持したクラス。
        /// </summary>
        [JsonProperty("TotalResult")]
        public ISkinAverageTotalResultDTO TotalResult { get; set; }

        /// <summary>
        /// バンク単位での平均結果を保持したクラス。
        /// </summary>
        [JsonProperty("BankResult")]
        public ISkinAverageBankResultDTO BankResult { get; set; }

        /// <summary>
        /// 平均値のカスタム名。
        /// </summary>
        [JsonProperty("CustomAverageName")]
        public string CustomAverageName { get; set; }

        /// <summary>
        /// 平均値に付加するコメント。
        /// </summary>
        [JsonProperty("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        /// <returns>バージョン番号。</returns>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps this out of the JSON, so every instance reports 1 regardless of the
            // data it was built from.
            get
            {
                return 1;
            }
        }
    }
}
