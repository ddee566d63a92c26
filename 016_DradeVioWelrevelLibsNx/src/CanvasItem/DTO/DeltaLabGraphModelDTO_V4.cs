/*
 * Holds a JSON-serializable snapshot of a DeltaLabGraphModel in the version 4 layout. The model
 * constructor reads each setting from the live model. It turns each nested part (axes, titles,
 * scales, legend, pane, background, center point and maximum width) into its own DTO through
 * ToDTO, and copies flags, sizes, the grid color and the plot type as plain values. On read,
 * Json.NET creates the object with the empty constructor and fills each property by the name in
 * its JsonProperty attribute, so renaming one of those names changes which JSON key is read. The
 * group setting dictionary is stored as two parallel lists, and the format number stays out of the
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>DeltaLabグラフモデル DTO</summary>
    [JsonObject("DeltaLabGraphModel")]
    public class DeltaLabGraphModelDTO_V4 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaLabGraphModelDTO
    {
        /// <summary>
        /// Each field backs exactly one property below; the accessors add no checks or conversion.
        /// </summary>
        private CanvasItemCode _itemType;
        /// <summary>
        /// Readonly, and its property has no setter, so only the model constructor assigns it; an
        /// object built by the empty constructor keeps the enum's default value here.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _height_Px;
        private double _width_Px;

        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _scaleX;

        private IHtAxisDTO _axisY;
        private IHtAxisTitleDTO _axisTitleY;
        private IHtScaleDTO _scaleY;

        private IHtAxisDTO _axisX2;
        private IHtAxisDTO _axisY2;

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
        private bool _sampleDataNoVisible;
        /// <summary>
        /// Keys and values of the model's GroupSetting are kept as two lists of equal length,
        /// matched by index.
        /// </summary>
        private IList<IGroupTraitDTO> _groupSettingItemsKey;
        private IList<bool> _groupSettingItemsValue;

        private IList<IMultiObservationConditionItemDTO> _observationConditionList;
        private IList<IObservationConditionStyleInfoDTO> _observationConditionStyleInfoList;

        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;

        private DeltaLabGraphModel.PlotTypeEnum _plotType;

        /// <summary>
        /// Fixed at 4 by the field initializer, which runs before the body of either constructor.
        /// </summary>
        private readonly int _version = 4;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaLabGraphModelDTO_V4() { }

        /// <summary>
        /// Copies the current state of graphModel, which must not be null because its first
        /// property is read without a check. Every collection is materialized into a new list here,
        /// so the lazy Select queries run now and the DTO does not follow later changes to the
        /// model's collections.
        /// </summary>
        public DeltaLabGraphModelDTO_V4(DeltaLabGraphModel graphModel)
        {
            ItemType = graphModel.ItemType;
            _objectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // Center point data needs the helper because its manual and auto values are
            // GraphCenterData objects that each need their own ToDTO, while the MaxWidthData DTO
            // on the next line holds doubles and converts in one call.
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();
            LegendLabel = graphModel.LegendLabel.ToDTO();
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();
            AllSampleVisible = graphModel.AllSampleVisible;
            ToleranceVisible = graphModel.ToleranceVisible;
            MasterToleranceVisible = graphModel.MasterToleranceVisible;
            ProjectionToleranceVisible = graphModel.ProjectionToleranceVisible;
            SampleDataNoVisible = graphModel.SampleDataNoVisible;
            // Both lists are built from the same GroupSetting, so position i in the value list
            // belongs to the key at position i; this depends on the dictionary yielding Keys and
            // Values in matching order, as the standard Dictionary does.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Both observation lists keep the model's order with one DTO per item; an empty list
            // in the model gives an empty list here, not null.
            ObservationConditionList = new List<IMultiObservationConditionItemDTO>(graphModel.ObservationConditionList
                .Select(item => item.ToDTO()));
            ObservationConditionStyleInfoList =
                new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(
                    item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Both the manual and the auto value are converted whatever the Auto flag says, so the
        /// value not in use is stored as well: with Auto true, the manual center point is still
        /// kept beside the auto one.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(
            HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }

        /// <summary>
        /// The enum goes through StringEnumConverterWithDefault, with the value after the converter
        /// type passed as its constructor argument; ObjectType and PlotType use the same pattern.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        /// <summary>
        /// No setter, so Json.NET writes this value but cannot assign it when reading.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType => _objectType;

        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        /// <summary>
        /// Position and size are copied unchanged from the model, in the pixel units the _Px suffix
        /// names.
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get { return _axisX; }
            set { _axisX = value; }
        }

        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get { return _axisTitleX; }
            set { _axisTitleX = value; }
        }

        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get { return _axisY; }
            set { _axisY = value; }
        }

        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get { return _axisTitleY; }
            set { _axisTitleY = value; }
        }

        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; }
        }

        [JsonProperty("AxisX2")]
        public IHtAxisDTO AxisX2
        {
            get { return _axisX2; }
            set { _axisX2 = value; }
        }

        [JsonProperty("AxisY2")]
        public IHtAxisDTO AxisY2
        {
            get { return _axisY2; }
            set { _axisY2 = value; }
        }

        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            get { return _centerPointData; }
            set { _centerPointData = value; }
        }

        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            get { return _maxWidthData; }
            set { _maxWidthData = value; }
        }

        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get { return _backGround; }
            set { _backGround = value; }
        }

        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get { return _pane; }
            set { _pane = value; }
        }

        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get { return _legendLabel; }
            set { _legendLabel = value; }
        }

        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX
        {
            get { return _lAxisX; }
            set { _lAxisX = value; }
        }

        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY
        {
            get { return _lAxisY; }
            set { _lAxisY = value; }
        }

        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get { return _lAxisTitleY; }
            set { _lAxisTitleY = value; }
        }

        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY
        {
            get { return _lScaleY; }
            set { _lScaleY = value; }
        }

        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get { return _allSampleVisible; }
            set { _allSampleVisible = value; }
        }

        [JsonProperty("ToleranceVisible")]
        public bool ToleranceVisible
        {
            get { return _toleranceVisible; }
            set { _toleranceVisible = value; }
        }

        [JsonProperty("MasterToleranceVisible")]
        public bool MasterToleranceVisible
        {
            get { return _masterToleranceVisible; }
            set { _masterToleranceVisible = value; }
        }

        [JsonProperty("ProjectionToleranceVisible")]
        public bool ProjectionToleranceVisible
        {
            get { return _projectionToleranceVisible; }
            set { _projectionToleranceVisible = value; }
        }

        [JsonProperty("SampleDataNoVisible")]
        public bool SampleDataNoVisible
        {
            get { return _sampleDataNoVisible; }
            set { _sampleDataNoVisible = value; }
        }

        /// <summary>
        /// Must stay the same length as GroupSettingItemsValue, since entry i here is the key for
        /// entry i there. Keeping keys in a list lets each key be a full DTO object, which a JSON
        /// object's property names, being strings, could not hold.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            get { return _groupSettingItemsKey; }
            set { _groupSettingItemsKey = value; }
        }

        /// <summary>
        /// Boolean side of the GroupSetting pairs, in the same order as GroupSettingItemsKey.
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue
        {
            get { return _groupSettingItemsValue; }
            set { _groupSettingItemsValue = value; }
        }

        /// <summary>
        /// The setter is private, yet Json.NET still uses it on read because the property carries
        /// JsonProperty; code outside the class can change the list's contents but not replace the
        /// list.
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList
        {
            get { return _observationConditionList; }
            private set { _observationConditionList = value; }
        }

        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList
        {
            get { return _observationConditionStyleInfoList; }
            private set { _observationConditionStyleInfoList = value; }
        }

        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get { return _gridVisible; }
            set { _gridVisible = value; }
        }

        /// <summary>
        /// Color is a struct, so the model's grid color is copied by value and later changes to the
        /// model's color do not reach the DTO.
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get { return _gridColor; }
            set { _gridColor = value; }
        }

        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible
        {
            get { return _subScaleABVisible; }
            set { _subScaleABVisible = value; }
        }

        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible
        {
            get { return _subScaleLVisible; }
            set { _subScaleLVisible = value; }
        }

        /// <summary>
        /// DeltaLAB is passed to the converter as its argument, as ItemType does with None.
        /// </summary>
        [JsonProperty("PlotType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaLabGraphModel.PlotTypeEnum PlotType
        {
            get { return _plotType; }
            set { _plotType = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the format number out of the JSON text, and with no setter every
        /// instance reports 4.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
