/*
 * Holds the measurement data of one collection as a list, serialized by Newtonsoft.Json under the
 * key DataCollection. Version is fixed at 1 and kept out of the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// スキンデータコレクションを表すクラスのDTO。
    /// </summary>
    [JsonObject("SkinDataCollection")]
    public class SkinDataCollectionDTO_V1 : ISkinDataCollectionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="dataCollection">測定データ。</param>
        public SkinDataCollectionDTO_V1(List<IComputableDataDTO> dataCollection)
        {
            // The list is copied, so adding to or removing from the caller's list later does not
            // change this one, though the elements themselves are shared. A null argument makes
            // the List constructor throw ArgumentNullException.
            DataCollection = new List<IComputableDataDTO>(dataCollection);
        }

        #endregion

        /// <summary>
        /// 測定データ。
        /// </summary>
        [JsonProperty("DataCollection")]
        public List<IComputableDataDTO> DataCollection { get; set; }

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
