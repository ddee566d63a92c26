/*
 * Wraps a list of items of any IListItemDTO kind so the list serializes as one JSON object titled
 * ListItemCollection under the key Items. Version is fixed at 1 and kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 配列の項目情報のまとまりのクラス
    /// </summary>
    [JsonObject("ListItemCollection")]
    public class ListItemCollectionDTO_V1 : IListItemCollectionDTO, IWelrevelSerializable
    {
        /// <summary>
        /// 特色測色データリストアイテムのリスト
        /// </summary>
        private List<IListItemDTO> items;

        /// <summary>
        /// 配列の項目情報のオブジェクトを作成する
        /// </summary>
        /// <param name="items">特色測色データリストアイテムのリスト</param>
        public ListItemCollectionDTO_V1(List<IListItemDTO> items)
        {
            // The list is stored by reference, so later changes the caller makes to it show
            // through Items.
            Assertion.NotNull(items);
            Items = items;
            // Version is get-only and ignored by JSON, so this is its only assignment.
            Version = 1;
        }

        /// <summary>
        /// 特色測色データリストアイテムのリスト
        /// </summary>
        [JsonProperty("Items")]
        public List<IListItemDTO> Items { get => items; set => items = value; }

        /// <summary>
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
