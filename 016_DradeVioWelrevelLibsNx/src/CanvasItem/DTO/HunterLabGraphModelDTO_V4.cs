/*
 * Converts a HunterLab graph model into a version-4 JSON shape for canvas items, and also defines
 * a small version-1 shape for image object settings. The model constructor copies plain values
 * directly and turns each nested part into its own DTO through ToDTO. It flattens the GroupSetting
 * dictionary into two parallel lists, one of keys and one of values. On read, Json.NET builds the
 * graph DTO with the empty constructor and fills properties by their JsonProperty names. Version
 * is left out of the JSON and is fixed by each class.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.HunterLabGraph;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
  [JsonObject("HunterLabGraphModel")]
  public class HunterLabGraphModelDTO_V4 : ICanvasItemModelDTO, IWelrevelSerializable, IHunterLabGraphModelDTO
  {
    /// <summary>
    /// Json.NET uses this constructor on read and then fills the properties.
    /// </summary>
    public HunterLabGraphModelDTO_V4() { }

    /// <summary>
    /// graphModel is dereferenced on every line, so passing null throws. Nested parts are converted
    /// one by one, so the DTO keeps no reference to the model's own objects other than what ToDTO
    /// returns.
    /// </summary>
    public HunterLabGraphModelDTO_V4(HunterLabGraphModel graphModel)
    {
      this.ItemType = graphModel.ItemType;
      // ObjectType has no setter, so this constructor is the only place it gets a value. An
      // instance built by the empty constructor during a read keeps the enum's default value.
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
      // The centre point is wrapped in a new HtAutoOrManualDTO_V1 rather than going through ToDTO.
      // This lets the generic argument be the DTO interface instead of the model type.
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
      this.SampleDataNoVisible = graphModel.SampleDataNoVisible;
      // Keys and values are stored as separate lists, and readers pair them by index. This depends
      // on Keys and Values enumerating in the same order. For example, groups {A: true, B: false}
      // give keys [A, B] and values [true, false].
      this.GroupSettingItemsKey = (IList<IGroupTraitDTO>) new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select<GroupTrait, IGroupTraitDTO>(item => item.ToDTO()));
      // The cast and the new list copy the values into a list the DTO owns. Later edits to
      // GroupSetting do not show up here.
      this.GroupSettingItemsValue = (IList<bool>) new List<bool>((IEnumerable<bool>) graphModel.GroupSetting.Values);
      // Each observation condition is converted in list order, so the DTO list keeps the model's
      // order.
      this.ObservationConditionList = (IList<IMultiObservationConditionItemDTO>) new List<IMultiObservationConditionItemDTO>(((IEnumerable<MultiObservationConditionItem>) graphModel.ObservationConditionList).Select<MultiObservationConditionItem, IMultiObservationConditionItemDTO>(item => item.ToDTO()));
      // The style info entries are converted the same way. They stay at the same positions as in
      // the model's list.
      this.ObservationConditionStyleInfoList = (IList<IObservationConditionStyleInfoDTO>) new List<IObservationConditionStyleInfoDTO>(((IEnumerable<HunterLabGraphModel.ObservationConditionStyleInfo>) graphModel.ObservationConditionStyleInfoList).Select<HunterLabGraphModel.ObservationConditionStyleInfo, IObservationConditionStyleInfoDTO>(item => item.ToDTO()));
      this.GridVisible = graphModel.GridVisible;
      this.GridColor = graphModel.GridColor;
      this.SubScaleABVisible = graphModel.SubScaleABVisible;
      this.SubScaleLVisible = graphModel.SubScaleLVisible;
      this.PlotType = graphModel.PlotType;
    }

    /// <summary>
    /// Copies the Auto flag together with both the manual and the automatic centre values. Both
    /// values are kept whichever mode is active, so switching mode after a reload loses neither.
    /// </summary>
    private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
    {
      return (IHtAutoOrManualDTO<IGraphCenterDataDTO>) new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
    }

    /// <summary>
    /// ItemType is written as the enum member name and read through StringEnumConverterWithDefault,
    /// with CanvasItemCode.None given as the default.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
    [JsonProperty("ItemType")]
    public CanvasItemCode ItemType { get; set; }

    [JsonProperty("ObjectType")]
    [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
    public CanvasObjectType ObjectType { get; }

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

    [JsonProperty("SampleDataNoVisible")]
    public bool SampleDataNoVisible { get; set; }

    [JsonProperty("GroupSettingItemsKey")]
    public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

    [JsonProperty("GroupSettingItemsValue")]
    public IList<bool> GroupSettingItemsValue { get; set; }

    /// <summary>
    /// The setter is private, but the JsonProperty attribute lets Json.NET use it on read. Other
    /// code can change only the list's contents, not replace the list.
    /// </summary>
    [JsonProperty("ObservationConditionList")]
    public IList<IMultiObservationConditionItemDTO> ObservationConditionList { get; private set; }

    /// <summary>
    /// Same access rule as ObservationConditionList. The two lists are filled separately and are
    /// not joined by any key here.
    /// </summary>
    [JsonProperty("ObservationConditionStyleInfoList")]
    public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

    [JsonProperty("GridVisible")]
    public bool GridVisible { get; set; }

    [JsonProperty("GridColor")]
    public Color GridColor { get; set; }

    [JsonProperty("SubScaleABVisible")]
    public bool SubScaleABVisible { get; set; }

    [JsonProperty("SubScaleLVisible")]
    public bool SubScaleLVisible { get; set; }

    /// <summary>
    /// PlotType is stored as a name, with HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB given to the
    /// converter as its default.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverterWithDefault), HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB)]
    [JsonProperty("PlotType")]
    public HunterLabGraphModel.PlotTypeEnum PlotType { get; set; }

    /// <summary>
    /// The schema number is not serialized. Code holding only the interface can use it to tell this
    /// V4 shape apart from other shapes.
    /// </summary>
    [JsonIgnore]
    public int Version { get; } = 4;
  }

  [JsonObject("ImageObjectItemSetting")]
  public class ImageObjectItemSettingDTO_V1 : IImageObjectItemSettingDTO, IWelrevelSerializable
  {
    /// <summary>
    /// Copies the four arguments as given. The imageDisplayType parameter fills the
    /// ImageDisplayItem property.
    /// </summary>
    public ImageObjectItemSettingDTO_V1(ImageDisplayTypeEnum imageDisplayType, bool hasMasterTarget, bool hasSampleViewerMasterTarget, string imageFileName)
    {
      this.ImageDisplayItem = imageDisplayType;
      this.HasMasterTarget = hasMasterTarget;
      this.HasSampleViewerMasterTarget = hasSampleViewerMasterTarget;
      this.ImageFileName = imageFileName;
    }

    [JsonProperty("ImageDisplayItem")]
    public ImageDisplayTypeEnum ImageDisplayItem { get; set; }

    [JsonProperty("HasMasterTarget")]
    public bool HasMasterTarget { get; set; }

    [JsonProperty("HasSampleViewerMasterTarget")]
    public bool HasSampleViewerMasterTarget { get; set; }

    [JsonProperty("ImageFileName")]
    public string ImageFileName { get; set; }

    /// <summary>
    /// Fixed at 1 for this shape and kept out of the JSON like the graph DTO's version.
    /// </summary>
    [JsonIgnore]
    public int Version { get; } = 1;
  }
}
