/*
 * Copies a LabGraphModel's layout, axes, scales, titles, legend, grid, group and marker-style
 * settings into a flat snapshot that Json.NET can serialize, marked as version 1. The converting
 * constructor reads the model and calls ToDTO on each nested setting, so the snapshot holds DTO
 * interfaces rather than live model objects. Each dictionary-like setting is split into a key list
 * and a value list read from the same source, so entry i of a key list pairs with entry i of its
 * value list. The parameterless constructor lets the deserializer create an empty instance and
 * fill it through the property setters.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.DTO;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using System.Drawing;
using SD = System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject(nameof(LabGraphModel))]
    public class LabGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, ILabGraphModelDTO
	{
		/// <summary>
		/// Used when deserializing: Json.NET creates the instance here and then assigns each
		/// JsonProperty through its setter.
		/// </summary>
		public LabGraphModelDTO_V1() { }

		/// <summary>
		/// graphModel and every part it reads must be non-null. Its
		/// ObservationConditionStyleInfoList must hold at least one entry, or the [0] index below
		/// throws.
		/// </summary>
		public LabGraphModelDTO_V1(LabGraphModel graphModel)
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
            // The centre point is an auto/manual pair whose inner GraphCenterData values each need
            // their own conversion, so it goes through CenterPointDataToDTO. MaxWidthData holds
            // plain doubles and is converted directly with ToDTO.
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
			// Keys and Values are both read from GroupSetting, so each list follows the same
			// enumeration order. Index i of GroupSettingItemsValue is the flag for index i of
			// GroupSettingItemsKey, and any reader has to zip the two lists back together by
			// position.
			GroupSettingItemsKey = graphModel.GroupSetting.Keys.Select(item => item.ToDTO()).ToList();
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // Only the ObservationConditionItem of each entry is kept. Any style information held
            // per entry is not stored here.
            ObservationConditionList = graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()).ToList();
			// Marker styles come only from the first style-info entry. Styles in later entries are
			// not copied. Each converted dictionary is split into a key list and a value list, and
			// the two lists stay paired by position.
			var tmpsampleDic = graphModel.ObservationConditionStyleInfoList[0].SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(tmpsampleDic.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(tmpsampleDic.Values);
			var tmptargetDic = graphModel.ObservationConditionStyleInfoList[0].TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(tmptargetDic.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(tmptargetDic.Values);
			var tmpunselectedDic = graphModel.ObservationConditionStyleInfoList[0].UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(tmpunselectedDic.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(tmpunselectedDic.Values);

            GridVisible = graphModel.GridVisible;
			GridColor = graphModel.GridColor;
			SubScaleABVisible = graphModel.SubScaleABVisible;
			SubScaleLVisible = graphModel.SubScaleLVisible;
            PlotType = graphModel.PlotType;
		}

        /// <summary>
        /// Wraps the Auto flag together with both the manual and the automatic centre values, each
        /// converted with ToDTO. Both values are stored whichever one the flag selects, so
        /// switching modes after loading keeps the other value.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }




        [JsonProperty(nameof(ItemType))]
		[JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasItemCode))]
		public CanvasItemCode ItemType { get; set; }

		/// <summary>
		/// This property has only a getter, so the converting constructor is the only code shown
		/// that assigns it.
		/// </summary>
		[JsonProperty(nameof(ObjectType))]
		[JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasObjectType))]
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
		public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }
		[JsonProperty(nameof(MaxWidthData))]
		public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }
		[JsonProperty(nameof(Title))]
		public IHtGraphTitleDTO Title { get; set; }
		[JsonProperty(nameof(BackGround))]
		public IHtBackGroundDTO BackGround { get; set; }
		[JsonProperty(nameof(Pane))]
		public IHtPaneDTO Pane { get; set; }
		[JsonProperty(nameof(LegendLabel))]
		public IHtLegendLabelDTO LegendLabel { get; set; }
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
		[JsonProperty(nameof(ColorSpaceTemplateVisible))]
		public bool ColorSpaceTemplateVisible { get; set; }
		[JsonProperty(nameof(GroupSettingItemsKey))]
		public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }
        [JsonProperty(nameof(GroupSettingItemsValue))]
        public IList<bool> GroupSettingItemsValue { get; set; }
        /// <summary>
        /// The JSON name differs from the property name. Stored data uses
        /// "ObservationConditionItem", so renaming either one changes the format. The private
        /// setter is reachable by Json.NET because of the JsonProperty attribute.
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get; private set; }
		[JsonProperty(nameof(SampleMarkerStyleInfoKey))]
		public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
		[JsonProperty(nameof(SampleMarkerStyleInfoValue))]
		public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }
		[JsonProperty(nameof(TargetMarkerStyleInfoKey))]
		public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
		[JsonProperty(nameof(TargetMarkerStyleInfoValue))]
		public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }
		[JsonProperty(nameof(UnselectedSampleMarkerStyleInfoKey))]
		public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }
		[JsonProperty(nameof(UnselectedSampleMarkerStyleInfoValue))]
		public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }
		[JsonProperty(nameof(GridVisible))]
		public bool GridVisible { get; set; }
		[JsonProperty(nameof(GridColor))]
		public Color GridColor { get; set; }
        [JsonProperty(nameof(SubScaleABVisible))]
        public bool SubScaleABVisible { get; set; }
        [JsonProperty(nameof(SubScaleLVisible))]
        public bool SubScaleLVisible { get; set; }
        /// <summary>
        /// AbsoluteLAB is passed to the converter as its default argument. ItemType and ObjectType
        /// pass default(...) of their own enums the same way.
        /// </summary>
        [JsonProperty(nameof(PlotType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), LabGraphModel.PlotTypeEnum.AbsoluteLAB)]
        public LabGraphModel.PlotTypeEnum PlotType { get; set; }
		/// <summary>
		/// The version number is excluded from the JSON and is fixed at 1 for this class, so it
		/// identifies the DTO type in code rather than in stored data.
		/// </summary>
		[JsonIgnore]
		public int Version { get; } = 1;
	}
}
