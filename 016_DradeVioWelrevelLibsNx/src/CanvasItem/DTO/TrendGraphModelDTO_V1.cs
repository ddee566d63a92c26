/*
 * Holds a trend graph canvas item in a form Json.NET can write and read. The copy constructor
 * takes a TrendGraphModel and copies its position and size. It converts each graph part with ToDTO
 * and copies the plain flags and colour as they are. Dictionaries keyed by group traits are split
 * into matching Key and Value lists. On read, Json.NET calls the parameterless constructor and
 * then fills the properties through their setters.
 */
using System;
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
   [JsonObject("TrendGraphModel")]
   public class TrendGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, ITrendGraphModelDTO
   {
      /// <summary>
      /// Json.NET uses this constructor on read and then fills the properties.
      /// </summary>
      public TrendGraphModelDTO_V1() { }

      /// <summary>
      /// Every part of the model except ListItem is read with a plain member access, so the model
      /// and those parts are dereferenced directly. ListItem alone uses the null-conditional
      /// operator, so a model without a list item gives a null ListItem here instead of failing.
      /// </summary>
      public TrendGraphModelDTO_V1(TrendGraphModel trendGraphModel)
      {
         this.ItemType = trendGraphModel.ItemType;
         // ObjectType has no setter, so this constructor is the only place in the class that
         // assigns it.
         this.ObjectType = trendGraphModel.ObjectType;

         this.ZOrder = trendGraphModel.ZOrder;
         this.PositionX_Px = trendGraphModel.PositionX_Px;
         this.PositionY_Px = trendGraphModel.PositionY_Px;
         this.Height_Px = trendGraphModel.Height_Px;
         this.Width_Px = trendGraphModel.Width_Px;
         this.AxisX = trendGraphModel.AxisX.ToDTO();
         this.AxisTitleX = trendGraphModel.AxisTitleX.ToDTO();
         this.ScaleX = trendGraphModel.ScaleX.ToDTO();
         this.AxisY = trendGraphModel.AxisY.ToDTO();
         this.AxisTitleY = trendGraphModel.AxisTitleY.ToDTO();
         this.ScaleY = trendGraphModel.ScaleY.ToDTO();
         this.Title = trendGraphModel.Title.ToDTO();
         this.BackGround = trendGraphModel.BackGround.ToDTO();
         this.Pane = trendGraphModel.Pane.ToDTO();
         this.LegendLabel = trendGraphModel.LegendLabel.ToDTO();
         // Keys are converted one by one with ToDTO, and the boolean values are copied unchanged.
         // Both lists come from the same GroupSetting, so each has one entry per setting, in the
         // order that collection enumerates its Keys and Values.
         this.GroupSettingItemsKey = new List<IGroupTraitDTO>(trendGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
         this.GroupSettingItemsValue = new List<bool>(trendGraphModel.GroupSetting.Values);
         // For example, when the model's ListItem is null, the DTO's ListItem stays null rather
         // than holding an empty item.
         this.ListItem = trendGraphModel.ListItem?.ToIListItemDTO();
         this.PlotType = trendGraphModel.PlotType;
         this.TargetVisible = trendGraphModel.TargetVisible;
         this.ToleranceUpperVisible = trendGraphModel.ToleranceUpperVisible;
         this.ToleranceLowerVisible = trendGraphModel.ToleranceLowerVisible;
         // Unlike GroupSetting, the whole style map is converted by ToDTO first, and its already
         // converted Keys and Values are then copied into two new lists. Any key conversion
         // therefore happens inside that ToDTO call.
         var sampleMarkerStyleInfoDTO = trendGraphModel.SampleMarkerStyleInfo.ToDTO();
         this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfoDTO.Keys);
         this.SampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(sampleMarkerStyleInfoDTO.Values);
         // The same pattern is used for the unselected, target, tolerance and warning style maps.
         // The target, tolerance and warning maps hold line series styles instead of marker line
         // series styles.
         var unselectedSampleMarkerStyleInfoDTO = trendGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
         this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfoDTO.Keys);
         this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfoDTO.Values);
         var targetMarkerStyleInfoDTO = trendGraphModel.TargetMarkerStyleInfo.ToDTO();
         this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfoDTO.Keys);
         this.TargetMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(targetMarkerStyleInfoDTO.Values);
         var toleranceMarkerStyleInfoDTO = trendGraphModel.ToleranceMarkerStyleInfo.ToDTO();
         this.ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerStyleInfoDTO.Keys);
         this.ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerStyleInfoDTO.Values);
         var warningMarkerStyleInfoDTO = trendGraphModel.WarningMarkerStyleInfo.ToDTO();
         this.WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerStyleInfoDTO.Keys);
         this.WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerStyleInfoDTO.Values);
         this.GridVisible = trendGraphModel.GridVisible;
         this.GridColor = trendGraphModel.GridColor;
         this.SubScaleXVisible = trendGraphModel.SubScaleXVisible;
         this.SubScaleYVisible = trendGraphModel.SubScaleYVisible;
      }

      #region ICanvasItemModelDTO メンバー


      /// <summary>
      /// The enum is written through StringEnumConverterWithDefault, which takes
      /// CanvasItemCode.None as its constructor argument. The JSON names come from the JsonProperty
      /// strings, so renaming a C# property leaves stored files unchanged only while its string
      /// stays the same.
      /// </summary>
      [JsonProperty("ItemType")]
      [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
      public CanvasItemCode ItemType { get; set; }

      /// <summary>
      /// This property is get-only. Its converter receives CanvasObjectType.Graph as its argument,
      /// in the same way ItemType receives None.
      /// </summary>
      [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
      [JsonProperty("ObjectType")]
      public CanvasObjectType ObjectType { get; }

      [JsonProperty("ZOrder")]
      public int ZOrder { get; set; }

      [JsonProperty("PositionX_Px")]
      public Double PositionX_Px { get; set; }

      [JsonProperty("PositionY_Px")]
      public Double PositionY_Px { get; set; }

      [JsonProperty("Height_Px")]
      public Double Height_Px { get; set; }

      [JsonProperty("Width_Px")]
      public Double Width_Px { get; set; }

      #endregion ICanvasItemModelDTO メンバー

      #region ITrendGraphModelDTO メンバー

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
      /// GroupSettingItemsKey and GroupSettingItemsValue describe a single dictionary, so both
      /// lists must keep the same length and order. Adding or removing an entry in only one of them
      /// would mismatch every later pair.
      /// </summary>
      [JsonProperty("GroupSettingItemsKey")]
      public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

      [JsonProperty("GroupSettingItemsValue")]
      public List<Boolean> GroupSettingItemsValue { get; set; }

      [JsonProperty("ListItem")]
      public IListItemDTO ListItem { get; set; }

      /// <summary>
      /// The copy constructor stores a List here, but the property is declared as IList, so code
      /// that reads it should not assume the concrete type.
      /// </summary>
      [JsonProperty("SampleMarkerStyleInfoKey")]
      public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

      [JsonProperty("SampleMarkerStyleInfoValue")]
      public IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

      [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
      public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }

      [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
      public IList<IMarkerLineSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

      /// <summary>
      /// The target, tolerance and warning pairs follow the same rule as the group setting lists.
      /// Entry i of each Key list belongs with entry i of its Value list.
      /// </summary>
      [JsonProperty("TargetMarkerStyleInfoKey")]
      public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

      [JsonProperty("TargetMarkerStyleInfoValue")]
      public IList<ILineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

      [JsonProperty("ToleranceMarkerStyleInfoKey")]
      public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }

      [JsonProperty("ToleranceMarkerStyleInfoValue")]
      public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }

      [JsonProperty("WarningMarkerStyleInfoKey")]
      public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }

      [JsonProperty("WarningMarkerStyleInfoValue")]
      public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }

      /// <summary>
      /// PlotType uses the same converter as the canvas enums, with
      /// TrendGraphModel.PlotTypeEnum.Line as its argument.
      /// </summary>
      [JsonProperty("PlotType")]
      [JsonConverter(typeof(StringEnumConverterWithDefault), TrendGraphModel.PlotTypeEnum.Line)]
      public TrendGraphModel.PlotTypeEnum PlotType { get; set; }

      [JsonProperty("TargetVisible")]
      public bool TargetVisible { get; set; }

      [JsonProperty("ToleranceUpperVisible")]
      public bool ToleranceUpperVisible { get; set; }

      [JsonProperty("ToleranceLowerVisible")]
      public bool ToleranceLowerVisible { get; set; }

      [JsonProperty("GridVisible")]
      public bool GridVisible { get; set; }

      /// <summary>
      /// Color is a struct, so the constructor copies the model's grid colour by value.
      /// </summary>
      [JsonProperty("GridColor")]
      public Color GridColor { get; set; }

      [JsonProperty("SubScaleXVisible")]
      public bool SubScaleXVisible { get; set; }

      [JsonProperty("SubScaleYVisible")]
      public bool SubScaleYVisible { get; set; }

      /// <summary>
      /// Version returns 1 on every call and is excluded from the JSON by JsonIgnore. It therefore
      /// describes this class, not anything stored in a file.
      /// </summary>
      [JsonIgnore]
      public Int32 Version { get => 1; }

      #endregion ITrendGraphModelDTO メンバー
   }
}
