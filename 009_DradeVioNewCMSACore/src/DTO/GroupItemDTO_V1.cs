/*
 * Pairs a group name with that group's measurement data collection, each under an explicit JSON
 * key, for Newtonsoft.Json. The constructor takes both values as given, and Version is fixed at 1
 * and kept out of the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// グループごとの測定データを表すクラスのDTO。
    /// </summary>
    [JsonObject("GroupItem")]
    public class GroupItemDTO_V1 : IGroupItemDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="groupName">グループ名。</param>
        /// <param name="skinDataCollection">測定データ。</param>
        public GroupItemDTO_V1(string groupName, ISkinDataCollectionDTO skinDataCollection)
        {
            // The collection is stored by reference; nothing is copied or checked for null.
            this.DataCollection = skinDataCollection;
            // A null or empty group name is kept as passed.
            this.GroupName = groupName;
        }

        #endregion

        /// <summary>
        /// 測定データ。
        /// </summary>
        [JsonProperty("DataCollection")]
        public ISkinDataCollectionDTO DataCollection { get; set; }

        /// <summary>
        /// グループ名。
        /// </summary>
        [JsonProperty("GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                // The value comes from the class, not the data: JsonIgnore keeps it out of the
                // JSON.
                return 1;
            }
        }
    }
}
