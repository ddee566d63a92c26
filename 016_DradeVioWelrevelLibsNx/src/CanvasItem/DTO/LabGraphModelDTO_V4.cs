/*
 * Captures a LabGraphModel as a flat snapshot that Json.NET can save and load. The converting
 * constructor copies each scalar value and turns each nested graph part into its own DTO through
 * ToDTO. The parameterless constructor lets Json.NET create an empty instance on read and then
 * fill the attributed properties. JSON keys come from nameof on interface members, and enums are
 * written as strings through a converter that is given a default value. Both constructors set
 * Version to 4, and Version is kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The container id given to Json.NET is the string "LabGraphModel", taken from the model class
    /// name rather than from this DTO's name.
    /// </summary>
    [JsonObject(nameof(LabGraphModel))]
    public class LabGraphModelDTO_V4 : ICanvasItemModelDTO, IWelrevelSerializable, ILabGraphModelDTO
    {
        #region 生成可能箇所は、コンストラクタのみとする

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public LabGraphModelDTO_V4() { Version = 4; }

        /// <summary>
        /// Copies the values that graphModel holds at call time into this DTO; the lists are new
        /// List instances, so adding to or removing from the model's collections afterwards does
        /// not change them.
        /// </summary>
        public LabGraphModelDTO_V4(LabGraphModel graphModel)
        {
            ItemType = graphModel.ItemType;
            ObjectType = graphModel.ObjectType;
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
            // Goes through CenterPointDataToDTO, which converts both inner GraphCenterData values
            // as well as the auto flag; MaxWidthData below holds a double and is converted by its
            // own ToDTO.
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
            ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;
            SampleDataNoVisible = graphModel.SampleDataNoVisible;
            // The GroupSetting map is stored as two parallel lists, with keys converted to DTOs
            // and values copied as they are, both taken in the map's enumeration order; entry i of
            // GroupSettingItemsKey belongs with entry i of GroupSettingItemsValue, so the two must
            // keep the same length and order whenever either is changed.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            ObservationConditionList = new List<IMultiObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            PlotType = graphModel.PlotType;

            // Set here as well as in the parameterless constructor because Version has no setter
            // and is ignored by JSON, so the constructors are the only place it gets a value.
            Version = 4;
        }
        #endregion

        /// <summary>
        /// Both ManualValue and AutoValue are converted whatever Auto holds, so the value not
        /// currently selected is saved too and survives a round trip.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(
                centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }

        #region プロパティ

        /// <summary>
        /// The second argument is passed to the StringEnumConverterWithDefault constructor and the
        /// enum is written by name; the key "ItemType" comes from nameof, so renaming the interface
        /// member changes the saved key and stops older files from matching it.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.Lab)]
        [JsonProperty(nameof(ITypedCanvasItemModel.ItemType))]
        public CanvasItemCode ItemType { get; set; }

        [JsonProperty(nameof(ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        [JsonProperty(nameof(IPositionModel.ZOrder))]
        public int ZOrder { get; set; }

        [JsonProperty(nameof(IPositionModel.PositionX_Px))]
        public double PositionX_Px { get; set; }

        [JsonProperty(nameof(IPositionModel.PositionY_Px))]
        public double PositionY_Px { get; set; }

        [JsonProperty(nameof(ISizeModel.Height_Px))]
        public double Height_Px { get; set; }

        [JsonProperty(nameof(ISizeModel.Width_Px))]
        public double Width_Px { get; set; }

        [JsonProperty(nameof(ILabGraphModel.AxisX))]
        public IHtAxisDTO AxisX { get; set; }

        [JsonProperty(nameof(ILabGraphModel.AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        [JsonProperty(nameof(ILabGraphModel.ScaleX))]
        public IHtScaleDTO ScaleX { get; set; }

        [JsonProperty(nameof(ILabGraphModel.AxisY))]
        public IHtAxisDTO AxisY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.AxisTitleY))]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.ScaleY))]
        public IHtScaleDTO ScaleY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.CenterPointData))]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        [JsonProperty(nameof(ILabGraphModel.MaxWidthData))]
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        [JsonProperty(nameof(ILabGraphModel.Title))]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty(nameof(ILabGraphModel.BackGround))]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty(nameof(ILabGraphModel.Pane))]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty(nameof(ILabGraphModel.LegendLabel))]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        [JsonProperty(nameof(ILabGraphModel.LAxisX))]
        public IHtAxisDTO LAxisX { get; set; }

        [JsonProperty(nameof(ILabGraphModel.LAxisY))]
        public IHtAxisDTO LAxisY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.LAxisTitleY))]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.LScaleY))]
        public IHtScaleDTO LScaleY { get; set; }

        [JsonProperty(nameof(ILabGraphModel.AllSampleVisible))]
        public bool AllSampleVisible { get; set; }

        [JsonProperty(nameof(ILabGraphModel.ColorSpaceTemplateVisible))]
        public bool ColorSpaceTemplateVisible { get; set; }

        [JsonProperty(nameof(ILabGraphModel.SampleDataNoVisible))]
        public bool SampleDataNoVisible { get; set; }

        [JsonProperty(nameof(GroupSettingItemsKey))]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// The private setter still lets Json.NET assign the list on read because the property
        /// carries JsonProperty; outside code can change only the list's contents.
        /// </summary>
        [JsonProperty(nameof(ILabGraphModel.ObservationConditionList))]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList { get; private set; }

        [JsonProperty(nameof(ILabGraphModel.ObservationConditionStyleInfoList))]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        [JsonProperty(nameof(ILabGraphModel.GridVisible))]
        public bool GridVisible { get; set; }

        [JsonProperty(nameof(ILabGraphModel.GridColor))]
        public Color GridColor { get; set; }

        [JsonProperty(nameof(ILabGraphModel.SubScaleABVisible))]
        public bool SubScaleABVisible { get; set; }

        [JsonProperty(nameof(ILabGraphModel.SubScaleLVisible))]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// Written as the enum member name; AbsoluteLAB is the value handed to the converter as its
        /// default.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), LabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        [JsonProperty(nameof(ILabGraphModel.PlotType))]
        public LabGraphModel.PlotTypeEnum PlotType { get; set; }
        #endregion

        #region インターフェース

        /// <summary>
        /// バージョン番号を取得
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
        #endregion
    }
}
