/*
 * Holds a snapshot of a DeltaLabGraphModel canvas item that Json.NET can write and read. The copy
 * constructor reads the layout, axis, scale, title, legend, visibility and grid settings from a
 * live model and turns each nested part into its DTO through ToDTO. The parameterless constructor
 * lets Json.NET rebuild an instance from stored JSON. Each dictionary in the model is split into a
 * Key list and a Value list so that it is stored as two plain arrays, and whoever restores it must
 * pair the two lists by index. Only the first entry of the model's observation-condition style
 * list is kept.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("DeltaLabGraphModel")]
    public class DeltaLabGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaLabGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaLabGraphModelDTO_V1() { }

        /// <summary>
        /// Copies every setting from graphModel in one pass, with no null checks of its own: a null
        /// graphModel throws at the first property read. Nested parts go through their ToDTO
        /// conversions, and the DTOs that come back are stored as they are.
        /// </summary>
        public DeltaLabGraphModelDTO_V1(DeltaLabGraphModel graphModel)
        {
            this.ItemType = graphModel.ItemType;
            // ObjectType has no setter, so this constructor is the only place in this class that
            // assigns it.
            this.ObjectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;
            // The primary axes (X, Y), the secondary axes (X2, Y2) and, further down, the
            // L-prefixed axes each get their own DTO, so every axis block is stored separately.
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();
            this.AxisX2 = graphModel.AxisX2.ToDTO();
            this.AxisY2 = graphModel.AxisY2.ToDTO();
            // The center point goes through the private helper below, which converts the manual
            // and auto GraphCenterData values one by one. MaxWidthData, on the next line, is
            // handed to ToDTO whole instead.
            this.CenterPointData = this.CenterPointDataToDTO(graphModel.CenterPointData);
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
            this.ToleranceVisible = graphModel.ToleranceVisible;
            this.MasterToleranceVisible = graphModel.MasterToleranceVisible;
            this.ProjectionToleranceVisible = graphModel.ProjectionToleranceVisible;
            // GroupSetting is split into two lists built from its Keys and its Values. The pairing
            // by index holds only if Keys and Values enumerate in the same order. For example, {A:
            // true, B: false} becomes the keys [A', B'] and the values [true, false], so A' pairs
            // with true.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Only the ObservationConditionItem inside each list entry is converted, so anything
            // else an entry holds is not stored.
            this.ObservationConditionList = new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));
            // All style dictionaries below come from entry 0 of ObservationConditionStyleInfoList,
            // so the list must have at least one entry, and any later entries are not saved. Each
            // ToDTO returns a dictionary whose keys are already IGroupTraitDTO, so the keys are
            // copied as they are, with no further conversion.
            var sampleMarkerDic = graphModel.ObservationConditionStyleInfoList[0].SampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerDic.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerDic.Values);
            var targetMarkerDic = graphModel.ObservationConditionStyleInfoList[0].TargetMarkerStyleInfo.ToDTO();
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerDic.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerDic.Values);
            var unselectedSampleMarkerDic = graphModel.ObservationConditionStyleInfoList[0].UnselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerDic.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerDic.Values);
            // The tolerance, warning and locus dictionaries hold line-series styles, while the
            // sample, target and master-target ones hold marker-series styles. The lists built
            // from them are typed to match.
            var toleranceMarkerDic = graphModel.ObservationConditionStyleInfoList[0].ToleranceMarkerStyleInfo.ToDTO();
            this.ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerDic.Keys);
            this.ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerDic.Values);
            var warningMarkerDic = graphModel.ObservationConditionStyleInfoList[0].WarningMarkerStyleInfo.ToDTO();
            this.WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerDic.Keys);
            this.WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerDic.Values);
            var constantHueLocusMarkerDic = graphModel.ObservationConditionStyleInfoList[0].ConstantHueLocusLineStyleInfo.ToDTO();
            this.ConstantHueLocusLineStyleInfoKey = new List<IGroupTraitDTO>(constantHueLocusMarkerDic.Keys);
            this.ConstantHueLocusLineStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(constantHueLocusMarkerDic.Values);
            var constantChromaLocusMarkerDic = graphModel.ObservationConditionStyleInfoList[0].ConstantChromaLocusLineStyleInfo.ToDTO();
            this.ConstantChromaLocusLineStyleInfoKey = new List<IGroupTraitDTO>(constantChromaLocusMarkerDic.Keys);
            this.ConstantChromaLocusLineStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(constantChromaLocusMarkerDic.Values);
            // The master styles follow the same pattern as the styles above: one Key list and one
            // Value list per dictionary, both taken from the same converted dictionary, so the two
            // lists always have the same length.
            var masterTargetMarkerStyleInfoDic = graphModel.ObservationConditionStyleInfoList[0].MasterTargetMarkerStyleInfo.ToDTO();
            this.MasterTargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterTargetMarkerStyleInfoDic.Keys);
            this.MasterTargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(masterTargetMarkerStyleInfoDic.Values);
            var masterToleranceMarkerDic = graphModel.ObservationConditionStyleInfoList[0].MasterToleranceMarkerStyleInfo.ToDTO();
            this.MasterToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterToleranceMarkerDic.Keys);
            this.MasterToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(masterToleranceMarkerDic.Values);
            var masterWarningMarkerDic = graphModel.ObservationConditionStyleInfoList[0].MasterWarningMarkerStyleInfo.ToDTO();
            this.MasterWarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(masterWarningMarkerDic.Keys);
            this.MasterWarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(masterWarningMarkerDic.Values);
            // The grid, sub-scale and plot-type settings are plain values and are copied straight
            // across.
            this.GridVisible = graphModel.GridVisible;
            this.GridColor = graphModel.GridColor;
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;
            this.PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Builds the auto-or-manual DTO from the Auto flag and both converted values, in the order
        /// flag, manual, auto. Both values are stored whichever one the flag selects.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(
            HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(
                centerPointData.Auto, centerPointData.ManualValue.ToDTO(),
                centerPointData.AutoValue.ToDTO());
        }

        /// <summary>
        /// The enum goes through StringEnumConverterWithDefault, which is given CanvasItemCode.None
        /// as its argument.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// This property is get-only, so its value comes only from the copy constructor. The
        /// converter is given CanvasObjectType.Graph as its argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// ZOrder and the four position and size values are copied from the model without any
        /// change.
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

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

        [JsonProperty("AxisX2")]
        public IHtAxisDTO AxisX2 { get; set; }

        [JsonProperty("AxisY2")]
        public IHtAxisDTO AxisY2 { get; set; }

        /// <summary>
        /// This holds the Auto flag together with both the manual and the automatic center-point
        /// values, as built by CenterPointDataToDTO.
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX { get; set; }

        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY { get; set; }

        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY { get; set; }

        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        [JsonProperty("ToleranceVisible")]
        public bool ToleranceVisible { get; set; }

        [JsonProperty("MasterToleranceVisible")]
        public bool MasterToleranceVisible { get; set; }

        [JsonProperty("ProjectionToleranceVisible")]
        public bool ProjectionToleranceVisible { get; set; }

        /// <summary>
        /// This list pairs by index with GroupSettingItemsValue. Both lists must have the same
        /// length for the dictionary to be rebuilt.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// The JSON key is "ObservationConditionItem", not the property name, so renaming either
        /// side breaks files already written. Json.NET can still use the private setter on read
        /// because of the JsonProperty attribute.
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get; private set; }

        /// <summary>
        /// Each ...Key list below pairs by index with the ...Value list of the same name, in the
        /// same way as the group settings.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }

        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// The tolerance, warning, locus, master-tolerance and master-warning Value lists hold
        /// line-series style DTOs, not marker-series ones.
        /// </summary>
        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }

        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }

        [JsonProperty("WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }

        [JsonProperty("WarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }

        [JsonProperty("ConstantHueLocusLineStyleInfoKey")]
        public IList<IGroupTraitDTO> ConstantHueLocusLineStyleInfoKey { get; set; }

        [JsonProperty("ConstantHueLocusLineStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ConstantHueLocusLineStyleInfoValue { get; set; }

        [JsonProperty("ConstantChromaLocusLineStyleInfoKey")]
        public IList<IGroupTraitDTO> ConstantChromaLocusLineStyleInfoKey { get; set; }

        [JsonProperty("ConstantChromaLocusLineStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ConstantChromaLocusLineStyleInfoValue { get; set; }

        [JsonProperty("MasterTargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterTargetMarkerStyleInfoKey { get; set; }

        [JsonProperty("MasterTargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> MasterTargetMarkerStyleInfoValue { get; set; }

        [JsonProperty("MasterToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterToleranceMarkerStyleInfoKey { get; set; }

        [JsonProperty("MasterToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterToleranceMarkerStyleInfoValue { get; set; }

        [JsonProperty("MasterWarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterWarningMarkerStyleInfoKey { get; set; }

        [JsonProperty("MasterWarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterWarningMarkerStyleInfoValue { get; set; }

        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary>
        /// GridColor is stored as a System.Drawing.Color and is written by Json.NET's own handling
        /// of that type.
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible { get; set; }

        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// The converter is given DeltaLabGraphModel.PlotTypeEnum.DeltaLAB as its argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaLabGraphModel.PlotTypeEnum.DeltaLAB)]
        [JsonProperty("PlotType")]
        public DeltaLabGraphModel.PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// Version is left out of the JSON, so it describes this DTO class, not any value read back
        /// from a file.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                // This is a fixed value that matches the _V1 suffix of the class name.
                return 1;
            }
        }
    }
}
