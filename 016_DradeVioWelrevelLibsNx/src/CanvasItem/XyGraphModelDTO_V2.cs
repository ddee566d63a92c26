/*
 * Holds a JSON-ready snapshot of an XyGraphModel: the copying constructor reads the canvas
 * placement, axes, scales, center point, legend, grouping, style and plot settings from a live
 * model, and Json.NET writes them under the names in the JsonProperty attributes. Nested parts are
 * turned into their DTO forms through ToDTO, and collections are copied into new lists. Reading
 * back goes through the empty constructor, after which Json.NET fills the properties it can set.
 * The object type and version sit in readonly fields, and Version is left out of the JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{


    /// <summary>
    /// One set of properties serves all three interfaces. The stored JSON keys come from the
    /// PropertyName strings, not from the C# names, so renaming a property keeps old files
    /// readable, while editing a PropertyName string does not.
    /// </summary>
    [JsonObject("XyGraphModel")]
    public class XyGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IXyGraphModelDTO
    {
        #region Constructor  ---------------------------------------------------

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public XyGraphModelDTO_V2() { }

        /// <summary>
        /// Copies every value in one pass, and graphModel must not be null or the first read throws
        /// NullReferenceException. Plain values are copied directly and nested parts go through
        /// ToDTO. Collections become new lists, so later changes to the model's collections do not
        /// reach this object.
        /// </summary>
        public XyGraphModelDTO_V2(XyGraphModel graphModel)
        {
            this.ItemType = graphModel.ItemType;
            // ObjectType has no setter, and this readonly field is assigned only here, so an
            // object built by the empty constructor keeps the enum's default value.
            this._objectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;



            //Axis
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();

            //特異点座標
            this.CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);

            //MaxPointWidth (VisibleGroupに内包)
            this.MaxWidthData = graphModel.MaxWidthData.ToDTO();
            //タイトル
            this.Title = graphModel.Title.ToDTO();

            //背景部(VisibleGroupに内包)
            this.BackGround = graphModel.BackGround.ToDTO();

            this.Pane = graphModel.Pane.ToDTO();

            //凡例ラベル項目
            this.LegendLabel = graphModel.LegendLabel.ToDTO();

            //凡例Y軸
            this.LAxisX = graphModel.LAxisX.ToDTO();
            this.LAxisY = graphModel.LAxisY.ToDTO();
            this.LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            this.LScaleY = graphModel.LScaleY.ToDTO();
            this.AllSampleVisible = graphModel.AllSampleVisible;


            // V1.63 表示グループの色パターンテンプレート化対応
            this.ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;


            // Keys and values are stored as two separate lists, so each key is matched to its flag
            // only by index. That pairing relies on Keys and Values enumerating in the same order.
            // For example, the second key belongs with the second bool.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // V1.44 表条件分類グループ表示対応
            this.ObservationConditionList = new List<IObservationConditionItemDTO>(graphModel.ObservationConditionList.Select(item => item.ObservationConditionItem.ToDTO()));



            //スタイル設定
            this.ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));

            this.GridVisible = graphModel.GridVisible;
            this.GridColor = graphModel.GridColor;
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;

            this.PlotType = graphModel.PlotType;
        }
        #endregion Constructor  ---------------------------------------------------
        #region Method  -----------------------------------------------------------
        /// <summary>
        /// Keeps the Auto flag together with both the manual and the automatic value, each turned
        /// into its DTO, so both survive whichever one is active. A null argument throws
        /// NullReferenceException.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }
        #endregion Method  -----------------------------------------------------------

        #region　Properity  -------------------------------------------------------

        #region ICanvasItemModelDTO


        /// <summary>
        /// The converter gets CanvasItemCode.None as its constructor argument. Each enum property
        /// in this class passes its own value this way.
        /// </summary>
        [JsonProperty(PropertyName = "ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// Json.NET writes this property, but on read it has no setter to call, so the value is
        /// never taken from the JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty(PropertyName = "ObjectType")]
        public CanvasObjectType ObjectType => _objectType;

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
        #endregion

        #region IXyGraphModelDTO

        [JsonProperty(PropertyName = "AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        [JsonProperty(PropertyName = "AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        [JsonProperty(PropertyName = "ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        [JsonProperty(PropertyName = "AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        [JsonProperty(PropertyName = "AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        [JsonProperty(PropertyName = "ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        [JsonProperty(PropertyName = "CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData { get; set; }

        [JsonProperty(PropertyName = "MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData { get; set; }

        [JsonProperty(PropertyName = "Title")]
        public IHtGraphTitleDTO Title { get; set; }

        [JsonProperty(PropertyName = "BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        [JsonProperty(PropertyName = "Pane")]
        public IHtPaneDTO Pane { get; set; }

        [JsonProperty(PropertyName = "LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        [JsonProperty(PropertyName = "LAxisX")]
        public IHtAxisDTO LAxisX { get; set; }

        [JsonProperty(PropertyName = "LAxisY")]
        public IHtAxisDTO LAxisY { get; set; }

        [JsonProperty(PropertyName = "LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY { get; set; }

        [JsonProperty(PropertyName = "LScaleY")]
        public IHtScaleDTO LScaleY { get; set; }

        [JsonProperty(PropertyName = "AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        [JsonProperty(PropertyName = "ColorSpaceTemplateVisible")]
        public bool ColorSpaceTemplateVisible { get; set; }

        /// <summary>
        /// Must stay the same length as GroupSettingItemsValue, because the two lists are paired by
        /// position.
        /// </summary>
        [JsonProperty(PropertyName ="GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        [JsonProperty(PropertyName = "GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// The private setter keeps outside code from replacing the list. Json.NET can still assign
        /// it on read because the property carries JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName ="ObservationConditionList")]
        public IList<IObservationConditionItemDTO> ObservationConditionList { get; private set; }

        [JsonProperty(PropertyName = "ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList { get; private set; }

        [JsonProperty(PropertyName = "GridVisible")]
        public bool GridVisible { get; set; }

        [JsonProperty(PropertyName = "GridColor")]
        public Color GridColor { get; set; }

        [JsonProperty(PropertyName = "SubScaleABVisible")]
        public bool SubScaleABVisible { get; set; }

        [JsonProperty(PropertyName = "SubScaleLVisible")]
        public bool SubScaleLVisible { get; set; }

        /// <summary>
        /// Here the converter receives PlotTypeEnum.Plot_Y_xy as its argument, in the same way
        /// ItemType and ObjectType pass theirs.
        /// </summary>
        [JsonProperty(PropertyName = "PlotType")]
        // Welrevel 1.5.3 Implement : プロット種別追加
        [JsonConverter(typeof(StringEnumConverterWithDefault), XyGraphModel.PlotTypeEnum.Plot_Y_xy)]
        public XyGraphModel.PlotTypeEnum PlotType { get; set; }

        #endregion IXyGraphModelDTO

        /// <summary>
        /// JsonIgnore keeps the version out of the stored JSON, so this value always comes from the
        /// class itself and never from the file.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;

        #endregion Properity  -------------------------------------------------------

        #region Instance members　-------------------------------------------------
        #region ICanvasItemModelDTO
        private readonly CanvasObjectType _objectType;
        #endregion Instance members

        #region IXyGraphModelDTO

        // DTOのバージョン番号
        private readonly int _version = 2;
        #endregion

        #endregion Instance members ----------------------------------------------
    }
}
