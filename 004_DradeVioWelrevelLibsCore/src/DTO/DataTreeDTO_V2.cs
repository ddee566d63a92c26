/*
 * Extends the data tree settings of DataTreeDTO_V1 with display state. It adds the tree's display
 * mode, the sample/target relation mode, the last sample and target nodes opened by right-click,
 * and the kind of Make/name display used there. All seven values arrive through the constructor
 * and go straight into backing fields through public setters with no checks. Json.NET writes them
 * under their JsonProperty names, keeping the keys "GroupingCondition" and "SearchSettings" used
 * by V1, and leaves Version, fixed at 2, out of the JSON. The JsonObject id "DataTree" is the same
 * one used by V1 and V3.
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
    /// DataTree格納情報のDTOのバージョン2
    /// 旧DataTreeDisplayMode情報の追加
    /// </summary>
    [JsonObject("DataTree")]
    public class DataTreeDTO_V2 : IDataTreeDTO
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
        /// データツリーの最終右クリック処理のNodeのGUID
        /// </summary>
        private IDataGUIDDTO _LastOpenSampleNodeGUID;
        /// <summary>
        /// データツリーの最終右クリック処理のTargetのNodのGUID
        /// </summary>
        private IDataGUIDDTO _LastOpenTargetNodeGUID;
        /// <summary>
        /// データツリーの最終右クリック処理のMake・名前情報表示の種類
        /// </summary>
        private int _LastOpenNodeTypeID;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 2;

        /// <summary>
        /// Arguments are stored in the order given, with no dependency between them, and the two
        /// node references are stored even when null. groupingConditions is the only parameter
        /// whose name differs from its JSON key, "GroupingCondition", so a Json.NET read through
        /// this constructor gets that list via the public setter.
        /// </summary>
        public DataTreeDTO_V2(List<INodeGroupingConditionDTO> groupingConditions, List<ISearchDataSettingDTO> searchSettings, DataTreeDisplayMode displayMode, DataTreeTargetRelationMode targetRelationMode, IDataGUIDDTO lastOpenSampleNodeGUID,
            IDataGUIDDTO lastOpenTargetNodeGUID, int lastOpenNodeTypeID)
        {
            this.GroupingConditions = groupingConditions;
            this.SearchSettings = searchSettings;
            this.DisplayMode = displayMode;
            this.TargetRelationMode = targetRelationMode;
            this.LastOpenSampleNodeGUID = lastOpenSampleNodeGUID;
            this.LastOpenTargetNodeGUID = lastOpenTargetNodeGUID;
            this.LastOpenNodeTypeID = lastOpenNodeTypeID;
            this._MyVersion = 2;
        }

        /// <summary>
        /// 階層化条件
        /// </summary>
        [JsonProperty("GroupingCondition")]
        public List<INodeGroupingConditionDTO> GroupingConditions
        {
            // The grouping conditions and search settings are held exactly as in DataTreeDTO_V1,
            // shared with the caller and unchecked.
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
            // Unlike the enums in ColorXYZDTO_V3, DisplayMode has no per-property converter, so
            // Json.NET applies its default enum handling to it. TargetRelationMode is treated the
            // same way.
            get
            {
                return this._DisplayMode;
            }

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
        /// データツリーの最終右クリック処理のNodeのGUID
        /// </summary>
        [JsonProperty("LastOpenSampleNodeGUID")]
        public IDataGUIDDTO LastOpenSampleNodeGUID
        {

            // The sample and target node references are independent, so setting one neither clears
            // nor checks the other.
            get
            {
                return this._LastOpenSampleNodeGUID;
            }

            set
            {
                this._LastOpenSampleNodeGUID = value;
            }
        }

        /// <summary>
        /// データツリーの最終右クリック処理のTargetのNodのGUID
        /// </summary>
        [JsonProperty("LastOpenTargetNodeGUID")]
        public IDataGUIDDTO LastOpenTargetNodeGUID
        {
            get
            {
                return this._LastOpenTargetNodeGUID;
            }

            set
            {
                this._LastOpenTargetNodeGUID = value;
            }
        }

        /// <summary>
        /// データツリーの最終右クリック処理のMake・名前情報表示の種類
        /// </summary>
        [JsonProperty("LastOpenNodeTypeID")]
        public int LastOpenNodeTypeID
        {
            // Any int is accepted, and this class gives no meaning to particular values, so
            // validation of the type number has to happen in the code that reads it.
            get
            {
                return this._LastOpenNodeTypeID;
            }

            set
            {
                this._LastOpenNodeTypeID = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Getter-only over a readonly field set to 2, so Version is 2 for every instance, and
            // JsonIgnore keeps it out of the stored data.
            get
            {
                return _MyVersion;
            }
        }
    }
}
