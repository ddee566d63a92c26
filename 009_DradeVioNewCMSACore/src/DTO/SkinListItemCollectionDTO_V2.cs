/*
 * Holds the active skin list items as a list serialized by Newtonsoft.Json under the key
 * ActiveSkinListItems, with the same members as SkinListItemCollectionDTO_V1. Version is fixed at
 * 2 here and excluded from the JSON.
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
    public class SkinListItemCollectionDTO_V2 : ISkinListItemCollectionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SkinListItemCollectionDTO_V2()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="list">リスト項目</param>
        public SkinListItemCollectionDTO_V2(IEnumerable < ISkinListItemDTO > list)
        {
            // ToList makes a new List from the sequence and shares its items. A null argument
            // throws ArgumentNullException, and the parameterless constructor leaves
            // ActiveSkinListItems null.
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
            // Every instance reports 2, distinguishing it from SkinListItemCollectionDTO_V1, which
            // reports 1.
            get
            {
                return 2;
            }
        }
    }
}
