/*
 * Holds a JSON-serializable snapshot of a DeltaLabGraphModel: layout, axes, scales, titles,
 * visibility flags, group settings and observation-condition lists. The model constructor copies
 * plain values and turns each nested part into its DTO through ToDTO, while the parameterless
 * constructor lets Json.NET create an empty instance and fill it through the JsonProperty setters.
 * The GroupSetting dictionary is stored as two parallel lists, and enum properties are written
 * with StringEnumConverterWithDefault, each given a default value. Version is fixed at 2 and is
 * excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using System.Collections.Generic;
using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph;
using Newtonsoft.Json;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The id passed to JsonObject is the model's name, DeltaLabGraphModel, not this class's name,
    /// so the JSON contract is named after the model rather than after this versioned DTO.
    /// </summary>
    [JsonObject(nameof(DeltaLabGraphModel))]
    public class DeltaLabGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaLabGraphModelDTO
    {
        #region フィールド

        private CanvasItemCode _itemCode;
        /// <summary>
        /// Readonly and exposed only through a getter, so only the model constructor can assign it;
        /// an instance built by the parameterless constructor keeps the enum's default value here.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionXPx;
        private double _positionYPx;
        private double _heightPx;
        private double _widthPx;
        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _scaleX;
        private IHtAxisDTO _axisY;
        private IHtAxisTitleDTO _axisTitleY;
        private IHtScaleDTO _scaleY;
        private IHtAxisDTO _axisX2;
        private IHtAxisDTO _axisY2;
        /// <summary>
        /// Keeps both the manual and the automatic center value next to the Auto flag, as built by
        /// CenterPointDataToDTO.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> _centerPointData;
        private IHtAutoOrManualDTO<double> _maxWidthData;
        private IHtGraphTitleDTO _title;
        private IHtBackGroundDTO _backGround;
        private IHtPaneDTO _pane;
        private IHtLegendLabelDTO _legendLabel;
        private IHtAxisDTO _lAxisX;
        private IHtAxisDTO _lAxisY;
        private IHtAxisTitleDTO _lAxisTitleY;
        private IHtScaleDTO _lScaleY;
        private bool _allSampleVisible;
        private bool _toleranceVisible;
        private bool _masterToleranceVisible;
        private bool _projectionToleranceVisible;
        /// <summary>
        /// Keys of the flattened GroupSetting dictionary; entry i pairs with entry i of
        /// _groupSettingItemsValue, so the two lists must keep the same length and order.
        /// </summary>
        private IList<IGroupTraitDTO> _groupSettingItemsKey;
        /// <summary>
        /// Values of the flattened GroupSetting dictionary, matched to _groupSettingItemsKey by
        /// index.
        /// </summary>
        private IList<bool> _groupSettingItemsValue;
        /// <summary>
        /// Holds only the ObservationConditionItem part of each model entry, converted to its DTO.
        /// </summary>
        private IList<IObservationConditionItemDTO> _observationConditionList;
        private IList<IObservationConditionStyleInfoDTO> _observationConditionStyleInfoList;
        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;
        /// <summary>
        /// When read from JSON, this goes through StringEnumConverterWithDefault with DeltaLAB
        /// given as the default value.
        /// </summary>
        private DeltaLabGraphModel.PlotTypeEnum _plotType;
        /// <summary>
        /// Always 2 for this class; it is exposed through Version but never written to JSON.
        /// </summary>
        private readonly int _version = 2;
        #endregion フィールド

        #region コンストラクタ
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaLabGraphModelDTO_V2() { }

        /// <summary>
        /// Copies every setting from the model in one pass; each nested model member is
        /// dereferenced for ToDTO, so a null axis, title, scale or other part throws a
        /// NullReferenceException. The collections are copied into new lists, so later adds or
        /// removes on the model's collections do not change this DTO.
        /// </summary>
        public DeltaLabGraphModelDTO_V2(DeltaLabGraphModel graphModel)
        {
            ItemType = graphModel.ItemType;
            // Assigned through the field because ObjectType has no setter.
            _objectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            // Each ToDTO call produces the DTO form of one nested part; the same pattern repeats
            // for every axis, title, scale, background, pane and legend below.
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // Uses the private helper instead of a direct ToDTO because the inner GraphCenterData
            // values also need converting to IGraphCenterDataDTO.
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            // A double needs no conversion, so the wrapper's own ToDTO is enough here.
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();
            LegendLabel = graphModel.LegendLabel.ToDTO();
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();
            // The four tolerance and sample flags are plain booleans copied as they are.
            AllSampleVisible = graphModel.AllSampleVisible;
            ToleranceVisible = graphModel.ToleranceVisible;
            MasterToleranceVisible = graphModel.MasterToleranceVisible;
            ProjectionToleranceVisible = graphModel.ProjectionToleranceVisible;
            // Flattens GroupSetting into keys converted to DTOs; the pairing with the next line
            // relies on GroupSetting enumerating Keys and Values in matching order, e.g. keys [A,
            // B] with values [true, false] give A→true and B→false.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The booleans are copied without conversion, producing the list that pairs by index
            // with GroupSettingItemsKey.
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Only the ObservationConditionItem of each entry is kept; any other data the model's
            // list entries carry is not stored here.
            ObservationConditionList = new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));
            // Style info is converted entry by entry, keeping the model's list order.
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            // Color is a value type, so assigning it stores the colour value itself, not a link
            // back to the model.
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Converts the center-point wrapper into a HtAutoOrManualDTO_V1 that carries the Auto flag
        /// plus both values, so the value not currently in use is still restored when the mode is
        /// switched back.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // ManualValue and AutoValue are both dereferenced for ToDTO, so either one being null
            // throws; the Auto flag is passed through unchanged.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }
        #endregion コンストラクタ

        #region プロパティ

        /// <summary>
        /// アイテムタイプ
        /// </summary>
        [JsonProperty(nameof(ItemType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get => _itemCode; set => _itemCode = value; }

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        [JsonProperty(nameof(ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType => _objectType;

        /// <summary>
        /// Z-Order(レイヤー順)
        /// </summary>
        [JsonProperty(nameof(ZOrder))]
        public int ZOrder { get => _zOrder; set => _zOrder = value; }

        /// <summary>
        /// 座標Ｘピクセル
        /// </summary>
        [JsonProperty(nameof(PositionX_Px))]
        public double PositionX_Px { get => _positionXPx; set => _positionXPx = value; }

        /// <summary>
        /// 座標Ｙピクセル
        /// </summary>
        [JsonProperty(nameof(PositionY_Px))]
        public double PositionY_Px { get => _positionYPx; set => _positionYPx = value; }

        /// <summary>
        /// 高さピクセル
        /// </summary>
        [JsonProperty(nameof(Height_Px))]
        public double Height_Px { get => _heightPx; set => _heightPx = value; }

        /// <summary>
        /// 幅ピクセル
        /// </summary>
        [JsonProperty(nameof(Width_Px))]
        public double Width_Px { get => _widthPx; set => _widthPx = value; }

        /// <summary>
        /// X軸
        /// </summary>
        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO AxisX { get => _axisX; set => _axisX = value; }

        /// <summary>
        /// X軸タイトル
        /// </summary>
        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX { get => _axisTitleX; set => _axisTitleX = value; }

        /// <summary>
        /// X軸のスケール
        /// </summary>
        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO ScaleX { get => _scaleX; set => _scaleX = value; }

        /// <summary>
        /// Y軸
        /// </summary>
        [JsonProperty(nameof(AxisY))]
        public IHtAxisDTO AxisY { get => _axisY; set => _axisY = value; }

        /// <summary>
        /// Y軸タイトル
        /// </summary>
        [JsonProperty(nameof(AxisTitleY))]
        public IHtAxisTitleDTO AxisTitleY { get => _axisTitleY; set => _axisTitleY = value; }

        /// <summary>
        /// Y軸のスケール
        /// </summary>
        [JsonProperty(nameof(ScaleY))]
        public IHtScaleDTO ScaleY { get => _scaleY; set => _scaleY = value; }

        /// <summary>
        /// X2軸
        /// </summary>
        [JsonProperty(nameof(AxisX2))]
        public IHtAxisDTO AxisX2 { get => _axisX2; set => _axisX2 = value; }

        /// <summary>
        /// Y2軸
        /// </summary>
        [JsonProperty(nameof(AxisY2))]
        public IHtAxisDTO AxisY2 { get => _axisY2; set => _axisY2 = value; }

        /// <summary>
        /// グラフ中心座標
        /// </summary>
        [JsonProperty(nameof(CenterPointData))]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get => _centerPointData; set => _centerPointData = value; }

        /// <summary>
        /// 最大幅
        /// </summary>
        [JsonProperty(nameof(MaxWidthData))]
        public IHtAutoOrManualDTO<double> MaxWidthData { get => _maxWidthData; set => _maxWidthData = value; }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO Title { get => _title; set => _title = value; }

        /// <summary>
        /// ドキュメントの背景設定
        /// </summary>
        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO BackGround { get => _backGround; set => _backGround = value; }

        /// <summary>
        /// グラフ枠
        /// </summary>
        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO Pane { get => _pane; set => _pane = value; }

        /// <summary>
        /// 凡例
        /// </summary>
        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO LegendLabel { get => _legendLabel; set => _legendLabel = value; }

        /// <summary>
        /// Labグラフに表示する軸
        /// </summary>
        [JsonProperty(nameof(LAxisX))]
        public IHtAxisDTO LAxisX { get => _lAxisX; set => _lAxisX = value; }

        /// <summary>
        /// Labグラフに表示する軸
        /// </summary>
        [JsonProperty(nameof(LAxisY))]
        public IHtAxisDTO LAxisY { get => _lAxisY; set => _lAxisY = value; }

        /// <summary>
        /// Labグラフに表示する軸タイトル
        /// </summary>
        [JsonProperty(nameof(LAxisTitleY))]
        public IHtAxisTitleDTO LAxisTitleY { get => _lAxisTitleY; set => _lAxisTitleY = value; }

        /// <summary>
        /// Labグラフに表示する軸スケール
        /// </summary>
        [JsonProperty(nameof(LScaleY))]
        public IHtScaleDTO LScaleY { get => _lScaleY; set => _lScaleY = value; }

        /// <summary>
        /// 全サンプル表示するか
        /// </summary>
        [JsonProperty(nameof(AllSampleVisible))]
        public bool AllSampleVisible { get => _allSampleVisible; set => _allSampleVisible = value; }

        /// <summary>
        /// Δ値表示するか
        /// </summary>
        [JsonProperty(nameof(ToleranceVisible))]
        public bool ToleranceVisible { get => _toleranceVisible; set => _toleranceVisible = value; }

        /// <summary>
        /// マスタ許容差円表示するか
        /// </summary>
        [JsonProperty(nameof(MasterToleranceVisible))]
        public bool MasterToleranceVisible { get => _masterToleranceVisible; set => _masterToleranceVisible = value; }

        /// <summary>
        /// 投影値許容差の表示
        /// </summary>
        [JsonProperty(nameof(ProjectionToleranceVisible))]
        public bool ProjectionToleranceVisible { get => _projectionToleranceVisible; set => _projectionToleranceVisible = value; }

        /// <summary>
        /// 表示グループの設定
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get => _groupSettingItemsKey; set => _groupSettingItemsKey = value; }

        /// <summary>
        /// 表示グループの設定
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue { get => _groupSettingItemsValue;  set => _groupSettingItemsValue = value; }

        /// <summary>
        /// 各測定条件リスト
        /// </summary>
        [JsonProperty(nameof(ObservationConditionList))]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get => _observationConditionList; private set => _observationConditionList = value; }

        /// <summary>
        /// 測定点表示リスト
        /// </summary>
        [JsonProperty(nameof(ObservationConditionStyleInfoList))]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get => _observationConditionStyleInfoList; private set => _observationConditionStyleInfoList = value; }

        /// <summary>
        /// 格子線表示有無
        /// </summary>
        [JsonProperty(nameof(GridVisible))]
        public bool GridVisible { get => _gridVisible; set => _gridVisible = value; }

        /// <summary>
        /// 格子線色
        /// </summary>
        [JsonProperty(nameof(GridColor))]
        public Color GridColor { get => _gridColor; set => _gridColor = value; }

        /// <summary>
        /// 補助目盛（AB）表示有無
        /// </summary>
        [JsonProperty(nameof(SubScaleABVisible))]
        public bool SubScaleABVisible { get => _subScaleABVisible; set => _subScaleABVisible = value; }

        /// <summary>
        /// 補助目盛（L）表示有無
        /// </summary>
        [JsonProperty(nameof(SubScaleLVisible))]
        public bool SubScaleLVisible { get => _subScaleLVisible; set => _subScaleLVisible = value; }

        /// <summary>
        /// プロットタイプ
        /// </summary>
        [JsonProperty(nameof(PlotType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaLabGraphModel.PlotTypeEnum PlotType { get => _plotType; set => _plotType = value; }

        /// <summary>
        /// Left out of the JSON, so a reader cannot get the version number from this property; it
        /// always reports 2 for instances of this class.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;

        #endregion プロパティ
    }
}
