/*
 * Saves how a data tree is set up: the grouping conditions that decide its levels and the search
 * settings applied to it. The constructor stores both lists as given. Json.NET writes them under
 * "GroupingCondition" and "SearchSettings", and Version is fixed at 1 and left out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DataTree格納情報のDTO
    /// </summary>
    [JsonObject("DataTree")]
    public class DataTreeDTO_V1 : IDataTreeDTO
    {
        /// <summary>
        /// 階層化条件
        /// </summary>
        private List<INodeGroupingConditionDTO> _GroupingConditions;
        /// <summary>
        /// 検索設定情報
        /// </summary>
        private List<ISearchDataSettingDTO> _SearchSettings;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 1;

        /// <summary>
        /// Neither list is copied or checked, so null or empty lists are stored as they are and the
        /// caller keeps sharing the same instances.
        /// </summary>
        public DataTreeDTO_V1(List<INodeGroupingConditionDTO> groupingConditions, List<ISearchDataSettingDTO> searchSettings)
        {
            this.GroupingConditions = groupingConditions;
            this.SearchSettings = searchSettings;
            this._MyVersion = 1;
        }

        /// <summary>
        /// 階層化条件
        /// </summary>
        [JsonProperty("GroupingCondition")]
        public List<INodeGroupingConditionDTO> GroupingConditions
        {
            // The JSON key is the singular "GroupingCondition" while the property name is plural,
            // so changing the attribute would change the key that is written and read.
            get
            {
                return this._GroupingConditions;
            }
            set
            {
                this._GroupingConditions = value;
            }
        }

        /// <summary>
        /// 検索設定情報
        /// </summary>
        [JsonProperty("SearchSettings")]
        public List<ISearchDataSettingDTO> SearchSettings
        {
            get
            {
                return this._SearchSettings;
            }
            set
            {
                this._SearchSettings = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return _MyVersion;
            }
        }
    }
}
