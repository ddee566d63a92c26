/*
 * Wraps one list-item object as a skin list item, serialized by Newtonsoft.Json under the key
 * OriginalItem, with Version fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// リスト項目を表すクラスのDTO。
    /// </summary>
    [JsonObject("SkinListItem")]
    public class SkinListItemDTO_V1 : ISkinListItemDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItem">リスト項目情報。</param>
        public SkinListItemDTO_V1(IListItemDTO listItem)
        {
            // The list item is kept by reference, not copied; null is stored as null.
            OriginalItem = listItem;
        }

        #endregion

        /// <summary>
        /// リスト項目情報。
        /// </summary>
        [JsonProperty("OriginalItem")]
        public IListItemDTO OriginalItem { get; set; }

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
