/*
 * Holds the settings and the computed plot data for a chart of Hunter L, a and b colour values of
 * measured targets and samples. The chart has a main plot area (a against b, a against L, or b
 * against L) and a separate L chart. Instances come from the constructor, which fills defaults
 * through InitializePropertyData, or from FromDTO, which starts from those defaults and overwrites
 * them from one of four DTO versions; ToDTO always writes version 4. Several property setters keep
 * derived state in step: GroupSetting rebuilds GroupList, ObservationConditionList rebuilds
 * ObservationListItems, PlotType switches the L chart, and the grid and sub-scale setters push
 * flags into the scale objects. UpdateData clears PointSeries, LChartPointSeries and
 * LegendDataList, rebuilds them for each enabled observation condition, rescales both plot areas
 * and then raises CallUpdateGraph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.HunterLabGraph;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// HunterLabグラフ
    /// </summary>
    public class HunterLabGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemGroupSettings,
        ICanvasItemMultiObservationConditionSettings, IListItemUserCanvasItem
    {
        #region UI & DTO一時変数  
        /// <summary>
        /// サンプル点の最大プロット数
        /// 理論上無制限に指定できるが、アプリが次回起動時にHangする可能性のため設定値を制限する
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        // グラフタイトル
        private static readonly string GraphTitle = "HunterLab's Lab Graph";

        /// <summary>
        /// 最小の高さ
        /// </summary>
        private static readonly int MinHeight = 230;

        /// <summary>
        /// 最小の幅
        /// </summary>
        private static readonly int MinWidth = 440;

        /// <summary>
        /// グリッドの表示/非表示を取得または設定します。
        /// </summary>
        private bool _gridVisible { get; set; }

        /// <summary>
        /// 補助目盛表示/非表示を取得または設定します。
        /// </summary>
        private bool _subScaleABVisible { get; set; }
        /// <summary>
        /// Backing value of SubScaleLVisible; its setter passes the value to SetSubScaleL, which
        /// changes only the sub-scale tick marks of the L chart.
        /// </summary>
        private bool _subScaleLVisible { get; set; }

        /// <summary>
        /// グリッド線の色を取得します。
        /// </summary>
        private Color _gridColor { get; set; }

        /// <summary>
        /// プロットタイプを取得または設定します。
        /// </summary>
        private PlotTypeEnum _plotType { get; set; }

        /// <summary>
        /// 計測値に対して紐付ける属性
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting { get; set; }

        /// <summary>
        /// 観測条件
        /// </summary>
        private IReadOnlyList<MultiObservationConditionItem> _observationConditionList { get; set; }
        #endregion

        #region 内部で使用する変数
        /// <summary>
        /// Canvasアイテムの配置順序を取得する
        /// </summary>
        private readonly CanvasItemCode _itemType = CanvasItemCode.HunterLab;

        /// <summary>
        /// CanvasItemの種類をCanvasObjectTypeで取得する
        /// </summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

        /// <summary>
        /// Zオーダー
        /// </summary>
        private int _zOrder = default;
        /// <summary>
        /// X座標(Width_Pxが負の値のとき、積項の左下)
        /// (Graphの場合は、ChartRect[arc]の左上を原点とした左下の座標)
        /// </summary>
        private double _positionX_Px = default;

        /// <summary>
        /// Y座標(Height_Pxが正の値のとき、積項の左下)
        /// (Graphの場合は、ChartRect[arc]の左上を原点とした左下の座標)
        /// </summary>
        private double _positionY_Px = default;

        /// <summary>
        /// 最小値
        /// </summary>
        private readonly double _minHeight_Px = MinHeight;

        /// <summary>
        /// 最小値
        /// </summary>
        private readonly double _minWidth_Px = MinWidth;

        /// <summary>
        /// 高さ
        /// </summary>
        private double _height_Px = default;

        /// <summary>
        /// 幅
        /// </summary>
        private double _width_Px = default;

        /// <summary>
        /// λグラフ更新要求
        /// </summary>
        private EventHandler _callUpdateGraph = (sender, e) => {};

        /// <summary>
        /// グラフの点
        /// </summary>
        private readonly List<HtPointSeries> _pointSeries;

        /// <summary>
        /// LChartのグラフの点
        /// </summary>
        private readonly List<HtPointSeries> _lChartPointSeries;

        /// <summary>
        /// 凡例情報
        /// </summary>
        private readonly List<HtLegendData> _legendDataList;

        /// <summary>
        /// 属性
        /// </summary>
        private IList<GroupTrait> _groupList;

        /// <summary>
        /// Lの表示/非表示を取得します。
        /// </summary>
        private bool _lChartVisible = default;

        /// <summary>
        /// グループのフィルター設定
        /// </summary>
        private IList<ObservationListItem> _observationListItems { get; set; }

        /// <summary>
        /// グラフの表示をするためのスタイル情報
        /// </summary>
        private IList<ObservationConditionStyleInfo> _observationConditionStyleInfoList { get; set; }


        // 以下HtGraph

        /// <summary>
        /// X軸情報
        /// </summary>
        private  HtAxis _axisX { get; set; }

        /// <summary>
        /// X軸兼ライン軸タイトル情報
        /// </summary>
        private HtAxisTitle _axisTitleX { get; set; }

        /// <summary>
        /// X軸目盛り情報
        /// </summary>
        private HtScale _scaleX { get; set; }

        /// <summary>
        /// Y軸情報
        /// </summary>
        private HtAxis _axisY { get; set; }

        /// <summary>
        /// Y軸兼ライン軸タイトル情報
        /// </summary>
        private HtAxisTitle _axisTitleY { get; set; }

        /// <summary>
        /// Y軸目盛り情報
        /// </summary>
        private HtScale _scaleY { get; set; }

        /// <summary>
        /// 自動横幅設定
        /// 自動目盛設定ingのときの最大の横幅
        /// </summary>
        private HtAutoOrManual<double> _maxWidthData { get; set; }

        /// <summary>
        /// 中心点自動設定
        /// X,Y中心点
        /// </summary>
        private HtAutoOrManual<GraphCenterData> _centerPointData { get; set; }

        /// <summary>
        /// グラフタイトル情報
        /// </summary>
        private HtGraphTitle _title { get; set; }

        /// <summary>
        /// 背景色情報
        /// </summary>
        private HtBackGround _backGround { get; set; }

        /// <summary>
        /// グラフ枠内の背景色情報
        /// </summary>
        private HtPane _pane { get; set; }

        /// <summary>
        /// 凡例ラベル情報
        /// </summary>
        private HtLegendLabel _legendLabel { get; set; }

        //Lチャートプロットエリア

        /// <summary>
        /// Lチャートのx軸情報
        /// </summary>
        private HtAxis _lAxisX { get; set; }

        // Lチャート
        /// <summary>
        /// Lチャートのy軸情報
        /// </summary>
        private HtAxis _lAxisY { get; set; }

        /// <summary>
        /// Lチャートのy軸ラベル情報
        /// </summary>
        private HtAxisTitle _lAxisTitleY { get; set; }

        /// <summary>
        /// Lチャートのy軸目盛情報
        /// </summary>
        private HtScale _lScaleY { get; set; }

        /// <summary>
        /// サンプル値ラベル情報
        /// </summary>
        private HtDataLabel _dataLabel { get; set; }

        /// <summary>
        /// 全サンプルプロットデータの表示/非表示情報
        /// </summary>
        private bool _allSampleVisible { get; set; } = default;

        /// <summary>
        /// サンプル値の表示/非表示情報
        /// </summary>
        private bool _sampleDataNoVisible { get; set; } = default;

        #endregion

        #region プロパティ
        /// <summary>
        /// Canvasアイテムの配置順序を取得する
        /// </summary>
        public CanvasItemCode ItemType
        {
            // Fixed at CanvasItemCode.HunterLab by a readonly field, so every instance reports the
            // same item type.
            get { return _itemType; }
        }

        /// <summary>
        /// CanvasItemの種類をCanvasObjectTypeで取得する
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        /// <summary>
        /// Zオーダー
        /// </summary>
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }
        /// <summary>
        /// X座標(Width_Pxが負の値のとき、積項の左下)
        /// (Graphの場合は、ChartRect[arc]の左上を原点とした左下の座標)
        /// </summary>
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }
        /// <summary>
        /// Y座標(Height_Pxが正の値のとき、積項の左下)
        /// (Graphの場合は、ChartRect[arc]の左上を原点とした左下の座標)
        /// </summary>
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public double MinHeight_Px
        {
            // Read-only and fixed at MinHeight (230); nothing in this class clamps Height_Px to
            // it, so callers that resize the item must apply it themselves.
            get { return _minHeight_Px; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public double MinWidth_Px
        {
            // Read-only and fixed at MinWidth (440); SetCanvasItemInfoProperties and the Width_Px
            // setter store any value given, including smaller ones.
            get { return _minWidth_Px; }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        /// <summary>
        /// 幅
        /// </summary>
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        /// <summary>
        /// λグラフ更新要求
        /// </summary>
        public event EventHandler CallUpdateGraph
        {
            // Adds a handler without a lock: it reads the current delegate, builds the combined
            // one, and CompareExchange stores it only if the field still holds what was read. If
            // another thread changed the field in between, CompareExchange returns that newer
            // value, the loop retries with it, and no concurrent subscription is lost.
            add
            {
                EventHandler initialHandler;
                EventHandler computedHandler = _callUpdateGraph;
                do
                {
                    initialHandler = computedHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(initialHandler, value);
                    // CompareExchange returns the value the field held before the call; it equals
                    // initialHandler only when the swap succeeded, which is the loop's exit
                    // condition.
                    computedHandler = System.Threading.Interlocked.CompareExchange(ref _callUpdateGraph, newHandler, initialHandler);
                } while (computedHandler != initialHandler);
            }
            // Removes a handler with the same retry loop; Delegate.Remove returns the list
            // unchanged when the handler is not subscribed, so an extra removal does nothing. The
            // empty lambda that initializes _callUpdateGraph cannot be reached from outside, so it
            // stays in the list and the invocations in UpdateData and DpiChangedUpdate never meet
            // a null delegate.
            remove
            {
                EventHandler initialHandler;
                EventHandler computedHandler = _callUpdateGraph;
                do
                {
                    initialHandler = computedHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(initialHandler, value);
                    computedHandler = System.Threading.Interlocked.CompareExchange(ref _callUpdateGraph, newHandler, initialHandler);
                } while (computedHandler != initialHandler);
            }
        }

        /// <summary>
        /// グラフの点
        /// </summary>
        public List<HtPointSeries> PointSeries
        {
            // Returns the live list, not a copy; UpdateData clears and refills this same instance,
            // so a caller holding the reference sees the new contents after each update.
            get { return _pointSeries; } 
        }

        /// <summary>
        /// LChartのグラフの点
        /// </summary>
        public List<HtPointSeries> LChartPointSeries
        {
            get { return _lChartPointSeries; }
        }

        /// <summary>
        /// 凡例情報
        /// </summary>
        public List<HtLegendData> LegendDataList
        {
            get { return _legendDataList; }
        }

        /// <summary>
        /// 属性
        /// </summary>
        public IList<DradeVio.Welrevel.Libs.Core.GroupTrait> GroupList
        {
            // Assigned only by SetGroupTraitList, which runs from the GroupSetting setter, so it
            // holds exactly the keys of GroupSetting whose value was true when GroupSetting was
            // last assigned.
            get
            {
                return _groupList;
            }

            private set
            {
                _groupList = value;
            }
        }
        /// <summary>
        /// Lの表示/非表示を取得します。
        /// </summary>
        public bool LChartVisible
        {
            // Besides direct assignment, UpdatePlotType sets this whenever PlotType is assigned,
            // so a later PlotType assignment overrides a value set here. When false,
            // UpdateLChartData adds nothing and LChartPointSeries stays empty after UpdateData.
            get
            {
                return _lChartVisible;
            }
            set
            {
                _lChartVisible = value;
            }
        }

        /// <summary>
        /// グループのフィルター設定
        /// </summary>
        public IList<ObservationListItem> ObservationListItems
        {
            // Rebuilt by SetObservationListItems each time ObservationConditionList is assigned,
            // one entry per condition in the same order; UpdateLineSeries uses an entry's index to
            // pick the style entry in ObservationConditionStyleInfoList.
            get
            {
                return _observationListItems;
            }

            private set
            {
                _observationListItems = value;
            }
        }

        /// <summary>
        /// グラフの表示をするためのスタイル情報
        /// </summary>
        public IList<ObservationConditionStyleInfo> ObservationConditionStyleInfoList
        {
            // One entry per observation condition, each holding target, sample and
            // unselected-sample marker styles; it is filled by InitializeMarkerStyleInfo or by a
            // DTO reader, not by the ObservationConditionList setter.
            get
            {
                return _observationConditionStyleInfoList;
            }

            private set
            {
                _observationConditionStyleInfoList = value;
            }
        }

        /// <summary>
        /// Horizontal axis of the main plot. The private setter runs only in InitializeAxisXData;
        /// the DTO readers copy loaded values into this same object through CopyFrom, and
        /// AutoScaling passes it to CalculateAutoScalingLab.
        /// </summary>
        public HtAxis AxisX
        {
            get
            {
                return _axisX;
            }

            private set
            {
                _axisX = value;
            }
        }

        public HtAxisTitle AxisTitleX
        {
            get
            {
                return _axisTitleX;
            }

            private set
            {
                _axisTitleX = value;
            }
        }

        /// <summary>
        /// Grid and tick settings for the horizontal axis; GridVisible, GridColor and
        /// SubScaleABVisible write into its MainScale and SubScale, and AutoScaling copies from it
        /// into ScaleY before scaling.
        /// </summary>
        public HtScale ScaleX
        {
            get
            {
                return _scaleX;
            }

            private set
            {
                _scaleX = value;
            }
        }

        /// <summary>
        /// Vertical axis of the main plot; AutoScaling passes it to CalculateAutoScalingLab
        /// together with AxisX, so both ranges are handled in one call.
        /// </summary>
        public HtAxis AxisY
        {
            get
            {
                return _axisY;
            }

            private set
            {
                _axisY = value;
            }
        }

        public HtAxisTitle AxisTitleY
        {
            get
            {
                return _axisTitleY;
            }

            private set
            {
                _axisTitleY = value;
            }
        }

        /// <summary>
        /// Scale of the vertical axis; GraphDataUtil.CopyScaleYFromScaleX refreshes it from AxisX
        /// and ScaleX both at initialization and at the start of every AutoScaling.
        /// </summary>
        public HtScale ScaleY
        {
            get
            {
                return _scaleY;
            }

            private set
            {
                _scaleY = value;
            }
        }

        /// <summary>
        /// Auto/manual pair that InitializeAxisXData starts at 100.0 for both values with Auto on;
        /// AutoScaling passes it to CalculateAutoScalingLab along with CenterPointData.
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData
        {
            get
            {
                return _maxWidthData;
            }

            private set
            {
                _maxWidthData = value;
            }
        }

        /// <summary>
        /// Auto/manual centre point of the main plot, initialized to (0, 0) for both values with
        /// Auto on; the DTO readers rebuild it through CenterPointDataFromDTO and copy it into this
        /// object.
        /// </summary>
        public HtAutoOrManual<GraphCenterData> CenterPointData
        {
            get
            {
                return _centerPointData;
            }

            private set
            {
                _centerPointData = value;
            }
        }

        /// <summary>
        /// Graph title; its text goes through TheGlobalization.Default.T at initialization and
        /// again after a DTO has been loaded.
        /// </summary>
        public HtGraphTitle Title
        {
            get
            {
                return _title;
            }

            private set
            {
                _title = value;
            }
        }

        public HtBackGround BackGround
        {
            get
            {
                return _backGround;
            }

            private set
            {
                _backGround = value;
            }
        }

        public HtPane Pane
        {
            get
            {
                return _pane;
            }

            private set
            {
                _pane = value;
            }
        }

        /// <summary>
        /// Its Label.Visible flag is passed to CreatePointSeries for the target and sample series
        /// in CreateGraphData, so hiding the legend label changes how the next UpdateData builds
        /// those series.
        /// </summary>
        public HtLegendLabel LegendLabel
        {
            get
            {
                return _legendLabel;
            }

            private set
            {
                _legendLabel = value;
            }
        }

        /// <summary>
        /// Horizontal axis of the L chart, fixed at -1 to 1 with Auto off and its scale hidden by
        /// InitializeLAxisXData; AutoLChartScaling does not pass it on.
        /// </summary>
        public HtAxis LAxisX
        {
            get
            {
                return _lAxisX;
            }

            private set
            {
                _lAxisX = value;
            }
        }

        /// <summary>
        /// Vertical axis of the L chart; AutoLChartScaling passes it with LScaleY to
        /// CalculateAutoScaling using the L value range.
        /// </summary>
        public HtAxis LAxisY
        {
            get
            {
                return _lAxisY;
            }

            private set
            {
                _lAxisY = value;
            }
        }

        /// <summary>
        /// Lチャートのy軸ラベル情報
        /// </summary>
        public HtAxisTitle LAxisTitleY
        {
            get
            {
                return _lAxisTitleY;
            }

            private set
            {
                _lAxisTitleY = value;
            }
        }

        /// <summary>
        /// Lチャートのy軸目盛情報
        /// </summary>
        public HtScale LScaleY
        {
            get
            {
                return _lScaleY;
            }

            private set
            {
                _lScaleY = value;
            }
        }

        public HtDataLabel DataLabel
        {
            get
            {
                return _dataLabel;
            }

            private set
            {
                _dataLabel = value;
            }
        }

        /// <summary>
        /// 全サンプルプロットデータの表示/非表示情報
        /// </summary>
        public bool AllSampleVisible
        {
            // Passed to ExtractNodeData for both plot areas, so a change takes effect on the next
            // UpdateData rather than immediately.
            get
            {
                return _allSampleVisible;
            }

            set
            {
                _allSampleVisible = value;
            }
        }

        /// <summary>
        /// サンプル値の表示/非表示情報
        /// </summary>
        public bool SampleDataNoVisible
        {
            get
            {
                return _sampleDataNoVisible;
            }

            set
            {
                _sampleDataNoVisible = value;
            }
        }

        /// <summary>
        /// グリッドの表示/非表示を取得または設定します。
        /// </summary>
        public bool GridVisible
        {
            get
            {
                return _gridVisible;
            }
            // Stores the flag and pushes it into the main plot scales. Sub grids follow both
            // flags: SetGridVisible uses this value and the current SubScaleABVisible. Example:
            // GridVisible true with SubScaleABVisible false shows the main grids of both axes and
            // hides their sub grids.
            set
            {
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        /// <summary>
        /// グリッド線の色を取得します。
        /// </summary>
        public Color GridColor
        {
            get
            {
                return _gridColor;
            }
            // Applies one colour to main and sub grids of both main-plot axes, so ScaleX and
            // ScaleY must already exist; InitializeBackGroundPaneData assigns it only after
            // InitializeAxisXData and InitializeAxisYData created them.
            set
            {
                _gridColor = value;
                SetGridColor(value);
            }
        }

        /// <summary>
        /// 補助目盛表示/非表示を取得または設定します。
        /// </summary>
        public bool SubScaleABVisible
        {
            get
            {
                return _subScaleABVisible;
            }
            // Sub-scale tick marks follow this flag directly, but sub grid lines need GridVisible
            // too. SetGridVisible and SetSubScaleAB both combine the two flags with AND, so
            // setting them in either order ends in the same state: with GridVisible set true first
            // while this is false, sub grids stay hidden; setting this true afterwards turns them
            // on because GridVisible is now true.
            set
            {
                _subScaleABVisible = value;
                SetSubScaleAB(value);
            }
        }
        /// <summary>
        /// 補助目盛表示/非表示を取得します。
        /// </summary>
        public bool SubScaleLVisible
        {
            get
            {
                return _subScaleLVisible;
            }
            // Changes only the tick marks of the L chart's sub-scale; L chart grids are turned off
            // in InitializeLAxisYData and GridVisible does not touch them.
            set
            {
                _subScaleLVisible = value;
                SetSubScaleL(value);
            }
        }

        /// <summary>
        /// プロットタイプを取得または設定します。
        /// </summary>
        public PlotTypeEnum PlotType
        {
            get
            {
                return _plotType;
            }
            // Also drives LChartVisible through UpdatePlotType, where only AbsoluteLAB shows the L
            // chart. GetListItemX and GetListItemY read this value on each UpdateData to choose
            // the colour items for the main plot's axes.
            set
            {
                _plotType = value;
                UpdatePlotType(value);
            }
        }

        /// <summary>
        /// 計測値に対して紐付ける属性
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get
            {
                return _groupSetting;
            }
            // Derives GroupList at once. Example: {G1: true, G2: false, G3: true} gives GroupList
            // [G1, G3]. A null value throws inside the LINQ Where call of SetGroupTraitList.
            set
            {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        /// 観測条件
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditionList
        {
            get
            {
                return _observationConditionList;
            }
            // Rebuilds ObservationListItems, which creates the L, a and b list items of each
            // enabled condition; ListItems, UpdateLineSeries and InitializeDisplayData read those
            // items rather than this list.
            set
            {
                _observationConditionList = value;
                SetObservationListItems(_observationConditionList);
            }
        }

        /// <summary>
        /// 一般項目編集用リスト
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                // Builds a fresh list on each read, taking a, b and L in that order from each
                // condition whose IsObservationCondition is true. Example: three conditions with
                // only the first and third enabled give six items: a1, b1, L1, a3, b3, L3.
                var ret = new List<IListItem>();
                foreach (var o in ObservationListItems)
                {
                    if (o.ObservationCondition.IsObservationCondition)
                    {
                        ret.Add(o.ListItem_Hunter_Lab_A);
                        ret.Add(o.ListItem_Hunter_Lab_B);
                        ret.Add(o.ListItem_Hunter_Lab_L);
                    }
                }
                return ret;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HunterLabGraphModel()
        {
            // The three series lists are created here because their fields are readonly and can
            // only be assigned in a constructor or initializer. InitializePropertyData runs after
            // them and sets every other default through the property setters.
            _pointSeries = new List<HtPointSeries>();
            _lChartPointSeries = new List<HtPointSeries>();
            _legendDataList = new List<HtLegendData>();
            InitializePropertyData();
        }

        /// <summary>
        /// DtoよりField情報を更新する
        /// </summary>
        public static HunterLabGraphModel FromDTO(IHunterLabGraphModelDTO dto)
        {
            // Dispatches on dto.Version to the matching reader; a null DTO throws
            // InvalidReadDataApplicationException and a version outside 1 to 4 throws
            // NotImplementedException. Each reader also throws InvalidReadDataApplicationException
            // when the object is not the concrete DTO class of its version.
            if(dto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }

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
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads a version 1 DTO. It begins from a fully defaulted model and overwrites it, so any
        /// setting the DTO lacks keeps its constructor default; SampleDataNoVisible, for instance,
        /// stays false because only the version 4 reader assigns it.
        /// </summary>
        private static HunterLabGraphModel FromDTO_V1(IHunterLabGraphModelDTO dto)
        {
            // The as-cast yields null for any other DTO class, which is reported the same way as a
            // null DTO.
            var actualDto = dto as HunterLabGraphModelDTO_V1;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }

            // インスタンス初期化
            HunterLabGraphModel model = new HunterLabGraphModel();

            // CanvasItemInfo
            model.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px,
                actualDto.Height_Px, actualDto.Width_Px);
            // 以下、DTOをモデルにコピー
            model.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            // Each section is decoded into a temporary object by its own FromDTO and then copied
            // into the object the constructor created, so the model keeps the same AxisX, ScaleX
            // and other instances and only their contents change.
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            model.AllSampleVisible = actualDto.AllSampleVisible;

            // Group関係
            var groupSettingDto = new Dictionary<GroupTrait, bool>();
            // Group settings are stored as two parallel lists read in step by index i, so the
            // value list needs at least as many entries as the key list; a key equal to an earlier
            // one makes Dictionary.Add throw ArgumentException.
            for (var i = 0; i < actualDto.GroupSettingItemsKey.Count; ++i)
            {
                var groupTrait = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSettingDto.Add(groupTrait, actualDto.GroupSettingItemsValue[i]);
            }
            // Assigned through the property, not the field, so the setter also rebuilds GroupList
            // from the loaded flags.
            model.GroupSetting = groupSettingDto;

            // Observation condition
            var observationConditionList = new List<MultiObservationConditionItem>(){
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem};
            // The result always has three slots, seeded with the default condition and two
            // undefined ones, and DTO entry i fills slot i; the DTO list may hold at most three
            // entries, and slots it does not reach keep their seeded items.
            for (int i = 0; i < actualDto.ObservationConditionList.Count; ++i)
            {
                var itemDto = ObservationConditionItem.FromDTO(actualDto.ObservationConditionList[i]);
                // An illuminant of NONE marks the condition as unused, and the illuminant is then
                // set to D65 so a disabled slot still carries a concrete illuminant. Example: DTO
                // entries with D65 and NONE give slot 0 enabled with D65, slot 1 disabled with
                // D65, and slot 2 as seeded.
                bool isObservationCondition = (itemDto.Illuminant != IlluminantEnum.NONE);
                if (!isObservationCondition)
                {
                    itemDto.Illuminant = IlluminantEnum.D65;
                }
                observationConditionList[i].ObservationConditionItem = itemDto;
                observationConditionList[i].IsObservationCondition = isObservationCondition;
            }
            model.ObservationConditionList = observationConditionList;

            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Builds one style entry per observation slot, so three entries; each is decoded anew
            // from the same key and value lists, so every condition starts with identical styles.
            for (int i = 0; i < observationConditionList.Count; i++)
            {
                var targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.TargetMarkerStyleInfoKey, actualDto.TargetMarkerStyleInfoValue));
                var sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.SampleMarkerStyleInfoKey, actualDto.SampleMarkerStyleInfoValue));
                var unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.UnselectedSampleMarkerStyleInfoKey, actualDto.UnselectedSampleMarkerStyleInfoValue));

                var index = 0;
                // Adds default styles for groups that the target collection lacks. Only groups
                // that are not the no-trait group and fail IsMultiAngle6AnglesDP pass both checks,
                // and index counts only groups actually added, so default colours are taken from
                // position 0 upward. Example: if G1 is already styled and G2 and G3 are missing,
                // G2 gets colour 0 and G3 colour 1.
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle3AnglesDP, MultiAngle6AnglesDPを除外する
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait && !targetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo, index, group);
                            index++;
                        }
                    }
                }

                // The three collections, now topped up with defaults, become one
                // ObservationConditionStyleInfo for this slot.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // 表示項目関係
            model.GridVisible = actualDto.GridVisible;
            // Grid colour and the sub-scale flags go through setters that write into ScaleX,
            // ScaleY and LScaleY after the CopyFrom calls above, so these values are the ones left
            // in the scale objects; SubScaleABVisible follows GridVisible, so its AND with
            // GridVisible sees the loaded value.
            model.GridColor = actualDto.GridColor;
            model.SubScaleABVisible = actualDto.SubScaleABVisible;
            model.SubScaleLVisible = actualDto.SubScaleLVisible;
            // Assigned last; the setter sets LChartVisible, true only for AbsoluteLAB.
            model.PlotType = actualDto.PlotType;

            // グラフオブジェクト用多言語対応
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            // Label texts loaded by CopyFrom are passed through TheGlobalization.Default.T, the
            // same as the default title in InitializeTitleData.
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            // Dtoから読込み完了
            return model;
        }

        /// <summary>
        /// Reads a version 2 DTO. Unlike version 1, observation conditions and their styles are
        /// stored per condition, so both lists take their length from the DTO instead of three
        /// fixed slots.
        /// </summary>
        private static HunterLabGraphModel FromDTO_V2(IHunterLabGraphModelDTO dto)
        {
            var actualDto = dto as HunterLabGraphModelDTO_V2;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }

            // インスタンス初期化
            HunterLabGraphModel model = new HunterLabGraphModel();

            // CanvasItemInfo
            model.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px, 
                actualDto.Height_Px, actualDto.Width_Px);
            // 以下、DTOをモデルにコピー
            model.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            model.AllSampleVisible = actualDto.AllSampleVisible;

            // Group関係
            var groupSettingDto = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < actualDto.GroupSettingItemsKey.Count; ++i)
            {
                var groupTrait = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSettingDto.Add(groupTrait, actualDto.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSettingDto;

            // Observation condition
            var observationConditionList = new List<MultiObservationConditionItem>();
            // Each entry becomes a new MultiObservationConditionItem; as in version 1, illuminant
            // NONE marks the condition disabled and the stored illuminant becomes D65.
            foreach (var observationConditionItem in actualDto.ObservationConditionList)
            {
                var itemDto = ObservationConditionItem.FromDTO(observationConditionItem);
                bool isObservationCondition = (itemDto.Illuminant != IlluminantEnum.NONE);
                if (!isObservationCondition)
                {
                    itemDto.Illuminant = IlluminantEnum.D65;
                }
                observationConditionList.Add(new MultiObservationConditionItem()
                {
                    ObservationConditionItem = itemDto,
                    IsObservationCondition = isObservationCondition
                });
            }
            model.ObservationConditionList = observationConditionList;

            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Each stored style entry is decoded, topped up with defaults for groups it lacks by
            // the same rule as the version 1 reader, and wrapped in a new
            // ObservationConditionStyleInfo holding the same three collections.
            foreach (var styleInfoDTO in actualDto.ObservationConditionStyleInfoList)
            {
                var styleInfo = ObservationConditionStyleInfo.FromDTO(styleInfoDTO);

                var index = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle3AnglesDP, MultiAngle6AnglesDPを除外する
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait && !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, index, group);
                            index++;
                        }
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo, styleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // 表示項目関係
            model.GridVisible = actualDto.GridVisible;
            // Same order as in version 1: the setters run after the scale objects were copied from
            // the DTO, and PlotType comes last to set LChartVisible.
            model.GridColor = actualDto.GridColor;
            model.SubScaleABVisible = actualDto.SubScaleABVisible;
            model.SubScaleLVisible = actualDto.SubScaleLVisible;
            model.PlotType = actualDto.PlotType;

            // グラフオブジェクト用多言語対
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            // Dtoから読込み完了
            return model;
        }

        /// <summary>
        /// Reads a version 3 DTO. Unlike versions 1 and 2, conditions are decoded whole by
        /// MultiObservationConditionItem.FromDTO, so IsObservationCondition comes from the DTO and
        /// this reader does no NONE-to-D65 mapping.
        /// </summary>
        private static HunterLabGraphModel FromDTO_V3(IHunterLabGraphModelDTO dto)
        {
            var actualDto = dto as HunterLabGraphModelDTO_V3;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }

            // インスタンス初期化
            HunterLabGraphModel model = new HunterLabGraphModel();

            // CanvasItemInfo
            model.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px, 
                actualDto.Height_Px, actualDto.Width_Px);
            // 以下、DTOをモデルにコピー
            model.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            model.AllSampleVisible = actualDto.AllSampleVisible;

            // Group関係
            var groupSettingDto = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < actualDto.GroupSettingItemsKey.Count; ++i)
            {
                var groupTrait = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSettingDto.Add(groupTrait, actualDto.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSettingDto;

            // Observation condition
            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var observationConditionItem in actualDto.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(observationConditionItem));
            }
            model.ObservationConditionList = observationConditionList;

            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Styles are decoded and topped up with defaults exactly as in the version 2 reader.
            foreach (var styleInfoDTO in actualDto.ObservationConditionStyleInfoList)
            {
                var styleInfo = ObservationConditionStyleInfo.FromDTO(styleInfoDTO);

                var index = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle3AnglesDP, MultiAngle6AnglesDPを除外する
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait && !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, index, group);
                            index++;
                        }
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo, styleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // 表示項目関係
            model.GridVisible = actualDto.GridVisible;
            model.GridColor = actualDto.GridColor;
            model.SubScaleABVisible = actualDto.SubScaleABVisible;
            model.SubScaleLVisible = actualDto.SubScaleLVisible;
            model.PlotType = actualDto.PlotType;

            // グラフオブジェクト用多言語対
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            // Dtoから読込み完了
            return model;
        }

        /// <summary>
        /// Reads a version 4 DTO, the format ToDTO writes; it matches the version 3 reader plus
        /// SampleDataNoVisible.
        /// </summary>
        private static HunterLabGraphModel FromDTO_V4(IHunterLabGraphModelDTO dto)
        {
            var actualDto = dto as HunterLabGraphModelDTO_V4;
            if (actualDto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }

            // インスタンス初期化
            HunterLabGraphModel model = new HunterLabGraphModel();

            // CanvasItemInfo
            model.SetCanvasItemInfoProperties(actualDto.ZOrder, actualDto.PositionX_Px, actualDto.PositionY_Px, 
                actualDto.Height_Px, actualDto.Width_Px);
            // 以下、DTOをモデルにコピー
            model.Title.CopyFrom(HtGraphTitle.FromDTO(actualDto.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(actualDto.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(actualDto.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(actualDto.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(actualDto.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(actualDto.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(actualDto.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(actualDto.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(actualDto.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(actualDto.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(actualDto.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(actualDto.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(actualDto.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(actualDto.LAxisTitleY));
            model.AllSampleVisible = actualDto.AllSampleVisible;
            // Only this reader restores SampleDataNoVisible; the other readers leave the false set
            // by InitializeDisplayData.
            model.SampleDataNoVisible = actualDto.SampleDataNoVisible;

            // Group関係
            var groupSettingDto = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < actualDto.GroupSettingItemsKey.Count; ++i)
            {
                var groupTrait = GroupTrait.FromDTO(actualDto.GroupSettingItemsKey[i]);
                groupSettingDto.Add(groupTrait, actualDto.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSettingDto;

            // Observation condition
            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var observationConditionItem in actualDto.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(observationConditionItem));
            }
            model.ObservationConditionList = observationConditionList;

            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (var styleInfoDTO in actualDto.ObservationConditionStyleInfoList)
            {
                var styleInfo = ObservationConditionStyleInfo.FromDTO(styleInfoDTO);

                var index = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle3AnglesDP, MultiAngle6AnglesDPを除外する
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait && !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, index, group);
                            index++;
                        }
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo, styleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // 表示項目関係
            model.GridVisible = actualDto.GridVisible;
            model.GridColor = actualDto.GridColor;
            model.SubScaleABVisible = actualDto.SubScaleABVisible;
            model.SubScaleLVisible = actualDto.SubScaleLVisible;
            model.PlotType = actualDto.PlotType;

            // グラフオブジェクト用多言語対
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            // Dtoから読込み完了
            return model;
        }

        /// <summary>
        /// Decodes the auto flag and both values, converts each centre value with
        /// GraphCenterData.FromDTO and builds a new auto/manual pair, which the readers then copy
        /// into the existing CenterPointData.
        /// </summary>
        private static HtAutoOrManual<GraphCenterData> CenterPointDataFromDTO(IHtAutoOrManualDTO<IGraphCenterDataDTO> actualDTO)
        {
            var centerPointDTO = HtAutoOrManual<IGraphCenterDataDTO>.FromDTO(actualDTO);
            return new HtAutoOrManual<GraphCenterData>(centerPointDTO.Auto,
                GraphCenterData.FromDTO(centerPointDTO.ManualValue),
                GraphCenterData.FromDTO(centerPointDTO.AutoValue));
        }

        

        /// <summary>
        /// Appends one default style for the group to each of the three collections: targets get
        /// Plus markers, samples and unselected samples get Cross markers, all with the same size
        /// entry and a transparent second colour. Target and sample colours come from the default
        /// colour tables at groupIndex, so groupIndex must stay below their length; unselected
        /// samples use GraphDataUtil.UnselectedSampleColor for every group.
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(
            MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
            int groupIndex, GroupTrait group)
        {
            var desc = String.Empty;
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Plus,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent, true, desc)));
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Cross,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent, true, desc)));

            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group, new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Cross,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    GraphDataUtil.UnselectedSampleColor,
                    Color.Transparent, true, String.Empty)));
        }

        #region 画面表示操作用メソッド

        /// <summary>
        /// グループ表示設定 取得
        /// </summary>
        /// <returns></returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }

        /// <summary>
        /// 観測条件取得
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<MultiObservationConditionItem> GetObservationCondition()
        {
            return ObservationConditionList;
        }

        /// <summary>
        /// 計測値に従ってグラフ更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="groupSetting"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting,
            SessionInfo sessionInfo)
        {
            // Wraps the incoming settings in a ReadOnlyDictionary; the argument must also
            // implement IDictionary or the cast throws InvalidCastException. The wrapper reads
            // through to that dictionary, but GroupList is computed once here by the setter.
            GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 計測値に従ってグラフ更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="groupSetting"></param>
        /// <param name="judgementSettings">判定のRGB参照設定</param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }


        /// <summary>
        /// 計測値に従ってグラフ更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="observationCondition"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<ObservationConditionItem> observationCondition,
            SessionInfo sessionInfo)
        {
            // 更新されるのは、MultiObs側のみ
        }

        /// <summary>
        /// 計測値に従ってグラフ更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="observationCondition"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition,
            SessionInfo sessionInfo)
        {
            // Copies the sequence into a new List so the model does not keep the caller's list
            // object; the setter rebuilds ObservationListItems before the redraw below.
            ObservationConditionList = new List<MultiObservationConditionItem>(observationCondition);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 計測値に従ってグラフ更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="sessionInfo"></param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // すべて消去
            ClearAllLineSeries();

            // 線データ更新
            UpdateLineSeries(dataTree, sessionInfo);

            // Raised only after the lists were rebuilt and rescaled, so handlers read finished
            // PointSeries, LChartPointSeries, LegendDataList and axis settings. Because the lists
            // were cleared first, nothing from an earlier call survives, even for conditions now
            // disabled.
            _callUpdateGraph(this, new EventArgs());
        }
        
        /// <summary>
        /// 使用しているデータグループを変更したときの処理
        /// </summary>
        /// <param name="checkedMeasData"></param>
        /// <param name="selectedMeasData"></param>
        /// <param name="averageData"></param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData,
            List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }


        /// <summary>
        /// 選択しているデータグループを変更したときの処理
        /// </summary>
        /// <param name="selectedMeasData"></param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// モニタのDPIが変わったときに呼ばれる
        /// </summary>
        public void DpiChangedUpdate()
        {
            // Recomputes no data; it only raises CallUpdateGraph so subscribers can redraw the
            // current series at the new DPI.
            _callUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        ///属性グループ設定に従い属性を取得する
        /// </summary>
        /// <returns></returns>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // With no settings yet, the new dictionary is adopted as is (it must implement
            // IDictionary for the cast); otherwise GroupTraitSettingModel.UpdateGroupList combines
            // the existing settings with the new ones. Either way the assignment goes through the
            // setter and refreshes GroupList.
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
            }
            else
            {
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
            }
        }

        #endregion


        #region 保存・読み込み

        /// <summary>
        /// 画面の各値を返す。
        /// </summary>
        /// <returns> </returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Gives the same result as ToDTO; both always write version 4, so FromDTO_V4 is the
            // reader for anything saved from this model.
            return new HunterLabGraphModelDTO_V4(this);
        }

        /// <summary>
        /// クエリをプロジェクトファイルに保存するためのDTOを返す
        /// </summary>
        /// <returns> </returns>
        public IHunterLabGraphModelDTO ToDTO()
        {
            return new HunterLabGraphModelDTO_V4(this);
        }
        #endregion


        #region プライベート_メソッド

        /// <summary>
        /// 計測値から内部で使用する計測値リストをすべてクリア
        /// </summary>
        private void ClearAllLineSeries()
        {
            // Empties the three lists in place; the readonly fields keep the same list objects, so
            // references obtained through the public getters stay valid.
            PointSeries.Clear();
            LChartPointSeries.Clear();
            LegendDataList.Clear();
        }

        /// <summary>
        /// 計測値から内部で使用する計測値リストを更新
        /// </summary>
        /// <param name="dataTree"></param>
        /// <param name="sessionInfo"></param>
        private void UpdateLineSeries(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Walks conditions by index so the same number selects the style entry; a disabled
            // condition adds nothing but still occupies its index, so later conditions keep their
            // own styles.
            for (int observationConditionNo = 0; observationConditionNo < ObservationListItems.Count; observationConditionNo++)
            {
                if (!ObservationListItems[observationConditionNo].ObservationCondition.IsObservationCondition)
                {
                    // 観察条件を利用しない場合
                    continue;
                }

                // ユーザ設定の光源を使用していて、機能が利用できない場合、スキップする。
                if (ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) && !sessionInfo.IsFeatureAvailable(10322))
                {
                    // The check looks at every condition, not only the current one: if any
                    // condition uses a user-defined illuminant and the session lacks the feature,
                    // every condition is skipped and both plot areas stay empty.
                    continue;
                }

                // 観測条件
                var observationData = ObservationListItems[observationConditionNo];

                // The axis items depend on PlotType: AbsoluteLAB and AbsoluteAB plot a against b,
                // AbsoluteAL plots a against L, and AbsoluteBL plots b against L.
                var listItemX = GetListItemX(PlotType, observationData);
                var listItemY = GetListItemY(PlotType, observationData);

                // HunterLabGraphのABのプロットエリアのセットデータ作成
                CreateABGraphData(dataTree, observationConditionNo, observationData, listItemX, listItemY);

                // HunterLabGraphのLチャートのプロットエリアのセットデータ作成
                UpdateLChartData(dataTree, observationConditionNo, observationData);
            }

            // Scaling and the legend run once after the loop, so the axis ranges cover the points
            // of all enabled conditions together and the legend is built from the complete
            // PointSeries.
            AutoScaling();

            AutoLChartScaling();

            CreateLegendData();
        }

        /// <summary>
        /// Splits the tree's data for the groups in GroupList into target, sample and
        /// unselected-sample points on the chosen X and Y items, then adds their series. The legend
        /// text and legend limit both depend on how many conditions GraphDataUtil counts as
        /// available in ObservationConditionList.
        /// </summary>
        private void CreateABGraphData(DataTree dataTree, int observationConditionNo, ObservationListItem observationData, IListItem listItemX, IListItem listItemY)
        {
            IList<GraphPointData.MeasuredPointDataUnit> targetDataList, sampleDataList, unselectedSampleDataList;
            GraphPointData.ExtractNodeData(dataTree, GroupList, listItemX, listItemY, AllSampleVisible, out targetDataList, out sampleDataList, out unselectedSampleDataList);

            int observationConditionCount = GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);

            CreateGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo,
                GraphDataUtil.GetObservationLegendString(observationConditionCount, observationData.ObservationCondition.ObservationConditionItem),
                GraphDataUtil.GetAvailabLelegendMaxCount(observationConditionCount), GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        /// グラフ作成
        /// </summary>
        /// <param name="targetDataList"></param>
        /// <param name="sampleDataList"></param>
        /// <param name="unselectedSampleDataList"></param>
        /// <param name="observationConditionNo"></param>
        /// <param name="observationConditionString"></param>
        /// <param name="legendMaxCount"></param>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo, string observationConditionString, int legendMaxCount, 
            bool isAllTargetFolder = false)
        {
            // The style entry is looked up by the condition's index, the same index used for
            // ObservationListItems.
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            int sampleCount, displayedSampleDataCount;
            // CalculateNumOfPoints weighs the samples against MAX_PLOT (500) and returns two
            // counts: sampleCount becomes the limit of the sample series and
            // displayedSampleDataCount the limit of the unselected series, while targets are
            // limited by MAX_PLOT directly.
            GraphPointData.CalculateNumOfPoints(sampleDataList, out sampleCount, out displayedSampleDataCount, MAX_PLOT);
            
            // Series are appended in the order unselected samples, targets, samples, after the
            // series of earlier conditions.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, displayedSampleDataCount));
            PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, LegendLabel.Label.Visible, observationConditionString,
                MAX_PLOT, legendMaxCount));
            // When GraphDataUtil.IsAllTargetFolder is true for the tree, samples use the target
            // marker styles instead of the sample styles.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(isAllTargetFolder ? styleInfo.TargetMarkerStyleInfo : styleInfo.SampleMarkerStyleInfo, sampleDataList, LegendLabel.Label.Visible, observationConditionString,
                sampleCount, legendMaxCount));
        }


        /// <summary>
        /// キャンバスアイテム情報初期化
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Sets position and size through the public setters; no minimum size is applied here,
            // so values below MinWidth_Px or MinHeight_Px are stored as given.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// 凡例データ作成
        /// </summary>
        private void CreateLegendData()
        {
            // Must run after all series were added; it fills LegendDataList, which
            // ClearAllLineSeries emptied at the start of the update, from the main plot's series
            // only.
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
        }

        /// <summary>
        /// 拡大縮小
        /// </summary>
        private void AutoScaling()
        {
            // ScaleY is refreshed from AxisX and ScaleX before the range is taken, so the vertical
            // axis starts from the horizontal axis's scale settings on every update.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);

            // The four bounds are seeded with NaN and passed by ref, so ExtractLineMinMaxValue can
            // fill them from the points in PointSeries.
            var scaleMin_x = double.NaN;
            var scaleMax_x = double.NaN;
            var scaleMin_y = double.NaN;
            var scaleMax_y = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref scaleMin_x, ref scaleMax_x, ref scaleMin_y, ref scaleMax_y);

            // CalculateAutoScalingLab receives both ranges together with both axes and scales,
            // CenterPointData and MaxWidthData in one call.
            GraphScaling.CalculateAutoScalingLab(scaleMin_x, scaleMax_x, scaleMin_y, scaleMax_y,
                AxisX, ScaleX, AxisY, ScaleY, CenterPointData, MaxWidthData);
        }


        /// <summary>
        /// L関連のグラフデータを更新します。
        /// </summary>
        /// <param name="dataTree">計測値データ</param>
        /// <param name="observationConditionNo">観測条件番号</param>
        /// <param name="observationData">描画する観測条件 および 色項目</param>
        private void UpdateLChartData(DataTree dataTree, int observationConditionNo, ObservationListItem observationData)
        {
            // Skipped entirely when the L chart is hidden, which UpdatePlotType does for every
            // plot type except AbsoluteLAB.
            if (!this.LChartVisible)
            {
                // Lチャートを表示しない場合。
                return;
            }

            IList<GraphPointData.MeasuredPointDataUnit> targetDataList, sampleDataList, unselectedSampleDataList;
            // No X item is passed and only ListItem_Hunter_Lab_L is given, matching an L chart
            // whose horizontal axis is fixed at -1 to 1 with its scale hidden; GroupList and
            // AllSampleVisible are the same as for the main plot.
            GraphPointData.ExtractNodeData(dataTree, GroupList, null, observationData.ListItem_Hunter_Lab_L, AllSampleVisible, out targetDataList, out sampleDataList, out unselectedSampleDataList);

            CreateLChartGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo,
                GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        /// Lチャートのグラフ作成
        /// </summary>
        /// <param name="targetDataList"></param>
        /// <param name="sampleDataList"></param>
        /// <param name="unselectedSampleDataList"></param>
        /// <param name="observationConditionNo"></param>
        /// <param name="isAllTargetFolder"></param>
        private void CreateLChartGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo, bool isAllTargetFolder = false)
        {
            // Uses the same style entry and the same MAX_PLOT limits as CreateGraphData, but its
            // target and sample series get no legend arguments, and CreateLegendData reads only
            // PointSeries, so the L chart adds nothing to the legend.
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            int sampleCount, displayedSampleDataCount;
            GraphPointData.CalculateNumOfPoints(sampleDataList, out sampleCount, out displayedSampleDataCount, MAX_PLOT);

            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, displayedSampleDataCount));

            // Same order as the main plot: unselected samples, then targets limited to MAX_PLOT,
            // then samples limited to sampleCount.
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, MAX_PLOT));
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(isAllTargetFolder ? styleInfo.TargetMarkerStyleInfo : styleInfo.SampleMarkerStyleInfo, sampleDataList, sampleCount));
        }

        /// <summary>
        /// 拡大縮小
        /// </summary>
        private void AutoLChartScaling()
        {
            // Only the Y bounds are used; the X bounds from ExtractLineMinMaxValue are discarded,
            // and LAxisX keeps the fixed -1 to 1 range set at initialization.
            var scaleMin_x = double.NaN;
            var scaleMax_x = double.NaN;
            var scaleMin_y = double.NaN;
            var scaleMax_y = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(this.LChartPointSeries, ref scaleMin_x, ref scaleMax_x, ref scaleMin_y, ref scaleMax_y);

            GraphScaling.CalculateAutoScaling(scaleMin_y, scaleMax_y, LAxisY, LScaleY);
        }

        /// <summary>
        /// プロパティ初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // GroupSetting is assigned first so GroupList exists before any update; the three-slot
            // observation list follows, because InitializeMarkerStyleInfo builds one style entry
            // per slot and InitializeDisplayData reads ObservationListItems[0].
            GroupSetting = new Dictionary<GroupTrait, bool>();
            ObservationConditionList = new List<MultiObservationConditionItem>(){
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem};
            // Axis X must be set up before axis Y, which copies X's scale; both must exist before
            // InitializeBackGroundPaneData assigns GridColor, and InitializeDisplayData needs the
            // axis titles created here because it writes their texts.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeLAxisXData();
            InitializeLAxisYData();
            // Runs last: it assigns PlotType and GridVisible, whose setters act on LChartVisible
            // and on the scale objects created above.
            InitializeDisplayData();
        }

        /// <summary>
        /// X値の初期設定
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            // The constructor is given a factory for a (0, 0) centre, and both stored values are
            // then set to (0, 0) explicitly with Auto on.
            CenterPointData = new HtAutoOrManual<GraphCenterData>(() => new GraphCenterData(0.0, 0.0));
            CenterPointData.Auto = true;
            CenterPointData.AutoValue = new GraphCenterData(0.0, 0.0);
            CenterPointData.ManualValue = new GraphCenterData(0.0, 0.0);

            // The maximum width starts at 100.0 for both the auto and manual values, with Auto on.
            MaxWidthData = new HtAutoOrManual<double>(() => 0.0);
            MaxWidthData.Auto = true;
            MaxWidthData.AutoValue = 100.0;
            MaxWidthData.ManualValue = 100.0;

            // The default a range is -100 to 100 with Auto on; with the 25.0 grid spacing below
            // that gives 8 main intervals (200 / 25).
            AxisX.Min.Auto = true;
            AxisX.Min.AutoValue = -100.0;
            AxisX.Min.ManualValue = -100.0;
            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 100.0;
            AxisX.Max.ManualValue = 100.0;
            // Two decimal places for axis values; LAxisY uses the same setting.
            AxisX.DecimalPlace = 2;

            ScaleX.MainScale.GridSpacing.Auto = true;
            ScaleX.MainScale.GridSpacing.AutoValue = 25.0;
            ScaleX.MainScale.GridSpacing.ManualValue = 25.0;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 25.0;
            ScaleX.SubScale.GridSpacing.ManualValue = 25.0;

            // Axis title label visible and black, using the shared graph font and size from
            // GraphDataUtil.
            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }
        /// <summary>
        /// Y値の初期設定
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = -100.0;
            AxisY.Min.ManualValue = -100.0;
            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 100.0;
            AxisY.Max.ManualValue = 100.0;

            // Copies X's scale settings into ScaleY, so InitializeAxisXData must run before this
            // method.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);
            // Runs while GridVisible is still false by default, so SetSubScaleAB hides the sub
            // tick marks and sub grids; the later GridVisible = true in InitializeDisplayData then
            // turns on only the main grids.
            SubScaleABVisible = false;

            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// タイトルの初期設定
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            // The title starts hidden; its text is the title constant passed through
            // TheGlobalization.Default.T, so the stored text is already in the form that function
            // returns.
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T(GraphTitle);
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 背景色・領域背景の初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();
            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;

            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Goes through the setter, which needs ScaleX and ScaleY to exist; this is why the
            // method runs after both axis initializers.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        /// <summary>
        /// マーカー情報の初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // Builds one entry per observation slot, three after InitializePropertyData. Unlike
            // the DTO readers, it does not check for styles already present and lets the no-trait
            // group through, so that group also gets a default style and uses a colour index.
            ObservationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            for (int i = 0; i < ObservationConditionList.Count; i++)
            {
                var targetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var sampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var unselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var index = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle3AnglesDP, MultiAngle6AnglesDPを除外する
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo,
                            unselectedSampleMarkerStyleInfo, index, group);
                        index++;
                    }
                }

                ObservationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo,
                    unselectedSampleMarkerStyleInfo));
            }
        }

        /// <summary>
        /// Fixes the L chart's horizontal axis at -1 to 1 with Auto off and its scale hidden;
        /// nothing in this class changes it afterwards.
        /// </summary>
        private void InitializeLAxisXData()
        {
            LAxisX = new HtAxis();
            LAxisX.ScaleVisible = false;
            LAxisX.Min.Auto = false;
            LAxisX.Min.AutoValue = -1.0;
            LAxisX.Min.ManualValue = -1.0;
            LAxisX.Max.Auto = false;
            LAxisX.Max.AutoValue = 1.0;
            LAxisX.Max.ManualValue = 1.0;
        }

        /// <summary>
        /// The L axis starts at 0 to 100 with Auto on and 25.0 grid spacing, giving 4 main
        /// intervals; its grid lines are hidden here and no setter of this model turns them on.
        /// </summary>
        private void InitializeLAxisYData()
        {
            LAxisY = new HtAxis();
            LScaleY = new HtScale();
            LAxisTitleY = new HtAxisTitle();

            LAxisY.DecimalPlace = 2;
            LAxisY.Min.Auto = true;
            LAxisY.Min.AutoValue = 0.0;
            LAxisY.Min.ManualValue = 0.0;
            LAxisY.Max.Auto = true;
            LAxisY.Max.AutoValue = 100.0;
            LAxisY.Max.ManualValue = 100.0;
            LScaleY.MainScale.GridSpacing.Auto = true;
            LScaleY.MainScale.GridSpacing.AutoValue = 25.0;
            LScaleY.MainScale.GridSpacing.ManualValue = 25.0;
            LScaleY.SubScale.GridSpacing.Auto = true;
            LScaleY.SubScale.GridSpacing.AutoValue = 25.0;
            LScaleY.SubScale.GridSpacing.ManualValue = 25.0;
            LScaleY.MainScale.GridVisible = false;
            LScaleY.SubScale.GridVisible = false;
            // Set after LScaleY exists, since the setter writes into LScaleY.SubScale through
            // SetSubScaleL.
            SubScaleLVisible = false; 


            LAxisTitleY.Label.Visible = true;
            LAxisTitleY.Label.Color = Color.Black;
            LAxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            LAxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 表示データのデフォルト値設定
        /// </summary>
        private void InitializeDisplayData()
        {
            // AbsoluteLAB turns the L chart on through UpdatePlotType.
            PlotType = PlotTypeEnum.AbsoluteLAB;
            AllSampleVisible = false;
            // Turns on the main grids of both main-plot axes; the sub grids stay off because
            // SubScaleABVisible was set false earlier.
            GridVisible = true;
            SampleDataNoVisible = false;

            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();

            // Axis titles take their default texts from the first condition's a, b and L items,
            // which ObservationListItem creates only for an enabled condition; this relies on
            // InitializePropertyData having put the default condition first in
            // ObservationConditionList.
            AxisTitleX.Label.Text = ObservationListItems[0].ListItem_Hunter_Lab_A.DispString();
            AxisTitleY.Label.Text = ObservationListItems[0].ListItem_Hunter_Lab_B.DispString();
            LAxisTitleY.Label.Text = ObservationListItems[0].ListItem_Hunter_Lab_L.DispString();
        }

        /// <summary>
        /// メモリ表示設定変更
        /// </summary>
        /// <param name="gridVisible"></param>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow the flag directly; sub grids need both this flag and
            // SubScaleABVisible. Example: gridVisible false hides all four grids whatever
            // SubScaleABVisible is; the L chart's grids are not touched.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleABVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleABVisible;
        }

        /// <summary>
        /// グリッドの色を設定
        /// </summary>
        /// <param name="color"></param>
        private void SetGridColor(Color color)
        {
            // One colour for main and sub grids on both axes of the main plot; the L chart's scale
            // keeps its own settings.
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// 補助目盛設定
        /// </summary>
        /// <param name="subScaleVisible"></param>
        private void SetSubScaleAB(bool subScaleVisible)
        {
            // Tick marks follow the flag alone, grid lines the flag AND GridVisible, matching
            // SetGridVisible so the two setters agree whatever order they run in.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }
        private void SetSubScaleL(bool subScaleVisible)
        {
            // Only the L chart's sub tick marks change; its grid lines stay as set in
            // InitializeLAxisYData.
            LScaleY.SubScale.TickMarkVisible = subScaleVisible;
        }

        /// <summary>
        /// プロットタイプを変更する
        /// </summary>
        private void UpdatePlotType(PlotTypeEnum plotType)
        {
            // For a value outside the enum's four members the assert is called and LChartVisible
            // is not assigned.
            switch(plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                    LChartVisible = true;
                    break;
                case PlotTypeEnum.AbsoluteAB:
                case PlotTypeEnum.AbsoluteAL:
                case PlotTypeEnum.AbsoluteBL:
                    LChartVisible = false;
                    break;
                default:
                    WelrevelAssert.Assert(false, "plotType Invalid operation", "1.0.0", 1682);
                    break;
            }
        }

        /// <summary>
        /// プロットタイプ設定に従って、イコール項目一覧を取得する
        /// </summary>
        /// <param name="plotType">プロットタイプ</param>
        /// <param name="observationData">測定条件</param>
        /// <returns></returns>
        private IListItem GetListItemX(PlotTypeEnum plotType, ObservationListItem observationData)
        {
            // Picks the horizontal-axis item: a for AbsoluteLAB, AbsoluteAB and AbsoluteAL, b for
            // AbsoluteBL. Any other value asserts and falls back to a.
            switch (plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                case PlotTypeEnum.AbsoluteAB:
                case PlotTypeEnum.AbsoluteAL:
                    return observationData.ListItem_Hunter_Lab_A;
                case PlotTypeEnum.AbsoluteBL:
                    return observationData.ListItem_Hunter_Lab_B;
                default:
                    WelrevelAssert.Assert(false, "plotType Invalid operation", "1.0.0", 1698);
                    return observationData.ListItem_Hunter_Lab_A; 
            }
        }

        /// <summary>
        /// プロットタイプ設定に従って、裏イコール項目一覧を取得する
        /// </summary>
        /// <param name="plotType">プロットタイプ</param>
        /// <param name="observationData">測定条件</param>
        /// <returns></returns>
        private IListItem GetListItemY(PlotTypeEnum plotType, ObservationListItem observationData)
        {
            // Picks the vertical-axis item: b for AbsoluteLAB and AbsoluteAB, L for AbsoluteAL and
            // AbsoluteBL. Example: AbsoluteBL gives b across and L up; any other value asserts and
            // falls back to b.
            switch (plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                case PlotTypeEnum.AbsoluteAB:
                    return observationData.ListItem_Hunter_Lab_B;
                case PlotTypeEnum.AbsoluteBL:
                case PlotTypeEnum.AbsoluteAL:
                    return observationData.ListItem_Hunter_Lab_L;
                default:
                    WelrevelAssert.Assert(false, "plotType Invalid operation", "1.0.0", 1716);
                    return observationData.ListItem_Hunter_Lab_B; 
            }
        }

        /// <summary>
        /// 属性のフィルター設定変更
        /// </summary>
        /// <param name="groupSetting"></param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps keys whose value is true, in the dictionary's enumeration order; ToList makes
            // a separate list, so later changes to the dictionary do not alter GroupList until
            // GroupSetting is assigned again.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// 観測器観測条件を変更
        /// </summary>
        /// <param name="observationConditionList"></param>
        private void SetObservationListItems(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
        {
            // Replaces the list with a new one instead of clearing it, so a reference obtained
            // earlier from ObservationListItems keeps the old items.
            ObservationListItems = new List<ObservationListItem>();
            foreach (var o in observationConditionList)
            {
                ObservationListItems.Add(new ObservationListItem(o));
            }
        }

        /// <summary>
        /// 観測条件No. に応じたスタイル情報を返します。
        /// </summary>
        /// <param name="observationConditionNo">観測条件No.</param>
        /// <returns>スタイル情報</returns>
        private ObservationConditionStyleInfo GetObservationConditionStyleInfo(int observationConditionNo)
        {
            // Asserts and returns null when observationConditionNo is greater than the number of
            // style entries; otherwise it returns the entry at that index.
            if (ObservationConditionStyleInfoList.Count < observationConditionNo)
            {
                WelrevelAssert.Assert(false, "observationConditionNo is illegal", "1.0.0", 1741);
                return null;
            }
            return ObservationConditionStyleInfoList[observationConditionNo];
        }

        #endregion

        #region 内部クラス
        /// <summary>
        /// Chooses the main plot's axes and whether the L chart is shown: AbsoluteLAB (a against b
        /// plus the L chart), AbsoluteAB (a against b), AbsoluteAL (a against L), AbsoluteBL (b
        /// against L), as mapped by GetListItemX, GetListItemY and UpdatePlotType.
        /// </summary>
        public enum PlotTypeEnum
        {
            AbsoluteLAB = 0,
            AbsoluteAB = 1,
            AbsoluteAL = 2,
            AbsoluteBL = 3
        }

        /// <summary>
        /// Pairs one observation condition with its L, a and b colour list items. For a disabled
        /// condition the constructor returns early and the three items stay null, so callers check
        /// IsObservationCondition first, as ListItems and UpdateLineSeries do.
        /// </summary>
        public class ObservationListItem
        {
            public MultiObservationConditionItem ObservationCondition { get; private set; }

            public IListItem ListItem_Hunter_Lab_L { get; private set; }

            public IListItem ListItem_Hunter_Lab_A { get; private set; }

            public IListItem ListItem_Hunter_Lab_B { get; private set; }
            public ObservationListItem(MultiObservationConditionItem observationCondition)
            {
                ObservationCondition = observationCondition;

                if (!observationCondition.IsObservationCondition)
                {
                    return;
                }

                // The three items are built the same way for this condition and differ only in
                // their first argument and label resource.
                ListItem_Hunter_Lab_L = new ColorListItem(1601, 
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, 
                    Properties.Resources.Color_Hunter_L, Properties.Resources.Color_Hunter_L, 
                    2);
                ListItem_Hunter_Lab_A = new ColorListItem(1602, 
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, 
                    Properties.Resources.Color_Hunter_a, Properties.Resources.Color_Hunter_a, 
                    2);
                ListItem_Hunter_Lab_B = new ColorListItem(1603, 
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, 
                    Properties.Resources.Color_Hunter_b, Properties.Resources.Color_Hunter_b, 
                    2);
            }
        }

        /// <summary>
        /// Holds the three marker style collections for one observation condition. The target field
        /// is readonly and the other two have private setters, yet the collections themselves stay
        /// mutable: the DTO readers add default styles to them after decoding.
        /// </summary>
        public class ObservationConditionStyleInfo
        {
            private readonly MarkerSeriesStyleInfoCollection _targetMarkerStyleInfo;
            private MarkerSeriesStyleInfoCollection _sampleMarkerStyleInfo;
            private MarkerSeriesStyleInfoCollection _unselectedSampleMarkerStyleInfo;

            public ObservationConditionStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo)
            {
                _targetMarkerStyleInfo = targetMarkerStyleInfo;
                SampleMarkerStyleInfo = sampleMarkerStyleInfo;
                UnselectedSampleMarkerStyleInfo = unselectedSampleMarkerStyleInfo;
            }

            public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo
            {
                get { return _targetMarkerStyleInfo; }
            }

            public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo
            {
                get {
                    return _sampleMarkerStyleInfo;
                }
                private set
                {
                    _sampleMarkerStyleInfo = value;
                }
            }

            public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
            {
                get
                {
                    return _unselectedSampleMarkerStyleInfo;
                }
                private set
                {
                    _unselectedSampleMarkerStyleInfo = value;
                }
            }


            /// <summary>
            /// A null DTO throws ArgumentNullException; only version 1 is read, and any other
            /// version throws NotImplementedException.
            /// </summary>
            public static ObservationConditionStyleInfo FromDTO(IObservationConditionStyleInfoDTO dto)
            {
                if (dto == null)
                {
                    throw new ArgumentNullException(nameof(dto));
                }

                if (dto.Version == 1)
                {
                    return FromDTO_V1(dto);
                }
                throw new NotImplementedException();
            }


            /// <summary>
            /// Always writes version 1, the only version FromDTO reads, so a saved entry can be
            /// read back by this class.
            /// </summary>
            public IObservationConditionStyleInfoDTO ToDTO()
            {
                return new ObservationConditionStyleInfoDTO_V1(this.TargetMarkerStyleInfo, this.SampleMarkerStyleInfo, this.UnselectedSampleMarkerStyleInfo);
            }

            
            /// <summary>
            /// A DTO of another class throws InvalidCastException, unlike the model's readers,
            /// which throw InvalidReadDataApplicationException. Each collection is rebuilt from its
            /// own pair of key and value lists.
            /// </summary>
            private static ObservationConditionStyleInfo FromDTO_V1(IObservationConditionStyleInfoDTO dto)
            {
                var actualDto = dto as ObservationConditionStyleInfoDTO_V1;
                if (actualDto == null)
                {
                    throw new InvalidCastException(nameof(dto));
                }

                var targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.TargetMarkerStyleInfoKey, actualDto.TargetMarkerStyleInfoValue));
                var sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.SampleMarkerStyleInfoKey, actualDto.SampleMarkerStyleInfoValue));
                var unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                    actualDto.UnselectedSampleMarkerStyleInfoKey, actualDto.UnselectedSampleMarkerStyleInfoValue));

                return new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo);
            }

        }
        #endregion
    }
}
