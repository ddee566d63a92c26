/*
 * Holds a flat, JSON-serializable snapshot of a Hunter Lab graph canvas item. The second
 * constructor builds it from a live HunterLabGraphModel, and Json.NET reads it back through the
 * parameterless one. Plain values are copied directly, and each nested graph part is turned into
 * its DTO with ToDTO. Each dictionary-like setting is split into a pair of parallel key and value
 * lists, so the JSON holds only arrays. The marker style lists come only from the first entry of
 * the model's observation-condition style list. Apart from the two constructors and their private
 * helper, every member is a field-backed property with no logic, so reading or writing the DTO
 * only stores values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Implements three DTO interfaces, so code typed against any of them can hold this version-1
    /// shape; the JsonObject attribute gives the object its JSON title.
    /// </summary>
    [JsonObject("HunterLabGraphModel")]
    public class HunterLabGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IHunterLabGraphModelDTO
    {
        #region Fields
        #region Field_ItemType

        private CanvasItemCode _ItemType;

        /// <summary>
        /// The extra argument after the converter type is passed to the
        /// StringEnumConverterWithDefault constructor; for ItemType it is CanvasItemCode.None.
        /// </summary>
        [JsonProperty("ItemType"), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }

        #endregion /Field_ItemType

        #region Field_ObjectType

        /// <summary>
        /// Readonly, so it can get a value only in a constructor; the parameterless constructor
        /// leaves it at the enum's default value.
        /// </summary>
        private readonly CanvasObjectType _ObjectType;

        /// <summary>
        /// Exposed without a setter; the value passed to this property's converter is
        /// CanvasObjectType.Graph.
        /// </summary>
        [JsonProperty("ObjectType"), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType
        {
            get { return _ObjectType; }
        }

        #endregion /Field_ObjectType

        #region Field_ZOrder

        private int _ZOrder;

        /// <summary>
        /// z方向のオーダー値を取得、セットします
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get { return _ZOrder; }
            set { _ZOrder = value; }
        }

        #endregion /Field_ZOrder

        #region Field_PositionX_Px
        /// <summary>
        /// Position and size are stored as doubles in pixels and copied unchanged from the model,
        /// with no rounding or range check.
        /// </summary>
        private double _PositionX_Px;

        /// <summary>
        /// Pixel単位のx座標の位置を取得、セットします
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get { return _PositionX_Px; }
            set { _PositionX_Px = value; }
        }
        #endregion /Field_PositionX_Px

        #region Field_PositionY_Px
        private double _PositionY_Px;

        /// <summary>
        /// Pixel単位のy座標の位置を取得、セットします
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get { return _PositionY_Px; }
            set { _PositionY_Px = value; }
        }
        #endregion /Field_PositionY_Px

        #region Field_Height_Px
        private double _Height_Px;

        /// <summary>
        /// pixel単位の高さを取得、セットします
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get { return _Height_Px; }
            set { _Height_Px = value; }
        }
        #endregion /Field_Height_Px

        #region Field_Width_Px
        private double _Width_Px;

        /// <summary>
        /// pixel単位の幅を取得、セットします
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get { return _Width_Px; }
            set { _Width_Px = value; }
        }
        #endregion /Field_Width_Px

        #region Field_AxisX
        /// <summary>
        /// The X and Y axis, axis title and scale members are held through interfaces, so their
        /// concrete types are whatever the model parts' ToDTO calls return in the converting
        /// constructor.
        /// </summary>
        private IHtAxisDTO _AxisX;

        /// <summary>
        /// X軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get { return _AxisX; }
            set { _AxisX = value; }
        }
        #endregion /Field_AxisX

        #region Field_AxisTitleX
        private IHtAxisTitleDTO _AxisTitleX;

        /// <summary>
        /// X軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get { return _AxisTitleX; }
            set { _AxisTitleX = value; }
        }
        #endregion /Field_AxisTitleX

        #region Field_ScaleX
        private IHtScaleDTO _ScaleX;

        /// <summary>
        /// X軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get { return _ScaleX; }
            set { _ScaleX = value; }
        }
        #endregion /Field_ScaleX

        #region Field_AxisY
        private IHtAxisDTO _AxisY;

        /// <summary>
        /// Y軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get { return _AxisY; }
            set { _AxisY = value; }
        }
        #endregion /Field_AxisY

        #region Field_AxisTitleY
        private IHtAxisTitleDTO _AxisTitleY;

        /// <summary>
        /// Y軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get { return _AxisTitleY; }
            set { _AxisTitleY = value; }
        }
        #endregion /Field_AxisTitleY

        private IHtScaleDTO _ScaleY;

        /// <summary>
        /// Y軸Lab色空間を取得、セットをします
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get { return _ScaleY; }
            set { _ScaleY = value; }
        }

        #region Field_CenterPointData
        /// <summary>
        /// Stores the axis crossing point as an auto-or-manual wrapper whose Auto flag, manual
        /// value and auto value are all kept; see CenterPointDataToDTO for how it is built.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> _CenterPointData;

        /// <summary>
        /// X軸、Y軸の交点の座標を取得、セットをします
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            get { return _CenterPointData; }
            set { _CenterPointData = value; }
        }
        #endregion /Field_CenterPointData

        #region Field_MaxWidthData
        /// <summary>
        /// Unlike the centre point, this wrapper is produced by the model's own ToDTO and not by a
        /// helper in this class.
        /// </summary>
        private IHtAutoOrManualDTO<double> _MaxWidthData;

        /// <summary>
        /// グラフの広がりの最大値を取得、セットをします
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            get { return _MaxWidthData; }
            set { _MaxWidthData = value; }
        }
        #endregion /Field_MaxWidthData

        //Title
        #region Field_Title
        private IHtGraphTitleDTO _Title;

        /// <summary>
        /// グラフのタイトルを取得、セットをします。
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        #endregion /Field_Title

        //BackGround
        #region Field_BackGround
        private IHtBackGroundDTO _BackGround;

        /// <summary>
        /// グラフの背景を取得、セットをします。
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get { return _BackGround; }
            set { _BackGround = value; }
        }
        #endregion /Field_BackGround

        //Pane
        #region Field_Pane
        private IHtPaneDTO _Pane;

        /// <summary>
        /// グラフのPaneを取得、セットをします。
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get { return _Pane; }
            set { _Pane = value; }
        }
        #endregion /Field_Pane
        //LegendLabel
        #region Field_LegendLabel
        private IHtLegendLabelDTO _LegendLabel;

        /// <summary>
        /// グラフのLegendLabelを取得、セットをします。
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get { return _LegendLabel; }
            set { _LegendLabel = value; }
        }
        #endregion /Field_LegendLabel

        #region Field_LAxisX
        /// <summary>
        /// The L-axis set has both X and Y axes but only a Y title and a Y scale; there is no
        /// LAxisTitleX or LScaleX member.
        /// </summary>
        private IHtAxisDTO _LAxisX;

        /// <summary>
        /// L軸を取得、セットをします
        /// </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX
        {
            get { return _LAxisX; }
            set { _LAxisX = value; }
        }
        #endregion /Field_LAxisX

        #region Field_LAxisY
        private IHtAxisDTO _LAxisY;

        /// <summary>
        /// L軸を取得、セットをします
        /// </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY
        {
            get { return _LAxisY; }
            set { _LAxisY = value; }
        }
        #endregion /Field_LAxisY

        #region Field_LAxisTitleY
        private IHtAxisTitleDTO _LAxisTitleY;

        /// <summary>
        /// L軸を取得、セットをします
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get { return _LAxisTitleY; }
            set { _LAxisTitleY = value; }
        }
        #endregion /Field_LAxisTitleY

        #region Field_LScaleY
        private IHtScaleDTO _LScaleY;
        /// <summary>
        /// L軸を取得、セットをします
        /// </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY
        {
            get { return _LScaleY; }
            set { _LScaleY = value; }
        }
        #endregion /Field_LScaleY

        //AllSampleVisible
        #region Field_AllSampleVisible
        private bool _AllSampleVisible;

        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get { return _AllSampleVisible; }
            set { _AllSampleVisible = value; }
        }
        #endregion /Field_AllSampleVisible

        #region Field_GroupSetting
        /// <summary>
        /// GroupSettingItemsKey and GroupSettingItemsValue together encode one mapping: the key at
        /// index i pairs with the bool at index i, so both lists must keep the same length and
        /// order whenever either is edited.
        /// </summary>
        private IList<IGroupTraitDTO> _GroupSettingItemsKey;

        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            get { return _GroupSettingItemsKey; }
            set { _GroupSettingItemsKey = value; }
        }

        /// <summary>
        /// Holds the bool half of the group setting; it carries no keys of its own and is
        /// meaningful only next to GroupSettingItemsKey.
        /// </summary>
        private IList<bool> _GroupSettingItemsValue;
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue
        {
            get { return _GroupSettingItemsValue; }
            set { _GroupSettingItemsValue = value; }
        }
        #endregion /Field_GroupSetting

        #region Field_ObservationConditionList
        private IList<IObservationConditionItemDTO> _ObservationConditionList;

        /// <summary>
        /// The JSON name ObservationConditionItem differs from the property name, and the setter is
        /// private; Json.NET still assigns through a private setter because the member carries
        /// JsonProperty.
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get { return _ObservationConditionList; } private set { _ObservationConditionList = value; } }
        #endregion /Field_ObservationConditionList

        #region Field_SampleMarkerStyleInfo
        /// <summary>
        /// Same index-paired key and value layout as the group setting, here mapping each group
        /// trait to the marker series style used for samples.
        /// </summary>
        private IList<IGroupTraitDTO> _SampleMarkerStyleInfoKey;
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey
        {
            get { return _SampleMarkerStyleInfoKey; }
            set { _SampleMarkerStyleInfoKey = value; }
        }

        private IList<IMarkerSeriesStyleInfoDTO> _SampleMarkerStyleInfoValue;
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue
        {
            get { return _SampleMarkerStyleInfoValue; }
            set { _SampleMarkerStyleInfoValue = value; }
        }
        #endregion /Field_SampleMarkerStyleInfo

        #region Field_TargetMarkerStyleInfo
        /// <summary>
        /// Index-paired key and value lists again, this time for the marker styles of targets.
        /// </summary>
        private IList<IGroupTraitDTO> _TargetMarkerStyleInfoKey;
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey
        {
            get { return _TargetMarkerStyleInfoKey; }
            set { _TargetMarkerStyleInfoKey = value; }
        }

        private IList<IMarkerSeriesStyleInfoDTO> _TargetMarkerStyleInfoValue;
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue
        {
            get { return _TargetMarkerStyleInfoValue; }
            set { _TargetMarkerStyleInfoValue = value; }
        }

        #endregion /Field_TargetMarkerStyleInfo

        #region Field_UnselectedSampleMarkerStyleInfo

        /// <summary>
        /// Index-paired key and value lists for the marker styles of unselected samples; the three
        /// style pairs share one layout but are filled separately.
        /// </summary>
        private IList<IGroupTraitDTO> _UnselectedSampleMarkerStyleInfoKey;
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey
        {
            get { return _UnselectedSampleMarkerStyleInfoKey; }
            set { _UnselectedSampleMarkerStyleInfoKey = value; }
        }
        private IList<IMarkerSeriesStyleInfoDTO> _UnselectedSampleMarkerStyleInfoValue;
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue
        {
            get { return _UnselectedSampleMarkerStyleInfoValue; }
            set { _UnselectedSampleMarkerStyleInfoValue = value; }
        }
        #endregion /Field_UnselectedSampleMarkerStyleInfo

        #region Field_GridVisible
        private bool _GridVisible;

        /// <summary>
        /// GridVisibleを取得、セットをします
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get { return _GridVisible; }
            set { _GridVisible = value; }
        }
        #endregion /Field_GridVisible

        #region Field_GridColor
        private Color _GridColor;

        /// <summary>
        /// GridColorを取得、セットをします
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get { return _GridColor; }
            set { _GridColor = value; }
        }
        #endregion /Field_GridColor

        #region Field_SubScaleABVisible
        private bool _SubScaleABVisible;

        /// <summary>
        /// SubScaleABVisibleを取得、セットをします
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible
        {
            get { return _SubScaleABVisible; }
            set { _SubScaleABVisible = value; }
        }
        #endregion /Field_SubScaleABVisible

        #region Field_SubScaleLVisible
        private bool _SubScaleLVisible;

        /// <summary>
        /// SubScaleLVisibleを取得、セットをします
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible
        {
            get { return _SubScaleLVisible; }
            set { _SubScaleLVisible = value; }
        }
        #endregion /Field_SubScaleLVisible

        private HunterLabGraphModel.PlotTypeEnum _PlotType;
        /// <summary>
        /// The value passed to this property's converter is PlotTypeEnum.AbsoluteLAB; the enum is
        /// nested in HunterLabGraphModel, so this DTO depends on that model class.
        /// </summary>
        [JsonProperty("PlotType"), JsonConverter(typeof(StringEnumConverterWithDefault), HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        public HunterLabGraphModel.PlotTypeEnum PlotType
        {
            get { return _PlotType; }
            set { _PlotType = value; }
        }
        /// <summary>
        /// Fixed at 1 and, through JsonIgnore, left out of the JSON, so the number can only be read
        /// from an instance of this class.
        /// </summary>
        private readonly int _Version = 1;
        [JsonIgnore]
        public int Version { get { return _Version; } }

        #endregion /Fields

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HunterLabGraphModelDTO_V1() { }

        /// <summary>
        /// Needs a non-null graphModel, since its first step reads graphModel.ItemType.
        /// ObservationConditionStyleInfoList must hold at least one entry, because index 0 is read
        /// three times and later entries are never read. Each step reads only from graphModel, so
        /// the order of the assignments does not affect the result.
        /// </summary>
        public HunterLabGraphModelDTO_V1(HunterLabGraphModel graphModel)
        {
            this.ItemType = graphModel.ItemType;
            // Writes the readonly backing field directly because ObjectType has no setter; this is
            // the only place in the class that gives it a value.
            this._ObjectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;

            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;

            // Each part goes through its ToDTO, so the DTO stores the converted form and not the
            // model object itself.
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();

            // Uses the private helper below, which converts the two wrapped GraphCenterData values
            // one by one and builds the wrapper DTO in this class.
            this.CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            this.MaxWidthData = graphModel.MaxWidthData.ToDTO();
            this.Title = graphModel.Title.ToDTO();
            this.BackGround = graphModel.BackGround.ToDTO();
            this.Pane = graphModel.Pane.ToDTO();
            this.LegendLabel = graphModel.LegendLabel.ToDTO();

            // The L-axis parts are converted the same way as the X and Y parts, one ToDTO call
            // each.
            this.LAxisX = graphModel.LAxisX.ToDTO();
            this.LAxisY = graphModel.LAxisY.ToDTO();
            this.LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            this.LScaleY = graphModel.LScaleY.ToDTO();

            this.AllSampleVisible = graphModel.AllSampleVisible;

            // Keys are converted one by one with ToDTO, while the bool values are copied as they
            // are. Both lists come from Keys and Values of the same GroupSetting, so pairing them
            // by index relies on that collection listing both in matching order, which holds for
            // Dictionary. For example, a setting {A: true, B: false} becomes keys [A', B'] and
            // values [true, false].
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // Observation Condition
            this.ObservationConditionList = new List<IObservationConditionItemDTO>(from item in graphModel.ObservationConditionList select item.ObservationConditionItem.ToDTO());

            // Sample Marker Style
            var sampleMarkerStyleInfo = graphModel.ObservationConditionStyleInfoList[0].SampleMarkerStyleInfo.ToDTO();
            // The sample style map is converted once with ToDTO and then split. Taking Keys and
            // Values from that single result keeps index i of both lists paired. A model with
            // several observation conditions still stores only the sample styles of its first one.
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);

            // Target Marker Style
            var targetMarkerStyleInfo = graphModel.ObservationConditionStyleInfoList[0].TargetMarkerStyleInfo.ToDTO();
            // Same split as the sample styles, taken from the first entry's target style map; the
            // key list here is separate from the sample key list even when both hold the same
            // traits.
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);

            // Unselected Sample Marker Style
            var unselectedSampleMarkerStyleInfo = graphModel.ObservationConditionStyleInfoList[0].UnselectedSampleMarkerStyleInfo.ToDTO();
            // Same split again for the unselected-sample style map of the first entry.
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfo.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfo.Values);

            // GridColor is a System.Drawing.Color, a value type, so the assignment copies the
            // color and does not share it with the model.
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;

            // The AB and L sub-scale flags are copied separately, so each can differ from the
            // other.
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;

            // Copies the model's enum value unchanged; how it appears in the JSON is left to the
            // converter on the PlotType property.
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Builds the version-1 wrapper from the model's Auto flag, its manual value and its auto
        /// value, passed in that order. Both values are converted whatever the flag is, so the
        /// stored DTO keeps both alongside the flag.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            var returnValue = new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());

            return returnValue;
        }
    }
}
