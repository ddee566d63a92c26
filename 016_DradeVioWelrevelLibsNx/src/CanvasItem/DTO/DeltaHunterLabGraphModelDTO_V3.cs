/*
 * Captures a graph model's placement, axes, titles, display flags, group settings and
 * observation-condition lists as one JSON record for data model file version 3. The converting
 * constructor reads each model member once and stores it in a backing field behind a
 * JsonProperty-named property. Nested parts are turned into their DTO forms through ToDTO, and the
 * center point goes through the private helper. The parameterless constructor leaves every field
 * at its default so Json.NET can fill the properties on read. The group-setting map is kept as two
 * parallel lists, and Version reports 3 without being written to JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    ///     デルタハンター画面の共通キャンバスアイテムモデルのV3.0データコンテナクラス。
    /// </summary>
    [JsonObject("DeltaHunterLabGraphModel")]
    public class DeltaHunterLabGraphModelDTO_V3 : ICanvasItemModelDTO, IDeltaHunterLabGraphModelDTO
    {
        /// <summary>
        /// The explicit zero is the enum's zero value, the same as the field default, so a DTO made
        /// by the parameterless constructor keeps that value until ItemType is assigned.
        /// </summary>
        private CanvasItemCode _itemType = 0;
        /// <summary>
        /// Readonly and assigned only in the converting constructor, and ObjectType has no setter,
        /// so nothing in this class changes it after construction; through the parameterless
        /// constructor it stays at the enum's default value.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        /// <summary>
        /// Z order, position and size are copied unchanged from the model, with no rounding,
        /// clamping or range check, so negative or zero sizes pass through as given.
        /// </summary>
        private int _zOrder;
        private double _positionXPx;
        private double _positionYPx;
        private double _heightPx;
        private double _widthPx;
        /// <summary>
        /// The main X and Y axis, title and scale DTOs, plus the two second axes, hold whatever the
        /// model's ToDTO calls return at construction time.
        /// </summary>
        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _scaleX;
        private IHtAxisDTO _axisY;
        private IHtAxisTitleDTO _axisTitleY;
        private IHtScaleDTO _scaleY;
        private IHtAxisDTO _axisX2;
        private IHtAxisDTO _axisY2;
        /// <summary>
        /// Center point and maximum width are auto-or-manual pairs, each holding the Auto flag
        /// together with both candidate values.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> _centerPointData;
        private IHtAutoOrManualDTO<double> _maxWidthData;
        private IHtGraphTitleDTO _title;
        private IHtBackGroundDTO _backGround;
        private IHtPaneDTO _pane;
        private IHtLegendLabelDTO _legendLabel;
        /// <summary>
        /// The L-prefixed axis, title and scale set is stored apart from the main X/Y set and is
        /// filled the same way, one ToDTO call per member.
        /// </summary>
        private IHtAxisDTO _lAxisX;
        private IHtAxisDTO _lAxisY;
        private IHtAxisTitleDTO _lAxisTitleY;
        private IHtScaleDTO _lScaleY;
        private bool _allSampleVisible;
        private bool _toleranceVisible;
        private bool _masterToleranceVisible;
        /// <summary>
        /// The model's GroupSetting keys and flags are split into these two lists so they serialize
        /// as plain arrays; the flag at index i belongs to the key at index i, so both lists must
        /// change together and keep the same length.
        /// </summary>
        private IList<IGroupTraitDTO> _groupSettingItemsKey;
        private IList<bool> _groupSettingItemsValue;
        /// <summary>
        /// Both observation lists keep the order in which the model enumerates its items, and for
        /// the style list that order is the priority order described on its property.
        /// </summary>
        private IList<IMultiObservationConditionItemDTO> _observationConditionList;
        private IList<IObservationConditionStyleInfoDTO> _observationConditionStyleInfoList;
        private bool _gridVisible;
        /// <summary>
        /// Color is a System.Drawing struct, so a GridColor that was never assigned is Color.Empty
        /// rather than null.
        /// </summary>
        private Color _gridColor;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;
        /// <summary>
        /// The plot type uses the enum nested in the model class, so this DTO and the model share
        /// the same set of plot types.
        /// </summary>
        private DeltaHunterLabGraphModel.PlotTypeEnum _plotType;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaHunterLabGraphModelDTO_V3() { }

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="graphModel"></param>
        public DeltaHunterLabGraphModelDTO_V3(DeltaHunterLabGraphModel graphModel)
        {
            // 基本＋Z順＋位置＋サイズ
            ItemType = graphModel.ItemType;
            // A readonly field can only be set inside a constructor, so it is assigned directly
            // here instead of through a property.
            _objectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            
            // 2D用
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // The center point is the one member converted by the private helper instead of ToDTO,
            // because its generic wrapper needs the inner values turned into the DTO interface
            // type first.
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
            ToleranceVisible = graphModel.ToleranceVisible;
            MasterToleranceVisible = graphModel.MasterToleranceVisible;

            // 3D用
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The flags are bools and are copied by value, so changing a flag in the model
            // afterwards leaves this list as it was.
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);
            // Building the List forces the Select to run immediately, so ToDTO is called for every
            // condition item during construction, in the model's order.
            ObservationConditionList =
                new List<IMultiObservationConditionItemDTO>(
                    graphModel.ObservationConditionList.Select(item => item.ToDTO()));
            // Style entries are converted the same way and keep their position, which preserves
            // the priority order this list depends on.
            ObservationConditionStyleInfoList =
                new List<IObservationConditionStyleInfoDTO>(
                    graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));

            // オプション設定情報
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;
            PlotType = graphModel.PlotType;
        }


        /// <summary>
        /// HathorのCenterPointData型からDTO型の変換を行う。
        /// </summary>
        /// <param name="centerPointData">グラフの中心ポイントデータ</param>
        /// <returns>グラフの中心ポイントデータのDTO型</returns>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(
            HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Both the manual and the auto value are converted and kept whatever the Auto flag
            // says, so either choice can be restored later; they are passed in the order Auto
            // flag, ManualValue, AutoValue.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto,
                centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }


        /// <summary>
        ///     アイテム種別を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            // The public setter lets Json.NET restore ItemType on read, unlike ObjectType, which
            // has no setter.
            get => _itemType;
            set => _itemType = value;
        }

        /// <summary>
        ///     オブジェクト種別を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType => _objectType;

        /// <summary>
        ///     Z方向のオーダー(配置順)を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ZOrder")]
        public int ZOrder
        {
            // Z order is stored as given; nothing here checks for duplicates or negative values
            // among canvas items.
            get => _zOrder;
            set => _zOrder = value;
        }

        /// <summary>
        ///     横軸位置(px)を表します。
        /// </summary>
        [JsonProperty(PropertyName = "PositionX_Px")]
        public double PositionX_Px
        {
            get => _positionXPx;
            set => _positionXPx = value;
        }

        /// <summary>
        ///     縦軸位置(px)を表します。
        /// </summary>
        [JsonProperty(PropertyName = "PositionY_Px")]
        public double PositionY_Px
        {
            get => _positionYPx;
            set => _positionYPx = value;
        }

        /// <summary>
        ///     高さ(px)を表します。
        /// </summary>
        [JsonProperty(PropertyName = "Height_Px")]
        public double Height_Px
        {
            get => _heightPx;
            set => _heightPx = value;
        }

        /// <summary>
        ///     幅(px)を表します。
        /// </summary>
        [JsonProperty(PropertyName = "Width_Px")]
        public double Width_Px
        {
            get => _widthPx;
            set => _widthPx = value;
        }

        /// <summary>
        ///     X軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisX")]
        public IHtAxisDTO AxisX
        {
            get => _axisX;
            set => _axisX = value;
        }

        /// <summary>
        ///     X軸タイトルを表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => _axisTitleX;
            set => _axisTitleX = value;
        }

        /// <summary>
        ///     X軸目盛線を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get => _scaleX;
            set => _scaleX = value;
        }

        /// <summary>
        ///     Y軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisY")]
        public IHtAxisDTO AxisY
        {
            get => _axisY;
            set => _axisY = value;
        }

        /// <summary>
        ///     Y軸タイトルを表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get => _axisTitleY;
            set => _axisTitleY = value;
        }

        /// <summary>
        ///     Y軸目盛線を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get => _scaleY;
            set => _scaleY = value;
        }

        /// <summary>
        ///     メインX2軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisX2")]
        public IHtAxisDTO AxisX2
        {
            get => _axisX2;
            set => _axisX2 = value;
        }

        /// <summary>
        ///     メインY2軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "AxisY2")]
        public IHtAxisDTO AxisY2
        {
            get => _axisY2;
            set => _axisY2 = value;
        }

        /// <summary>
        ///     中心位置を表します。
        /// </summary>
        [JsonProperty(PropertyName = "CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            // Holds the wrapper built by CenterPointDataToDTO, so it carries the Auto flag and
            // both converted center values.
            get => _centerPointData;
            set => _centerPointData = value;
        }

        /// <summary>
        ///     最大幅を表します。
        /// </summary>
        [JsonProperty(PropertyName = "MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            get => _maxWidthData;
            set => _maxWidthData = value;
        }

        /// <summary>
        ///     グラフ名称を表します。
        /// </summary>
        [JsonProperty(PropertyName = "Title")]
        public IHtGraphTitleDTO Title
        {
            get => _title;
            set => _title = value;
        }

        /// <summary>
        ///     背景を表します。
        /// </summary>
        [JsonProperty(PropertyName = "BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }

        /// <summary>
        ///     プロット領域を表します。
        /// </summary>
        [JsonProperty(PropertyName = "Pane")]
        public IHtPaneDTO Pane
        {
            get => _pane;
            set => _pane = value;
        }

        /// <summary>
        ///     ラベルを表します。
        /// </summary>
        [JsonProperty(PropertyName = "LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get => _legendLabel;
            set => _legendLabel = value;
        }

        /// <summary>
        ///     X軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "LAxisX")]
        public IHtAxisDTO LAxisX
        {
            get => _lAxisX;
            set => _lAxisX = value;
        }

        /// <summary>
        ///     Y軸を表します。
        /// </summary>
        [JsonProperty(PropertyName = "LAxisY")]
        public IHtAxisDTO LAxisY
        {
            get => _lAxisY;
            set => _lAxisY = value;
        }

        /// <summary>
        ///     Y軸タイトルを表します。
        /// </summary>
        [JsonProperty(PropertyName = "LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get => _lAxisTitleY;
            set => _lAxisTitleY = value;
        }

        /// <summary>
        ///     Y軸目盛線を表します。
        /// </summary>
        [JsonProperty(PropertyName = "LScaleY")]
        public IHtScaleDTO LScaleY
        {
            get => _lScaleY;
            set => _lScaleY = value;
        }

        /// <summary>
        ///     全サンプルの軌跡の表示/非表示を表します。
        /// </summary>
        [JsonProperty(PropertyName = "AllSampleVisible")]
        public bool AllSampleVisible
        {
            get => _allSampleVisible;
            set => _allSampleVisible = value;
        }

        /// <summary>
        ///     標準除外品法での除外品の表示/非表示を表します。
        /// </summary>
        [JsonProperty(PropertyName = "ToleranceVisible")]
        public bool ToleranceVisible
        {
            get => _toleranceVisible;
            set => _toleranceVisible = value;
        }

        /// <summary>
        ///     標準品法での除外品の表示/非表示を表します。
        /// </summary>
        [JsonProperty(PropertyName = "MasterToleranceVisible")]
        public bool MasterToleranceVisible
        {
            get => _masterToleranceVisible;
            set => _masterToleranceVisible = value;
        }

        /// <summary>
        /// スポット色をGroupTraitで判別するリスト
        /// </summary>
        [JsonProperty(PropertyName = "GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            // Replacing this list without also replacing GroupSettingItemsValue breaks the index
            // pairing between keys and flags.
            get => _groupSettingItemsKey; 
            set => _groupSettingItemsKey = value;
        }

        /// <summary>
        /// GroupSettingItemsKeyで示す項目に対する表示ON/OFFフラグ
        /// </summary>
        [JsonProperty(PropertyName = "GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue
        {
            // Must have the same count as GroupSettingItemsKey; a flag with no key at its index
            // has nothing to apply to.
            get => _groupSettingItemsValue; 
            set => _groupSettingItemsValue = value;
        }

        /// <summary>
        /// 多条件測定結果背景リスト
        /// </summary>
        [JsonProperty(PropertyName = "ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList
        {
            // The list returned by the getter can still be edited by callers even though the
            // setter is private.
            get => _observationConditionList; 
            // Inside this class only the converting constructor assigns the list; on read,
            // Json.NET can also use a non-public setter when the property carries JsonProperty.
            private set => _observationConditionList = value;
        }

        /// <summary>
        /// 既定の背景色・スポットスタイルから追加されたものを含む優先順に並べたリスト
        /// </summary>
        [JsonProperty(PropertyName = "ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList
        {
            // Entries are ordered by priority, so any insertion has to go to the position that
            // matches its priority rather than always to the end.
            get => _observationConditionStyleInfoList; 
            private set => _observationConditionStyleInfoList = value;
        }

        /// <summary>
        /// グラフのグリッド表示
        /// </summary>
        [JsonProperty(PropertyName = "GridVisible")]
        public bool GridVisible
        {
            get => _gridVisible;
            set => _gridVisible = value;
        }

        /// <summary>
        /// グラフ設定おけるグリッドの色
        /// </summary>
        [JsonProperty(PropertyName = "GridColor")]
        public Color GridColor 
        { 
            // GridColor is copied from the model as a value, so later changes to the model's grid
            // color do not affect this DTO.
            get => _gridColor; 
            set => _gridColor = value;
        }

        /// <summary>
        /// ab軸の副目盛表示フラグ
        /// </summary>
        [JsonProperty(PropertyName = "SubScaleABVisible")]
        public bool SubScaleABVisible
        {
            // The two sub-scale flags are independent: one is for the ab axes and one for the L
            // axis, and each can be set without the other.
            get => _subScaleABVisible; 
            set => _subScaleABVisible = value;
        }

        /// <summary>
        /// L軸の副目盛表示フラグ
        /// </summary>
        [JsonProperty(PropertyName = "SubScaleLVisible")]
        public bool SubScaleLVisible
        {
            get => _subScaleLVisible; 
            set => _subScaleLVisible = value;
        }

        /// <summary>
        /// グラフタイプ
        /// </summary>
        [JsonProperty(PropertyName = "PlotType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaHunterLabGraphModel.PlotTypeEnum PlotType
        {
            // The converter attribute is given DeltaLAB as its argument, the same way ItemType and
            // ObjectType are given their own enum values.
            get => _plotType; 
            set => _plotType = value;
        }
        
        /// <summary>
        ///     データモデルファイルバージョンを表します。
        /// </summary>
        [JsonIgnore]
        public int Version => 3;
    }
}
