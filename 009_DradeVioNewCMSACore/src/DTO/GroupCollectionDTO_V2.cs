/*
 * Bundles group items, a count of added groups, the automatic group-changing parameters and a
 * count of averaged measurement data for Newtonsoft.Json, each under an explicit JSON key. It
 * matches GroupCollectionDTO_V1 apart from AveragedCount. The only constructor sets every field,
 * including a Version of 2 that stays out of the JSON.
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
    public class GroupCollectionDTO_V2 : IGroupCollectionDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItems">グループ情報。</param>
        /// <param name="addedCount">グループ追加数。</param>
        /// <param name="parameters">自動グループ切替え条件。</param>
        /// <param name="averagedCount">平均済み測定データ数。</param>
        public GroupCollectionDTO_V2(List<IGroupItemDTO> listItems, int addedCount, IAutoGroupChangingParametersDTO parameters, int averagedCount)
        {
            // The list is kept by reference; adding to or removing from the caller's list later
            // also changes GroupListItems here.
            this.GroupListItems = listItems;
            // GroupCounter is stored as passed, with no link to the number of items in
            // GroupListItems.
            this.GroupCounter = addedCount;
            this.AutoGroupChangingParameters = parameters;
            // AveragedCount is the one value not in GroupCollectionDTO_V1; its parameter is
            // appended last, so a V1 argument list plus this count fills the constructor.
            this.AveragedCount = averagedCount;
            // Version has only a getter, so this assignment in the only constructor fixes it at 2
            // for every instance.
            this.Version = 2;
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
        /// 平均済み測定データ数。
        /// </summary>
        [JsonProperty("AveragedCount")]
        public int AveragedCount { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
