/*
 * Keeps the settings and computed drawing data of a canvas graph that plots x and y chromaticity
 * values for each active observation condition, with an optional second chart of Y values. A model
 * comes either from the constructor, which fills every setting through InitializePropertyData, or
 * from FromDTO, which dispatches on the DTO version and overwrites those defaults in place. ToDTO
 * and ToICanvasItemModelDTO both write version 4. Each data-driven UpdateData overload clears
 * every series list, refills it from a data tree or from signal colour parameters, rescales both
 * charts, rebuilds legend data and raises CallUpdateGraph. Several setters have side effects:
 * ObservationConditionList rebuilds ObservationListItems, GroupSetting rebuilds GroupList,
 * PlotType sets YChartVisible, and the grid and sub-scale flags write into axis scale objects that
 * must already exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    ///     キャンバスアイテムのXYグラフモデル
    /// </summary>
    public class XyGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemGroupSettings, ICanvasItemMultiObservationConditionSettings, IListItemUserCanvasItem, ICanvasItemListItemCollection
    {
        #region プロパティ

        /// <summary>
        ///     XYグラフモデルのアイテム種別を表すCanvasItemCode
        /// </summary>
        public CanvasItemCode ItemType
        {
            // The backing field is readonly and initialized to CanvasItemCode.Xy, so the value
            // cannot change after construction.
            get { return _itemType; }
        }

        /// <summary>
        ///     XYグラフモデルのキャンバスアイテムの種別を表すCanvasObjectType
        /// </summary>
        public CanvasObjectType ObjectType
        {
            // Readonly as well, initialized to CanvasObjectType.Graph.
            get { return _objectType; }
        }

        /// <summary>
        ///     Z軸基準位置
        /// </summary>
        /// <remarks>
        ///     XYグラフ同士ではZオーダーでソートしてキャンバスに描画する。
        ///     不透明なアイテムは背面に描画されるように0以下の値が設定されいる。
        /// </remarks>
        public int ZOrder
        {
            // Stored without any check, so zero and negative values are accepted, as the remarks
            // expect for opaque items. FromDTO restores it through SetCanvasItemInfoProperties.
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        /// <summary>
        ///     X軸方向の基準位置 (epx)
        /// </summary>

        public double PositionX_Px
        {
            // The position and size setters store values unchecked. They start at 0, and a DTO
            // restores all five values together through SetCanvasItemInfoProperties.
            get { return _actualPositionX_Px; }
            set { _actualPositionX_Px = value; }
        }

        /// <summary>
        ///     Y軸方向の基準位置 (epx)
        /// </summary>

        public double PositionY_Px
        {
            get { return _actualPositionY_Px; }
            set { _actualPositionY_Px = value; }
        }

        /// <summary>
        ///     高さの最小値(epx)
        /// </summary>
        public double MinHeight_Px
        {
            // Returns a readonly copy of MinHeight, which is 240 epx. Static fields are
            // initialized before any instance field, so MinHeight being declared later in the file
            // does not leave this value at 0.
            get { return _minHeight_Px; }
        }

        /// <summary>
        ///     幅の最小値(epx)
        /// </summary>
        public double MinWidth_Px
        {
            // Returns 440 epx from MinWidth, which relies on the same initialization order.
            get { return _minWidth_Px; }
        }

        /// <summary>
        ///     高さ(epx)
        /// </summary>
        public double Height_Px
        {
            get { return _actualHeight_Px; }
            set { _actualHeight_Px = value; }
        }

        /// <summary>
        ///     幅(epx)
        /// </summary>
        public double Width_Px
        {
            get { return _actualWidth_Px; }
            set { _actualWidth_Px = value; }
        }

        /// <summary>
        ///     イベント通知メソッド
        /// </summary>
        public event EventHandler CallUpdateGraph = (sender, e) => { };

        /// <summary>
        ///     グラフの軸情報を持つリスト
        /// </summary>
        public List<HtPointSeries> PointSeries
        {
            // The list instance is created once in the constructor and the field is readonly, so a
            // view that holds it sees each refill. ClearAllLineSeries empties it, then
            // CreateGraphData appends the unselected, target and sample series for each plotted
            // observation condition.
            get { return _pointSeries; }
        }

        /// <summary>
        ///     Y-xyグラフを持つのリスト
        /// </summary>
        public List<HtPointSeries> YChartPointSeries
        {
            // Also a single readonly instance. CreateYChartGraphData fills it only while
            // YChartVisible is true; otherwise it stays empty after each clear.
            get { return _yPointSeries; }
        }

        /// <summary>
        ///     色域線を持つリスト
        /// </summary>
        public List<HtLineSeries> DomiWaveLineSeries
        {
            // Unlike PointSeries, this list is replaced by a new instance in
            // CreateDomiWaveGraphData rather than filled. A reference taken before an update can
            // therefore point at the previous list, which ClearAllLineSeries has already emptied.
            get { return _domiWaveLineSeries; }
            private set { _domiWaveLineSeries = value; }
        }

        /// <summary>
        ///     SCI色域線を持つリスト
        /// </summary>
        public List<List<HtLineSeries>> SCIDomiPointLineSeries
        {
            // The outer list holds SCINUM (8) inner lists, one per slot index returned by
            // GetSignalColorIndexNumber. CreateTolerancePointToPointLineData adds straight
            // segments to the inner lists, and an empty inner list is replaced by a new one.
            get { return _sciDomiPointLineSeries; }
            private set { _sciDomiPointLineSeries = value; }
        }

        /// <summary>
        ///     SCI色域点線を持つリスト
        /// </summary>
        public List<List<HtLineSeries>> SCIDomiWaveLineSeries
        {
            // Uses the same eight-slot layout as SCIDomiPointLineSeries.
            // CreateToleranceDomiWaveGraphData appends curved boundary segments to the slot chosen
            // by sciIndex.
            get { return _sciDomiWaveLineSeries; }
            private set { _sciDomiWaveLineSeries = value; }
        }

        /// <summary>
        ///     色域ラベル知らせポイントを持つリスト
        /// </summary>
        public List<HtPointSeries> DomiWaveLabelPointSeries
        {
            // Replaced by the output of CreateLabelPointData when the colour space template is
            // drawn. It then holds one labelled point per entry of DomiWaveData.GetLabelDataArray.
            get { return _domiWaveLabelLinePoinSeries; }
            private set { _domiWaveLabelLinePoinSeries = value; }
        }

        /// <summary>
        ///     黒体軌跡線を持つリスト
        /// </summary>
        public List<HtLineSeries> BlackBodyLocusLineSeries
        {
            // Replaced together with DomiWaveLineSeries. It holds a single open line built from
            // BlackBodyLocusData for the observer of the first condition.
            get { return _blackBodyLocusLineSeries; }
            private set { _blackBodyLocusLineSeries = value; }
        }

        /// <summary>
        ///     色域ラベル線を持つリスト
        /// </summary>
        public List<HtPoint> DomiWaveBoundData
        {
            // Holds the bare points of the full boundary from DomiWaveData.GetBoundDataArray.
            // CreateDomiWaveGraphData and CreateToleranceDomiWaveGraphData both overwrite it, so
            // after an update it holds the boundary for the last observer either of them used.
            get { return _domiWaveBoundData; }
            private set { _domiWaveBoundData = value; }
        }

        /// <summary>
        ///     グラフの凡例表示データを持つリスト
        /// </summary>
        public List<HtLegendData> LegendDataList
        {
            // CreateLegendData fills this from PointSeries alone, so the Y chart series add no
            // legend entries.
            get { return _legendDataList; }
        }

        /// <summary>
        ///     グループリストを持つリスト
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            // The list of keys whose GroupSetting value is true. The GroupSetting setter
            // recomputes it, and ExtractNodeData receives it whenever points are extracted for
            // either chart.
            get { return _groupList; }
            private set { _groupList = value; }
        }

        /// <summary>
        ///     Y-xyグラフ表示するかどうか
        /// </summary>
        public bool YChartVisible { get; set; }

        /// <summary>
        ///     リストアイテムのコレクション
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            // Builds a fresh list on every read, with three items per active condition in the
            // order x, Y, y. Inactive conditions are skipped because ObservationListItem leaves
            // their list items null. Example: conditions [active, inactive, active] give six
            // items.
            get {
                var result = new List<IListItem>();
                foreach (var item in ObservationListItems)
                {
                    if (item.ObservationCondition.IsObservationCondition)
                    {
                        result.Add(item.ListItem_x);
                        result.Add(item.ListItem_Y);
                        result.Add(item.ListItem_y);
                    }
                }

                return result;
            }
        }

        /// <summary>
        ///     表色系リストアイテムコレクション
        /// </summary>
        public ListItemCollection ListItemCollection
        {
            // May be null. GetSignalColorList then returns an empty list, and no SCI outlines are
            // drawn.
            get { return _listItemCollection; }
            set { _listItemCollection = value; }
        }

        /// <summary>
        ///     観察条件を持つリスト
        /// </summary>
        public IList<ObservationListItem> ObservationListItems
        {
            // The ObservationConditionList setter rebuilds this with one entry per condition, in
            // the same order. Index i here, the observation condition number and the index into
            // ObservationConditionStyleInfoList therefore all refer to the same condition.
            get { return _observationListItems; }
            private set { _observationListItems = value; }
        }

        /// <summary>
        ///     観察条件スタイルを持つリスト
        /// </summary>
        public IList<ObservationConditionStyleInfo> ObservationConditionStyleInfoList
        {
            // GetObservationConditionStyleInfo indexes this list by observation condition number.
            // Only InitializeMarkerStyleInfo and FromDTO set it; the ObservationConditionList
            // setter does not, so those callers must keep its length in step with the conditions.
            get { return _observationConditionStyleInfoList; }
            private set { _observationConditionStyleInfoList = value; }
        }

        /// <summary>
        ///     HtAxisにてAxisXを保持
        /// </summary>
        public HtAxis AxisX
        {
            get { return _axisX; }
            private set { _axisX = value; }
        }

        /// <summary>
        ///     HtAxisTitleにてAxisTitleXを保持
        /// </summary>
        public HtAxisTitle AxisTitleX
        {
            get { return _axisTitleX; }
            private set { _axisTitleX = value; }
        }

        /// <summary>
        ///     HtScaleにてScaleXを保持
        /// </summary>
        public HtScale ScaleX
        {
            get { return _scaleX; }
            private set { _scaleX = value; }
        }

        /// <summary>
        ///     HtAxisにてAxisYを保持
        /// </summary>
        public HtAxis AxisY
        {
            get { return _axisY; }
            private set { _axisY = value; }
        }

        /// <summary>
        ///     HtAxisTitleにてAxisTitleYを保持
        /// </summary>
        public HtAxisTitle AxisTitleY
        {
            get { return _axisTitleY; }
            private set { _axisTitleY = value; }
        }

        /// <summary>
        ///     HtScaleにてScaleYを保持
        /// </summary>
        public HtScale ScaleY
        {
            get { return _scaleY; }
            private set { _scaleY = value; }
        }

        /// <summary>
        ///     HtAutoManualMaxincude色域領域を保持)
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData
        {
            // Passed with CenterPointData to GraphScaling.CalculateAutoScalingXyGraphxyChart on
            // every update. It defaults to manual mode with 0.5 as both the auto and the manual
            // value.
            get { return _maxWidthData; }
            private set { _maxWidthData = value; }
        }

        /// <summary>
        ///     HtAutoOrManual中心位置を保持
        /// </summary>
        public HtAutoOrManual<GraphCenterData> CenterPointData
        {
            // When loading from a DTO, CenterPointDataFromDTO rebuilds it and converts both the
            // manual and the auto value.
            get { return _centerPointData; }
            private set { _centerPointData = value; }
        }

        /// <summary>
        ///     HtGrphTitleにてTitleを保持
        /// </summary>
        public HtGraphTitle Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        /// <summary>
        ///     HtBackGroundにてBackGroundを保持
        /// </summary>
        public HtBackGround BackGround
        {
            get { return _backGround; }
            private set { _backGround = value; }
        }

        /// <summary>
        ///     HtPaneにてPaneを保持
        /// </summary>
        public HtPane Pane
        {
            get { return _pane; }
            private set { _pane = value; }
        }

        /// <summary>
        ///     HtLegendLabelでLegendLabelを保持
        /// </summary>
        public HtLegendLabel LegendLabel
        {
            // Its Label.Visible flag is passed to CreatePointSeries for the target and sample
            // series of the x-y chart.
            get { return _legend; }
            private set { _legend = value; }
        }

        /// <summary>
        ///     HtAxisにてY-xyグラフのAxisXを保持
        /// </summary>
        public HtAxis LAxisX
        {
            // InitializeLAxisXData gives it a fixed manual range of -1 to 1 with the scale hidden.
            // AutoYChartScaling does not change it.
            get { return _lAxisX; }
            private set { _lAxisX = value; }
        }

        /// <summary>
        ///     HtAxisにてY-xyグラフのAxisYを保持
        /// </summary>
        public HtAxis LAxisY
        {
            get { return _lAxisY; }
            private set { _lAxisY = value; }
        }

        /// <summary>
        ///     HtAxisTitleにてY-xyグラフのAxisTitleYを保持
        /// </summary>
        public HtAxisTitle LAxisTitleY
        {
            get { return _lAxisTitleY; }
            private set { _lAxisTitleY = value; }
        }

        /// <summary>
        ///     HtScaleにてY-xyグラフのScaleYを保持
        /// </summary>
        public HtScale LScaleY
        {
            get { return _lScaleY; }
            private set { _lScaleY = value; }
        }

        /// <summary>
        ///     HtDataLabelでDataLabelを保持
        /// </summary>
        public HtDataLabel DataLabel
        {
            get { return _dataLabel; }
            private set { _dataLabel = value; }
        }

        /// <summary>
        ///     合格グループの全測定データ表示切替えを保持
        /// </summary>
        public bool AllSampleVisible
        {
            // Passed to ExtractNodeData for both charts. A change takes effect only at the next
            // UpdateData.
            get { return _allSampleVisible; }
            set { _allSampleVisible = value; }
        }

        /// <summary>
        ///     色域テンプレートの表示可否を保持
        /// </summary>
        public bool ColorSpaceTemplateVisible
        {
            // CreateDomiWaveGraphData reads this flag. When it is false, the boundary, label and
            // black-body lists stay empty after the clear that starts each rebuild.
            get { return _colorSpaceTemplateVisible; }
            set { _colorSpaceTemplateVisible = value; }
        }

        /// <summary>
        ///     測定点欠損の表示可否を保持
        /// </summary>
        public bool SampleDataNoVisible
        {
            // Defaults to false and is restored only by the version 4 reader; models read from
            // earlier versions keep the default.
            get { return _sampleDataNoVisible; }
            set { _sampleDataNoVisible = value; }
        }

        /// <summary>
        ///     グリッドの表示可否を保持
        /// </summary>
        public bool GridVisible
        {
            get { return _gridVisible; }
            set
            {
                // The field is stored before SetGridVisible runs, so a later SetSubScaleAB, which
                // reads GridVisible, combines with the new value. Example: GridVisible false
                // followed by SubScaleABVisible true shows the sub tick marks but keeps the sub
                // grids hidden.
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        /// <summary>
        ///     グリッドの色を保持
        /// </summary>
        public Color GridColor
        {
            get { return _gridColor; }
            set
            {
                // Applies one colour to the main and sub grids of both x-y axes. The Y chart scale
                // is not coloured here.
                _gridColor = value;
                SetGridColor(value);
            }
        }

        /// <summary>
        ///     メモリ(サブ)表示の可否を保持
        /// </summary>
        public bool SubScaleABVisible
        {
            get { return _subScaleABVisible; }
            set
            {
                // Stored first because SetGridVisible reads SubScaleABVisible. Sub grids show only
                // when this flag and GridVisible are both true; the tick marks follow this flag
                // alone.
                _subScaleABVisible = value;
                SetSubScaleAB(value);
            }
        }

        /// <summary>
        ///     メモリ(サブ)表示の可否を保持
        /// </summary>
        public bool SubScaleLVisible
        {
            get { return _subScaleLVisible; }
            set
            {
                // Affects only the sub tick marks of LScaleY. InitializeLAxisYData switches its
                // grids off, and no grid setter writes them.
                _subScaleLVisible = value;
                SetSubScaleL(value);
            }
        }

        /// <summary>
        ///     プロット表示の種類を保持
        /// </summary>
        public PlotTypeEnum PlotType
        {
            get { return _plotType; }
            set
            {
                // UpdatePlotType maps Plot_Y_xy to YChartVisible true and Plot_xy to false. The Y
                // chart data is rebuilt only at the next UpdateData.
                _plotType = value;
                UpdatePlotType(value);
            }
        }

        /// <summary>
        ///     グループの種類を保持
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return _groupSetting; }
            set
            {
                // Assigning recomputes GroupList from the entries set to true. A null dictionary
                // makes the LINQ Where call throw ArgumentNullException.
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        ///     観察条件を保持
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditionList
        {
            get { return _observationConditionList; }
            set
            {
                // Rebuilds ObservationListItems, which creates list items only for active
                // conditions. A null list throws NullReferenceException in the foreach of
                // SetObservationListItems.
                _observationConditionList = value;
                SetObservationListItems(_observationConditionList);
            }
        }

        /// <summary>
        ///     色域線のスタイルを保持
        /// </summary>
        public LineSeriesStyleInfo DomiWaveLineSeriesStyleInfo
        {
            // InitializeMarkerStyleInfo writes these style fields directly. The setters only store
            // the value, so a new style appears only after the next series rebuild.
            get { return _domiWaveLineSeriesStyleInfo; }
            set { _domiWaveLineSeriesStyleInfo = value; }
        }

        /// <summary>
        ///     色域公差線のスタイルを保持
        /// </summary>
        public LineSeriesStyleInfo ToleranceDomiWaveLineSeriesStyleInfo
        {
            get { return _toleranceDomiWaveLineSeriesStyleInfo; }
            set { _toleranceDomiWaveLineSeriesStyleInfo = value; }
        }

        /// <summary>
        ///     黒体軌跡線のスタイルを保持
        /// </summary>
        public LineSeriesStyleInfo BlackBodyLocusLineSeriesStyleInfo
        {
            get { return _blackBodyLocusLineSeriesStyleInfo; }
            set { _blackBodyLocusLineSeriesStyleInfo = value; }
        }

        /// <summary>
        ///     色域ラベルポイントを保持
        /// </summary>
        public MarkerSeriesStyleInfo DomiWaveLabelPoinSeriesStyleInfo
        {
            get { return _domiWaveLabelPoinSeriesStyleInfo; }
            set { _domiWaveLabelPoinSeriesStyleInfo = value; }
        }

        #endregion

        #region プロパティフィールド

        #region XYグラフプロット情報プロパティフィールド

        /// <summary>
        /// These are backing fields for properties whose setters also update the scales, GroupList,
        /// ObservationListItems or YChartVisible. Assign through the properties; writing a field
        /// directly leaves those derived values out of step.
        /// </summary>
        private bool _gridVisible;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;
        private Color _gridColor;
        private PlotTypeEnum _plotType;
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        private IReadOnlyList<MultiObservationConditionItem> _observationConditionList;
        private LineSeriesStyleInfo _domiWaveLineSeriesStyleInfo;
        private LineSeriesStyleInfo _toleranceDomiWaveLineSeriesStyleInfo;
        private LineSeriesStyleInfo _blackBodyLocusLineSeriesStyleInfo;
        private MarkerSeriesStyleInfo _domiWaveLabelPoinSeriesStyleInfo;

        #endregion

        #endregion

        #region 列挙型宣言

        /// <summary>
        ///     プロット表示種類を定義
        /// </summary>
        public enum PlotTypeEnum
        {
            /// <summary>
            ///     Y-y
            /// </summary>
            Plot_Y_xy,

            /// <summary>
            ///     x-y
            /// </summary>
            Plot_xy,
        }

        #endregion

        #region フィールド

        /// <summary>
        /// The upper bound passed to CalculateNumOfPoints. It is also used directly as the limit
        /// for the target series in both charts.
        /// </summary>
        private static readonly int MAX_PLOT = 500;
        /// <summary>
        /// The default title text. InitializeTitleData passes it through TheGlobalization.Default.T
        /// before storing it.
        /// </summary>
        private static readonly string GraphTitle = "XY Graph";

        // キャンバスアイテム種別, オブジェクト種別
        private readonly CanvasItemCode _itemType = CanvasItemCode.Xy;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

        // 共通情報フィールド
        private int _zOrder = 0;
        /// <summary>
        /// Position and size start at 0 until a setter or SetCanvasItemInfoProperties assigns them.
        /// </summary>
        private double _actualPositionX_Px = 0d;
        private double _actualPositionY_Px = 0d;
        private readonly double _minHeight_Px = MinHeight;
        private readonly double _minWidth_Px = MinWidth;
        private double _actualHeight_Px = 0d;
        private double _actualWidth_Px = 0d;

        // XYグラフプロットデータフィールド
        private readonly List<HtPointSeries> _pointSeries;
        /// <summary>
        /// Readonly like _pointSeries, so clearing and refilling keeps the same instance. Most of
        /// the series fields below are reassigned during updates instead.
        /// </summary>
        private readonly List<HtPointSeries> _yPointSeries;
        private List<HtLineSeries> _domiWaveLineSeries;
        private List<List<HtLineSeries>> _sciDomiWaveLineSeries;
        private List<List<HtLineSeries>> _sciDomiPointLineSeries;
        private List<HtPointSeries> _domiWaveLabelLinePoinSeries;
        private List<HtLineSeries> _blackBodyLocusLineSeries;
        private List<HtPoint> _domiWaveBoundData;
        private readonly List<HtLegendData> _legendDataList;

        // XYグラフプロット情報フィールド
        private IList<GroupTrait> _groupList;

        // 表色系リスト
        private ListItemCollection _listItemCollection;

        private IList<ObservationListItem> _observationListItems;
        private IList<ObservationConditionStyleInfo> _observationConditionStyleInfoList;

        // 軸情報
        private HtAxis _axisX;
        /// <summary>
        /// Each axis, scale, title, background and pane object is created once in the Initialize
        /// methods. FromDTO copies into these objects with CopyFrom, so references to them taken
        /// before loading stay valid.
        /// </summary>
        private HtAxisTitle _axisTitleX;
        private HtScale _scaleX;
        private HtAxis _axisY;
        private HtAxisTitle _axisTitleY;
        private HtScale _scaleY;
        private HtAutoOrManual<double> _maxWidthData;
        private HtAutoOrManual<GraphCenterData> _centerPointData;

        // タイトル, 背景, 領域情報
        private HtGraphTitle _title;
        private HtBackGround _backGround;
        private HtPane _pane;

        // 凡例情報
        private HtLegendLabel _legend;

        // Y-xyグラフ用軸情報
        private HtAxis _lAxisX;
        private HtAxis _lAxisY;
        private HtAxisTitle _lAxisTitleY;
        private HtScale _lScaleY;

        // データラベル
        private HtDataLabel _dataLabel;

        //表示切り替え
        private bool _allSampleVisible;
        private bool _colorSpaceTemplateVisible;
        private bool _sampleDataNoVisible;

        #endregion

        #region	定数宣言

        private static readonly int MinHeight = 240; // (epx)
        private static readonly int MinWidth = 440;  // (epx)
        /// <summary>
        /// The line width for the boundary, tolerance and black-body lines. The next two constants
        /// are the label marker size and the label font size in points used by
        /// CreateLabelPointData.
        /// </summary>
        private static readonly int DomiWaveLineSize = 1;
        private static readonly int DomiWaveLabelMarkerSize = 3;
        private static readonly double DomiWaveLabelSize = 7;
        /// <summary>
        /// The number of SCI slots. It equals the eight cases of GetSignalColorIndexNumber, whose
        /// indices 0 to 7 address the slots.
        /// </summary>
        private static readonly int SCINUM = 8;

        #endregion

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public XyGraphModel()
        {
            // Every list is allocated before InitializePropertyData, so ClearAllLineSeries and the
            // update methods can run on a fresh model without null checks.
            _pointSeries = new List<HtPointSeries>();
            _yPointSeries = new List<HtPointSeries>();

            DomiWaveLineSeries = new List<HtLineSeries>();

            SCIDomiWaveLineSeries = new List<List<HtLineSeries>>(SCINUM);
            SCIDomiPointLineSeries = new List<List<HtLineSeries>>(SCINUM);

            // The capacity argument creates no elements. This loop adds the eight empty inner
            // lists that indexing by sciIndex requires.
            for (int i = 0; i < SCINUM; i++)
            {
                SCIDomiWaveLineSeries.Add(new List<HtLineSeries>());
                SCIDomiPointLineSeries.Add(new List<HtLineSeries>());
            }

            DomiWaveLabelPointSeries = new List<HtPointSeries>();
            BlackBodyLocusLineSeries = new List<HtLineSeries>();
            DomiWaveBoundData = new List<HtPoint>();
            _legendDataList = new List<HtLegendData>();

            // Runs last and assigns all settings through the properties. That also derives
            // GroupList and ObservationListItems and pushes the grid flags into the scales.
            InitializePropertyData();
        }

        /// <summary>
        ///     SDK専用DTOモデルからXyGraphModelを作成する。
        /// </summary>
        /// <returns>XYグラフモデル</returns>
        public static XyGraphModel FromDTO(IXyGraphModelDTO dto)
        {
            // A null DTO is reported as invalid read data rather than as ArgumentNullException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.InvalidNullDTO, "");
            }

            // Each version has its own reader because the DTO layouts differ. Any version other
            // than 1 to 4 throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                case 3:
                    return FromDTO_V3(dto);
                case 4:
                    return FromDTO_V4(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads version 1. In this layout the observation conditions fill three fixed slots, and a
        /// single set of marker styles is stored for all of them.
        /// </summary>
        private static XyGraphModel FromDTO_V1(IXyGraphModelDTO dto)
        {
            // The as cast yields null when Version says 1 but the object is another DTO type. That
            // mismatch is thrown as invalid read data.
            XyGraphModelDTO_V1 actualDto = dto as XyGraphModelDTO_V1;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.InvalidCastDTO, "");
            }

            // メンバー
            XyGraphModel result = new XyGraphModel();
            // The new model already holds defaults. From here on, values are copied into the
            // existing objects with CopyFrom instead of replacing them.
            result.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px,
                actualDto.Height_Px, actualDto.Width_Px);
            result.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            result.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            result.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            result.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            result.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            result.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            result.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            // The visibility flags use plain setters. SampleDataNoVisible is not part of this
            // version and keeps its default of false.
            result.AllSampleVisible = actualDto.AllSampleVisible;
            result.ColorSpaceTemplateVisible = actualDto.ColorSpaceTemplateVisible;

            // グループ設定
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Keys and values come from two parallel lists matched by index. A value list shorter
            // than the key list throws ArgumentOutOfRangeException, and two keys that compare
            // equal make Dictionary.Add throw ArgumentException.
            for (int i = 0; i < actualDto.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSetting.Add(key, actualDto.GroupSettingItemsValue[i]);
            }

            // Assigning through the property derives GroupList immediately.
            result.GroupSetting = groupSetting;

            // 観察条件
            var observationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
            };
            // DTO entries overwrite slots 0, 1 and 2 in order by changing the slot items in place.
            // The loop can only address three entries; a fourth would index past the end of the
            // list.
            for (int i = 0; i < actualDto.ObservationConditionList.Count; i++)
            {
                ObservationConditionItem conditionItem =
                    ObservationConditionItem.FromDTO(actualDto.ObservationConditionList[i]);
                // An illuminant of NONE marks a skipped condition. The condition is flagged
                // inactive and given illuminant C, so every slot carries a usable illuminant while
                // staying out of plotting.
                bool isObservationCondition = conditionItem.Illuminant != IlluminantEnum.NONE;

                // 観察条件スキップ対応
                if (!isObservationCondition)
                {
                    conditionItem.Illuminant = IlluminantEnum.C;
                }

                observationConditionList[i].ObservationConditionItem = conditionItem;
                observationConditionList[i].IsObservationCondition = isObservationCondition;
            }

            result.ObservationConditionList = observationConditionList;

            // スタイル
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Builds one style set per slot, three in all. Each set comes from a fresh call to
            // FromDTO on the same stored keys and values.
            for (int i = 0; i < observationConditionList.Count; i++)
            {
                MarkerSeriesStyleInfoCollection targetStyle =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            actualDto.TargetMarkerStyleInfoKey, actualDto.TargetMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection sampleStyle =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            actualDto.SampleMarkerStyleInfoKey, actualDto.SampleMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection unselectedSampleStyle =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            actualDto.UnselectedSampleMarkerStyleInfoKey,
                            actualDto.UnselectedSampleMarkerStyleInfoValue));

                // Counts only the groups that receive defaults in this loop and selects their
                // default colour. The first group without a stored style therefore gets colour 0,
                // whatever other groups were stored.
                int groupIndex = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // Groups for which IsMultiAngle6AnglesDP is true get no default style in this
                    // loop.
                    if (!group.IsNoTrait &&
                        GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        // 旧方式と違うタイプのグループは追加しない
                        continue;
                    }

                    // A group gets defaults only when the stored target styles contain no
                    // non-NoTrait entry with the same Property. Example: stored styles for A and
                    // B, with AllGroupTrait yielding A, B, C, D, give C colour index 0 and D
                    // colour index 1. NoTrait groups get no defaults in this loop.
                    if (!group.IsNoTrait && !targetStyle.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(targetStyle, sampleStyle, unselectedSampleStyle, groupIndex, group);
                        groupIndex++;
                    }
                }

                // The three collections are wrapped per slot so that
                // GetObservationConditionStyleInfo can index them by condition number.
                observationConditionStyleInfoList.Add(
                    new ObservationConditionStyleInfo(targetStyle, sampleStyle, unselectedSampleStyle));
            }

            result.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // These setters run after ScaleX and ScaleY were copied from the DTO. The stored grid
            // flags and grid colour are therefore reapplied over whatever the copied scales
            // contained.
            result.GridVisible = actualDto.GridVisible;
            result.GridColor = actualDto.GridColor;
            result.SubScaleABVisible = actualDto.SubScaleABVisible;
            result.SubScaleLVisible = actualDto.SubScaleLVisible;
            // Sets YChartVisible from the stored plot type.
            result.PlotType = actualDto.PlotType;

            //オーバーライド対象のローカライズ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            // The four label texts are passed through TheGlobalization.Default.T after all
            // CopyFrom calls, so its return value replaces the stored text. Doing this before the
            // copies would be overwritten by them.
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            result.LAxisTitleY.Label.Text = TheGlobalization.Default.T(result.LAxisTitleY.Label.Text);

            return result;
        }

        /// <summary>
        /// Reads version 2. This layout stores any number of observation conditions and one style
        /// set per stored entry.
        /// </summary>
        private static XyGraphModel FromDTO_V2(IXyGraphModelDTO dto)
        {
            XyGraphModelDTO_V2 actualDto = dto as XyGraphModelDTO_V2;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.InvalidCastDTO, "");
            }

            // メンバー
            XyGraphModel result = new XyGraphModel();
            result.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px,
                actualDto.Height_Px, actualDto.Width_Px);
            result.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            result.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            result.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            result.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            result.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            result.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            result.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            result.AllSampleVisible = actualDto.AllSampleVisible;
            result.ColorSpaceTemplateVisible = actualDto.ColorSpaceTemplateVisible;

            // グループ設定
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < actualDto.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSetting.Add(key, actualDto.GroupSettingItemsValue[i]);
            }

            result.GroupSetting = groupSetting;

            // 観察条件
            var observationConditionList = new List<MultiObservationConditionItem>();
            // Each stored condition becomes a new item, so the count follows the DTO rather than
            // three fixed slots. NONE illuminants get the same replacement with C as in version 1.
            foreach (var dtoItem in actualDto.ObservationConditionList)
            {
                ObservationConditionItem conditionItem =
                    ObservationConditionItem.FromDTO(dtoItem);
                bool isObservationCondition = conditionItem.Illuminant != IlluminantEnum.NONE;

                // 観察条件スキップ対応
                if (!isObservationCondition)
                {
                    conditionItem.Illuminant = IlluminantEnum.C;
                }

                var itemList = new MultiObservationConditionItem
                {
                    ObservationConditionItem = conditionItem,
                    IsObservationCondition = isObservationCondition,
                };

                observationConditionList.Add(itemList);
            }

            result.ObservationConditionList = observationConditionList;

            // スタイル
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList =
                new List<ObservationConditionStyleInfo>();
            // Style entries are read independently of the conditions. If fewer styles than
            // conditions are stored, GetObservationConditionStyleInfo asserts for the condition
            // numbers that have no style.
            foreach (var dtoItem in actualDto.ObservationConditionStyleInfoList)
            {
                var styleDto = ObservationConditionStyleInfo.FromDTO(dtoItem);
                int groupIndex = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    if (!group.IsNoTrait &&
                        GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        // 旧方式と違うタイプのグループは追加しない
                        continue;
                    }

                    // Applies the same default-filling rule as the version 1 reader to each stored
                    // style set.
                    if (!group.IsNoTrait && !styleDto.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                            styleDto.UnselectedSampleMarkerStyleInfo, groupIndex, group);
                        groupIndex++;
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                    styleDto.UnselectedSampleMarkerStyleInfo));
            }

            result.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            result.GridVisible = actualDto.GridVisible;
            result.GridColor = actualDto.GridColor;
            result.SubScaleABVisible = actualDto.SubScaleABVisible;
            result.SubScaleLVisible = actualDto.SubScaleLVisible;
            result.PlotType = actualDto.PlotType;

            //オーバーライド対象のローカライズ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            result.LAxisTitleY.Label.Text = TheGlobalization.Default.T(result.LAxisTitleY.Label.Text);

            return result;
        }

        /// <summary>
        /// Reads version 3. Each condition is restored by MultiObservationConditionItem.FromDTO
        /// with its own active flag, so no NONE-to-C replacement happens here.
        /// </summary>
        private static XyGraphModel FromDTO_V3(IXyGraphModelDTO dto)
        {
            XyGraphModelDTO_V3 actualDto = dto as XyGraphModelDTO_V3;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.InvalidCastDTO, "");
            }

            // メンバー
            XyGraphModel result = new XyGraphModel();
            result.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px,
                actualDto.Height_Px, actualDto.Width_Px);
            result.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            result.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            result.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            result.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            result.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            result.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            result.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            result.AllSampleVisible = actualDto.AllSampleVisible;
            result.ColorSpaceTemplateVisible = actualDto.ColorSpaceTemplateVisible;

            // グループ設定
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < actualDto.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSetting.Add(key, actualDto.GroupSettingItemsValue[i]);
            }

            result.GroupSetting = groupSetting;

            // 観察条件
            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var dtoItem in actualDto.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dtoItem));
            }

            result.ObservationConditionList = observationConditionList;

            // スタイル
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList =
                new List<ObservationConditionStyleInfo>();
            foreach (var dtoItem in actualDto.ObservationConditionStyleInfoList)
            {
                var styleDto = ObservationConditionStyleInfo.FromDTO(dtoItem);
                int groupIndex = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    if (!group.IsNoTrait &&
                        GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        // 旧方式と違うタイプのグループは追加しない
                        continue;
                    }

                    if (!group.IsNoTrait && !styleDto.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                            styleDto.UnselectedSampleMarkerStyleInfo, groupIndex, group);
                        groupIndex++;
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                    styleDto.UnselectedSampleMarkerStyleInfo));
            }

            result.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            result.GridVisible = actualDto.GridVisible;
            result.GridColor = actualDto.GridColor;
            result.SubScaleABVisible = actualDto.SubScaleABVisible;
            result.SubScaleLVisible = actualDto.SubScaleLVisible;
            result.PlotType = actualDto.PlotType;

            //オーバーライド対象のローカライズ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            result.LAxisTitleY.Label.Text = TheGlobalization.Default.T(result.LAxisTitleY.Label.Text);

            return result;
        }

        /// <summary>
        /// Reads version 4, the layout that ToDTO writes. It matches version 3 and adds
        /// SampleDataNoVisible.
        /// </summary>
        private static XyGraphModel FromDTO_V4(IXyGraphModelDTO dto)
        {
            XyGraphModelDTO_V4 actualDto = dto as XyGraphModelDTO_V4;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.InvalidCastDTO, "");
            }

            // メンバー
            XyGraphModel result = new XyGraphModel();
            result.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px,
                actualDto.Height_Px, actualDto.Width_Px);
            result.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            result.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            result.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            result.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            result.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            result.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            result.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            result.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            result.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            result.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            result.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            result.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            result.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            result.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            result.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            result.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            result.AllSampleVisible = actualDto.AllSampleVisible;
            result.ColorSpaceTemplateVisible = actualDto.ColorSpaceTemplateVisible;
            result.SampleDataNoVisible = actualDto.SampleDataNoVisible;

            // グループ設定
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < actualDto.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSetting.Add(key, actualDto.GroupSettingItemsValue[i]);
            }

            result.GroupSetting = groupSetting;

            // 観察条件
            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var dtoItem in actualDto.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dtoItem));
            }

            result.ObservationConditionList = observationConditionList;

            // スタイル
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList =
                new List<ObservationConditionStyleInfo>();
            foreach (var dtoItem in actualDto.ObservationConditionStyleInfoList)
            {
                var styleDto = ObservationConditionStyleInfo.FromDTO(dtoItem);
                int groupIndex = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    if (!group.IsNoTrait &&
                        GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        // 旧方式と違うタイプのグループには何もしない
                        continue;
                    }

                    if (!group.IsNoTrait && !styleDto.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                            styleDto.UnselectedSampleMarkerStyleInfo, groupIndex, group);
                        groupIndex++;
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleDto.TargetMarkerStyleInfo, styleDto.SampleMarkerStyleInfo,
                    styleDto.UnselectedSampleMarkerStyleInfo));
            }

            result.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            result.GridVisible = actualDto.GridVisible;
            result.GridColor = actualDto.GridColor;
            result.SubScaleABVisible = actualDto.SubScaleABVisible;
            result.SubScaleLVisible = actualDto.SubScaleLVisible;
            result.PlotType = actualDto.PlotType;

            //オーバーライド対象のローカライズ
            result.Title.Label.Text = TheGlobalization.Default.T(result.Title.Label.Text);
            result.AxisTitleX.Label.Text = TheGlobalization.Default.T(result.AxisTitleX.Label.Text);
            result.AxisTitleY.Label.Text = TheGlobalization.Default.T(result.AxisTitleY.Label.Text);
            result.LAxisTitleY.Label.Text = TheGlobalization.Default.T(result.LAxisTitleY.Label.Text);

            return result;
        }

        /// <summary>
        ///     グループトレイトのスタイルでデフォルトスタイルを登録する
        /// </summary>
        /// <param name="targetMarkerStyleInfo">目標色マーカースタイル</param>
        /// <param name="sampleMarkerStyleInfo">測定色マーカースタイル</param>
        /// <param name="unselectedSampleMarkerStyleInfo">測定色マーカースタイル(非選択)</param>
        /// <param name="groupIndex">グループインデックス</param>
        /// <param name="group">グループトレイト</param>
        private static void SetDefaultSeriesStyleInfo(
            MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            // All three styles get empty legend text. Targets get squares and samples get circles,
            // both sized by entry 2 of MarkerSizeConvertList and coloured from the default tables
            // at groupIndex; unselected samples share one colour. A groupIndex past the end of
            // either colour table throws.
            string legendString = String.Empty;
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Square,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent, true,
                    legendString)));
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent, true,
                    legendString)));
            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, GraphDataUtil.UnselectedSampleColor, Color.Transparent, true,
                    String.Empty)));
        }

        /// <summary>
        /// Reads the wrapper with the DTO element type first. It then converts the manual and the
        /// auto value separately and keeps the Auto flag.
        /// </summary>
        private static HtAutoOrManual<GraphCenterData> CenterPointDataFromDTO(
            IHtAutoOrManualDTO<IGraphCenterDataDTO> actualDTO)
        {
            HtAutoOrManual<IGraphCenterDataDTO> centerPointData = HtAutoOrManual<IGraphCenterDataDTO>.FromDTO(actualDTO);
            return new HtAutoOrManual<GraphCenterData>(centerPointData.Auto,
                GraphCenterData.FromDTO(centerPointData.ManualValue), GraphCenterData.FromDTO(centerPointData.AutoValue));
        }

        /// <summary>
        ///     グループセッティングを取得する。
        /// </summary>
        /// <returns>グループセッティング</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Returns the same dictionary instance that the property holds.
            return GroupSetting;
        }

        /// <summary>
        ///     観察条件を取得する
        /// </summary>
        /// <returns>観察条件</returns>
        public IReadOnlyList<MultiObservationConditionItem> GetObservationCondition()
        {
            return ObservationConditionList;
        }

        /// <summary>
        ///     このキャンバスアイテムのグラフを削除する。
        /// </summary>
        public void ClearGraph()
        {
            // Empties every series, then raises CallUpdateGraph. The event is initialized with an
            // empty handler, so raising it with no subscribers does not throw.
            ClearAllLineSeries();
            CallUpdateGraph(this, EventArgs.Empty);
        }

        /// <summary>
        ///     データを更新する。
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="groupSetting">呼出もとから受け取ったグループ設定</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting,
            SessionInfo sessionInfo)
        {
            // 自ら取得したグループ設定を使用せず呼出もとから受け取ったグループ設定を使用する。
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>(groupSetting.ToDictionary(p => p.Key, p => p.Value));

            // The group setting above was copied into a new dictionary, so later changes to the
            // caller's dictionary do not reach this model. The update then uses the GroupList
            // derived from that copy.
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        ///     データを更新する。
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="groupSetting">呼出もとから受け取ったグループ設定</param>
        /// <param name="judgementSettings">判定条件</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting,
            JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        ///     データを更新する。(ListFunction用)
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="observationCondition">観察条件</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<ObservationConditionItem> observationCondition,
            SessionInfo sessionInfo)
        {
        }

        /// <summary>
        ///     データを更新する。(ListFunction用)
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="observationCondition">観察条件</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition, SessionInfo sessionInfo)
        {
            // Copies the caller's list before assigning it. The assignment also rebuilds
            // ObservationListItems for the update that follows.
            ObservationConditionList = new List<MultiObservationConditionItem>(observationCondition);

            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        ///     データを更新する。
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Clearing first is required because the builders append with AddRange. Without it,
            // points from the previous update would remain.
            ClearAllLineSeries();

            UpdateLineSeries(dataTree, sessionInfo);
            // Raised only after the series, scales and legend are complete, so handlers see a
            // consistent model.
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        ///     評価値を更新する。
        /// </summary>
        /// <param name="checkedMeasData">チェックが入ったサンプル</param>
        /// <param name="selectedMeasData">選択したトレイトの中央に最も近い値のサンプル</param>
        /// <param name="averageData">平均データ</param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            // XYグラフはグラフの中央に表示する機能を持っていないので、かつ、測定値を操作できないので割愛する
            // グループ設定したときもUpdateDataが呼ばれるのでUpdateDataで処理する
        }

        /// <summary>
        ///     評価値のセンター値を更新する。
        /// </summary>
        /// <param name="selectedMeasData">選択した測定データ</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            // XYグラフはグラフの中央に表示する機能を持っていないので、かつ、測定値を操作できないので割愛する
        }

        /// <summary>
        ///     データを更新する。(SignalColor用)
        /// </summary>
        /// <param name="signalColorParameters">色信号情報</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(SignalColorParameterCollection signalColorParameters, SessionInfo sessionInfo)
        {
            // Follows the same sequence for signal colour parameters: clear, rebuild, notify.
            ClearAllLineSeries();

            UpdateLineSeries(signalColorParameters, sessionInfo);
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        ///     モニタ間の移動によるdpi変更時のグラフアイテム再生成。
        /// </summary>
        public void DpiChangedUpdate()
        {
            // No series are rebuilt here; only CallUpdateGraph is raised, with the current data.
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        ///     グループリストを更新する。
        /// </summary>
        /// <param name="newGroupSetting">新グループ設定</param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // An empty GroupSetting is taken to mean the model is not registered yet. Both
            // branches assign through the property, so GroupList is recomputed. A null
            // newGroupSetting throws from ToDictionary in the first branch.
            if (GroupSetting.Count <= 0)
            {
                // 新規登録時にここに来る。新規登録時はこの時点のセッション情報から取得して登録する。
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>(newGroupSetting.ToDictionary(p => p.Key, p => p.Value));
            }
            else
            {
                // RestoreCanvasTemplateFromSwitchCanvasSetupCommand / GoBackCanvasTemplateFromSwitchCanvasSetupCommandで
                // ここに来る場合は①呼出元から受け取ったグループ設定と②GetDeletedOrAddedGroupSetting()で取得したグループ設定を
                // マージして登録する。
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting);
            }
        }

        /// <summary>
        ///     ICanvasItemを保存するためのDTOモデルを取得する。
        /// </summary>
        /// <returns>XYグラフモデルのDTOモデル</returns>
        public DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both save paths write version 4, which FromDTO_V4 reads back.
            return new XyGraphModelDTO_V4(this);
        }

        /// <summary>
        ///     このオブジェクトの読み込みのためのDTOを生成する。
        /// </summary>
        /// <returns>XYグラフモデルのDTO</returns>
        public IXyGraphModelDTO ToDTO()
        {
            return new XyGraphModelDTO_V4(this);
        }

        /// <summary>
        ///     このキャンバスアイテムの線描画データをクリアする
        /// </summary>
        private void ClearAllLineSeries()
        {
            //XYプロット
            PointSeries.Clear();
            YChartPointSeries.Clear();

            //色域描画データ
            DomiWaveLineSeries.Clear();
            // The inner SCI lists are cleared but not removed, so all eight slots stay addressable
            // by sciIndex.
            foreach (var item in SCIDomiWaveLineSeries)
            {
                item.Clear();
            }

            foreach (var item in SCIDomiPointLineSeries)
            {
                item.Clear();
            }

            DomiWaveLabelPointSeries.Clear();
            BlackBodyLocusLineSeries.Clear();
            DomiWaveBoundData.Clear();

            //凡例
            LegendDataList.Clear();
        }

        /// <summary>
        ///     グラフデータを作成する。
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="sessionInfo">セッション情報</param>
        private void UpdateLineSeries(DataTree dataTree, SessionInfo sessionInfo)
        {
            //SCI分類
            var signalColorList = GetSignalColorList();

            // The loop index i serves as the observation condition number. It selects both the
            // style set and the legend text for that condition.
            for (int i = 0; i < ObservationListItems.Count; i++)
            {
                if (ObservationListItems[i].ObservationCondition.IsObservationCondition)
                {
                    // The user-illuminant test covers the whole list, not just item i. When any
                    // condition uses a user illuminant and the QC_SetUserIlluminunt feature is
                    // unavailable, no condition is plotted.
                    if (!ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) ||
                        sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetUserIlluminunt))
                    {
                        var observation = ObservationListItems[i];
                        // Builds the x-y points and, for signal colour items that match this
                        // condition, their SCI outlines.
                        CreateXyGraphData(dataTree, i, observation, observation.ListItem_x, observation.ListItem_y,
                            signalColorList);
                        // Returns at once when YChartVisible is false.
                        UpdateYChartData(dataTree, i, observation);
                    }
                }
            }

            // These steps run once, after all conditions. The template uses the whole condition
            // list, AutoScaling and CreateLegendData need the finished PointSeries, and
            // AutoYChartScaling needs the finished YChartPointSeries.
            CreateDomiWaveGraphData(ObservationListItems);
            AutoScaling();
            AutoYChartScaling();
            CreateLegendData();
        }

        /// <summary>
        ///     グラフデータを作成する。
        /// </summary>
        /// <param name="signalColorParameters">色信号情報</param>
        /// <param name="sessionInfo">セッション情報</param>
        private void UpdateLineSeries(SignalColorParameterCollection signalColorParameters, SessionInfo sessionInfo)
        {
            for (int i = 0; i < ObservationListItems.Count; i++)
            {
                if (ObservationListItems[i].ObservationCondition.IsObservationCondition)
                {
                    if (!ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) ||
                        sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetUserIlluminunt))
                    {
                        var observation = ObservationListItems[i];
                        // Signal colour data has no target or unselected points, and no SCI list
                        // is passed. The outline is drawn inside this overload instead.
                        CreateXyGraphData(signalColorParameters, i, observation.ListItem_x,
                            observation.ListItem_y);
                        UpdateYChartData(signalColorParameters, i, observation);
                    }
                }
            }

            CreateDomiWaveGraphData(ObservationListItems);
            AutoScaling();
            AutoYChartScaling();
            CreateLegendData();
        }

        /// <summary>
        ///     測定データリストからグラフデータを作成する
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        /// <param name="observationData">観察条件</param>
        /// <param name="listItemX">x項目</param>
        /// <param name="listItemY">y項目</param>
        /// <param name="signalColorListItems">SCI項目リスト</param>
        private void CreateXyGraphData(DataTree dataTree, int observationConditionNo,
            ObservationListItem observationData, IListItem listItemX, IListItem listItemY,
            IList<SignalColorListItem> signalColorListItems)
        {
            IList<GraphPointData.MeasuredPointDataUnit> targetDataList;
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList;
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList;
            // Fills three lists from the tree for the x and y list items, given GroupList and
            // AllSampleVisible. The lists hold target, sample and unselected sample points.
            GraphPointData.ExtractNodeData(dataTree, GroupList, listItemX, listItemY, AllSampleVisible,
                out targetDataList, out sampleDataList, out unselectedSampleDataList);

            // SCI配色の色信号パラメーター点を抽出する
            CreateDataFlowIncludingSCI(signalColorListItems, sampleDataList, observationConditionNo,
                observationData.ObservationCondition.ObservationConditionItem);

            // 観察条件のオブサーバー、光源、色空間の文字列を作成する。
            int availableObservationConditionCount =
                GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);
            // The legend text and the legend limit both depend on how many conditions are
            // available, which GraphDataUtil counts from ObservationConditionList. When the tree
            // is all target folders, sample points are drawn with the target style.
            string observationConditionString =
                GraphDataUtil.GetObservationLegendString(availableObservationConditionCount,
                    observationData.ObservationCondition.ObservationConditionItem);
            //凡例表示可能数
            var legendMaxCount = GraphDataUtil.GetAvailabLelegendMaxCount(availableObservationConditionCount);

            //グラフデータ作成
            CreateGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo,
                observationConditionString, legendMaxCount, GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        ///     SCI配色の色信号パラメーター、点を作る。
        /// </summary>
        private void CreateDataFlowIncludingSCI(IList<SignalColorListItem> signalColorListItems,
            IList<GraphPointData.MeasuredPointDataUnit> nodeDataList,
            int observationConditionNo, ObservationConditionItem observationConditionItem)
        {
            // Only signal colour items whose observer and illuminant equal this condition's are
            // drawn. Each goes into the slot that GetSignalColorIndexNumber picks for it.
            foreach (var signalColorItem in signalColorListItems)
            {
                if (JudgeObserverItemIsSame(signalColorItem, observationConditionItem))
                {
                    CreateGraphData(signalColorItem.SignalColorParameters, ObservationListItems,
                        GetSignalColorIndexNumber(signalColorItem));
                }
            }
        }

        /// <summary>
        ///     表色系リストを作る。
        /// </summary>
        private List<SignalColorListItem> GetSignalColorList()
        {
            var result = new List<SignalColorListItem>();
            if (ListItemCollection == null)
            {
                return result;
            }

            foreach (var item in ListItemCollection.Items)
            {
                // The as cast keeps only SignalColorListItem entries; other item types in the
                // collection are skipped.
                if (item as SignalColorListItem != null)
                {
                    result.Add(item as SignalColorListItem);
                }
            }

            return result;
        }

        /// <summary>
        ///     色空間のオブザーバーが観察条件と同じかどうか確認する。
        /// </summary>
        /// <param name="signalColorItem">SCI色空間</param>
        /// <param name="observationData">観察条件</param>
        /// <returns> true/false </returns>
        private bool JudgeObserverItemIsSame(SignalColorListItem signalColorItem, ObservationConditionItem observationData)
        {
            // Both observer and illuminant must match. The colour space is not compared.
            if (observationData.Observer == signalColorItem.ObservationConditionItem.Observer &&
                observationData.Illuminant == signalColorItem.ObservationConditionItem.Illuminant)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     色信号リストアイテムのIdからインデックス番号を取り出す。
        /// </summary>
        /// <param name="signalColorListItem">色信号リストアイテム</param>
        /// <returns>インデックス番号</returns>
        private int GetSignalColorIndexNumber(SignalColorListItem signalColorListItem)
        {
            int index = 0;

            // Maps the eight SignalColorIndex ids to slots 0 to 7. An unknown id triggers the
            // assertion; if execution continues, the index stays 0 and the outline goes to slot 0.
            switch (signalColorListItem.Id)
            {
                //index番号は表色系リストInfoのindex順に
                case (int)ListItemCode.SignalColorIndex1: index = 0; break;//"RGB" 8910
                case (int)ListItemCode.SignalColorIndex2: index = 1; break;//"xyY" 8911
                case (int)ListItemCode.SignalColorIndex3: index = 2; break;//"YJ,bJ" 8912
                case (int)ListItemCode.SignalColorIndex4: index = 3; break;//"YD,bD" 8913
                case (int)ListItemCode.SignalColorIndex5: index = 4; break;//"CIE 1964 XYZ10" 8914
                case (int)ListItemCode.SignalColorIndex6: index = 5; break;//"CIE 1931 XYZ2" 8915
                case (int)ListItemCode.SignalColorIndex7: index = 6; break;//"UVW" 8916
                case (int)ListItemCode.SignalColorIndex8: index = 7; break;//"uv" 8917
                default: WelrevelAssert.Assert(false, "XyGraphModel.cs/GetSignalColorIndexNumber/UnknownListItem"); break;
            }
            return index;
        }

        /// <summary>
        ///     グラフデータを作成する。
        /// </summary>
        /// <param name="signalColorParameters">色信号パラメーター</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        /// <param name="listItemX">x項目</param>
        /// <param name="listItemY">y項目</param>
        private void CreateXyGraphData(SignalColorParameterCollection signalColorParameters,
            int observationConditionNo,
            IListItem listItemX, IListItem listItemY)
        {
            IList<GraphPointData.MeasuredPointDataUnit> targetDataList;
            // Every signal colour parameter is extracted as sample data. The target and unselected
            // lists passed below are empty.
            GraphPointData.ExtractNodeData(signalColorParameters, GroupList, listItemX, listItemY,
                out targetDataList);

            // 観察条件のオブサーバー、光源、色空間の文字列を作成する。
            int availableObservationConditionCount =
                GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);
            string observationConditionString =
                GraphDataUtil.GetObservationLegendString(availableObservationConditionCount,
                    ObservationListItems[observationConditionNo].ObservationCondition.ObservationConditionItem);
            //凡例表示可能数
            var legendMaxCount = GraphDataUtil.GetAvailabLelegendMaxCount(availableObservationConditionCount);

            // Sample points use the sample style because isAllTargetFolder defaults to false. The
            // outline call that follows uses the fixed slot 1, the slot that
            // GetSignalColorIndexNumber gives SignalColorIndex2.
            CreateGraphData(new List<GraphPointData.MeasuredPointDataUnit>(), targetDataList,
                new List<GraphPointData.MeasuredPointDataUnit>(), observationConditionNo,
                observationConditionString, legendMaxCount);

            // The signal colour area's outline (xy slot) is drawn as before.
            CreateGraphData(signalColorParameters, ObservationListItems, 1);
        }

        /// <summary>
        ///     グラフデータを作成する。
        /// </summary>
        /// <param name="targetDataList">プロット目標色データリスト</param>
        /// <param name="sampleDataList">プロット測定色データリスト</param>
        /// <param name="unselectedSampleDataList">プロット測定色リスト(非選択)</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        /// <param name="observationConditionString">観察条件文字列</param>
        /// <param name="legendMaxCount">凡例表示データ上限</param>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList,
            int observationConditionNo, string observationConditionString, int legendMaxCount, bool isAllTargetFolder = false) 
        {
            // If the number has no style set, the assertion fires and the null result makes the
            // next member access throw NullReferenceException.
            ObservationConditionStyleInfo observationStyle = GetObservationConditionStyleInfo(observationConditionNo);

            //プロットデータ
            int plotNum;
            int showNum;
            // Derives plotNum and showNum from the sample list with MAX_PLOT as the limit. showNum
            // bounds the unselected series and plotNum bounds the sample series, while the target
            // series uses MAX_PLOT directly.
            GraphPointData.CalculateNumOfPoints(sampleDataList, out plotNum, out showNum, MAX_PLOT);

            // For each condition, series are appended in the order unselected, target, sample. The
            // unselected series uses an overload that takes no legend text.
            PointSeries.AddRange(GraphPointData
                .CreatePointSeries(observationStyle.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, showNum, false, 0));
            PointSeries.AddRange(GraphPointData
                    .CreatePointSeries(observationStyle.TargetMarkerStyleInfo, targetDataList,
                        LegendLabel.Label.Visible, observationConditionString, MAX_PLOT, legendMaxCount));
            PointSeries.AddRange(GraphPointData
                    .CreatePointSeries(isAllTargetFolder ? observationStyle.TargetMarkerStyleInfo : observationStyle.SampleMarkerStyleInfo, sampleDataList,
                        LegendLabel.Label.Visible, observationConditionString, plotNum, legendMaxCount));
        }

        /// <summary>
        ///     グラフデータを作成する。
        /// </summary>
        /// <param name="signalColor">色信号パラメーター</param>
        /// <param name="observationListItems">観察条件</param>
        private void CreateGraphData(SignalColorParameterCollection signalColor, IList<ObservationListItem> observationListItems,
            int sciIndex)
        {
            // 比較用のデフォルトオブサーバーを取得する
            ObserverEnum observer = observationListItems.First().ObservationCondition.ObservationConditionItem.Observer;

            // 基本観察条件以外の場合、グループ（観察条件リスト）が1行以上の場合なら、色域ラベル線のすべてを非表示にする
            if (observationListItems.Count >= 2 && observationListItems.Any(o =>
                o.ObservationCondition.IsObservationCondition && !o.ObservationCondition.ObservationConditionItem.Observer.Equals(observer)))
            {
                // Outlines depend on a single observer. When two or more conditions exist and any
                // active one has a different observer from the first item, nothing is drawn. An
                // empty list would make First throw InvalidOperationException.
                return;
            }

            // Splits the points into two-point pairs, including a closing pair.
            // CreateSignalColorPointsSet decides which pairs carry zero wavelengths.
            List<SignalColorParameterCollection> signalColorPointsSet = CreateSignalColorPointsSet(signalColor);

            for (int dataNo = 0; dataNo < signalColorPointsSet.Count; dataNo++)
            {
                // A pair with both wavelengths non-zero follows the boundary curve between them. A
                // pair with any zero wavelength becomes a straight segment.
                if (signalColorPointsSet[dataNo].Parameters[0].Wavelength != 0 &&
                    signalColorPointsSet[dataNo].Parameters[1].Wavelength != 0)
                {
                    //色域線を描く
                    CreateToleranceDomiWaveGraphData(signalColorPointsSet[dataNo], observationListItems,
                        signalColorPointsSet.Count, sciIndex);
                }
                else
                {
                    //補正線を描く
                    CreateTolerancePointToPointLineData(signalColorPointsSet[dataNo], sciIndex);
                }
            }
        }

        /// <summary>
        ///     引数にもらった色信号パラメーターから2xNの配列を作る。
        ///     2xN 配列の集め方の例：１、２、３、４ ⇒ ｛１、２｝、｛２、３｝、｛３、４｝
        /// </summary>
        /// <param name="signalColorParameterCollection">RGBの色信号パラメーター (2Row, Nrow) </param>
        private List<SignalColorParameterCollection> CreateSignalColorPointsSet(
            SignalColorParameterCollection signalColorParameterCollection)
        {
            // Example with four points P0 to P3, all with non-zero wavelengths: the loop keeps
            // (P0,P1), zeroes (P1,P2) and keeps (P2,P3), and the closing pair (P0,P3) is zeroed.
            // The result is two curved and two straight segments. An empty input returns an empty
            // list.
            List<SignalColorParameterCollection> result = new List<SignalColorParameterCollection>();
            int numOfPoints = signalColorParameterCollection.Parameters.Count;

            //フラグ年オフセット区分を入れ次パラメータの算出で使用する。
            bool isOffsetEnd = false;
            // Builds one pair per pair of consecutive points, so N points give N-1 pairs before
            // the closing pair. The last index adds no pair of its own.
            for (int i = 0; i < numOfPoints; i++)
            {
                SignalColorParameterCollection emptyData = new SignalColorParameterCollection(2);

                //色域線を描く
                if (i != numOfPoints - 1)
                {
                    // DeepCopy lets wavelengths be zeroed within the pair without changing the
                    // caller's parameters.
                    emptyData.Parameters[0] = signalColorParameterCollection.Parameters[i].DeepCopy();
                    emptyData.Parameters[1] = signalColorParameterCollection.Parameters[i + 1].DeepCopy();

                    //色域線の取得時、オフセットは色域曲線の外側の最大値だけ取得する
                    if (numOfPoints > 3 && i != 0)
                    {
                        // With more than three points, an interior pair whose three surrounding
                        // points all have non-zero wavelengths becomes straight, unless the
                        // previous pair was already zeroed. Because isOffsetEnd alternates, every
                        // other pair in a long run is straight. Example: five such points zero
                        // pairs 1 and 3.
                        if (signalColorParameterCollection.Parameters[i - 1].Wavelength != 0 &&
                            signalColorParameterCollection.Parameters[i].Wavelength != 0 &&
                            signalColorParameterCollection.Parameters[i + 1].Wavelength != 0 && !isOffsetEnd)
                        {
                            emptyData.Parameters[0].Wavelength = 0;
                            emptyData.Parameters[1].Wavelength = 0;
                            isOffsetEnd = true;
                        }
                        else
                        {
                            // Any pair that is not zeroed resets the flag, so the next qualifying
                            // pair can be zeroed again.
                            isOffsetEnd = false;
                        }
                    }
                    result.Add(emptyData);
                }
            }

            //補正線を描く
            //最初の座標(色域曲線のと座標)と開始点(補間先の座標)を結ぶ
            SignalColorParameterCollection endToStartEmpty = new SignalColorParameterCollection(2);
            // The closing pair joins the first and last points with zero wavelengths, so it is
            // drawn straight.
            SignalColorParameter startData =
                signalColorParameterCollection.Parameters.FirstOrDefault();
            if (startData != null)
            {
                endToStartEmpty.Parameters[0] = startData.DeepCopy();
                endToStartEmpty.Parameters[0].Wavelength = 0;
            }
            else
            {
                // With no points, the empty list built so far is returned.
                return result;
            }


            //最後の座標(色域曲線のと座標)と開始点(補間先の座標)を結ぶ
            SignalColorParameter endData =
                signalColorParameterCollection.Parameters.LastOrDefault();
            if (endData != null)
            {
                endToStartEmpty.Parameters[1] = endData.DeepCopy();
                endToStartEmpty.Parameters[1].Wavelength = 0;
            }
            else
            {
                throw new System.ArgumentNullException("endData");
            }

            result.Add(endToStartEmpty);

            return result;
        }

        /// <summary>
        ///     補正線を作る
        /// </summary>
        /// <param name="signalColor">補正線2箇所の座標</param>
        private void CreateTolerancePointToPointLineData(SignalColorParameterCollection signalColor, int sciIndex)
        {
            // Builds one straight two-point line in the tolerance style and adds it to the SCI
            // slot. A collection that does not hold exactly two parameters is ignored.
            HtPoint prev = new HtPoint(0, 0);
            HtPoint next = new HtPoint(0, 0);

            if (signalColor.Parameters.Count != 2)
            {
                return;
            }

            prev.X = signalColor.Parameters[0].X;
            prev.Y = signalColor.Parameters[0].Y;

            next.X = signalColor.Parameters[1].X;
            next.Y = signalColor.Parameters[1].Y;

            BoundData[] boundTolerance = new BoundData[2];
            boundTolerance[0] = new BoundData(0, prev.X, prev.Y, BoundData.LabelAlignment.None);
            boundTolerance[1] = new BoundData(0, next.X, next.Y, BoundData.LabelAlignment.None);

            // A negative sciIndex draws nothing. An index of 8 or more throws
            // ArgumentOutOfRangeException from the outer list.
            if (sciIndex >= 0)
            {
                // An empty slot is replaced by a new list from CreateLineData; otherwise the new
                // series is appended. Either way the slot holds every series built so far.
                if (!SCIDomiPointLineSeries[sciIndex].Any())
                {
                    SCIDomiPointLineSeries[sciIndex] = CreateLineData(
                     ToleranceDomiWaveLineSeriesStyleInfo, boundTolerance);
                }
                else
                {
                    SCIDomiPointLineSeries[sciIndex].AddRange(CreateLineData(
                     ToleranceDomiWaveLineSeriesStyleInfo, boundTolerance));
                }
            }
        }

        /// <summary>
        ///     色域線を作る
        /// </summary>
        /// <param name="signalColor">始点と終点</param>
        /// <param name="observationListItems">観察条件</param>
        private void CreateToleranceDomiWaveGraphData(SignalColorParameterCollection signalColor, IList<ObservationListItem> observationListItems,
            int numOfpoints, int sciIndex)
        {
            // 比較用のデフォルトオブサーバーを取得する
            ObserverEnum observer = observationListItems.First().ObservationCondition.ObservationConditionItem.Observer;

            // 基本観察条件以外の場合、グループ（観察条件リスト）が1行以上の場合なら、色域ラベル線のすべてを非表示にする
            if (observationListItems.Count >= 2 && observationListItems.Any(o =>
                o.ObservationCondition.IsObservationCondition && !o.ObservationCondition.ObservationConditionItem.Observer.Equals(observer)))
            {
                return;
            }

            // As a side effect of drawing an SCI segment, DomiWaveBoundData is refreshed with the
            // full boundary for this observer.
            BoundData[] boundDataArray = DomiWaveData.GetBoundDataArray(observer);
            List<BoundData[]> boundTolerance = new List<BoundData[]>();
            DomiWaveBoundData = boundDataArray.Select(b => b.Point).ToList();

            //色域線を描く
            bool hasPrev = false;
            double continueWavelengthBef = 0;
            double continueWavelengthAft = 0;
            // Collects the first two non-zero wavelengths in order and stops. Callers pass only
            // pairs whose two wavelengths are both non-zero, so these are the pair's own start and
            // end.
            foreach (var colorData in signalColor.Parameters)
            {
                if (colorData.Wavelength != 0)
                {
                    if (!hasPrev)
                    {
                        continueWavelengthBef = colorData.Wavelength;
                        hasPrev = true;
                    }
                    else if (hasPrev)
                    {
                        continueWavelengthAft = colorData.Wavelength;

                        hasPrev = false;

                        // Takes the boundary data between the two wavelengths from DomiWaveData
                        // for this observer.
                        BoundData[] boundData =
                            DomiWaveData.GetBoundDataArrayByRange(observer, continueWavelengthBef, continueWavelengthAft);
                        boundTolerance.Add(boundData);
                        break;
                    }
                }
            }

            // The segment is appended to the slot without joining its ends, so it draws as an open
            // curve. If no segment was found, nothing is added.
            if (boundTolerance.Count != 0 && sciIndex >= 0)
            {           
                SCIDomiWaveLineSeries[sciIndex].AddRange(CreateLineData(
                    ToleranceDomiWaveLineSeriesStyleInfo, boundTolerance.FirstOrDefault(), false));
            }
        }

        /// <summary>
        ///     色域線を作成する
        /// </summary>
        /// <param name="observationListItems">観察条件</param>
        private void CreateDomiWaveGraphData(IList<ObservationListItem> observationListItems)
        {
            // ColorSpaceTemplateVisibleがfalseなら、色域ラベル線の作成は処理をスキップ
            if (!ColorSpaceTemplateVisible || !observationListItems.Any())
            {
                // Returning here leaves the boundary, label and black-body lists empty, because
                // ClearAllLineSeries emptied them before this call.
                return;
            }

            // 比較用のデフォルトオブサーバーを取得する
            ObserverEnum observer = observationListItems.First().ObservationCondition.ObservationConditionItem.Observer;

            // 基本観察条件以外の場合、グループ（観察条件リスト）が1行以上の場合なら、色域ラベル線のすべてを非表示にする
            if (observationListItems.Count >= 2 && observationListItems.Any(o =>
                o.ObservationCondition.IsObservationCondition && !o.ObservationCondition.ObservationConditionItem.Observer.Equals(observer)))
            {
                // Applies the same single-observer rule as the SCI outlines.
                return;
            }

            BoundData[] boundDataArray = DomiWaveData.GetBoundDataArray(observer);
            DomiWaveBoundData = boundDataArray.Select(b => b.Point).ToList();

            // connectStartEnd set to true closes the boundary into a loop; the black-body locus
            // below stays open.
            DomiWaveLineSeries = CreateLineData(
                DomiWaveLineSeriesStyleInfo, boundDataArray, true);

            BoundData[] labelData = DomiWaveData.GetLabelDataArray(observer);
            // Labels use the boundary-label marker style and the label positions for this
            // observer.
            DomiWaveLabelPointSeries = CreateLabelPointData(
                DomiWaveLabelPoinSeriesStyleInfo, labelData);
            BlackBodyLocusLineSeries = CreateLineData(
                BlackBodyLocusLineSeriesStyleInfo, BlackBodyLocusData.GetBoundDataArray(observer), false);
        }

        /// <summary>
        ///     線描データを作成する。
        /// </summary>
        /// <param name="styleInfo">線のスタイル情報</param>
        /// <param name="boundDataArray">境界線の色座標情報配列</param>
        /// <param name="connectStartEnd">描画時に最初の色座標情報と最後の色座標情報を繋ぐか否か 繋ぐならtrue 繋がないならfalse </param>
        public static List<HtLineSeries> CreateLineData(LineSeriesStyleInfo styleInfo, BoundData[] boundDataArray,
            bool connectStartEnd = false)
        {
            // Empty input yields an empty list. A null array throws ArgumentNullException from
            // Any.
            if (!boundDataArray.Any())
            {
                return new List<HtLineSeries>();
            }

            // Each boundary point becomes a marker point with no marker, so only the connecting
            // line shows. Colour and width come from styleInfo.
            IList<HtMarkerPoint> boundBoundDataSeries = new List<HtMarkerPoint>();
            foreach (var boundData in boundDataArray)
            {
                boundBoundDataSeries.Add(new HtMarkerPoint(boundData.Point,
                    HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }

            // Closing repeats the first point at the end. Example: points A, B, C become A, B, C,
            // A.
            if (connectStartEnd)
            {
                boundBoundDataSeries.Add(new HtMarkerPoint(boundDataArray.First().Point,
                    HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }

            HtLineOptions options = new HtLineOptions(styleInfo.LineStyle, styleInfo.Color,
                styleInfo.LineWidth);

            List<HtLineSeries> result = new List<HtLineSeries>();
            // For non-empty input the result is exactly one series, named by the style's legend
            // text.
            result.Add(new HtLineSeries(styleInfo.LegendString, boundBoundDataSeries, true, false,
                options));

            return result;
        }

        /// <summary>
        ///     ラベルポイントデータを作成する
        /// </summary>
        /// <param name="styleInfo">マーカースタイル情報</param>
        /// <param name="boundDataArray">境界線の色座標情報配列</param>
        public static List<HtPointSeries> CreateLabelPointData(MarkerSeriesStyleInfo styleInfo,
            BoundData[] boundDataArray)
        {
            // Handles empty input the same way as CreateLineData.
            if (!boundDataArray.Any())
            {
                return new List<HtPointSeries>();
            }

            IList<HtMarkerPoint> boundPointSeries = new List<HtMarkerPoint>();
            foreach (var boundData in boundDataArray)
            {
                // Each label point carries its Frequency value as text.
                boundPointSeries.Add(new HtMarkerPoint(boundData.Point, styleInfo.MarkerStyle,
                    styleInfo.Size, styleInfo.Color, styleInfo.Color, boundData.Frequency.ToString()));
            }

            // Creates a new data label on each call, with its font set to DomiWaveLabelSize (7)
            // points.
            HtDataLabel dataLabel = new HtDataLabel();
            dataLabel.Label.Font.SizeInPoints = DomiWaveLabelSize;

            List<HtPointSeries> result = new List<HtPointSeries>();
            result.Add(new HtPointSeries(styleInfo.LegendString, boundPointSeries, true, dataLabel,
                new HtSeriesLegendLabel()));

            return result;
        }

        /// <summary>
        ///     キャンバスアイテムの基本情報を設定する。
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px,
            double width_Px)
        {
            // Assigns through the properties, which store the values unchecked.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        ///     凡例描画データを作る。
        /// </summary>
        private void CreateLegendData()
        {
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
        }

        #region スケール

        /// <summary>
        ///     自動スケール
        /// </summary>
        private void AutoScaling()
        {
            // ScaleY is reset from ScaleX before the ranges are computed.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);
            double minX = double.NaN;
            double maxX = double.NaN;
            double minY = double.NaN;
            double maxY = double.NaN;
            // The bounds start as NaN and are passed by ref, so ExtractLineMinMaxValue can fill
            // them from the points in PointSeries.
            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref minX, ref maxX, ref minY, ref maxY);
            // GraphScaling computes ranges and spacing from these bounds, and also receives
            // CenterPointData and MaxWidthData.
            GraphScaling.CalculateAutoScalingXyGraphxyChart(minX, maxX, minY, maxY, AxisX, ScaleX, AxisY,
                ScaleY, CenterPointData, MaxWidthData);
        }

        #endregion

        #region YChart

        /// <summary>
        ///     Y-xyグラフデータを作成する。
        /// </summary>
        /// <param name="dataTree">呼出もととなるデータツリー</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        /// <param name="observationData">観察条件</param>
        private void UpdateYChartData(DataTree dataTree, int observationConditionNo,
            ObservationListItem observationData)
        {
            if (!YChartVisible)
            {
                return;
            }

            IList<GraphPointData.MeasuredPointDataUnit> targetDataList;
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList;
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList;
            // No x list item is passed, because the Y chart needs only this condition's Y values.
            GraphPointData.ExtractNodeData(dataTree, GroupList, null,
                observationData.ListItem_Y, AllSampleVisible,
                out targetDataList, out sampleDataList, out unselectedSampleDataList);

            //YChartのグラフデータ作成
            CreateYChartGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo, GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        ///     Y-xyグラフデータを作成する。
        /// </summary>
        /// <param name="signalColorParameters">色信号パラメーター</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        /// <param name="observationData">観察条件</param>
        private void UpdateYChartData(SignalColorParameterCollection signalColorParameters, int observationConditionNo,
            ObservationListItem observationData)
        {
            if (!YChartVisible)
            {
                return;
            }

            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList;
            // Signal colour parameters again count only as samples, so the Y chart shows no target
            // or unselected points for them.
            GraphPointData.ExtractNodeData(signalColorParameters, GroupList, null,
                observationData.ListItem_Y, out sampleDataList);

            // グラフデータ作成
            CreateYChartGraphData(
                new List<GraphPointData.MeasuredPointDataUnit>(),
                sampleDataList,
                new List<GraphPointData.MeasuredPointDataUnit>(),
                observationConditionNo, false);
        }

        /// <summary>
        ///     Y-xyグラフデータを作成する
        /// </summary>
        /// <param name="targetDataList">プロット目標色データリスト</param>
        /// <param name="sampleDataList">プロット測定色データリスト</param>
        /// <param name="unselectedSampleDataList">プロット測定色リスト(非選択)</param>
        /// <param name="observationConditionNo">観察条件番号</param>
        private void CreateYChartGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList,
            int observationConditionNo, bool isAllTargetFolder = false)
        {
            // Uses the same style set as the x-y chart for this condition, but every series is
            // built without legend text.
            ObservationConditionStyleInfo observationStyle = GetObservationConditionStyleInfo(observationConditionNo);

            //プロットデータ
            int plotNum;
            int showNum;
            GraphPointData.CalculateNumOfPoints(sampleDataList, out plotNum, out showNum, MAX_PLOT);
            // Applies the same limits as CreateGraphData: showNum for unselected points, MAX_PLOT
            // for targets and plotNum for samples.
            YChartPointSeries.AddRange(GraphPointData
                .CreatePointSeries(observationStyle.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, showNum, false, 0));
            YChartPointSeries.AddRange(GraphPointData
                .CreatePointSeries(observationStyle.TargetMarkerStyleInfo, targetDataList, MAX_PLOT, false, 0));
            YChartPointSeries.AddRange(GraphPointData
                .CreatePointSeries(isAllTargetFolder ? observationStyle.TargetMarkerStyleInfo : observationStyle.SampleMarkerStyleInfo, sampleDataList, plotNum, false, 0));
        }

        /// <summary>
        ///     Y-xyのスケール
        /// </summary>
        private void AutoYChartScaling()
        {
            double minX = double.NaN;
            double maxX = double.NaN;
            double minY = double.NaN;
            double maxY = double.NaN;
            // Only the Y range is passed on, and LAxisX keeps its fixed range of -1 to 1.
            GraphDataUtil.ExtractLineMinMaxValue(YChartPointSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphScaling.CalculateAutoScalingXyGraphYChart(minY, maxY, LAxisY, LScaleY);
        }

        #endregion

        #region プロパティデータ初期化

        /// <summary>
        /// プロパティ情報の初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // Order matters here. GroupSetting and ObservationConditionList must exist before the
            // marker styles, whose count follows ObservationConditionList, and before
            // InitializeDisplayData, which reads ObservationListItems[0].
            GroupSetting = new Dictionary<GroupTrait, bool>();

            // Three slots: the default condition and two undefined ones. ObservationListItems gets
            // three entries from this.
            ObservationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
            };

            // InitializeAxisXData must run before InitializeAxisYData because ScaleY is copied
            // from ScaleX. Both scales must exist before the GridColor and GridVisible setters,
            // called in InitializeBackGroundPaneData and InitializeDisplayData, write into them.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeLAxisXData();
            InitializeLAxisYData();
            InitializeDisplayData();
        }

        /// <summary>
        /// X軸に関するプロパティ情報の初期化
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            // The centre starts in manual mode, with both the manual and the auto value at (0.5,
            // 0.5).
            CenterPointData = new HtAutoOrManual<GraphCenterData>(() => new GraphCenterData(0, 0));
            CenterPointData.Auto = false;
            CenterPointData.AutoValue = new GraphCenterData(0.5, 0.5);
            CenterPointData.ManualValue = new GraphCenterData(0.5, 0.5);

            MaxWidthData = new HtAutoOrManual<double>(() => 0);
            MaxWidthData.Auto = false;          //色域が入る幅自動フラグ
            MaxWidthData.AutoValue = 0.5;
            MaxWidthData.ManualValue = 0.5;

            // The x range is automatic, with 0 to 1 as both the auto and the manual values, and
            // two decimal places. Main grid spacing is manual at 0.5; sub grid spacing is
            // automatic at 5.
            AxisX.Min.Auto = true;
            AxisX.Min.AutoValue = 0;
            AxisX.Min.ManualValue = 0;
            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 1;
            AxisX.Max.ManualValue = 1;
            AxisX.DecimalPlace = 2;

            ScaleX.MainScale.GridSpacing.Auto = false;
            ScaleX.MainScale.GridSpacing.AutoValue = 0.5;
            ScaleX.MainScale.GridSpacing.ManualValue = 0.5;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 5;
            ScaleX.SubScale.GridSpacing.ManualValue = 5;

            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Color = System.Drawing.Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y軸に関するプロパティ情報の初期化
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = 0;
            AxisY.Min.ManualValue = 0;
            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 1;
            AxisY.Max.ManualValue = 1;

            // Runs after InitializeAxisXData, so ScaleX is already set.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);

            // GridVisible is still false at this point, so SetSubScaleAB hides both sub grids as
            // well as the sub tick marks.
            SubScaleABVisible = false;

            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Color = System.Drawing.Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;

        }

        /// <summary>
        /// Titleに関するプロパティ情報の初期化
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();

            Title.Label.Visible = false;
            // The title is hidden by default. The default text is passed through
            // TheGlobalization.Default.T here, and FromDTO does the same for loaded titles.
            Title.Label.Text = TheGlobalization.Default.T(GraphTitle);
            Title.Label.Color = System.Drawing.Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// GraphBackGroundPaneに関するプロパティ情報の初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;

            // Assigning the property writes the colour into all four x-y grids, so ScaleX and
            // ScaleY must already exist.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        /// <summary>
        /// Y-xyグラフのX軸に関するプロパティ情報の初期化
        /// </summary>
        private void InitializeLAxisXData()
        {
            LAxisX = new HtAxis();

            // The Y chart's x axis shows no scale and has a manual range of -1 to 1. Neither
            // scaling method receives this axis.
            LAxisX.ScaleVisible = false;
            LAxisX.Min.Auto = false;
            LAxisX.Min.AutoValue = -1;
            LAxisX.Min.ManualValue = -1;
            LAxisX.Max.Auto = false;
            LAxisX.Max.AutoValue = 1;
            LAxisX.Max.ManualValue = 1;
        }

        /// <summary>
        /// Y-xyグラフのY軸に関するプロパティ情報の初期化
        /// </summary>
        private void InitializeLAxisYData()
        {
            LAxisY = new HtAxis();
            LScaleY = new HtScale();
            LAxisTitleY = new HtAxisTitle();

            // The Y chart's value axis is automatic from 0 to 100, with two decimals and grid
            // spacing 25. Its grids are hidden and stay hidden, because SetGridVisible only writes
            // ScaleX and ScaleY.
            LAxisY.DecimalPlace = 2;
            LAxisY.Min.Auto = true;
            LAxisY.Min.AutoValue = 0;
            LAxisY.Min.ManualValue = 0;
            LAxisY.Max.Auto = true;
            LAxisY.Max.AutoValue = 100;
            LAxisY.Max.ManualValue = 100;

            LScaleY.MainScale.GridSpacing.Auto = true;
            LScaleY.MainScale.GridSpacing.AutoValue = 25;
            LScaleY.MainScale.GridSpacing.ManualValue = 25;
            LScaleY.SubScale.GridSpacing.Auto = true;
            LScaleY.SubScale.GridSpacing.AutoValue = 25;
            LScaleY.SubScale.GridSpacing.ManualValue = 25;

            LScaleY.MainScale.GridVisible = false;
            LScaleY.SubScale.GridVisible = false;

            // Set after LScaleY is created, because the setter writes its sub tick marks.
            SubScaleLVisible = false;

            LAxisTitleY.Label.Visible = true;
            LAxisTitleY.Label.Color = System.Drawing.Color.Black;
            LAxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            LAxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// マーカースタイル情報の初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // 観察条件ごとに色を変える
            ObservationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Builds one style set per observation slot, so the three default slots give three
            // sets.
            for (int i = 0; i < ObservationConditionList.Count; ++i)
            {
                MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo =
                    new MarkerSeriesStyleInfoCollection();

                int groupIndex = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // Here NoTrait groups do receive defaults; only groups for which
                    // IsMultiAngle6AnglesDP is true are left out. groupIndex advances once per
                    // included group and selects its colour.
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        // 旧方式と違うタイプのグループには何もしない
                        SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo,
                            unselectedSampleMarkerStyleInfo, groupIndex, group);
                        ++groupIndex;
                    }
                }

                // After the loop, the line styles are set: boundary and black-body lines black,
                // tolerance lines red, all DomiWaveLineSize wide. Boundary labels get black square
                // markers of size DomiWaveLabelMarkerSize.
                ObservationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo,
                    sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo));
            }

            // 色域線のスタイル情報を作る。
            _domiWaveLineSeriesStyleInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                DomiWaveLineSize, Color.Black, true, String.Empty);

            // 色域公差線のスタイル情報を作る。
            _toleranceDomiWaveLineSeriesStyleInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                DomiWaveLineSize, Color.Red, true, String.Empty);

            // 黒体軌跡線のスタイル情報を作る。
            _blackBodyLocusLineSeriesStyleInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                DomiWaveLineSize, Color.Black, true, String.Empty);

            // 色域ラベルのスタイルを作る。
            _domiWaveLabelPoinSeriesStyleInfo = new MarkerSeriesStyleInfo(HtMarkerStyle.Square,
                DomiWaveLabelMarkerSize, Color.Black, Color.Transparent, true, String.Empty);
        }

        /// <summary>
        /// 表示に関するメンバー初期化
        /// </summary>
        private void InitializeDisplayData()
        {
            // Plot_Y_xy turns YChartVisible on. GridVisible set to true then shows the main grids,
            // while the sub grids stay off because SubScaleABVisible is false.
            PlotType = PlotTypeEnum.Plot_Y_xy;
            AllSampleVisible = false;
            ColorSpaceTemplateVisible = true;
            GridVisible = true;
            SampleDataNoVisible = false;

            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();

            // The axis titles come from the first slot's list items, which exist only if that
            // slot's condition is active. Otherwise these reads throw NullReferenceException.
            AxisTitleX.Label.Text = ObservationListItems[0].ListItem_x.DispString();
            AxisTitleY.Label.Text = ObservationListItems[0].ListItem_y.DispString();
            LAxisTitleY.Label.Text = ObservationListItems[0].ListItem_Y.DispString();
        }

        #endregion


        #region 表示状態プロパティ補助メソッド

        /// <summary>
        /// グリッド表示状態の設定
        /// </summary>
        /// <param name="gridVisible">グリッドを表示するならtrue, 隠すならfalse</param>
        private void SetGridVisible(bool gridVisible)
        {
            // Sub grids need both flags. Example: GridVisible true with SubScaleABVisible false
            // shows only the main grids.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleABVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleABVisible;
        }

        /// <summary>
        /// グリッド色の設定
        /// </summary>
        /// <param name="color">設定するグリッドの色</param>
        private void SetGridColor(Color color)
        {
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// グラフA/B軸のサブスケール表示状態の設定
        /// </summary>
        /// <param name="subScaleVisible">サブスケールを表示するならtrue, 隠すならfalse</param>
        private void SetSubScaleAB(bool subScaleVisible)
        {
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// Y-xyグラフL軸のサブスケール表示状態の設定
        /// </summary>
        /// <param name="subScaleVisible">サブスケールを表示するならtrue, 隠すならfalse</param>
        private void SetSubScaleL(bool subScaleVisible)
        {
            LScaleY.SubScale.TickMarkVisible = subScaleVisible;
        }

        /// <summary>
        /// プロットタイプの設定
        /// </summary>
        /// <param name="plotType">設定するプロットタイプ</param>
        private void UpdatePlotType(PlotTypeEnum plotType)
        {
            YChartVisible = (plotType == PlotTypeEnum.Plot_Y_xy);
        }

        /// <summary>
        /// グループトレイトのリストを設定する。
        /// </summary>
        /// <param name="groupSetting">グループ設定</param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Example: {A: true, B: false, C: true} gives [A, C], in the dictionary's enumeration
            // order.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// 観察条件からグラフアイテムの観察条件リストを設定する。
        /// </summary>
        /// <param name="observationConditionList">観察条件</param>
        private void SetObservationListItems(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
        {
            // Creates a new list each time, so earlier references to ObservationListItems keep the
            // old entries.
            ObservationListItems = new List<ObservationListItem>();
            foreach (var item in observationConditionList)
            {
                ObservationListItems.Add(new ObservationListItem(item));
            }
        }

        /// <summary>
        /// 観察条件の番号から観察条件スタイルを作る。
        /// </summary>
        private ObservationConditionStyleInfo GetObservationConditionStyleInfo(int observationConditionNo)
        {
            // A number at or past the end asserts and yields null. A negative number is not
            // checked here, so the list indexer throws ArgumentOutOfRangeException.
            if (ObservationConditionStyleInfoList.Count <= observationConditionNo)
            {
                WelrevelAssert.Assert(false, "Properties.Resources.XyGraphModel_InvalidObservationNo");
                return null;
            }

            return ObservationConditionStyleInfoList[observationConditionNo];
        }        

        /// <summary>
        /// 観察条件リスト情報格納クラス
        /// </summary>
        /// <remarks>
        /// クラス内で扱うリストアイテムと色線に関する描画状態を状態を持つ
        /// </remarks>
        public class ObservationListItem
        {
            /// <summary>
            /// 観察条件データ
            /// </summary>
            public MultiObservationConditionItem ObservationCondition { get; private set; }

            /// <summary>
            /// リストアイテム(Y成分)
            /// </summary>
            public IListItem ListItem_Y { get; private set; }

            /// <summary>
            /// リストアイテム(x成分)
            /// </summary>
            public IListItem ListItem_x { get; private set; }

            /// <summary>
            /// リストアイテム(y成分)
            /// </summary>
            public IListItem ListItem_y { get; private set; }

            /// <summary>
            /// コンストラクタ (リストアイテムを作成する。)
            /// </summary>
            /// <param name="observationCondition">観察条件</param>
            public ObservationListItem(MultiObservationConditionItem observationCondition)
            {
                // Inactive conditions return early with all three list items null. ListItems and
                // both UpdateLineSeries overloads check IsObservationCondition before reading
                // them.
                ObservationCondition = observationCondition;
                if (!observationCondition.IsObservationCondition)
                {
                    return;
                }

                // Creates three colour list items for Y, x and y, each bound to this condition's
                // ObservationConditionItem, with names and symbols taken from resources.
                ListItem_Y = new ColorListItem((int)ListItemCode.xy_Lv, ObservationCondition.ObservationConditionItem,
                    ListItemScope.Data, Properties.Resources.Y_NAME, Properties.Resources.Y_SYMBOL, 2);
                ListItem_x = new ColorListItem((int)ListItemCode.xy_x, ObservationCondition.ObservationConditionItem,
                    ListItemScope.Data, Properties.Resources.LowerCase_x_NAME, Properties.Resources.LowerCase_x_SYMBOL, 2);
                ListItem_y = new ColorListItem((int)ListItemCode.xy_y, ObservationCondition.ObservationConditionItem,
                    ListItemScope.Data, Properties.Resources.LowerCase_y_NAME, Properties.Resources.LowerCase_y_SYMBOL, 2);
            }
        }

        /// <summary>
        /// 観察条件に関連するスタイルの情報格納クラス
        /// </summary>
        /// <remarks>
        /// クラス内で扱うスタイルは必要な情報を一つにまとめている。
        /// </remarks>
        public class ObservationConditionStyleInfo
        {
            /// <summary>
            /// 目標色スタイル
            /// </summary>
            public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo { get; }

            /// <summary>
            /// 測定色スタイル
            /// </summary>
            public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }

            /// <summary>
            /// サンプルの選択色スタイル
            /// </summary>
            public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="targetMarkerStyleInfo">目標色スタイル</param>
            /// <param name="sampleMarkerStyleInfo">測定色スタイル</param>
            /// <param name="unselectedSampleMarkerStyleInfo">サンプルの選択色スタイル</param>
            public ObservationConditionStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo)
            {
                TargetMarkerStyleInfo = targetMarkerStyleInfo;
                SampleMarkerStyleInfo = sampleMarkerStyleInfo;
                UnselectedSampleMarkerStyleInfo = unselectedSampleMarkerStyleInfo;
            }

            /// <summary>
            /// SDK専用DTOモデルから作成する。
            /// </summary>
            /// <param name="dto">SDK専用DTOモデル</param>
            /// <returns>観察条件に関連するスタイルの情報格納クラス</returns>
            public static ObservationConditionStyleInfo FromDTO(IObservationConditionStyleInfoDTO dto)
            {
                // A null DTO throws ArgumentNullException here, and any version other than 1
                // throws NotImplementedException.
                if (dto == null)
                {
                    throw new System.ArgumentNullException(Properties.Resources.InvalidNullDTO);
                }

                switch (dto.Version)
                {
                    case 1:
                        return FromDTO_V1(dto);
                }

                throw new NotImplementedException();
            }

            /// <summary>
            /// このオブジェクトの保存用のDTOモデルを取得する。
            /// </summary>
            /// <returns>観察条件に関連するスタイルの情報格納クラスのDTO</returns>
            public IObservationConditionStyleInfoDTO ToDTO()
            {
                // Writes version 1, the only version FromDTO reads.
                return new ObservationConditionStyleInfoDTO_V1(TargetMarkerStyleInfo, SampleMarkerStyleInfo,
                    UnselectedSampleMarkerStyleInfo);
            }

            private static ObservationConditionStyleInfo FromDTO_V1(IObservationConditionStyleInfoDTO dto)
            {
                // A DTO that claims version 1 but is of another type throws InvalidCastException.
                var result = dto as ObservationConditionStyleInfoDTO_V1;
                if (result == null)
                {
                    throw new System.InvalidCastException(Properties.Resources.InvalidCastDTO);
                }

                // Each collection is rebuilt from parallel key and value lists through
                // CreateMarkerStyleInfoDTO.
                MarkerSeriesStyleInfoCollection targetMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(result.TargetMarkerStyleInfoKey,
                            result.TargetMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(result.SampleMarkerStyleInfoKey,
                            result.SampleMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            result.UnselectedSampleMarkerStyleInfoKey,
                            result.UnselectedSampleMarkerStyleInfoValue));

                return new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo);
            }
        }

        #endregion
    }
}
