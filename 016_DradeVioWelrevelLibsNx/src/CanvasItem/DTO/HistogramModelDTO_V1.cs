/*
 * Holds a histogram canvas item in a form that Json.NET can write and read. The constructor copies
 * layout, axis, scale, title, legend, visibility and style settings from a HistogramModel, turning
 * each nested part into its DTO, and the attributed properties are what gets serialized.
 * Map-shaped settings on the model are stored as pairs of parallel lists, one holding group trait
 * DTO keys and one holding the values. On read, Json.NET builds the object through the
 * parameterless constructor and then fills the settable properties.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The JSON object is named through nameof(HistogramModel), so it carries the model's type name
    /// rather than this DTO class's name.
    /// </summary>
    [JsonObject(nameof(HistogramModel))]
    public class HistogramModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IHistogramModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HistogramModelDTO_V1() { }

        /// <summary>
        /// Copies a live model into serializable form. Only ListItem is guarded with ?.; every
        /// other nested part is handed to ToDTO as it is.
        /// </summary>
        public HistogramModelDTO_V1(HistogramModel histogramModel)
        {
            // Position and size are copied as plain doubles with no unit conversion.
            ItemType = histogramModel.ItemType;
            ObjectType = histogramModel.ObjectType;
            ZOrder = histogramModel.ZOrder;
            PositionX_Px = histogramModel.PositionX_Px;
            PositionY_Px = histogramModel.PositionY_Px;
            Height_Px = histogramModel.Height_Px;
            Width_Px = histogramModel.Width_Px;

            AxisX = histogramModel.AxisX.ToDTO();
            AxisTitleX = histogramModel.AxisTitleX.ToDTO();
            ScaleX = histogramModel.ScaleX.ToDTO();
            AxisY1 = histogramModel.AxisY1.ToDTO();
            AxisTitleY1 = histogramModel.AxisTitleY1.ToDTO();
            ScaleY1 = histogramModel.ScaleY1.ToDTO();
            AxisY2 = histogramModel.AxisY2.ToDTO();
            AxisTitleY2 = histogramModel.AxisTitleY2.ToDTO();
            ScaleY2 = histogramModel.ScaleY2.ToDTO();
            Title = histogramModel.Title.ToDTO();
            BackGround = histogramModel.BackGround.ToDTO();
            Pane = histogramModel.Pane.ToDTO();
            LegendLabel = histogramModel.LegendLabel.ToDTO();

            // Keys and Values come from the same GroupSetting, so for a standard dictionary the
            // item at index i in each list belongs to the same entry. For example, a map {A: true,
            // B: false} becomes keys [A, B] and values [true, false].
            GroupSettingItemsKey = new List<IGroupTraitDTO>(histogramModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The List constructor copies the flags, so later changes to the model's GroupSetting
            // do not reach this DTO.
            GroupSettingItemsValue = new List<bool>(histogramModel.GroupSetting.Values);

            // A null ListItem on the model stays null here instead of being converted.
            ListItem = histogramModel.ListItem?.ToIListItemDTO();

            TargetVisible = histogramModel.TargetVisible;
            ToleranceUpperVisible = histogramModel.ToleranceUpperVisible;
            ToleranceLowerVisible = histogramModel.ToleranceLowerVisible;
            GridVisible = histogramModel.GridVisible;
            GridColor = histogramModel.GridColor;
            SubScaleXVisible = histogramModel.SubScaleXVisible;
            SubScaleYVisible = histogramModel.SubScaleYVisible;

            // The style map is converted once, and both the key list and the value list are taken
            // from that one converted object. This keeps them in step when its Keys and Values
            // enumerate in matching order, as a standard dictionary does.
            var sampleMarkerStyleInfo = histogramModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            
            var histogramMarkerStyleInfo = histogramModel.HistogramMarkerStyleInfo.ToDTO();
            HistogramMarkerStyleInfoKey = new List<IGroupTraitDTO>(histogramMarkerStyleInfo.Keys);
            HistogramMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(histogramMarkerStyleInfo.Values);
            
            // Target, tolerance and warning maps hold ILineSeriesStyleInfoDTO values, unlike the
            // sample and histogram maps above, which hold IMarkerLineSeriesStyleInfoDTO values.
            var targetMarkerStyleInfo = histogramModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            TargetMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);

            var toleranceMarkerStyleInfo = histogramModel.ToleranceMarkerStyleInfo.ToDTO();
            ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerStyleInfo.Keys);
            ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerStyleInfo.Values);

            var warningMarkerStyleInfo = histogramModel.WarningMarkerStyleInfo.ToDTO();
            WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerStyleInfo.Keys);
            WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerStyleInfo.Values);
        }

        [JsonProperty(nameof(ItemType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// Has no setter, so only the copying constructor assigns it.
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

        /// <summary>
        /// Declared by interface type; Json.NET needs type information or a converter to create a
        /// concrete object for an interface-typed property on read.
        /// </summary>
        [JsonProperty(nameof(AxisX))]
        public IHtAxisDTO AxisX { get; set; }

        [JsonProperty(nameof(AxisTitleX))]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        [JsonProperty(nameof(ScaleX))]
        public IHtScaleDTO ScaleX { get; set; }

        [JsonProperty(nameof(AxisY1))]
        public IHtAxisDTO AxisY1 { get; set; }

        [JsonProperty(nameof(AxisTitleY1))]
        public IHtAxisTitleDTO AxisTitleY1 { get; set; }

        [JsonProperty(nameof(ScaleY1))]
        public IHtScaleDTO ScaleY1 { get; set; }

        [JsonProperty(nameof(AxisY2))]
        public IHtAxisDTO AxisY2 { get; set; }

        [JsonProperty(nameof(AxisTitleY2))]
        public IHtAxisTitleDTO AxisTitleY2 { get; set; }

        [JsonProperty(nameof(ScaleY2))]
        public IHtScaleDTO ScaleY2 { get; set; }

        [JsonProperty(nameof(Title))]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty(nameof(BackGround))]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty(nameof(Pane))]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty(nameof(LegendLabel))]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// Read together with GroupSettingItemsValue: entry i here is the key for entry i there, so
        /// both lists must keep the same length and order.
        /// </summary>
        [JsonProperty(nameof(GroupSettingItemsKey))]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        [JsonProperty(nameof(GroupSettingItemsValue))]
        public List<bool> GroupSettingItemsValue { get; set; }

        [JsonProperty(nameof(ListItem))]
        public IListItemDTO ListItem { get; set; }

        [JsonProperty(nameof(TargetVisible))]
        public bool TargetVisible { get; set; }

        [JsonProperty(nameof(ToleranceUpperVisible))]
        public bool ToleranceUpperVisible { get; set; }

        [JsonProperty(nameof(ToleranceLowerVisible))]
        public bool ToleranceLowerVisible { get; set; }

        [JsonProperty(nameof(GridVisible))]
        public bool GridVisible { get; set; }

        [JsonProperty(nameof(GridColor))]
        public Color GridColor { get; set; }

        [JsonProperty(nameof(SubScaleXVisible))]
        public bool SubScaleXVisible { get; set; }

        [JsonProperty(nameof(SubScaleYVisible))]
        public bool SubScaleYVisible { get; set; }

        [JsonProperty(nameof(SubScaleY2Visible))]
        public bool SubScaleY2Visible { get; set; }

        /// <summary>
        /// Paired by index with SampleMarkerStyleInfoValue, in the same way as the other Key and
        /// Value list pairs below.
        /// </summary>
        [JsonProperty(nameof(SampleMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

        [JsonProperty(nameof(SampleMarkerStyleInfoValue))]
        public IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        [JsonProperty(nameof(TargetMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

        [JsonProperty(nameof(TargetMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        [JsonProperty(nameof(ToleranceMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }

        [JsonProperty(nameof(ToleranceMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }

        [JsonProperty(nameof(WarningMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }

        [JsonProperty(nameof(WarningMarkerStyleInfoValue))]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }

        [JsonProperty(nameof(HistogramMarkerStyleInfoKey))]
        public IList<IGroupTraitDTO> HistogramMarkerStyleInfoKey { get; set; }

        [JsonProperty(nameof(HistogramMarkerStyleInfoValue))]
        public IList<IMarkerLineSeriesStyleInfoDTO> HistogramMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of the JSON. Being computed, it reports 1 on any instance,
        /// whatever the input held.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;
    }
}
