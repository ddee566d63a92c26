/*
 * Holds a per-bank average result for Newtonsoft.Json as two lists: list-item information and the
 * numeric average results. The constructor stores both lists by reference. Version is fixed at 1
 * and excluded from the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// バンクごとの平均結果を表すクラスのDTO。
    /// </summary>
    [JsonObject("SkinAverageBankResult")]
    public class SkinAverageBankResultDTO_V1 : ISkinAverageBankResultDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItem">リスト項目として情報を保持したクラス。</param>
        /// <param name="results">平均結果。</param>
        public SkinAverageBankResultDTO_V1(List<IListItemDTO> listItem, List<double> results)
        {
            // The caller's list is kept, not copied, so later changes to it appear here.
            SkinAverageBankListItems = listItem;
            // Nothing here checks that SkinBankResults has as many entries as
            // SkinAverageBankListItems; the two lists are stored independently.
            SkinBankResults = results;
        }

        #endregion

        /// <summary>
        /// リスト項目として情報を保持したクラス
        /// </summary>
        [JsonProperty("SkinAverageBankListItems")]
        public List<IListItemDTO> SkinAverageBankListItems { get; set; }

        /// <summary>
        /// 平均結果
        /// </summary>
        [JsonProperty("SkinBankResults")]
        public List<double> SkinBankResults { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        /// <returns>バージョン番号。</returns>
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
