/*
 * Carries the state of a spectral graph canvas item in a form Json.NET can write and read. The
 * second constructor copies a SpectralGraphModel. Plain values are copied directly, and each
 * nested axis, scale, title, background, pane and legend part becomes its own DTO through ToDTO.
 * Every map in the model is split into a key list and a value list. On read, Json.NET calls the
 * parameterless constructor and then sets the properties from the JSON keys named in the
 * attributes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("SpectralGraphModel")]
    public class SpectralGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, ISpectralGraphModelDTO
    {
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty(PropertyName = "ItemType")]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// ObjectType has no setter, so only the model-based constructor assigns it. The
        /// parameterless constructor leaves it at the enum's default value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty(PropertyName = "ObjectType")]
        public CanvasObjectType ObjectType { get; }

        [JsonProperty(PropertyName = "ZOrder")]
        public int ZOrder { get; set; }

        [JsonProperty(PropertyName = "PositionX_Px")]
        public double PositionX_Px { get; set; }

        [JsonProperty(PropertyName = "PositionY_Px")]
        public double PositionY_Px { get; set; }

        [JsonProperty(PropertyName = "Height_Px")]
        public double Height_Px { get; set; }

        [JsonProperty(PropertyName = "Width_Px")]
        public double Width_Px { get; set; }

        [JsonProperty(PropertyName = "AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        [JsonProperty(PropertyName = "AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        [JsonProperty(PropertyName = "ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        [JsonProperty(PropertyName = "AxisY1")]
        public IHtAxisDTO AxisY1 { get; set; }

        [JsonProperty(PropertyName = "AxisTitleY1")]
        public IHtAxisTitleDTO AxisTitleY1 { get; set; }

        [JsonProperty(PropertyName = "ScaleY1")]
        public IHtScaleDTO ScaleY1 { get; set; }

        [JsonProperty(PropertyName = "AxisY2")]
        public IHtAxisDTO AxisY2 { get; set; }

        [JsonProperty(PropertyName = "AxisTitleY2")]
        public IHtAxisTitleDTO AxisTitleY2 { get; set; }

        [JsonProperty(PropertyName = "ScaleY2")]
        public IHtScaleDTO ScaleY2 { get; set; }

        [JsonProperty(PropertyName = "Title")]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty(PropertyName = "BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty(PropertyName = "Pane")]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty(PropertyName = "LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// The group settings map a group trait to a flag and are stored as two lists, where the
        /// key at index i belongs with the flag at index i. Keeping the trait objects in their own
        /// list means they are never turned into JSON property names.
        /// </summary>
        [JsonProperty(PropertyName = "GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        [JsonProperty(PropertyName = "GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// The stored key is "ProtItem" while the property is PlotItem. The key in the attribute
        /// decides what JSON is read and written, not the property name, so changing that string
        /// makes JSON written earlier lose this value on read.
        /// </summary>
        [JsonProperty(PropertyName = "ProtItem")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), SpectralListItem.Type_t.Spectral)]
        public SpectralListItem.Type_t PlotItem { get; set; }

        /// <summary>
        /// There are six marker style maps: sample, target, unselected sample, difference,
        /// tolerance and warning. Each is kept as a key list and a value list of equal length,
        /// paired by index in the same way as the group settings.
        /// </summary>
        [JsonProperty(PropertyName = "SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "SampleMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "TargetMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "DiffMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> DiffMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "DiffMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> DiffMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "ToleranceMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }
        [JsonProperty(PropertyName = "WarningMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }

        [JsonProperty(PropertyName = "AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        [JsonProperty(PropertyName = "SampleVisible")]
        public bool SampleVisible { get; set; }

        [JsonProperty(PropertyName = "TargetVisible")]
        public bool TargetVisible { get; set; }

        /// <summary>
        /// Stored under "DiffBarVisible" although the property is DifferenceVisible, so the same
        /// care applies as for PlotItem.
        /// </summary>
        [JsonProperty(PropertyName = "DiffBarVisible")]
        public bool DifferenceVisible { get; set; }

        [JsonProperty(PropertyName = "ToleranceVisible")]
        public bool ToleranceVisible { get; set; }

        [JsonProperty(PropertyName = "ColorBarVisible")]
        public bool ColorBarVisible { get; set; }

        [JsonProperty(PropertyName = "GridVisible")]
        public bool GridVisible { get; set; }

        [JsonProperty(PropertyName = "GridColor")]
        public Color GridColor { get; set; }

        [JsonProperty(PropertyName = "SubScaleXVisible")]
        public bool SubScaleXVisible { get; set; }

        [JsonProperty(PropertyName = "SubScaleY1Visible")]
        public bool SubScaleY1Visible { get; set; }

        [JsonProperty(PropertyName = "SubScaleY2Visible")]
        public bool SubScaleY2Visible { get; set; }

        /// <summary>
        /// JsonIgnore keeps Version out of the JSON. Both constructors set it to 1, so it reflects
        /// this class and not anything in the input.
        /// </summary>
        [JsonIgnore()]
        public int Version { get; }

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public SpectralGraphModelDTO_V1() { Version = 1; }

        /// <summary>
        /// Fills every serialized property from the model. A property added to this class needs a
        /// matching assignment here, or it will be written with its default value when saving from
        /// a model.
        /// </summary>
        public SpectralGraphModelDTO_V1(SpectralGraphModel spectralGraphModel)
        {
            ItemType = spectralGraphModel.ItemType;
            ObjectType = spectralGraphModel.ObjectType;
            ZOrder = spectralGraphModel.ZOrder;
            PositionX_Px = spectralGraphModel.PositionX_Px;
            PositionY_Px = spectralGraphModel.PositionY_Px;
            Height_Px = spectralGraphModel.Height_Px;
            Width_Px = spectralGraphModel.Width_Px;

            // Each nested part is converted by its own ToDTO, so the JSON shape of axes, titles,
            // scales and the other parts comes from those DTO types and not from this class.
            AxisX = spectralGraphModel.AxisX.ToDTO();
            AxisTitleX = spectralGraphModel.AxisTitleX.ToDTO();
            ScaleX = spectralGraphModel.ScaleX.ToDTO();

            AxisY1 = spectralGraphModel.AxisY1.ToDTO();
            AxisTitleY1 = spectralGraphModel.AxisTitleY1.ToDTO();
            ScaleY1 = spectralGraphModel.ScaleY1.ToDTO();

            AxisY2 = spectralGraphModel.AxisY2.ToDTO();
            AxisTitleY2 = spectralGraphModel.AxisTitleY2.ToDTO();
            ScaleY2 = spectralGraphModel.ScaleY2.ToDTO();

            Title = spectralGraphModel.Title.ToDTO();
            BackGround = spectralGraphModel.BackGround.ToDTO();
            Pane = spectralGraphModel.Pane.ToDTO();
            LegendLabel = spectralGraphModel.LegendLabel.ToDTO();

            // Keys are converted one by one with ToDTO, and the flags on the next line are copied
            // as they are. The pairing relies on GroupSetting.Keys and GroupSetting.Values being
            // enumerated in matching order. For example, with three groups the result is three
            // trait DTOs and three flags, and flag 0 belongs to trait 0.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(from item in spectralGraphModel.GroupSetting.Keys
                                       select item.ToDTO());
            // The flags go into a new list, so adding or removing group settings in the model
            // afterwards does not change this list.
            GroupSettingItemsValue = new List<bool>(spectralGraphModel.GroupSetting.Values);
            PlotItem = spectralGraphModel.PlotItem;

            AllSampleVisible = spectralGraphModel.AllSampleVisible;
            SampleVisible = spectralGraphModel.SampleVisible;
            TargetVisible = spectralGraphModel.TargetVisible;
            DifferenceVisible = spectralGraphModel.DifferenceVisible;
            ToleranceVisible = spectralGraphModel.ToleranceVisible;
            ColorBarVisible = spectralGraphModel.ColorBarVisible;
            GridVisible = spectralGraphModel.GridVisible;
            GridColor = spectralGraphModel.GridColor;
            SubScaleXVisible = spectralGraphModel.SubScaleXVisible;
            SubScaleY1Visible = spectralGraphModel.SubScaleY1Visible;
            SubScaleY2Visible = spectralGraphModel.SubScaleY2Visible;

            // Here ToDTO converts a whole style map at once, and the result's Keys and Values are
            // copied into two new lists. The same three steps repeat for the other five maps
            // below, and each pair of lists must stay in the same order.
            var sampleDict = spectralGraphModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleDict.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(sampleDict.Values);

            var targetDict = spectralGraphModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetDict.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(targetDict.Values);

            var unselectedSampleDict = spectralGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleDict.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(unselectedSampleDict.Values);

            var diffDict = spectralGraphModel.DiffMarkerStyleInfo.ToDTO();
            DiffMarkerStyleInfoKey = new List<IGroupTraitDTO>(diffDict.Keys);
            DiffMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(diffDict.Values);

            var tolDict = spectralGraphModel.ToleranceMarkerStyleInfo.ToDTO();
            ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(tolDict.Keys);
            ToleranceMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(tolDict.Values);

            var warnDict = spectralGraphModel.WarningMarkerStyleInfo.ToDTO();
            WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warnDict.Keys);
            WarningMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(warnDict.Values);

            // Set here as well as in the parameterless constructor, because this constructor does
            // not chain to that one.
            Version = 1;
        }
    }
}
