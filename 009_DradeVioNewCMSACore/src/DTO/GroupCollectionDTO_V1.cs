/*
 * Bundles a list of group items, a count of added groups and the automatic group-changing
 * parameters for Newtonsoft.Json, each under an explicit JSON key. The only constructor assigns
 * all fields, including Version, which is fixed at 1 and excluded from the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// グループコレクションを表すクラスのDTO。
    /// </summary>
    [JsonObject("GroupCollection")]
    public class GroupCollectionDTO_V1 : IGroupCollectionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItems">グループ情報。</param>
        /// <param name="addedCount">グループ追加数。</param>
        /// <param name="parameters">自動グループ切替え条件。</param>
        public GroupCollectionDTO_V1(List<IGroupItemDTO> listItems, int addedCount, IAutoGroupChangingParametersDTO parameters)
        {
            // The caller's list is stored by reference, not copied, so later changes to that list
            // show through this object.
            this.GroupListItems = listItems;
            // GroupCounter is taken as given and is not checked against GroupListItems.Count; the
            // two may differ.
            this.GroupCounter = addedCount;
            this.AutoGroupChangingParameters = parameters;
            // Version is a get-only auto-property, so only a constructor can assign it; with this
            // being the only constructor, every instance reports 1.
            this.Version = 1;
        }

        #endregion

        /// <summary>
        /// グループごとの測定データ。
        /// </summary>
        [JsonProperty("GroupListItems")]
        public List<IGroupItemDTO> GroupListItems { get; set; }

        /// <summary>
        /// グループ追加数。
        /// </summary>
        [JsonProperty("GroupCounter")]
        public int GroupCounter { get; set; }

        /// <summary>
        /// 自動グループ切替え条件。
        /// </summary>
        [JsonProperty("AutoGroupChangingParameters")]
        public IAutoGroupChangingParametersDTO AutoGroupChangingParameters { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
