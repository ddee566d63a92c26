/*
 * Captures the state of a MultiChannelGraphModel as a JSON-serializable snapshot (version 2) and
 * is filled in one of two ways. The copying constructor takes scalar settings directly and turns
 * each nested graph part into its DTO through ToDTO. The parameterless constructor is for
 * Json.NET, which then sets the properties. Each keyed setting (group visibility and the five
 * style maps) is stored as two parallel lists, one of keys and one of values, so each key stays a
 * full object in the JSON.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{

    [JsonObject("MultiChannelGraphModel")]
    public class MultiChannelGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IMultiChannelGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public MultiChannelGraphModelDTO_V2() { }

        /// <summary>
        /// Every nested part except ListItem is dereferenced without a null check, so the model
        /// must supply all of them; ListItem may be null and the DTO then keeps null. Each call
        /// builds new lists, so later changes to the model's collections do not reach this
        /// snapshot.
        /// </summary>
        public MultiChannelGraphModelDTO_V2(MultiChannelGraphModel multiChannel)
        {
            ItemType = multiChannel.ItemType;
            this.ObjectType = multiChannel.ObjectType;
            ZOrder = multiChannel.ZOrder;
            PositionX_Px = multiChannel.PositionX_Px;
            PositionY_Px = multiChannel.PositionY_Px;
            Height_Px = multiChannel.Height_Px;
            Width_Px = multiChannel.Width_Px;
            AxisX = multiChannel.AxisX.ToDTO();
            AxisTitleX = multiChannel.AxisTitleX.ToDTO();
            ScaleX = multiChannel.ScaleX.ToDTO();
            AxisY = multiChannel.AxisY.ToDTO();
            AxisTitleY = multiChannel.AxisTitleY.ToDTO();
            ScaleY = multiChannel.ScaleY.ToDTO();
            Title = multiChannel.Title.ToDTO();
            BackGround = multiChannel.BackGround.ToDTO();
            Pane = multiChannel.Pane.ToDTO();
            LegendLabel = multiChannel.LegendLabel.ToDTO();
            // Keys and values come from two separate enumerations of GroupSetting, which only pair
            // up if both enumerate in the same order, as Dictionary's Keys and Values do. For
            // example, {A: true, B: false} becomes keys [A, B] and values [true, false], and index
            // i in one list belongs with index i in the other.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(multiChannel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(multiChannel.GroupSetting.Values);
            this.ListItem = multiChannel.ListItem?.ToIListItemDTO();
            this.TargetVisible = multiChannel.TargetVisible;
            this.ToleranceUpperVisible = multiChannel.ToleranceUpperVisible;
            this.ToleranceLowerVisible = multiChannel.ToleranceLowerVisible;
            this.JudgementResultVisible = multiChannel.JudgementResultVisible;
            this.GridVisible = multiChannel.GridVisible;
            this.GridColor = multiChannel.GridColor;
            this.SubScaleYVisible = multiChannel.SubScaleYVisible;
            this.JudgementAxisX = multiChannel.JudgementAxisX.ToDTO();
            this.JudgementScaleX = multiChannel.JudgementScaleX.ToDTO();
            this.JudgementAxisY =multiChannel.JudgementAxisY.ToDTO();
            this.JudgementAxisX2 =multiChannel.JudgementAxisX2.ToDTO();

            // Each style map is first converted as a whole into a Dictionary keyed by group DTOs,
            // and its Keys and Values are then copied from that one dictionary. This keeps index
            // order matched between the Key and Value lists, just as for the group settings above.
            Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> sampleMarkerStyleInfoDTO =
                multiChannel.SampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfoDTO.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(sampleMarkerStyleInfoDTO.Values);
            Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> targetMarkerStyleInfoDTO =
                multiChannel.TargetMarkerStyleInfo.ToDTO();
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfoDTO.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(targetMarkerStyleInfoDTO.Values);
            // Tolerance, warning and judgement styles use plain line-style DTOs, while sample and
            // target styles above use marker-line styles, so the value list types differ.
            Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> toleranceMarkerStyleInfoDTO =
                multiChannel.ToleranceMarkerStyleInfo.ToDTO();
            this.ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerStyleInfoDTO.Keys);
            this.ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerStyleInfoDTO.Values);
            Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> warningMarkerStyleInfoDTO =
                multiChannel.WarningMarkerStyleInfo.ToDTO();
            this.WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerStyleInfoDTO.Keys);
            this.WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerStyleInfoDTO.Values);
            Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> judgementMarkerStyleInfoDTO =
                multiChannel.JudgementMarkerStyleInfo.ToDTO();
            this.JudgementMarkerStyleInfoKey = new List<IGroupTraitDTO>(judgementMarkerStyleInfoDTO.Keys);
            this.JudgementMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(judgementMarkerStyleInfoDTO.Values);
        }
        /// <summary>
        /// Written as a named enum value through StringEnumConverterWithDefault, which receives
        /// CanvasItemCode.MultiChannel as its constructor argument.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.MultiChannel)]
        public CanvasItemCode ItemType { get; set; }
        /// <summary>
        /// It has no setter, so only the copying constructor assigns it; it is still written to
        /// JSON through its JsonProperty.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }
        /// <summary>
        /// Position and size are copied unchanged from the model, in pixels as the names state.
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }

        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }
        /// <summary>
        /// GroupSettingItemsKey and GroupSettingItemsValue form one mapping split in two: they have
        /// equal length, and entries with the same index belong together. Whoever rebuilds the
        /// mapping must pair them by index.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue { get; set; }
        /// <summary>
        /// Null when the source model had no list item.
        /// </summary>
        [JsonProperty("ListItem")]
        public IListItemDTO ListItem { get; set; }
        [JsonProperty("TargetVisible")]
        public bool TargetVisible { get; set; }
        [JsonProperty("ToleranceUpperVisible")]
        public bool ToleranceUpperVisible { get; set; }
        [JsonProperty("ToleranceLowerVisible")]
        public bool ToleranceLowerVisible { get; set; }
        [JsonProperty("JudgementResultVisible")]
        public bool JudgementResultVisible { get; set; }
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }
        /// <summary>
        /// A System.Drawing.Color taken straight from the model; no DTO conversion is applied.
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible { get; set; }

        /// <summary>
        /// Each Key/Value property pair below is one style map split into parallel lists with
        /// matching indices. Sample and target values are marker-line styles; the rest are line
        /// styles.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }
        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }
        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }
        [JsonProperty("WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }
        [JsonProperty("WarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }
        [JsonProperty("JudgementMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> JudgementMarkerStyleInfoKey { get; set; }
        [JsonProperty("JudgementMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> JudgementMarkerStyleInfoValue { get; set; }
        /// <summary>
        /// The judgement axes and scale are converted with ToDTO like the main axes, but are kept
        /// as separate properties from AxisX, ScaleX and AxisY.
        /// </summary>
        [JsonProperty("JudgementAxisX")]
        public IHtAxisDTO JudgementAxisX { get; set; }
        [JsonProperty("JudgementScaleX")]
        public IHtScaleDTO JudgementScaleX { get; set; }
        [JsonProperty("JudgementAxisY")]
        public IHtAxisDTO JudgementAxisY { get; set; }
        [JsonProperty("JudgementAxisX2")]
        public IHtAxisDTO JudgementAxisX2 { get; set; }

        /// <summary>
        /// It is excluded from the JSON and always returns 2, so it describes this class's layout
        /// rather than anything read from a document.
        /// </summary>
        [JsonIgnore]
        public int Version => 2;
    }
}
