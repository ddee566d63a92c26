/*
 * Keeps the grouping conditions, search settings, display mode and sample/target relation mode of
 * DataTreeDTO_V2. In place of V2's two last-opened node references and type number, it holds a
 * single INodeSelectionInfoDTO. The constructor copies all five values through public setters with
 * no checks. Json.NET writes them under their JsonProperty names and omits Version, which is fixed
 * at 3.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DataTree格納情報のDTOのバージョン3
    /// 平均値データ・変換データ紐付け情報のNode情報はNodeSelectionInfoDTOに格納
    /// </summary>
    [JsonObject("DataTree")]
    public class DataTreeDTO_V3 : IDataTreeDTO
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
        /// DataTreeの表示モード
        /// </summary>
        private DataTreeDisplayMode _DisplayMode;
        /// <summary>
        /// サンプルとターゲットの関連表示モード
        /// </summary>
        private DataTreeTargetRelationMode _TargetRelationMode;
        /// <summary>
        /// ノードの情報
        /// </summary>
        private INodeSelectionInfoDTO _NodeSelectionInfo;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 3;

        /// <summary>
        /// Values are stored as given, so null lists or a null nodeSelectionInfo are accepted and
        /// the lists stay shared with the caller. As in V2, groupingConditions does not match the
        /// "GroupingCondition" key by name, so deserialization fills it through the setter.
        /// </summary>
        public DataTreeDTO_V3(List<INodeGroupingConditionDTO> groupingConditions, List<ISearchDataSettingDTO> searchSettings, DataTreeDisplayMode displayMode, DataTreeTargetRelationMode targetRelationMode, INodeSelectionInfoDTO nodeSelectionInfo)
        {
            this.GroupingConditions = groupingConditions;
            this.SearchSettings = searchSettings;
            this.DisplayMode = displayMode;
            this.TargetRelationMode = targetRelationMode;
            this.NodeSelectionInfo = nodeSelectionInfo;
            this._MyVersion = 3;
        }

        /// <summary>
        /// 階層化条件
        /// </summary>
        [JsonProperty("GroupingCondition")]
        public List<INodeGroupingConditionDTO> GroupingConditions
        {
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
        /// DataTreeの表示モード
        /// </summary>
        [JsonProperty("DisplayMode")]
        public DataTreeDisplayMode DisplayMode
        {
            get
            {
                return this._DisplayMode;
            }

            // DisplayMode and TargetRelationMode behave as in DataTreeDTO_V2: plain enum
            // properties without a converter attribute.
            set
            {
                this._DisplayMode = value;
            }
        }

        /// <summary>
        /// サンプルとターゲットの関連表示モード
        /// </summary>
        [JsonProperty("TargetRelationMode")]
        public DataTreeTargetRelationMode TargetRelationMode
        {
            get
            {
                return this._TargetRelationMode;
            }

            set
            {
                this._TargetRelationMode = value;
            }
        }

        /// <summary>
        /// ノードの情報
        /// </summary>
        [JsonProperty("NodeSelectionInfo")]
        public INodeSelectionInfoDTO NodeSelectionInfo
        {
            // The property is typed as an interface, so any implementation can be held, and the
            // setter replaces the whole reference rather than merging selection details.
            get
            {
                return this._NodeSelectionInfo;
            }
            set
            {
                this._NodeSelectionInfo = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Getter-only over a readonly field, so Version is 3 for every instance and never
            // written to JSON.
            get
            {
                return _MyVersion;
            }
        }
    }
}
