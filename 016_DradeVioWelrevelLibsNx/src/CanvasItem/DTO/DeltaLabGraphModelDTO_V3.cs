/*
 * Holds a version-3 snapshot of a DeltaLabGraphModel in a form Json.NET can write and read back.
 * The mapping constructor copies the model's scalar settings directly. It turns each nested part
 * (axes, scales, titles, background, pane, legend, center point, condition lists) into a DTO
 * through ToDTO calls. The parameterless constructor leaves everything at defaults for Json.NET to
 * fill through the property setters. Every serialized property takes its JSON key from nameof of
 * the property itself, while the version number is kept out of the JSON and fixed by the class.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{

    /// <summary>
    /// WARNING:Version modification must be processed
    /// </summary>
    [JsonObject(nameof(DeltaLabGraphModel))]
    public class DeltaLabGraphModelDTO_V3 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaLabGraphModelDTO
    {
        /// <summary>
        /// Each field backs one property below through a plain get and set, so the fields hold no
        /// logic of their own.
        /// </summary>
        CanvasItemCode _itemType;
        /// <summary>
        /// Readonly and assigned only in the mapping constructor, so its value is whatever the
        /// source model reported when the DTO was built.
        /// </summary>
        readonly CanvasObjectType _objectType;
        int _zOrder;
        double _positionX_Px;
        double _positionY_Px;
        double _height_Px;
        double _width_Px;
        IHtAxisDTO _axisX;
        IHtAxisTitleDTO _axisTitleX;
        IHtScaleDTO _scaleX;
        IHtAxisDTO _axisY;
        IHtAxisTitleDTO _axisTitleY;
        IHtScaleDTO _scaleY;
        IHtAxisDTO _axisX2;
        IHtAxisDTO _axisY2;
        IHtAutoOrManualDTO<IGraphCenterDataDTO> _centerPointData;
        IHtAutoOrManualDTO<double> _maxWidthData;
        IHtGraphTitleDTO _title;
        IHtBackGroundDTO _backGround;
        IHtPaneDTO _pane;
        IHtLegendLabelDTO _legendLabel;
        IHtAxisDTO _lAxisX;
        IHtAxisDTO _lAxisY;
        IHtAxisTitleDTO _lAxisTitleY;
        IHtScaleDTO _lScaleY;
        bool _allSampleVisible;
        bool _toleranceVisible;
        bool _masterToleranceVisible;
        bool _projectionToleranceVisible;
        /// <summary>
        /// Together with _groupSettingItemsValue this stores the model's GroupSetting dictionary as
        /// two parallel lists, keys here and flags there.
        /// </summary>
        IList<IGroupTraitDTO> _groupSettingItemsKey;
        IList<bool> _groupSettingItemsValue;
        IList<IMultiObservationConditionItemDTO> _observationConditionList;
        IList<IObservationConditionStyleInfoDTO> _observationConditionStyleInfoList;
        bool _gridVisible;
        Color _gridColor;
        bool _subScaleABVisible;
        bool _subScaleLVisible;
        DeltaLabGraphModel.PlotTypeEnum _plotType;
        /// <summary>
        /// The initializer runs ahead of both constructors' bodies, so every instance, including
        /// one created by Json.NET, reports 3 whatever the JSON holds.
        /// </summary>
        readonly int _version = 3;


        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaLabGraphModelDTO_V3() { }

        /// <summary>
        /// Reads each setting from graphModel once; nested parts are replaced by whatever their
        /// ToDTO calls return, typed as DTO interfaces.
        /// </summary>
        public DeltaLabGraphModelDTO_V3(DeltaLabGraphModel graphModel)
        {
            // Properties are assigned through their setters except ObjectType, whose readonly
            // field is written directly because that property has no setter.
            ItemType = graphModel.ItemType;
            _objectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            // The X, Y, second X and Y, and L-prefixed axis, title and scale parts are each
            // converted on their own line; a model part left out of this list would be missing
            // from the saved JSON.
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // The center point goes through the private helper below, while MaxWidthData, whose
            // value is a plain double, uses ToDTO directly.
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
            // Keys and Values are enumerated separately, so a key and its flag share an index only
            // as far as GroupSetting enumerates both in the same order; an empty GroupSetting
            // yields two empty lists.
            GroupSettingItemsKey =
                new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Wrapping each Select in a new List runs the projection now, so the DTO keeps a list
            // built at construction rather than a lazy query that would re-read the model's
            // collection on every enumeration.
            ObservationConditionList = new List<IMultiObservationConditionItemDTO>(
                       graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList
                .Select(item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            // Flags, grid color and plot type are value types and are copied, so later changes to
            // the model don't reach this DTO.
            PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Packs the center point setting into a version-1 auto-or-manual DTO, passing the Auto
        /// flag first, then the converted manual value, then the converted auto value. Both values
        /// are kept whatever the flag says, so each survives a save and load no matter which mode
        /// is active.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }

        /// <summary>
        /// The converter is given CanvasItemCode.None as its constructor argument; ObjectType and
        /// PlotType below get Graph and DeltaLAB the same way.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty(nameof(ItemType))]
        public CanvasItemCode ItemType
        {
            get => _itemType;
            set => _itemType = value;
        }

        [JsonProperty(nameof(ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType => _objectType;

        /// <summary>
        /// The key comes from nameof, as for every serialized property here, so renaming the C#
        /// property also renames the JSON key, and files written with the old key would no longer
        /// fill it.
        /// </summary>
        [JsonProperty(nameof(ZOrder))]
        public int ZOrder
        {
            get => _zOrder;
            set => _zOrder = value;
        }

        [JsonProperty(nameof(PositionX_Px))]
        public double PositionX_Px
        {
            get => _positionX_Px;
            set => _positionX_Px = value;
        }

        [JsonProperty(nameof(PositionY_Px))]
        public double PositionY_Px
        {
            get => _positionY_Px;
            set => _positionY_Px = value;
        }

        [JsonProperty(nameof(Height_Px))]
        public double Height_Px
        {
            get => _height_Px;
            set => _height_Px = value;
        }

        [JsonProperty(nameof(Width_Px))]
        public double Width_Px
        {
            get => _width_Px;
            set => _width_Px = value;
        }

        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO AxisX
        {
            get => _axisX;
            set => _axisX = value;
        }

        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => _axisTitleX;
            set => _axisTitleX = value;
        }

        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO ScaleX
        {
            get => _scaleX;
            set => _scaleX = value;
        }

        [JsonProperty(nameof(AxisY))]
        public IHtAxisDTO AxisY
        {
            get => _axisY;
            set => _axisY = value;
        }

        [JsonProperty(nameof(AxisTitleY))]
        public IHtAxisTitleDTO AxisTitleY
        {
            get => _axisTitleY;
            set => _axisTitleY = value;
        }

        [JsonProperty(nameof(ScaleY))]
        public IHtScaleDTO ScaleY
        {
            get => _scaleY;
            set => _scaleY = value;
        }

        [JsonProperty(nameof(AxisX2))]
        public IHtAxisDTO AxisX2
        {
            get => _axisX2;
            set => _axisX2 = value;
        }

        [JsonProperty(nameof(AxisY2))]
        public IHtAxisDTO AxisY2
        {
            get => _axisY2;
            set => _axisY2 = value;
        }

        [JsonProperty(nameof(CenterPointData))]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            get => _centerPointData;
            set => _centerPointData = value;
        }

        [JsonProperty(nameof(MaxWidthData))]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            get => _maxWidthData;
            set => _maxWidthData = value;
        }

        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO Title
        {
            get => _title;
            set => _title = value;
        }

        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }

        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO Pane
        {
            get => _pane;
            set => _pane = value;
        }

        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO LegendLabel
        {
            get => _legendLabel;
            set => _legendLabel = value;
        }

        [JsonProperty(nameof(LAxisX))]
        public IHtAxisDTO LAxisX
        {
            get => _lAxisX;
            set => _lAxisX = value;
        }

        [JsonProperty(nameof(LAxisY))]
        public IHtAxisDTO LAxisY
        {
            get => _lAxisY;
            set => _lAxisY = value;
        }

        [JsonProperty(nameof(LAxisTitleY))]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get => _lAxisTitleY;
            set => _lAxisTitleY = value;
        }

        [JsonProperty(nameof(LScaleY))]
        public IHtScaleDTO LScaleY
        {
            get => _lScaleY;
            set => _lScaleY = value;
        }

        [JsonProperty(nameof(AllSampleVisible))]
        public bool AllSampleVisible
        {
            get => _allSampleVisible;
            set => _allSampleVisible = value;
        }

        [JsonProperty(nameof(ToleranceVisible))]
        public bool ToleranceVisible
        {
            get => _toleranceVisible;
            set => _toleranceVisible = value;
        }

        [JsonProperty(nameof(MasterToleranceVisible))]
        public bool MasterToleranceVisible
        {
            get => _masterToleranceVisible;
            set => _masterToleranceVisible = value;
        }

        [JsonProperty(nameof(ProjectionToleranceVisible))]
        public bool ProjectionToleranceVisible
        {
            get => _projectionToleranceVisible;
            set => _projectionToleranceVisible = value;
        }

        /// <summary>
        /// Read by index together with GroupSettingItemsValue; the setters accept any list, so
        /// nothing here checks that both lists have the same count.
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            get => _groupSettingItemsKey;
            set => _groupSettingItemsKey = value;
        }

        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue
        {
            get => _groupSettingItemsValue;
            set => _groupSettingItemsValue = value;
        }

        /// <summary>
        /// This and ObservationConditionStyleInfoList have private setters. Json.NET can still fill
        /// them on read because a JsonProperty attribute lets it use non-public setters. Outside
        /// code can change a list's contents but cannot replace the list.
        /// </summary>
        [JsonProperty(nameof(ObservationConditionList))]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList
        {
            get => _observationConditionList;
            private set => _observationConditionList = value;
        }

        [JsonProperty(nameof(ObservationConditionStyleInfoList))]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList
        {
            get => _observationConditionStyleInfoList;
            private set => _observationConditionStyleInfoList = value;
        }

        [JsonProperty(nameof(GridVisible))]
        public bool GridVisible
        {
            get => _gridVisible;
            set => _gridVisible = value;
        }

        /// <summary>
        /// System.Drawing.Color is a struct, so the getter hands out a copy and the stored color
        /// can change only through the setter.
        /// </summary>
        [JsonProperty(nameof(GridColor))]
        public Color GridColor
        {
            get => _gridColor;
            set => _gridColor = value;
        }

        [JsonProperty(nameof(SubScaleABVisible))]
        public bool SubScaleABVisible
        {
            get => _subScaleABVisible;
            set => _subScaleABVisible = value;
        }

        [JsonProperty(nameof(SubScaleLVisible))]
        public bool SubScaleLVisible
        {
            get => _subScaleLVisible;
            set => _subScaleLVisible = value;
        }

        /// <summary>
        /// The enum type is nested in DeltaLabGraphModel, so the values this property can hold are
        /// defined by the model class.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaLabGraphModel.PlotTypeEnum.DeltaLAB)]
        [JsonProperty(nameof(PlotType))]
        public DeltaLabGraphModel.PlotTypeEnum PlotType
        {
            get => _plotType;
            set => _plotType = value;
        }

        /// <summary>
        /// JsonIgnore keeps this out of the written JSON, so the number always comes from the
        /// class, as the type name's suffix also shows.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
    }
}
