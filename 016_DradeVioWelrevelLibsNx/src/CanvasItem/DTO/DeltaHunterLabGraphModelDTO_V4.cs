/*
 * Holds a JSON-serializable snapshot of a DeltaHunterLab graph model in its version 4 layout. The
 * converting constructor reads each setting from the model: it copies plain values, turns nested
 * parts into DTOs through their ToDTO methods, splits the group setting map into two parallel
 * lists, and fills new lists with the converted observation conditions. On read, Json.NET builds
 * the object with the parameterless constructor and then fills the settable properties by their
 * JsonProperty names. Enum properties go through StringEnumConverterWithDefault, each with its own
 * default member, and Version stays 4 for both constructors without being written to JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Drawing;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// DeltaHunterLabGraphModelのシリアライズ用DTO
    /// </summary>
    [JsonObject("DeltaHunterLabGraphModel")]
    public class DeltaHunterLabGraphModelDTO_V4 : ICanvasItemModelDTO, IWelrevelSerializable, IDeltaHunterLabGraphModelDTO
    {
        private CanvasItemCode _itemType;
        /// <summary>
        /// This field is readonly and its property has no setter, so only the converting
        /// constructor assigns it. An instance made by the parameterless constructor keeps the
        /// enum's default value here.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _height_Px;
        private double _width_Px;
        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _scaleX;
        private IHtAxisDTO _axisY;
        private IHtAxisTitleDTO _axisTitleY;
        private IHtScaleDTO _scaleY;
        private IHtAxisDTO _axisX2;
        private IHtAxisDTO _axisY2;
        /// <summary>
        /// The auto flag and both candidate center values are stored, so a reader can restore
        /// either mode without recomputing the automatic value.
        /// </summary>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> _centerPointData;
        private IHtAutoOrManualDTO<double> _maxWidthData;
        private IHtGraphTitleDTO _title;
        private IHtBackGroundDTO _backGround;
        private IHtPaneDTO _pane;
        private IHtLegendLabelDTO _legendLabel;
        private IHtAxisDTO _lAxisX;
        private IHtAxisDTO _lAxisY;
        private IHtAxisTitleDTO _lAxisTitleY;
        private IHtScaleDTO _lScaleY;
        private bool _allSampleVisible;
        private bool _toleranceVisible;
        private bool _masterToleranceVisible;
        private bool _sampleDataNoVisible;
        /// <summary>
        /// This list is paired by index with _groupSettingItemsValue, so entry i here is the key
        /// for entry i there. Any edit must keep both lists the same length and order.
        /// </summary>
        private IList<IGroupTraitDTO> _groupSettingItemsKey;
        /// <summary>
        /// Holds one flag for each key in _groupSettingItemsKey at the same index.
        /// </summary>
        private IList<bool> _groupSettingItemsValue;
        private IList<IMultiObservationConditionItemDTO> _observationConditionList;
        private IList<IObservationConditionStyleInfoDTO> _observationConditionStyleInfoList;
        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;
        private DeltaHunterLabGraphModel.PlotTypeEnum _plotType;
        /// <summary>
        /// This field is readonly and excluded from JSON, so it can only come from a constructor,
        /// never from file content.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DeltaHunterLabGraphModelDTO_V4() { _version = 4; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphModel">変換元のグラフモデル</param>
        public DeltaHunterLabGraphModelDTO_V4(DeltaHunterLabGraphModel graphModel)
        {
            // Values are copied in the same order as the properties are declared. Enum and numeric
            // settings are taken as they are, and nested objects are converted below.
            ItemType = graphModel.ItemType;
            // This assignment goes to the backing field because ObjectType has no setter.
            _objectType = graphModel.ObjectType;
            ZOrder = graphModel.ZOrder;
            PositionX_Px = graphModel.PositionX_Px;
            PositionY_Px = graphModel.PositionY_Px;
            Height_Px = graphModel.Height_Px;
            Width_Px = graphModel.Width_Px;
            // Each axis, title and scale part is stored as the DTO that its own ToDTO returns, so
            // this class never holds live model objects.
            AxisX = graphModel.AxisX.ToDTO();
            AxisTitleX = graphModel.AxisTitleX.ToDTO();
            ScaleX = graphModel.ScaleX.ToDTO();
            AxisY = graphModel.AxisY.ToDTO();
            AxisTitleY = graphModel.AxisTitleY.ToDTO();
            ScaleY = graphModel.ScaleY.ToDTO();
            AxisX2 = graphModel.AxisX2.ToDTO();
            AxisY2 = graphModel.AxisY2.ToDTO();
            // The center point goes through the private helper because both of its inner
            // GraphCenterData values need converting. MaxWidthData holds a double, so it is
            // converted by its own ToDTO.
            CenterPointData = CenterPointDataToDTO(graphModel.CenterPointData);
            MaxWidthData = graphModel.MaxWidthData.ToDTO();
            Title = graphModel.Title.ToDTO();
            BackGround = graphModel.BackGround.ToDTO();
            Pane = graphModel.Pane.ToDTO();

            LegendLabel = graphModel.LegendLabel.ToDTO();

            // The L-prefixed axis, title and scale parts are the legend's own set, kept apart from
            // the main AxisX, AxisY and ScaleY.
            LAxisX = graphModel.LAxisX.ToDTO();
            LAxisY = graphModel.LAxisY.ToDTO();
            LAxisTitleY = graphModel.LAxisTitleY.ToDTO();
            LScaleY = graphModel.LScaleY.ToDTO();

            AllSampleVisible = graphModel.AllSampleVisible;
            ToleranceVisible = graphModel.ToleranceVisible;
            MasterToleranceVisible = graphModel.MasterToleranceVisible;
            // Keys and Values are read separately and stored as two lists, so the pairing depends
            // on both enumerating in matching order. For example, three groups give two lists of
            // three, where key[1] goes with value[1].
            GroupSettingItemsKey = new List<IGroupTraitDTO>(graphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // Copying into a new List means later changes to the model's GroupSetting do not
            // change what this DTO holds.
            GroupSettingItemsValue = new List<bool>(graphModel.GroupSetting.Values);

            // Wrapping the lazy Select in a new List runs every ToDTO call right here, so the DTO
            // keeps a snapshot of the list at construction time.
            ObservationConditionList = new List<IMultiObservationConditionItemDTO>(
                graphModel.ObservationConditionList.Select(item => item.ToDTO()));

            // This works like the observation condition list above: the conversions run now, and
            // the result has one entry per model entry in the same order.
            ObservationConditionStyleInfoList = new List<IObservationConditionStyleInfoDTO>(
                graphModel.ObservationConditionStyleInfoList.Select(item => item.ToDTO()));

            SampleDataNoVisible = graphModel.SampleDataNoVisible;
            GridVisible = graphModel.GridVisible;
            GridColor = graphModel.GridColor;
            SubScaleABVisible = graphModel.SubScaleABVisible;
            SubScaleLVisible = graphModel.SubScaleLVisible;

            // PlotType is written as an enum name. On read, the converter is set up with DeltaLAB
            // as its default value.
            PlotType = graphModel.PlotType;
            // This constructor does not chain to the parameterless one, so it must set the version
            // itself.
            _version = 4;
        }

        /// <summary>
        /// GCBのDTO
        /// </summary>
        /// <param name="centerPointData">変換対象の外側軸目盛り</param>
        /// <returns>外側軸目盛りのDTO</returns>
        private IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointDataToDTO(HtAutoOrManual<GraphCenterData> centerPointData)
        {
            // Wraps the auto flag with converted copies of both the manual and the automatic
            // center values. For example, when Auto is true and both values are set, the DTO
            // stores true plus two GraphCenterData DTOs, and a reader chooses between them by the
            // flag.
            return new HtAutoOrManualDTO_V1<IGraphCenterDataDTO>(centerPointData.Auto, centerPointData.ManualValue.ToDTO(), centerPointData.AutoValue.ToDTO());
        }

        /// <summary>
		/// グラフの種類に応じたキャンバス要素コード
		/// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType
        {
            get => _itemType;
            set => _itemType = value;
        }

        /// <summary>
        /// The converter writes the enum as a string. A string that does not match a member falls
        /// back to CanvasObjectType.Graph instead of failing.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType
        {
            // Only the converting constructor can set this value, because the backing field is
            // readonly and no setter exists.
            get => _objectType;
        }

        /// <summary>
        /// Zオーダー
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get => _zOrder;
            set => _zOrder = value;
        }

        /// <summary>
        /// キャンバス要素の表示位置のX座標（キャンバスの左上を原点とした位置）(pixel)
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get => _positionX_Px;
            set => _positionX_Px = value;
        }

        /// <summary>
        /// キャンバス要素の表示位置のY座標（キャンバスの左上を原点とした位置）(pixel)
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get => _positionY_Px;
            set => _positionY_Px = value;
        }

        /// <summary>
        /// キャンバス内でのキャンバス要素の縦の距離(pixel)
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get => _height_Px;
            set => _height_Px = value;
        }

        /// <summary>
        /// キャンバス内でのキャンバス要素の横の距離(pixel)
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get => _width_Px;
            set => _width_Px = value;
        }

        /// <summary>
        /// 横軸の軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get => _axisX;
            set => _axisX = value;
        }

        /// <summary>
        /// 横軸の軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => _axisTitleX;
            set => _axisTitleX = value;
        }

        /// <summary>
        /// 横軸の軸の目盛り
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get => _scaleX;
            set => _scaleX = value;
        }

        /// <summary>
        /// 縦軸の軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get => _axisY;
            set => _axisY = value;
        }

        /// <summary>
        /// 縦軸の軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get => _axisTitleY;
            set => _axisTitleY = value;
        }

        /// <summary>
        /// 縦軸の軸の目盛り
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get => _scaleY;
            set => _scaleY = value;
        }

        /// <summary>
        /// 横軸の2次軸
        /// </summary>
        [JsonProperty("AxisX2")]
        public IHtAxisDTO AxisX2
        {
            get => _axisX2;
            set => _axisX2 = value;
        }

        /// <summary>
        /// 縦軸の2次軸
        /// </summary>
        [JsonProperty("AxisY2")]
        public IHtAxisDTO AxisY2
        {
            get => _axisY2;
            set => _axisY2 = value;
        }

        /// <summary>
        /// 外側軸目盛り強調
        /// </summary>
        [JsonProperty("CenterPointData")]
        public IHtAutoOrManualDTO<IGraphCenterDataDTO> CenterPointData
        {
            get => _centerPointData;
            set => _centerPointData = value;
        }

        /// <summary>
        /// グラフの横幅の倍数
        /// </summary>
        [JsonProperty("MaxWidthData")]
        public IHtAutoOrManualDTO<double> MaxWidthData
        {
            get => _maxWidthData;
            set => _maxWidthData = value;
        }

        /// <summary>
        /// グラフのタイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get => _title;
            set => _title = value;
        }

        /// <summary>
        /// 背景
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }

        /// <summary>
        /// 枠
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get => _pane;
            set => _pane = value;
        }

        /// <summary>
        /// 凡例ラベル
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get => _legendLabel;
            set => _legendLabel = value;
        }

        /// <summary>
        /// 横軸の軸(凡例)
        /// </summary>
        [JsonProperty("LAxisX")]
        public IHtAxisDTO LAxisX
        {
            get => _lAxisX;
            set => _lAxisX = value;
        }

        /// <summary>
        /// 縦軸の軸(凡例)
        /// </summary>
        [JsonProperty("LAxisY")]
        public IHtAxisDTO LAxisY
        {
            get => _lAxisY;
            set => _lAxisY = value;
        }

        /// <summary>
        /// 縦軸の軸タイトル
        /// </summary>
        [JsonProperty("LAxisTitleY")]
        public IHtAxisTitleDTO LAxisTitleY
        {
            get => _lAxisTitleY;
            set => _lAxisTitleY = value;
        }

        /// <summary>
        /// 縦軸の軸の目盛り(凡例)
        /// </summary>
        [JsonProperty("LScaleY")]
        public IHtScaleDTO LScaleY
        {
            get => _lScaleY;
            set => _lScaleY = value;
        }

        /// <summary>
        /// 全サンプル表示
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get => _allSampleVisible;
            set => _allSampleVisible = value;
        }

        /// <summary>
        /// 標準品の範囲表示
        /// </summary>
        [JsonProperty("ToleranceVisible")]
        public bool ToleranceVisible
        {
            get => _toleranceVisible;
            set => _toleranceVisible = value;
        }

        /// <summary>
        /// マスター品の範囲表示
        /// </summary>
        [JsonProperty("MasterToleranceVisible")]
        public bool MasterToleranceVisible
        {
            get => _masterToleranceVisible;
            set => _masterToleranceVisible = value;
        }

        /// <summary>
        /// サンプルデータ番号表示
        /// </summary>
        [JsonProperty("SampleDataNoVisible")]
        public bool SampleDataNoVisible
        {
            get => _sampleDataNoVisible;
            set => _sampleDataNoVisible = value;
        }

        /// <summary>
        /// キー
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public IList<IGroupTraitDTO> GroupSettingItemsKey
        {
            // This list must stay in step with GroupSettingItemsValue: both setters replace a list
            // wholesale, so setting one without the other breaks the index pairing.
            get => _groupSettingItemsKey;
            set => _groupSettingItemsKey = value;
        }

        /// <summary>
        /// 値
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public IList<bool> GroupSettingItemsValue
        {
            // Each flag belongs to the key at the same index in GroupSettingItemsKey.
            get => _groupSettingItemsValue;
            set => _groupSettingItemsValue = value;
        }

        /// <summary>
        /// 観測条件リスト
        /// </summary>
        [JsonProperty("ObservationConditionList")]
        public IList<IMultiObservationConditionItemDTO> ObservationConditionList
        {
            get => _observationConditionList;
            // The setter is private, but Json.NET still uses it on read because of the
            // JsonProperty attribute. Outside code can only change the list's contents, not
            // replace the list.
            private set => _observationConditionList = value;
        }

        /// <summary>
        /// 観測条件、スタイル情報リスト
        /// </summary>
        [JsonProperty("ObservationConditionStyleInfoList")]
        public IList<IObservationConditionStyleInfoDTO> ObservationConditionStyleInfoList
        {
            get => _observationConditionStyleInfoList;
            // As with ObservationConditionList, the private setter is reached by Json.NET through
            // the JsonProperty attribute and by the converting constructor.
            private set => _observationConditionStyleInfoList = value;
        }

        /// <summary>
        /// 格子表示
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get => _gridVisible;
            set => _gridVisible = value;
        }

        /// <summary>
        /// グリッドの色を保持
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get => _gridColor;
            set => _gridColor = value;
        }

        /// <summary>
        /// 表示スケール（ab面）
        /// </summary>
        [JsonProperty("SubScaleABVisible")]
        public bool SubScaleABVisible
        {
            get => _subScaleABVisible;
            set => _subScaleABVisible = value;
        }

        /// <summary>
        /// 表示スケール（L）
        /// </summary>
        [JsonProperty("SubScaleLVisible")]
        public bool SubScaleLVisible
        {
            get => _subScaleLVisible;
            set => _subScaleLVisible = value;
        }

        /// <summary>
        /// This property records which plot variant the graph draws and is serialized by enum name.
        /// A missing or unknown name is handed to the converter with DeltaLAB as its default value.
        /// </summary>
        [JsonProperty("PlotType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB)]
        public DeltaHunterLabGraphModel.PlotTypeEnum PlotType
        {
            get => _plotType;
            set => _plotType = value;
        }

        /// <summary>
        /// シリアライザのバージョン情報
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
    }
}
