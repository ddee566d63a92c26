/*
 * Holds the active skin list items as a list serialized by Newtonsoft.Json under the key
 * ActiveSkinListItems. It has two constructors: one that leaves the list unset and one that copies
 * any sequence into a new list. Version is fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System.Collections.Generic;
    using System.Linq;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// リスト項目を保持するコレクションを表すクラスのDTO。
    /// </summary>
    [JsonObject("SkinListItemCollection")]
    public class SkinListItemCollectionDTO_V1 : ISkinListItemCollectionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SkinListItemCollectionDTO_V1()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="list">リスト項目</param>
        public SkinListItemCollectionDTO_V1(IEnumerable<ISkinListItemDTO> list)
        {
            // ToList builds a new List, so the result does not follow later changes to the source
            // sequence, while the items are shared. A null argument throws ArgumentNullException.
            // The parameterless constructor leaves ActiveSkinListItems null.
            ActiveSkinListItems = list.ToList();
        }

        #endregion

        /// <summary>
        /// リスト項目。
        /// </summary>
        [JsonProperty("ActiveSkinListItems")]
        public List<ISkinListItemDTO> ActiveSkinListItems { get; set; }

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
