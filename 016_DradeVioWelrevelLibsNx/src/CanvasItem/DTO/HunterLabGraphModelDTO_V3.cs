/*
 * A version-3 JSON snapshot of a Hunter Lab graph model on the canvas. The model constructor
 * copies the position, size and flags, and turns each nested part (axes, scales, titles, pane,
 * legend, groups, observation conditions) into its own DTO by calling ToDTO on it. Json.NET
 * instead builds the object with the empty constructor and fills the properties from each
 * JsonProperty name. Because the group setting is stored as two parallel lists, a reader must pair
 * GroupSettingItemsKey and GroupSettingItemsValue by index.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.HunterLabGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The attribute's argument sets the Json.NET object Id to the model class name, not to this
    /// DTO's name.
    /// </summary>
    [JsonObject(nameof(HunterLabGraphModel))]
    public class HunterLabGraphModelDTO_V3 : ICanvasItemModelDTO, IWelrevelSerializable, IHunterLabGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HunterLabGraphModelDTO_V3() { }

        /// <summary>
        /// Takes one snapshot when it is built: the lists are new List instances, so later adds or
        /// removes on the model's collections do not reach this DTO. A null graphModel throws
        /// NullReferenceException on the first read.
        /// </summary>
        public HunterLabGraphModelDTO_V3(HunterLabGraphModel graphModel)
        {

            this.ItemType = graphModel.ItemType;
            this.ObjectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();
            this.CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            this.MaxWidthData = graphModel.MaxWidthData.ToDTO();
            this.Title = graphModel.Title.ToDTO();
            this.BackGround = graphModel.BackGround.ToDTO();
            this.Pane = graphModel.Pane.ToDTO();
            this.LegendLabel = graphModel.LegendLabel.ToDTO();
            this.LAxisX = graphModel.LAxisX.ToDTO();
            this.LAxisY = graphModel.LAxisY.ToDTO();
            this.LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            this.LScaleY = graphModel.LScaleY.ToDTO();
            this.AllSampleVisible = graphModel.AllSampleVisible;
            // GroupSetting is split into keys and values instead of being written as a JSON
            // object. Key i pairs with value i only because both lists are built from the Keys and
            // Values of the same GroupSetting with nothing in between. Reordering or filtering
            // just one of these two lines would break that pairing.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select((item) => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            this.ObservationConditionList = new List<IMultiObservationConditionItemDTO>(graphModel.ObservationConditionList.Select((item) => item.ToDTO()));
            this.ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select((item) => item.ToDTO()));
            this.GridVisible = graphModel.GridVisible;
            this.GridColor = graphModel.GridColor;
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;
            this.PlotType = graphModel.PlotType;

        }
        /// <summary>
        /// The centre point keeps its Auto flag and both values, ManualValue and AutoValue, not
        /// only the one in use. Each value is converted to an IGraphCenterDataDTO so that the
        /// wrapper's type argument is the DTO interface rather than the model type.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(
            HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault),CanvasItemCode.None)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType { get; set; }


        /// <summary>
        /// There is no setter, so only the model constructor assigns this value. The empty
        /// constructor used on read never sets it.
        /// </summary>
        [JsonProperty(nameof(ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        [JsonProperty(nameof(ZOrder))]
        public int ZOrder { get; set; }

        [JsonProperty(nameof(PositionX_Px))]
        public double PositionX_Px { get; set; }

        [JsonProperty(nameof(PositionY_Px))]
        public double PositionY_Px { get; set; }

        [JsonProperty(nameof(Height_Px))]
        public double Height_Px { get; set; }

        [JsonProperty(nameof(Width_Px))]
        public double Width_Px { get; set; }

        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO AxisX { get; set; }

        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO ScaleX { get; set; }

        [JsonProperty(nameof(AxisY))]
        public IHtAxisDTO AxisY { get; set; }

        [JsonProperty(nameof(AxisTitleY))]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        [JsonProperty(nameof(ScaleY))]
        public IHtScaleDTO ScaleY { get; set; }

        [JsonProperty(nameof(CenterPointData))]
        // ReSharper disable once UnusedMember.Global
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        [JsonProperty(nameof(MaxWidthData))]
        // ReSharper disable once UnusedMember.Global
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// The L axis, title and scale are held apart from the X/Y group above and are filled from
        /// the model's own LAxisX, LAxisY, LAxisTitleY and LScaleY.
        /// </summary>
        [JsonProperty(nameof(LAxisX))]
        public IHtAxisDTO LAxisX { get; set; }

        [JsonProperty(nameof(LAxisY))]
        public IHtAxisDTO LAxisY { get; set; }

        [JsonProperty(nameof(LAxisTitleY))]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        [JsonProperty(nameof(LScaleY))]
        public IHtScaleDTO LScaleY { get; set; }

        [JsonProperty(nameof(AllSampleVisible))]
        public bool AllSampleVisible { get; set; }

        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        /// Must be the same length as GroupSettingItemsKey, because each entry is the flag for the
        /// key at the same index.
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// The private setter still works on read, because an explicit JsonProperty attribute lets
        /// Json.NET use a non-public setter.
        /// </summary>
        [JsonProperty(nameof(ObservationConditionList))]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList { get; private set; }

        [JsonProperty(nameof(ObservationConditionStyleInfoList))]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        [JsonProperty(nameof(GridVisible))]
        public bool GridVisible { get; set; }


        [JsonProperty(nameof(GridColor))]
        public Color GridColor { get; set; }


        [JsonProperty(nameof(SubScaleABVisible))]
        public bool SubScaleABVisible { get; set; }


        [JsonProperty(nameof(SubScaleLVisible))]
        public bool SubScaleLVisible { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        [JsonProperty(nameof(PlotType))]
        public HunterLabGraphModel.PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// JsonIgnore keeps the version out of the JSON text, so 3 is known only from this class
        /// being chosen, not from anything written in the JSON.
        /// </summary>
        [JsonIgnore()]
        public int Version => 3;
    }
}
