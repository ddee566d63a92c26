/*
 * Holds the overall average result for Newtonsoft.Json as two lists: list-item information and the
 * numeric results. The constructor stores both by reference. Version has no JsonIgnore here.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// トータルの平均結果を表すクラスのDTO。
    /// </summary>
    [JsonObject("SkinAverageTotalResult")]
    public class SkinAverageTotalResultDTO_V1 : ISkinAverageTotalResultDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItem">リスト項目として情報を保持したクラス。</param>
        /// <param name="results">平均結果。</param>
        public SkinAverageTotalResultDTO_V1(List<IListItemDTO> listItem, List<double> results)
        {
            // Kept by reference; later edits to the caller's list show through.
            SkinAverageTotalListItems = listItem;
            // The results list is not checked against the item list for count or order.
            Results = results;
        }

        #endregion

        /// <summary>
        /// リスト項目として情報を保持したクラス
        /// </summary>
        [JsonProperty("SkinAverageTotalListItems")]
        public List<IListItemDTO> SkinAverageTotalListItems { get; set; }

        /// <summary>
        /// 平均結果
        /// </summary>
        [JsonProperty("Results")]
        public List<double> Results { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        /// <returns>バージョン番号。</returns>
        public int Version
        {
            // With no JsonIgnore, Newtonsoft.Json writes this get-only value as a Version key with
            // value 1. Reading the JSON back never assigns it, and it still returns 1.
            get
            {
                return 1;
            }
        }
    }
}
