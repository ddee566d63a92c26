/*
 * Holds a JSON-serializable snapshot of an XY graph canvas item, for saving and loading through
 * Json.NET. The model constructor reads each setting from an XyGraphModel. It turns nested axis,
 * scale, title, background, pane, legend and observation objects into DTOs through their ToDTO
 * methods, and splits the group setting collection into two parallel lists. On load, Json.NET
 * calls the parameterless constructor and then fills the public properties, using the JsonProperty
 * names as keys; each property just reads or writes its backing field. The object type is set only
 * by the model constructor, and the version number is fixed at 3 and marked JsonIgnore, so it is
 * never written to JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using Color = System.Drawing.Color;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// XyGraphModelのDTO
    /// </summary>
    [JsonObject("XyGraphModel")]
    public class XyGraphModelDTO_V3 : ICanvasItemModelDTO, IWelrevelSerializable, IXyGraphModelDTO
    {
        /// <summary>
        /// アイテムタイプ
        /// </summary>
        private CanvasItemCode itemType;

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        private readonly CanvasObjectType objectType;

        /// <summary>
        /// Z座標
        /// </summary>
        private int zOrder;

        /// <summary>
        /// X座標
        /// </summary>
        private double positionX_Px;

        /// <summary>
        /// Y座標
        /// </summary>
        private double positionY_Px;

        /// <summary>
        /// 高さ Height
        /// </summary>
        private double height_Px;

        /// <summary>
        /// 幅 Width
        /// </summary>
        private double width_Px;

        /// <summary>
        /// X軸
        /// </summary>
        private IHtAxisDTO axisX;

        /// <summary>
        /// X軸にとる文字
        /// </summary>
        private IHtAxisTitleDTO axisTitleX;

        /// <summary>
        /// X軸のスケール
        /// </summary>
        private IHtScaleDTO scaleX;

        /// <summary>
        /// Y軸
        /// </summary>
        private IHtAxisDTO axisY;

        /// <summary>
        /// Y軸にとる文字
        /// </summary>
        private IHtAxisTitleDTO axisTitleY;

        /// <summary>
        /// Y軸のスケール
        /// </summary>
        private IHtScaleDTO scaleY;

        /// <summary>
        /// グラフ中央値
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> centerPointData;

        /// <summary>
        /// グラフ最大幅
        /// </summary>
        private IHtAutoOrManualDTO<double> maxWidthData;

        /// <summary>
        /// タイトル
        /// </summary>
        private IHtGraphTitleDTO title;

        /// <summary>
        /// 背景
        /// </summary>
        private IHtBackGroundDTO backGround;

        /// <summary>
        /// プロットエリア
        /// </summary>
        private IHtPaneDTO pane;

        /// <summary>
        /// 凡例ラベル
        /// </summary>
        private IHtLegendLabelDTO legendLabel;

        /// <summary>
        /// 副軸X
        /// </summary>
        private IHtAxisDTO lAxisX;

        /// <summary>
        /// 副軸Y
        /// </summary>
        private IHtAxisDTO lAxisY;

        /// <summary>
        /// 副軸Yにとる文字
        /// </summary>
        private IHtAxisTitleDTO lAxisTitleY;

        /// <summary>
        /// 副軸Yのスケール
        /// </summary>
        private IHtScaleDTO lScaleY;

        /// <summary>
        /// 全試料色表示
        /// </summary>
        private bool allSampleVisible;

        /// <summary>
        /// 色空間テンプレート表示
        /// </summary>
        private bool colorSpaceTemplateVisible;

        /// <summary>
        /// グループ設定キー
        /// </summary>
        private IList<IGroupTraitDTO> groupSettingItemsKey;

        /// <summary>
        /// グループ設定バリュー
        /// </summary>
        private IList<bool> groupSettingItemsValue;

        /// <summary>
        /// グループ表示状態設定リスト
        /// </summary>
        private IList<IMultiObservationConditionItemDTO> observationConditionList;

        /// <summary>
        /// YxyColor用スタイル設定リスト
        /// </summary>
        private IList<IObservationConditionStyleInfoDTO> observationConditionStyleInfoList;

        /// <summary>
        /// Gridの表示/非表示
        /// </summary>
        private bool gridVisible;

        /// <summary>
        /// Gridの色
        /// </summary>
        private Color gridColor;

        /// <summary>
        /// 副スケールABの表示/非表示
        /// </summary>
        private bool subScaleABVisible;

        /// <summary>
        /// 副スケールLの表示/非表示
        /// </summary>
        private bool subScaleLVisible;

        /// <summary>
        /// Y(Yxy)表示モード PlotType
        /// </summary>
        private XyGraphModel.PlotTypeEnum plotType;

        /// <summary>
        /// プロパティバージョン
        /// </summary>
        private readonly int version = 3;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public XyGraphModelDTO_V3() { }

        /// <summary>
        /// XyGraphModelのDTO
        /// </summary>
        /// <param name="graphModel">XyグラフのModel</param>
        public XyGraphModelDTO_V3(XyGraphModel graphModel)
        {
            // Plain values (item type, z-order, position and size in pixels) are copied as they
            // are, while the nested settings below are converted, so every reference field ends up
            // holding a DTO interface type rather than a model object.
            this.ItemType = graphModel.ItemType;
            // The backing field is readonly and ObjectType has no setter, so this constructor is
            // the only place that assigns it; an instance made by the parameterless constructor
            // keeps the enum's default value here.
            this.objectType = graphModel.ObjectType;
            this.ZOrder = graphModel.ZOrder;
            this.PositionX_Px = graphModel.PositionX_Px;
            this.PositionY_Px = graphModel.PositionY_Px;
            this.Height_Px = graphModel.Height_Px;
            this.Width_Px = graphModel.Width_Px;
            // Each axis group is converted in three independent calls (axis, axis title, scale),
            // and the same pattern repeats for Y below and for the L axes further down.
            this.AxisX = graphModel.AxisX.ToDTO();
            this.AxisTitleX = graphModel.AxisTitleX.ToDTO();
            this.ScaleX = graphModel.ScaleX.ToDTO();
            this.AxisY = graphModel.AxisY.ToDTO();
            this.AxisTitleY = graphModel.AxisTitleY.ToDTO();
            this.ScaleY = graphModel.ScaleY.ToDTO();
            // The center point goes through the private helper because its manual and automatic
            // values are GraphCenterData objects that need their own conversion to
            // IGraphCenterDataDTO.
            this.CenterPointData =
                this.CenterPointDataToDTO(graphModel.CenterPointData);
            // The max width wrapper holds plain doubles, so it converts itself in one call with no
            // per-value step.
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
            this.ColorSpaceTemplateVisible = graphModel.ColorSpaceTemplateVisible;
            // The keys and the values come from the same GroupSetting and are stored in two
            // separate lists. For a Dictionary, Keys and Values enumerate in matching order, so
            // index i of GroupSettingItemsValue is the flag for index i of GroupSettingItemsKey.
            // For example, keys {A, B} with values {true, false} become the lists [A, B] and
            // [true, false].
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The bools are copied into a new list, so later changes to the model's group flags do
            // not reach this DTO.
            this.GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // The new List takes a copy of the projected items, so adding or removing entries in
            // the model's observation lists afterwards does not change the DTO's lists.
            this.ObservationConditionList = new List<IMultiObservationConditionItemDTO>(
                graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            this.ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(
                graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));
            this.GridVisible = graphModel.GridVisible;
            // Color is a struct, so the DTO gets its own copy of the grid colour.
            this.GridColor = graphModel.GridColor;
            this.SubScaleABVisible = graphModel.SubScaleABVisible;
            this.SubScaleLVisible = graphModel.SubScaleLVisible;
            this.PlotType = graphModel.PlotType;
        }

        /// <summary>
        /// Modelの中央値データをDTO型に変換する
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Builds a version-1 auto/manual record from three parts: the Auto flag plus both the
            // manual and the automatic center values, each converted with ToDTO. The stored record
            // therefore carries both values whatever the flag holds.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }

        /// <summary>
        /// アイテムタイプ
        /// </summary>
        [JsonProperty("ItemType"), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            // Written as an enum string through StringEnumConverterWithDefault, with
            // CanvasItemCode.None passed as the converter's argument; the public setter lets
            // Json.NET fill it on read.
            get => this.itemType;
            set => this.itemType = value;
        }

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Data)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType { get => this.objectType; }

        /// <summary>
        /// Z座標
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            // Stored as given with no range check, so negative or duplicate z-orders pass through
            // unchanged.
            get => this.zOrder;
            set => this.zOrder = value;
        }

        /// <summary>
        /// X座標
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            // Kept as a double, so fractional pixel positions from the model are not rounded here.
            get => this.positionX_Px;
            set => this.positionX_Px = value;
        }

        /// <summary>
        /// Y座標
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get => this.positionY_Px;
            set => this.positionY_Px = value;
        }

        /// <summary>
        /// 高さ
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            // No check is made on size, so zero or negative heights and widths are saved and
            // loaded exactly as given.
            get => this.height_Px;
            set => this.height_Px = value;
        }

        /// <summary>
        /// 幅
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get => this.width_Px;
            set => this.width_Px = value;
        }

        /// <summary>
        /// X軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            // Json.NET cannot create an instance of an interface by itself, so reading this
            // property back depends on type information or a converter supplied to the serializer;
            // the same holds for every interface-typed property in this class.
            get => this.axisX;
            set => this.axisX = value;
        }

        /// <summary>
        /// X軸にとる文字
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => this.axisTitleX;
            set => this.axisTitleX = value;
        }

        /// <summary>
        /// X軸のスケール
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get => this.scaleX;
            set => this.scaleX = value;
        }

        /// <summary>
        /// Y軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get => this.axisY;
            set => this.axisY = value;
        }

        /// <summary>
        /// Y軸にとる文字
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get => this.axisTitleY;
            set => this.axisTitleY = value;
        }

        /// <summary>
        /// Y軸のスケール
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get => this.scaleY;
            set => this.scaleY = value;
        }

        /// <summary>
        /// グラフ中央値
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            // Holds both the manual and the automatic center values together with the Auto flag,
            // as built by CenterPointDataToDTO.
            get => this.centerPointData;
            set => this.centerPointData = value;
        }

        /// <summary>
        /// グラフ最大幅
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            // Unlike CenterPointData, the values here are doubles and carry no nested DTO.
            get => this.maxWidthData;
            set => this.maxWidthData = value;
        }

        /// <summary>
        /// タイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get => this.title;
            set => this.title = value;
        }

        /// <summary>
        /// 背景
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => this.backGround;
            set => this.backGround = value;
        }

        /// <summary>
        /// プロットエリア
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get => this.pane;
            set => this.pane = value;
        }

        /// <summary>
        /// 凡例ラベル
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get => this.legendLabel;
            set => this.legendLabel = value;
        }

        /// <summary>
        /// 副軸X
        /// </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX
        {
            // The L axis settings are stored under their own keys, separate from the main X and Y
            // axis settings, so changing one set does not affect the other when loading.
            get => this.lAxisX;
            set => this.lAxisX = value;
        }

        /// <summary>
        /// 副軸Y
        /// </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY
        {
            get => this.lAxisY;
            set => this.lAxisY = value;
        }

        /// <summary>
        /// 副軸Y軸にとる文字
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get => this.lAxisTitleY;
            set => this.lAxisTitleY = value;
        }

        /// <summary>
        /// 副軸Yのスケール
        /// </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY
        {
            // Only a Y scale exists for the L axis; there is no L-axis X scale or X-axis title
            // among these properties.
            get => this.lScaleY;
            set => this.lScaleY = value;
        }

        /// <summary>
        /// 全試料色表示
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get => this.allSampleVisible;
            set => this.allSampleVisible = value;
        }

        /// <summary>
        /// 色空間テンプレート表示
        /// </summary>
        [JsonProperty("ColorSpaceTemplateVisible")]
        public bool ColorSpaceTemplateVisible
        {
            get => this.colorSpaceTemplateVisible;
            set => this.colorSpaceTemplateVisible = value;
        }

        /// <summary>
        /// グループ設定キー
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            // Read together with GroupSettingItemsValue: both lists must keep the same length and
            // order for each key to stay paired with its flag.
            get => this.groupSettingItemsKey;
            set => this.groupSettingItemsKey = value;
        }

        /// <summary>
        /// グループ設定バリュー
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue
        {
            // Replacing this list by itself, without replacing GroupSettingItemsKey too, breaks
            // the index pairing with the keys.
            get => this.groupSettingItemsValue;
            set => this.groupSettingItemsValue = value;
        }

        /// <summary>
        /// グループ表示状態設定リスト
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList
        {
            get => this.observationConditionList;
            // The setter is private, yet Json.NET still uses it on read because the property
            // carries JsonProperty; other code can change the list's contents but cannot replace
            // the list.
            private set => this.observationConditionList = value;
        }

        /// <summary>
        /// YxyColor用スタイル設定リスト
        /// </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList
        {
            get => this.observationConditionStyleInfoList;
            // Same private-setter arrangement as ObservationConditionList: only the model
            // constructor and Json.NET assign the list itself.
            private set => this.observationConditionStyleInfoList = value;
        }

        /// <summary>
        /// Gridの表示/非表示
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get => this.gridVisible;
            set => this.gridVisible = value;
        }

        /// <summary>
        /// Gridの色
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor
        {
            // Uses System.Drawing.Color through the alias at the top, which picks this type over
            // any other Color brought in by the imported namespaces.
            get => this.gridColor;
            set => this.gridColor = value;
        }

        /// <summary>
        /// 副スケールABの表示/非表示
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible
        {
            get => this.subScaleABVisible;
            set => this.subScaleABVisible = value;
        }

        /// <summary>
        /// 副スケールLの表示/非表示
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible
        {
            get => this.subScaleLVisible;
            set => this.subScaleLVisible = value;
        }

        /// <summary>
        /// Y(Yxy)表示モード PlotType
        /// </summary>
        [JsonProperty("PlotType"), JsonConverter(typeof(StringEnumConverterWithDefault), XyGraphModel.PlotTypeEnum.Plot_Y_xy)]
        public XyGraphModel.PlotTypeEnum PlotType
        {
            // Written as an enum string, with XyGraphModel.PlotTypeEnum.Plot_Y_xy passed to
            // StringEnumConverterWithDefault as its argument.
            get => this.plotType;
            set => this.plotType = value;
        }

        /// <summary>
        /// プロパティバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get => this.version; }
    }
}
