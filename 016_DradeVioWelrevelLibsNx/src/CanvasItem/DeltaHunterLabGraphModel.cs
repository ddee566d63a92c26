/*
 * Holds the state and builds the plot data for a colour-difference graph. The graph plots Δa/Δb,
 * Δa/ΔL or Δb/ΔL points with a separate ΔL strip chart, for each observation condition and each
 * enabled group. The constructor runs InitializePropertyData to create the axes, scales, style
 * sets and observation list items. Property setters keep dependent state in step: GroupSetting
 * rebuilds GroupList, ObservationConditionList rebuilds ObservationListItems, and PlotType
 * switches the L chart and the axis hue colours. UpdateData clears every series list, refills them
 * through UpdateLineSeries from the current data tree node, rescales the axes and raises
 * CallUpdateGraph, while FromDTO restores saved state from DTO versions 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaHunterLabGraphモデル
    /// </summary>
    public class DeltaHunterLabGraphModel
        : ICanvasItemModel
            , ICanvasItemPerMonitorDpiAware
            , ICanvasItemGroupSettings
            , ICanvasItemMultiObservationConditionSettings
            , IListItemUserCanvasItem
    {
        #region Constants

        /// <summary>
        /// 高さの最小値
        /// </summary>
        private static readonly int MinHeight = 230;

        /// <summary>
        /// 幅の最小値
        /// </summary>
        private static readonly int MinWidth = 440;

        /// <summary>
        /// 色相色の太さ
        /// </summary>
        private static readonly int HueColorWidth = 3;

        /// <summary>
        /// 色相色Yellow
        /// </summary>
        private static readonly Color HueColorYellow = Color.Yellow;

        /// <summary>
        /// 色相色Blue
        /// </summary>
        private static readonly Color HueColorBlue = Color.Blue;

        /// <summary>
        /// 色相色Green
        /// </summary>
        private static readonly Color HueColorGreen = Color.Green;

        /// <summary>
        /// 色相色Red
        /// </summary>
        private static readonly Color HueColorRed = Color.Red;

        /// <summary>
        /// プロット数上限
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        /// <summary>
        /// タイトル
        /// </summary>
        private static readonly string GraphTitle = "Delta Hunter Lab";

        /// <summary>
        /// L*値 ListItemCode
        /// </summary>
        private static readonly ListItemCode ListItem_L = ListItemCode.Lab_L;

        /// <summary>
        /// L*値差 ListItemCode
        /// </summary>
        private static readonly ListItemCode ListItem_DIFF_L = ListItemCode.Diff_Lab_DL;

        #endregion

        /// <summary>
        /// ユーザが観測条件として利用したいかを示す情報とオブザベーション・イルミナントを保持するパラメータクラス
        /// </summary>
        public class ObservationListItem
        {
            /// <summary>
            /// ObservationCondition
            /// </summary>
            public MultiObservationConditionItem ObservationCondition { get; private set; }

            /// <summary>
            /// L*
            /// </summary>
            public IListItem ListItem_Lab_L { get; private set; }

            /// <summary>
            /// a*
            /// </summary>
            public IListItem ListItem_Lab_A { get; private set; }

            /// <summary>
            /// b*
            /// </summary>
            public IListItem ListItem_Lab_B { get; private set; }

            /// <summary>
            /// ΔL
            /// </summary>
            public IListItem ListItem_Delta_Lab_L { get; private set; }

            /// <summary>
            /// Δa
            /// </summary>
            public IListItem ListItem_Delta_Lab_A { get; private set; }

            /// <summary>
            /// Δb
            /// </summary>
            public IListItem ListItem_Delta_Lab_B { get; private set; }

            /// <summary>
            /// ΔEab
            /// </summary>
            public IListItem ListItem_Delta_Eab_Hunter { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ObservationListItem(MultiObservationConditionItem observationCondition)
            {
                // The condition is stored even when it is inactive, so the ListItems getter and
                // UpdateLineSeries can test IsObservationCondition on every entry of
                // ObservationListItems before they touch any list item.
                ObservationCondition = observationCondition;

                // For an inactive condition the constructor stops here, and all seven IListItem
                // properties stay null. ListItems and UpdateLineSeries check
                // IsObservationCondition first, but InitializeDisplayData reads the Δ items of
                // entry 0 directly, so those exist only when the first condition is active.
                if (!observationCondition.IsObservationCondition)
                {
                    return;
                }

                // The three difference items get the explicit display strings ΔL, Δa and Δb
                // through the three-argument overload. InitializeDisplayData later reads them
                // through DispString to set the default axis titles.
                ListItem_Delta_Lab_L = CreateListItemCode(ListItemCode.Diff_Lab_DL,
                    ObservationCondition.ObservationConditionItem, "ΔL");
                ListItem_Delta_Lab_A = CreateListItemCode(ListItemCode.Diff_Lab_Da,
                    ObservationCondition.ObservationConditionItem, "Δa");
                ListItem_Delta_Lab_B = CreateListItemCode(ListItemCode.Diff_Lab_Db,
                    ObservationCondition.ObservationConditionItem, "Δb");

                // The absolute L*, a*, b* items and the ΔE item use the overload that passes an
                // empty display string. The absolute items feed DeltaLabDraw.GetAbsoluteOffset,
                // and the ΔE item is the key CreateEquationTolerance uses to find each group's
                // circular tolerance.
                ListItem_Lab_L = CreateListItemCode(ListItemCode.Lab_L,
                    ObservationCondition.ObservationConditionItem);
                ListItem_Lab_A = CreateListItemCode(ListItemCode.Lab_a,
                    ObservationCondition.ObservationConditionItem);
                ListItem_Lab_B = CreateListItemCode(ListItemCode.Lab_b,
                    ObservationCondition.ObservationConditionItem);
                // ListItem_Delta_Eab_Hunter is built from ListItemCode.Delta_E1976. The ListItems
                // getter does not return it; it is used only in the tolerance list of
                // UpdateLineSeries and in CreateEquationTolerance.
                ListItem_Delta_Eab_Hunter = CreateListItemCode(ListItemCode.Delta_E1976,
                    ObservationCondition.ObservationConditionItem);
            }

            #region OffsetListItem

            /// <summary>
            /// 差ListItemからオフセット用の絶対値ListItem取得
            /// </summary>
            public static ListItemCode GetAbsoluteListItem(ListItemCode diffListItemID)
            {
                // Maps a difference code to the absolute code whose value serves as an offset. For
                // example, Diff_Lab_Db gives Lab_b and Diff_Lab_DL gives Lab_L. Callers cast
                // IListItem.Id back to ListItemCode before the call, and CreateEquationTolerance
                // casts the result to int to index GroupedListItemData.Values.
                switch (diffListItemID)
                {
                    case ListItemCode.Diff_Lab_DL:
                        return ListItemCode.Lab_L;
                    case ListItemCode.Diff_Lab_Da:
                        return ListItemCode.Lab_a;
                    case ListItemCode.Diff_Lab_Db:
                        return ListItemCode.Lab_b;
                    // Any other code, such as an absolute Lab code or Delta_E1976, raises the
                    // assert and falls back to Lab_L, so the caller still receives a value it can
                    // index with.
                    default:
                        WelrevelAssert.Assert(false, "List Item code error!!");
                        return ListItemCode.Lab_L;
                }
            }

            #endregion

            /// <summary>
            /// ListItemCode生成
            /// </summary>
            private ColorListItem CreateListItemCode(ListItemCode color,
                ObservationConditionItem observationConditionItem, string dispstr)
            {
                // The color argument is cast to int for the ColorListItem id. ListItemScope.Data
                // and the remaining fixed arguments are the same for every item this class
                // creates.
                return new ColorListItem((int) color, observationConditionItem, true, ListItemScope.Data, dispstr,
                    string.Empty, 2, null);
            }

            /// <summary>
            /// ListItemCode生成
            /// </summary>
            private ColorListItem CreateListItemCode(ListItemCode color,
                ObservationConditionItem observationConditionItem)
            {
                // Same as the other overload, except that both text arguments are empty strings.
                return new ColorListItem((int) color, observationConditionItem, true, ListItemScope.Data,
                    string.Empty, string.Empty, 2, null);
            }
        }

        /// <summary>
        /// DeltaHunterLabGrappの表示項目を示すenum
        /// </summary>
        public enum PlotTypeEnum
        {
            /// <summary>
            /// ΔLab
            /// </summary>
            DeltaLAB,

            /// <summary>
            /// ΔaΔb
            /// </summary>
            DeltaAB,

            /// <summary>
            /// ΔaΔL
            /// </summary>
            DeltaAL,

            /// <summary>
            /// ΔbΔL
            /// </summary>
            DeltaBL
        }

        /// <summary>
        /// Observation情報分のSeriesStyleInfo
        /// </summary>
        public class ObservationConditionStyleInfo
        {
            /// <summary>
            /// 目標点
            /// </summary>
            public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo { get; }

            /// <summary>
            /// 作業目標点
            /// </summary>
            public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 未選択作業目標点
            /// </summary>
            public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 基準目標許容MarkerSeriesStyleInfo
            /// </summary>
            public LineSeriesStyleInfoCollection ToleranceMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 警告限界MarkerSeriesStyleInfo
            /// </summary>
            public LineSeriesStyleInfoCollection WarningMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 原点目標点
            /// </summary>
            public MarkerSeriesStyleInfoCollection MasterTargetMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 原点目標許容MarkerSeriesStyleInfo
            /// </summary>
            public LineSeriesStyleInfoCollection MasterToleranceMarkerStyleInfo { get; private set; }

            /// <summary>
            /// 原点目標警告限界MarkerSeriesStyleInfo
            /// </summary>
            public LineSeriesStyleInfoCollection MasterWarningMarkerStyleInfo { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ObservationConditionStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
                LineSeriesStyleInfoCollection toleranceMarkerStyleInfo,
                LineSeriesStyleInfoCollection warningMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo,
                LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo,
                LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo)
            {
                // The eight collections are stored as passed. Only the constructor assigns them,
                // because every property setter is private or absent.
                TargetMarkerStyleInfo = targetMarkerStyleInfo;
                SampleMarkerStyleInfo = sampleMarkerStyleInfo;
                UnselectedSampleMarkerStyleInfo = unselectedSampleMarkerStyleInfo;
                ToleranceMarkerStyleInfo = toleranceMarkerStyleInfo;
                WarningMarkerStyleInfo = warningMarkerStyleInfo;
                MasterTargetMarkerStyleInfo = masterTargetMarkerStyleInfo;
                MasterToleranceMarkerStyleInfo = masterToleranceMarkerStyleInfo;
                MasterWarningMarkerStyleInfo = masterWarningMarkerStyleInfo;
            }

            /// <summary>
            /// ObservationConditionStyleInfo
            /// 生成-デシリアライズ
            /// </summary>
            public static ObservationConditionStyleInfo FromDTO(IObservationConditionStyleInfoDTO dto)
            {
                // A null DTO is treated as an argument error here, whereas the model-level FromDTO
                // throws InvalidReadDataApplicationException for the same case.
                if (dto == null)
                {
                    throw new ArgumentNullException(nameof(dto));
                }

                // Only Version 1 can be read, and any other version number reaches
                // NotImplementedException. A new DTO version therefore needs its own branch here
                // and a matching FromDTO_Vn.
                if (dto.Version == 1)
                {
                    return FromDTO_V1(dto);
                }

                throw new NotImplementedException();
            }

            /// <summary>
            /// ObservationConditionStyleInfo
            /// シリアライズ
            /// </summary>
            public IObservationConditionStyleInfoDTO ToDTO()
            {
                // Always writes the V1 DTO, the only format FromDTO can read back, and passes the
                // eight collections in constructor order.
                return new ObservationConditionStyleInfoDTO_V1(TargetMarkerStyleInfo, SampleMarkerStyleInfo,
                    UnselectedSampleMarkerStyleInfo, ToleranceMarkerStyleInfo, WarningMarkerStyleInfo,
                    MasterTargetMarkerStyleInfo, MasterToleranceMarkerStyleInfo, MasterWarningMarkerStyleInfo);
            }

            /// <summary>
            /// ObservationConditionStyleInfo
            /// 生成-デシリアライズ version 1
            /// </summary>
            private static ObservationConditionStyleInfo FromDTO_V1(IObservationConditionStyleInfoDTO dto)
            {
                // Version 1 is taken from dto.Version, but the concrete class must also be
                // ObservationConditionStyleInfoDTO_V1. A DTO that reports version 1 but has
                // another class fails with InvalidCastException instead of a null reference
                // further on.
                var v1 = dto as ObservationConditionStyleInfoDTO_V1;
                if (v1 == null)
                {
                    throw new InvalidCastException("Tried to create v1 but dto passed was not v1");
                }

                // Each collection is rebuilt from a parallel key list and value list stored in the
                // DTO. CreateMarkerStyleInfoDTO or CreateLineStyleInfoDTO pairs the two lists, and
                // the collection's FromDTO restores the entries. Marker and line collections use
                // separate helper pairs.
                var targetMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(v1.TargetMarkerStyleInfoKey,
                            v1.TargetMarkerStyleInfoValue));
                var sampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(v1.SampleMarkerStyleInfoKey,
                            v1.SampleMarkerStyleInfoValue));
                var unselectedSampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            v1.UnselectedSampleMarkerStyleInfoKey, v1.UnselectedSampleMarkerStyleInfoValue));
                // The tolerance and warning entries, including the master ones below, are
                // line-style collections even though their names contain Marker.
                var toleranceMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(
                        LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(v1.ToleranceMarkerStyleInfoKey,
                            v1.ToleranceMarkerStyleInfoValue));
                var warningMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        v1.WarningMarkerStyleInfoKey, v1.WarningMarkerStyleInfoValue));
                var masterTargetMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(v1.MasterTargetMarkerStyleInfoKey,
                            v1.MasterTargetMarkerStyleInfoValue));
                var masterToleranceMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        v1.MasterToleranceMarkerStyleInfoKey, v1.MasterToleranceMarkerStyleInfoValue));
                var masterWarningMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        v1.MasterWarningMarkerStyleInfoKey, v1.MasterWarningMarkerStyleInfoValue));

                // Arguments follow the constructor's parameter order. Several parameters share a
                // type, so swapping two of them would still compile and would exchange those
                // styles.
                return new ObservationConditionStyleInfo(targetMarkerStyleInfo,
                    sampleMarkerStyleInfo,
                    unselectedSampleMarkerStyleInfo,
                    toleranceMarkerStyleInfo,
                    warningMarkerStyleInfo,
                    masterTargetMarkerStyleInfo,
                    masterToleranceMarkerStyleInfo,
                    masterWarningMarkerStyleInfo);
            }
        }

        /// <summary>
        /// モジュール固有の画面表示設定情報
        /// </summary>
        private bool _gridVisible;

        /// <summary>
        /// サブ目盛表示フラグ
        /// true:表示、false:表示しない
        /// </summary>
        private bool _subScaleABVisible;

        /// <summary>
        /// サブ目盛表示フラグ
        /// true:表示、false:表示しない
        /// </summary>
        private bool _subScaleLVisible;

        /// <summary>
        /// 色相色表示フラグ
        /// </summary>
        private bool _hueColorVisible;

        /// <summary>
        /// ベースカラー
        /// </summary>
        private Color _gridColor;

        /// <summary>
        /// グラフ表示設定
        /// </summary>
        private PlotTypeEnum _plotType;

        /// <summary>
        /// グループ設定
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;

        /// <summary>
        /// 観測条件リスト
        /// </summary>
        private IReadOnlyList<MultiObservationConditionItem> _observationConditionList;

        #region ICanvasObject実装

        /// <summary>
        /// Fixed item code, reported through ItemType; nothing in the class assigns it after
        /// initialisation.
        /// </summary>
        private readonly CanvasItemCode CanvasItemCode = CanvasItemCode.DeltaHunterLab;

        /// <summary>
        /// キャンパスアイテム種別取得(OCLs SVGで出力するための値)
        /// </summary>
        public CanvasItemCode ItemType
        {
            get { return CanvasItemCode; }
        }

        /// <summary>
        /// キャンパスオブジェクト種別
        /// </summary>
        private readonly CanvasObjectType ObjectTypePrivate = CanvasObjectType.Graph;

        /// <summary>
        /// キャンパスオブジェクト種別取得(CanvasObjectでないと思うが...)
        /// </summary>
        public CanvasObjectType ObjectType => ObjectTypePrivate;

        /// <summary>
        /// Zオーダー
        /// </summary>
        private int _zOrder;
        
        /// <summary>
        /// Zオーダー[px]
        /// </summary>
        public int ZOrder
        {
            // Plain backing-field accessors. During FromDTO, ZOrder, position and size are
            // restored together through SetCanvasItemInfoProperties.
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        /// <summary>
        /// キャンパス上でのX座標[px]
        /// </summary>
        private double _positionX_Px;

        /// <summary>
        /// キャンパス上でのX座標[px]
        /// </summary>
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        /// <summary>
        /// キャンパス上でのY座標[px]
        /// </summary>
        private double _positionY_Px;

        /// <summary>
        /// キャンパス上でのY座標[px]
        /// </summary>
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        /// <summary>
        /// 縦幅の最小値[px]
        /// </summary>
        public double MinHeight_Px => MinHeight;

        /// <summary>
        /// 横幅の最小値[px]
        /// </summary>
        public double MinWidth_Px => MinWidth;

        /// <summary>
        /// 縦幅[px]
        /// </summary>
        private double _height_Px;

        /// <summary>
        /// 縦幅[px]
        /// </summary>
        public double Height_Px
        {
            // Height and width are stored as given, with no clamp to MinHeight_Px or MinWidth_Px;
            // the class only reports those minimums through the two properties.
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        /// <summary>
        /// 横幅[px]
        /// </summary>
        private double _width_Px;

        /// <summary>
        /// 横幅[px]
        /// </summary>
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        /// <summary>
        /// キャンパスアイテムの再描画を呼び出すイベント
        /// </summary>
        public event EventHandler CallUpdateGraph = (sender, e) => { };

        #endregion

        #region 公開用プロパティ

        /// <summary>
        ///目標点、作業目標点のプロットデータ
        /// </summary>
        public List<HtPointSeries> PointSeries { get; private set; }

        /// <summary>
        /// L*値グラフのプロットデータ
        /// </summary>
        public List<HtPointSeries> LChartPointSeries { get; private set; }

        /// <summary>
        /// 基準値 許容線データ
        /// </summary>
        public List<HtLineSeries> ToleranceLineSeries { get; private set; }

        /// <summary>
        /// 基準値 警告限界線
        /// </summary>
        public List<HtLineSeries> WarningLineSeries { get; private set; }

        /// <summary>
        /// L*値グラフ 基準値 許容線データ
        /// </summary>
        public List<HtLineSeries> LToleranceLineSeries { get; private set; }

        /// <summary>
        /// L*値グラフ 基準値 警告限界線
        /// </summary>
        public List<HtLineSeries> LWarningLineSeries { get; private set; }

        /// <summary>
        /// ΔEab許容線データ
        /// </summary>
        public List<HtLineSeries> EquationToleranceLineSeries { get; private set; }

        /// <summary>
        /// ΔEab警告限界線
        /// </summary>
        public List<HtLineSeries> EquationWarningLineSeries { get; private set; }

        /// <summary>
        /// 凡例データ
        /// </summary>
        public List<HtLegendData> LegendDataList { get; }

        /// <summary>
        /// 表示対象のグループリスト
        /// </summary>
        public IList<GroupTrait> GroupList { get; private set; }

        /// <summary>
        /// L*グラフの表示フラグを返す
        /// </summary>
        public bool LChartVisible { get; private set; }

        /// <summary>
        /// 色相色表示フラグ
        /// </summary>
        public bool HueColorVisible
        {
            get { return _hueColorVisible; }
            // Only UpdatePlotType assigns this property, so the hue colour state follows the plot
            // type.
            private set
            {
                _hueColorVisible = value;
                // Setting the flag also re-derives the AB tick marks. While hue colours are on,
                // the main tick marks on both axes are hidden, and the sub tick marks show only
                // when SubScaleABVisible is true and hue colours are off.
                DisplayTickMark(value);
            }
        }
        
        /// <summary>
        /// オフセットX
        /// </summary>
        public double MasterOffsetX { get; set; }

        /// <summary>
        /// オフセットY
        /// </summary>
        public double MasterOffsetY { get; set; }

        /// <summary>
        /// L値グラフオフセットY
        /// </summary>
        public double MasterOffsetLChartY { get; set; }

        /// <summary>
        /// 原点目標オフセットフラグ
        /// </summary>
        public bool IsMasterOffset { get; set; }

        /// <summary>
        /// Observation条件のList
        /// </summary>
        public IList<ObservationListItem> ObservationListItems { get; private set; }

        /// <summary>
        /// Observation条件のStyleInfo
        /// </summary>
        public IList<ObservationConditionStyleInfo> ObservationConditionStyleInfoList { get; private set; }

        /// <summary>
        /// X軸情報　表示、表示範囲、極性
        /// </summary>
        public HtAxis AxisX { get; private set; }

        /// <summary>
        ///  X軸情報　表示文字列
        /// </summary>
        public HtAxisTitle AxisTitleX { get; private set; }

        /// <summary>
        /// X軸の目盛間隔
        /// </summary>
        public HtScale ScaleX { get; private set; }

        /// <summary>
        /// Y軸情報　表示、表示範囲、極性
        /// </summary>
        public HtAxis AxisY { get; private set; }

        /// <summary>
        /// Y軸情報　表示文字列
        /// </summary>
        public HtAxisTitle AxisTitleY { get; private set; }

        /// <summary>
        /// Y軸の目盛間隔
        /// </summary>
        public HtScale ScaleY { get; private set; }

        /// <summary>
        /// 右Y軸
        /// </summary>
        public HtAxis AxisX2 { get; private set; }

        /// <summary>
        /// 右Y軸
        /// </summary>
        public HtAxis AxisY2 { get; private set; }

        /// <summary>
        /// 自動・手動設定
        /// X,Y軸最大幅
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData { get; private set; }

        /// <summary>
        /// 自動・手動設定
        /// グラフ中軸座標
        /// </summary>
        public HtAutoOrManual<GraphCenterData> CenterPointData { get; private set; }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        public HtGraphTitle Title { get; private set; }

        /// <summary>
        /// 背景
        /// </summary>
        public HtBackGround BackGround { get; private set; }

        /// <summary>
        /// Graph近辺のPane情報
        /// </summary>
        public HtPane Pane { get; private set; }

        /// <summary>
        /// 凡例表示位置・色・フォント情報
        /// </summary>
        public HtLegendLabel LegendLabel { get; private set; }

        /// <summary>
        /// L*Chart data
        /// L*Chart横軸情報　表示、表示範囲、極性
        /// </summary>
        public HtAxis LAxisX { get; private set; }

        /// <summary>
        /// L*Chart data
        /// L*Chart縦軸情報　表示、表示範囲、極性
        /// </summary>
        public HtAxis LAxisY { get; private set; }

        /// <summary>
        ///  L*Chart data
        /// L*Chart縦軸情報　表示文字列
        /// </summary>
        public HtAxisTitle LAxisTitleY { get; private set; }

        /// <summary>
        /// L*Chart data
        /// L*Chart縦軸の目盛間隔
        /// </summary>
        public HtScale LScaleY { get; private set; }

        /// <summary>
        /// DataLabel
        /// </summary>
        public HtDataLabel DataLabel { get; private set; }
        
        /// <summary>
        /// 全サンプル表示データ
        /// </summary>
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// 許容線表示フラグ
        /// </summary>
        public bool ToleranceVisible { get; set; }

        /// <summary>
        /// 原点の許容線表示
        /// </summary>
        public bool MasterToleranceVisible { get; set; }

        /// <summary>
        /// データNumber表示フラグ
        /// </summary>
        public bool SampleDataNoVisible { get; set; }

        #endregion

        #region モジュール固有の画面表示設定情報

        /// <summary>
        /// グリッド線表示フラグ
        /// true:表示、false:表示しない
        /// </summary>
        public bool GridVisible
        {
            get { return _gridVisible; }
            set
            {
                // The field is written before SetGridVisible runs, so later reads of GridVisible,
                // such as the one in SetSubScaleAB, see the new value. Sub grid lines appear only
                // when both this flag and SubScaleABVisible are true.
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        /// <summary>
        /// ベースカラー
        /// </summary>
        public Color GridColor
        {
            get { return _gridColor; }
            set
            {
                // Applies one colour to the main and sub grids of both AB scales. The L chart
                // scale is left unchanged.
                _gridColor = value;
                SetGridColor(value);
            }
        }

        /// <summary>
        /// サブ目盛表示フラグ
        /// true:表示、false:表示しない
        /// </summary>
        public bool SubScaleABVisible
        {
            get { return _subScaleABVisible; }
            set
            {
                // SetSubScaleAB combines this flag with GridVisible for the sub grid lines and
                // with HueColorVisible for the sub tick marks. Example: SubScaleABVisible true,
                // GridVisible true and HueColorVisible true give sub grid lines shown and sub tick
                // marks hidden.
                _subScaleABVisible = value;
                SetSubScaleAB(value);
            }
        }

        /// <summary>
        /// サブ目盛表示フラグ
        /// true:表示、false:表示しない
        /// </summary>
        public bool SubScaleLVisible
        {
            get { return _subScaleLVisible; }
            set
            {
                // Only the L chart's sub tick marks follow this flag. The L chart grid lines stay
                // off, as InitializeLAxisYData sets them.
                _subScaleLVisible = value;
                SetSubScaleL(value);
            }
        }

        /// <summary>
        /// グラフ表示設定
        /// </summary>
        public PlotTypeEnum PlotType
        {
            get { return _plotType; }
            set
            {
                // The value is stored first, then UpdatePlotType sets LChartVisible and
                // HueColorVisible and recolours the axes. UpdateLineSeries reads PlotType to pick
                // the X and Y list items, so the plot data changes only on the next UpdateData.
                _plotType = value;
                UpdatePlotType(value);
            }
        }

        /// <summary>
        /// グループ設定
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return _groupSetting; }
            set
            {
                // Assigning the dictionary rebuilds GroupList from its true entries, so the
                // group-based drawing code sees the change at once. The dictionary is stored as
                // given.
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        /// 観測条件
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditionList
        {
            get { return _observationConditionList; }
            set
            {
                // Assigning the list rebuilds ObservationListItems with one entry per condition,
                // in the same order. Index i of ObservationListItems, ObservationConditionList and
                // ObservationConditionStyleInfoList then refers to the same slot. The style list
                // is not resized here.
                _observationConditionList = value;
                SetObservationListItems(_observationConditionList);
            }
        }

        /// <summary>
        /// 画面上で使用しているListItemリスト
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                // Collects six items per active condition in the order a, b, L, Δa, Δb, ΔL,
                // leaving out the ΔE item. If only the first of three entries is active, the
                // result holds six items; inactive entries add nothing.
                var listItems = new List<IListItem>();

                foreach (var observation in ObservationListItems)
                {
                    if (observation.ObservationCondition.IsObservationCondition)
                    {
                        listItems.Add(observation.ListItem_Lab_A);
                        listItems.Add(observation.ListItem_Lab_B);
                        listItems.Add(observation.ListItem_Lab_L);
                        listItems.Add(observation.ListItem_Delta_Lab_A);
                        listItems.Add(observation.ListItem_Delta_Lab_B);
                        listItems.Add(observation.ListItem_Delta_Lab_L);
                    }
                }

                // A new list is built on every read, so a caller can keep or change the result
                // without affecting the model.
                return listItems;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeltaHunterLabGraphModel()
        {
            // The series lists are created once here and afterwards only cleared and refilled,
            // never reassigned. References handed out through these properties therefore stay
            // valid across updates. LegendDataList has no setter at all.
            PointSeries = new List<HtPointSeries>();
            LChartPointSeries = new List<HtPointSeries>();
            ToleranceLineSeries = new List<HtLineSeries>();
            WarningLineSeries = new List<HtLineSeries>();
            LToleranceLineSeries = new List<HtLineSeries>();
            LWarningLineSeries = new List<HtLineSeries>();
            EquationToleranceLineSeries = new List<HtLineSeries>();
            EquationWarningLineSeries = new List<HtLineSeries>();
            LegendDataList = new List<HtLegendData>();
            // This call must come after the lists exist. The setters it invokes, such as
            // GridVisible and PlotType, touch the scale and axis objects that it creates in a
            // fixed order.
            InitializePropertyData();
        }

        #endregion

        #region Static Method

        /// <summary>
        /// HtGraphDataModelについて、前バージョンモデルのデータから変換する処理
        /// (デシリアライズを行うために変換を行う)
        /// </summary>
        public static DeltaHunterLabGraphModel FromDTO(IDeltaHunterLabGraphModelDTO dto)
        {
            // Dispatches on dto.Version: versions 1 to 4 can be read, and anything else throws
            // NotImplementedException. ToDTO and ToICanvasItemModelDTO both write version 4, so a
            // new saved field needs a new DTO version, a new case here and a new FromDTO_Vn.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("DTO is Null");
            }

            switch (dto.Version)
            {
                case 1:
                {
                    return FromDTO_V1(dto);
                }
                case 2:
                {
                    return FromDTO_V2(dto);
                }
                case 3:
                {
                    return FromDTO_V3(dto);
                }
                case 4:
                {
                    return FromDTO_V4(dto);
                }
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// V1：FromDTO
        /// </summary>
        private static DeltaHunterLabGraphModel FromDTO_V1(IDeltaHunterLabGraphModelDTO dto)
        {
            // Each version reader casts to its own concrete DTO class. It throws
            // InvalidReadDataApplicationException when the version number and the class disagree.
            var source = dto as DeltaHunterLabGraphModelDTO_V1;

            if (source == null)
            {
                throw new InvalidReadDataApplicationException("V1 Failed to Deserialize DeltaHunterLabModelCreator.");
            }

            // Loading starts from a fully initialised model, so every property the DTO lacks keeps
            // its constructor default. DTO values are then copied into the existing axis, scale
            // and label objects through CopyFrom rather than replacing those objects.
            var model = new DeltaHunterLabGraphModel();
            //基底クラスメンバのデシリアライズ処理
            model.SetCanvasItemInfoProperties(source.ZOrder,
                source.PositionX_Px, source.PositionY_Px,
                source.Height_Px, source.Width_Px);

            //xUnitHunterGraphDataModelのプロパティとして員数館家なプロパティのみ復元
            model.Title.CopyFrom(HtGraphTitle.FromDTO(source.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(source.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(source.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(source.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(source.ScaleY));
            model.AxisX2.CopyFrom(HtAxis.FromDTO(source.AxisX2));
            model.AxisY2.CopyFrom(HtAxis.FromDTO(source.AxisY2));
            // The center point is read through CenterPointDataFromDTO because its DTO wraps
            // IGraphCenterDataDTO values that need converting in both the manual slot and the auto
            // slot.
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(source.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(source.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(source.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(source.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(source.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(source.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(source.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(source.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.LAxisTitleY));
            // Plain flags are assigned directly. SampleDataNoVisible is not stored in this version
            // and keeps its default of false.
            model.AllSampleVisible = source.AllSampleVisible;
            model.ToleranceVisible = source.ToleranceVisible;
            model.MasterToleranceVisible = source.MasterToleranceVisible;

            // XCGグループの値を読み込み
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Group keys and values are stored in two parallel lists and paired by index. A key
            // that appears twice makes Dictionary.Add throw, and the value list must be at least
            // as long as the key list.
            for (var i = 0; i < source.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(source.GroupSettingItemsKey[i]);
                groupSetting.Add(key, source.GroupSettingItemsValue[i]);
            }

            // Assigned through the property, so GroupList is rebuilt from the enabled groups
            // before anything else reads it.
            model.GroupSetting = groupSetting;

            // Version 1 starts from three slots: the default condition followed by two undefined
            // ones. The saved entries then overwrite these slots by position.
            var observationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
            };
            
            // The i-th saved condition overwrites slot i. A saved illuminant of NONE marks the
            // slot inactive and is replaced with D65, so the stored condition still holds a
            // concrete illuminant. Example: two saved entries, the second with NONE, give slot 0
            // active, slot 1 inactive with D65, and slot 2 left undefined.
            for (var i = 0; i < source.ObservationConditionList.Count; i++)
            {
                var item = ObservationConditionItem.FromDTO(source.ObservationConditionList[i]);
                var isObservation = item.Illuminant != IlluminantEnum.NONE;
                if (!isObservation)
                {
                    item.Illuminant = IlluminantEnum.D65;
                }
                // The existing slot objects are updated in place, including the active flag taken
                // from the saved illuminant, before the list is assigned to the model.
                observationConditionList[i].ObservationConditionItem = item;
                observationConditionList[i].IsObservationCondition = isObservation;
            }

            // Assigned only after the slots are filled, because the setter builds
            // ObservationListItems from the items' state at that moment.
            model.ObservationConditionList = observationConditionList;

            // Version 1 stores one set of style lists for the whole graph. Each of the three slots
            // therefore gets collections rebuilt from the same saved keys and values.
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            for (var i = 0; i < observationConditionList.Count; i++)
            {
                var targetMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(source.TargetMarkerStyleInfoKey,
                            source.TargetMarkerStyleInfoValue));
                var sampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(source.SampleMarkerStyleInfoKey,
                            source.SampleMarkerStyleInfoValue));
                var unselectedSampleMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                            source.UnselectedSampleMarkerStyleInfoKey, source.UnselectedSampleMarkerStyleInfoValue));
                var toleranceMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(
                        LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(source.ToleranceMarkerStyleInfoKey,
                            source.ToleranceMarkerStyleInfoValue));
                var warningMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        source.WarningMarkerStyleInfoKey, source.WarningMarkerStyleInfoValue));
                var masterTargetMarkerStyleInfo =
                    MarkerSeriesStyleInfoCollection.FromDTO(
                        MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(source.MasterTargetMarkerStyleInfoKey,
                            source.MasterTargetMarkerStyleInfoValue));
                var masterToleranceMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        source.MasterToleranceMarkerStyleInfoKey, source.MasterToleranceMarkerStyleInfoValue));
                var masterWarningMarkerStyleInfo =
                    LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(
                        source.MasterWarningMarkerStyleInfoKey, source.MasterWarningMarkerStyleInfoValue));

                // Adds default styles for groups that have no saved style. A group qualifies when
                // it has a trait, IsMultiAngle6AnglesDP is false for it, and no target style
                // shares its Property. groupIndex counts only the groups filled here, so the first
                // missing group takes default colour 0, the next takes colour 1, and so on.
                var groupIndex = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    // The outer test admits the no-trait group, but the inner test excludes it
                    // again, so only groups with a trait receive default styles here.
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait &&
                            !targetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo,
                                unselectedSampleMarkerStyleInfo, toleranceMarkerStyleInfo, warningMarkerStyleInfo,
                                masterTargetMarkerStyleInfo, masterToleranceMarkerStyleInfo, masterWarningMarkerStyleInfo, 
                                groupIndex, group);
                            groupIndex++;
                        }
                    }
                }

                // One style set is added per slot, which keeps the style list the same length as
                // the three-slot condition list.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    targetMarkerStyleInfo,
                    sampleMarkerStyleInfo,
                    unselectedSampleMarkerStyleInfo,
                    toleranceMarkerStyleInfo,
                    warningMarkerStyleInfo,
                    masterTargetMarkerStyleInfo,
                    masterToleranceMarkerStyleInfo,
                    masterWarningMarkerStyleInfo)
                );
            }

            // Replaces the style list that the constructor built with the loaded one.
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // These setters recompute grid and tick state from one another. Setting GridVisible
            // before SubScaleABVisible, and PlotType last, leaves the sub grids and tick marks
            // consistent with all three saved flags.
            model.GridVisible = source.GridVisible;
            model.GridColor = source.GridColor;
            model.SubScaleABVisible = source.SubScaleABVisible;
            model.SubScaleLVisible = source.SubScaleLVisible;
            model.PlotType = source.PlotType;

            // Saved label texts are passed through TheGlobalization.Default.T again after loading,
            // the same call InitializeTitleData uses for the default title.
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// V2：FromDTO
        /// </summary>
        private static DeltaHunterLabGraphModel FromDTO_V2(IDeltaHunterLabGraphModelDTO dto)
        {
            var source = dto as DeltaHunterLabGraphModelDTO_V2;

            if (source == null)
            {
                throw new InvalidReadDataApplicationException("V2 Failed to Deserialize DeltaHunterLabModelCreator.");
            }

            // Canvas placement and the axis, scale, title, legend and background objects are
            // restored in the same way as in version 1.
            var model = new DeltaHunterLabGraphModel();
            //基底クラスメンバのデシリアライズ処理
            model.SetCanvasItemInfoProperties(source.ZOrder,
                source.PositionX_Px, source.PositionY_Px,
                source.Height_Px, source.Width_Px);

            //xUnitHunterGraphDataModelのプロパティとして員数館家なプロパティのみ復元
            model.Title.CopyFrom(HtGraphTitle.FromDTO(source.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(source.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(source.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(source.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(source.ScaleY));
            model.AxisX2.CopyFrom(HtAxis.FromDTO(source.AxisX2));
            model.AxisY2.CopyFrom(HtAxis.FromDTO(source.AxisY2));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(source.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(source.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(source.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(source.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(source.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(source.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(source.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(source.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.LAxisTitleY));
            model.AllSampleVisible = source.AllSampleVisible;
            model.ToleranceVisible = source.ToleranceVisible;
            model.MasterToleranceVisible = source.MasterToleranceVisible;

            // XCGグループの値を読み込み
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < source.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(source.GroupSettingItemsKey[i]);
                groupSetting.Add(key, source.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupSetting;

            // From version 2 onward, the condition list has the saved length instead of a fixed
            // three. A NONE illuminant still marks an inactive slot and is replaced with D65, as
            // in version 1.
            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var dtoObservationConditionItem in source.ObservationConditionList)
            {
                var item = ObservationConditionItem.FromDTO(dtoObservationConditionItem);
                var isObservation = item.Illuminant != IlluminantEnum.NONE;
                if (!isObservation)
                {
                    item.Illuminant = IlluminantEnum.D65;
                }
                // Each saved condition becomes a new MultiObservationConditionItem, so the list
                // length equals the saved count.
                observationConditionList.Add(new MultiObservationConditionItem()
                {
                    ObservationConditionItem = item,
                    IsObservationCondition = isObservation
                });
            }

            model.ObservationConditionList = observationConditionList;
            // Style sets are read one per saved entry through
            // ObservationConditionStyleInfo.FromDTO. GetObservationConditionStyleInfo later picks
            // them by slot index, so entry i styles condition i.
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (var dtoObservationConditionStyleInfo in source.ObservationConditionStyleInfoList)
            {
                var styleInfo = ObservationConditionStyleInfo.FromDTO(dtoObservationConditionStyleInfo);

                // Same default-style step as in version 1, applied to the loaded style set's
                // collections. SetDefaultSeriesStyleInfo appends to them in place.
                var groupIndex = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait &&
                            !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, styleInfo.ToleranceMarkerStyleInfo,
                                styleInfo.WarningMarkerStyleInfo,
                                styleInfo.MasterTargetMarkerStyleInfo, styleInfo.MasterToleranceMarkerStyleInfo,
                                styleInfo.MasterWarningMarkerStyleInfo, 
                                groupIndex, group);
                            groupIndex++;
                        }
                    }
                }

                // A new wrapper is built from the same collections that the default-style step
                // just appended to.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo,
                    styleInfo.UnselectedSampleMarkerStyleInfo,
                    styleInfo.ToleranceMarkerStyleInfo,
                    styleInfo.WarningMarkerStyleInfo,
                    styleInfo.MasterTargetMarkerStyleInfo,
                    styleInfo.MasterToleranceMarkerStyleInfo,
                    styleInfo.MasterWarningMarkerStyleInfo)
                );
            }

            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // Same ordering as in version 1: flags whose setters derive scale state are set only
            // after every axis and scale object has been restored.
            model.GridVisible = source.GridVisible;
            model.GridColor = source.GridColor;
            model.SubScaleABVisible = source.SubScaleABVisible;
            model.SubScaleLVisible = source.SubScaleLVisible;
            model.PlotType = source.PlotType;

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// V3：FromDTO
        /// </summary>
        private static DeltaHunterLabGraphModel FromDTO_V3(IDeltaHunterLabGraphModelDTO dto)
        {
            var source = dto as DeltaHunterLabGraphModelDTO_V3;

            if (source == null)
            {
                throw new InvalidReadDataApplicationException("V3 Failed to Deserialize DeltaHunterLabModelCreator.");
            }

            // Placement, axes, groups and styles are restored as in version 2; only the condition
            // records differ.
            var model = new DeltaHunterLabGraphModel();
            //基底クラスメンバのデシリアライズ処理
            model.SetCanvasItemInfoProperties(source.ZOrder,
                source.PositionX_Px, source.PositionY_Px,
                source.Height_Px, source.Width_Px);

            //xUnitHunterGraphDataModelのプロパティとして員数館家なプロパティのみ復元
            model.Title.CopyFrom(HtGraphTitle.FromDTO(source.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(source.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(source.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(source.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(source.ScaleY));
            model.AxisX2.CopyFrom(HtAxis.FromDTO(source.AxisX2));
            model.AxisY2.CopyFrom(HtAxis.FromDTO(source.AxisY2));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(source.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(source.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(source.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(source.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(source.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(source.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(source.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(source.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.LAxisTitleY));
            model.AllSampleVisible = source.AllSampleVisible;
            model.ToleranceVisible = source.ToleranceVisible;
            model.MasterToleranceVisible = source.MasterToleranceVisible;

            // XCGグループの値を読み込み
            var groupSetting = new Dictionary<GroupTrait, bool>();
            for (var i = 0; i < source.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(source.GroupSettingItemsKey[i]);
                groupSetting.Add(key, source.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupSetting;

            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var dtoObservationConditionItem in source.ObservationConditionList)
            {
                // Version 3 stores complete MultiObservationConditionItem records. The active flag
                // and illuminant are therefore restored as saved, without the NONE-to-D65 rewrite
                // of versions 1 and 2.
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dtoObservationConditionItem));
            }

            // Assigning the list rebuilds ObservationListItems from the restored active flags.
            model.ObservationConditionList = observationConditionList;
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (var dtoObservationConditionStyleInfo in source.ObservationConditionStyleInfoList)
            {
                // Style loading and the default-style step are the same as in version 2.
                var styleInfo = ObservationConditionStyleInfo.FromDTO(dtoObservationConditionStyleInfo);

                var groupIndex = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait &&
                            !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, styleInfo.ToleranceMarkerStyleInfo,
                                styleInfo.WarningMarkerStyleInfo,
                                styleInfo.MasterTargetMarkerStyleInfo, styleInfo.MasterToleranceMarkerStyleInfo,
                                styleInfo.MasterWarningMarkerStyleInfo, 
                                groupIndex, group);
                            groupIndex++;
                        }
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo,
                    styleInfo.UnselectedSampleMarkerStyleInfo,
                    styleInfo.ToleranceMarkerStyleInfo,
                    styleInfo.WarningMarkerStyleInfo,
                    styleInfo.MasterTargetMarkerStyleInfo,
                    styleInfo.MasterToleranceMarkerStyleInfo,
                    styleInfo.MasterWarningMarkerStyleInfo)
                );
            }

            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            model.GridVisible = source.GridVisible;
            model.GridColor = source.GridColor;
            model.SubScaleABVisible = source.SubScaleABVisible;
            model.SubScaleLVisible = source.SubScaleLVisible;
            model.PlotType = source.PlotType;

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// V4：FromDTO
        /// </summary>
        private static DeltaHunterLabGraphModel FromDTO_V4(IDeltaHunterLabGraphModelDTO dto)
        {
            // Version 4 is the format ToDTO writes. It is version 3 plus SampleDataNoVisible.
            var source = dto as DeltaHunterLabGraphModelDTO_V4;

            if (source == null)
            {
                throw new InvalidReadDataApplicationException("V4 Failed to Deserialize DeltaHunterLabModelCreator.");
            }

            var model = new DeltaHunterLabGraphModel();
            //基底クラスメンバのデシリアライズ処理
            model.SetCanvasItemInfoProperties(source.ZOrder,
                source.PositionX_Px, source.PositionY_Px,
                source.Height_Px, source.Width_Px);

            //xUnitHunterGraphDataModelのプロパティとして員数館家なプロパティのみ復元
            model.Title.CopyFrom(HtGraphTitle.FromDTO(source.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(source.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(source.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(source.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(source.ScaleY));
            model.AxisX2.CopyFrom(HtAxis.FromDTO(source.AxisX2));
            model.AxisY2.CopyFrom(HtAxis.FromDTO(source.AxisY2));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(source.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(source.MaxWidthData));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(source.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(source.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(source.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(source.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(source.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(source.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(source.LAxisTitleY));
            model.AllSampleVisible = source.AllSampleVisible;
            model.ToleranceVisible = source.ToleranceVisible;
            model.MasterToleranceVisible = source.MasterToleranceVisible;
            // The only field this version adds over version 3.
            model.SampleDataNoVisible = source.SampleDataNoVisible;

            // XCGグループの値を読み込み
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Group restoration matches the earlier versions, with the same parallel key and value
            // lists.
            for (int i = 0; i < source.GroupSettingItemsKey.Count; i++)
            {
                var key = GroupTrait.FromDTO(source.GroupSettingItemsKey[i]);
                groupSetting.Add(key, source.GroupSettingItemsValue[i]);
            }

            model.GroupSetting = groupSetting;

            var observationConditionList = new List<MultiObservationConditionItem>();
            foreach (var dtoObservationConditionItem in source.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dtoObservationConditionItem));
            }

            // Assigning the list rebuilds ObservationListItems from the restored records.
            model.ObservationConditionList = observationConditionList;
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (var dtoObservationConditionStyleInfo in source.ObservationConditionStyleInfoList)
            {
                var styleInfo = ObservationConditionStyleInfo.FromDTO(dtoObservationConditionStyleInfo);

                var groupIndex = 0;
                foreach (var group in GroupTraitCollection.AllGroupTrait())
                {
                    if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        if (!group.IsNoTrait &&
                            !styleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                        {
                            SetDefaultSeriesStyleInfo(styleInfo.TargetMarkerStyleInfo, styleInfo.SampleMarkerStyleInfo,
                                styleInfo.UnselectedSampleMarkerStyleInfo, styleInfo.ToleranceMarkerStyleInfo,
                                styleInfo.WarningMarkerStyleInfo,
                                styleInfo.MasterTargetMarkerStyleInfo, styleInfo.MasterToleranceMarkerStyleInfo,
                                styleInfo.MasterWarningMarkerStyleInfo, 
                                groupIndex, group);
                            groupIndex++;
                        }
                    }
                }

                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(
                    styleInfo.TargetMarkerStyleInfo,
                    styleInfo.SampleMarkerStyleInfo,
                    styleInfo.UnselectedSampleMarkerStyleInfo,
                    styleInfo.ToleranceMarkerStyleInfo,
                    styleInfo.WarningMarkerStyleInfo,
                    styleInfo.MasterTargetMarkerStyleInfo,
                    styleInfo.MasterToleranceMarkerStyleInfo,
                    styleInfo.MasterWarningMarkerStyleInfo)
                );
            }

            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            model.GridVisible = source.GridVisible;
            model.GridColor = source.GridColor;
            model.SubScaleABVisible = source.SubScaleABVisible;
            model.SubScaleLVisible = source.SubScaleLVisible;
            model.PlotType = source.PlotType;

            // Label texts are passed through TheGlobalization.Default.T after loading, as in the
            // other versions.
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// HtGraphCenterDataクラスのデシリアライズ処理
        /// </summary>
        private static HtAutoOrManual<GraphCenterData> CenterPointDataFromDTO(
            IHtAutoOrManualDTO<IGraphCenterDataDTO> actualDTO)
        {
            // The wrapper is first read with the DTO value type, then the manual and auto center
            // values are converted separately. The target constructor takes the auto flag, then
            // the manual value, then the auto value, and the arguments here follow that order.
            var theDTO = HtAutoOrManual<IGraphCenterDataDTO>.FromDTO(actualDTO);
            return new HtAutoOrManual<GraphCenterData>(theDTO.Auto, GraphCenterData.FromDTO(theDTO.ManualValue),
                GraphCenterData.FromDTO(theDTO.AutoValue));
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
            LineSeriesStyleInfoCollection toleranceMarkerStyleInfo,
            LineSeriesStyleInfoCollection warningMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo,
            LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo,
            LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo,
            int groupIndex, GroupTrait group)
        {
            // Appends one entry per style kind for the given group. groupIndex selects the default
            // target and sample colours from CanvasItemDefaultValues, so it must stay below the
            // length of those colour arrays. Marker size and line width come from fixed entries of
            // the shared conversion lists. Master tolerance and warning lines are dotted, while
            // normal ones are solid, so the two sets differ in line style.
            var label = string.Empty;

            // 目標点
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex], Color.Transparent, true, label)));

            // 作業目標点
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Triangle, MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex], Color.Transparent, true, label)));

            // 非選択の作業目標点
            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Triangle, MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    GraphDataUtil.UnselectedSampleColor, Color.Transparent, true, string.Empty)));

            // 基準値 許容線色
            toleranceMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group,
                new LineSeriesStyleInfo(HtLineStyle.Line, LineWidth.LineWidthConvertList[0].LineWidth,
                    GraphDataUtil.ToleranceColor, true, string.Empty)));

            // 警告線色
            warningMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group,
                new LineSeriesStyleInfo(HtLineStyle.Line, LineWidth.LineWidthConvertList[0].LineWidth,
                    GraphDataUtil.WarningColor, true, string.Empty)));

            // 原点目標点
            masterTargetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex], Color.Transparent, true, label)));

            // 基準値 許容線色
            masterToleranceMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group,
                new LineSeriesStyleInfo(HtLineStyle.Dot, LineWidth.LineWidthConvertList[0].LineWidth,
                    GraphDataUtil.ToleranceColor, true, string.Empty)));

            // 警告線色
            masterWarningMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group,
                new LineSeriesStyleInfo(HtLineStyle.Dot, LineWidth.LineWidthConvertList[0].LineWidth,
                    GraphDataUtil.WarningColor, true, string.Empty)));
        }

        #endregion                 
        #region Public

        /// <summary>
        /// グループ設定のGetter ICanvasItemGroupSettingsインターフェースの実装です
        /// </summary>
        /// <returns>グループ一覧</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Returns the dictionary the model holds, including groups set to false.
            return GroupSetting;
        }

        /// <summary>
        /// 観測条件のGetter ICanvasItemMultiObservationConditionSettingsインターフェースの実装です
        /// </summary>
        /// <returns>観測条件</returns>
        public IReadOnlyList<MultiObservationConditionItem> GetObservationCondition()
        {
            return ObservationConditionList;
        }

        /// <summary>
        /// グラフデータの更新を行います
        /// ICanvasItemModelインターフェースの実装です
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The incoming settings are copied into a new read-only dictionary, so later changes
            // the caller makes to its own dictionary do not reach GroupSetting. The setter
            // rebuilds GroupList before the plot data is rebuilt.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>(groupSetting.ToDictionary(p => p.Key, p => p.Value));
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// グラフデータの更新を行います
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting,
            JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            // 通常はありえない処理 有効な値の取得であることをDMAS-QCCoreから保証されているため
        }

        /// <summary>
        /// グラフデータの更新を行います
        /// ICanvasItemYxyGraphModelインターフェースの実装です
        /// </summary>
        public void UpdateData(
            DataTree dataTree,
            IReadOnlyList<ObservationConditionItem> observationCondition, SessionInfo sessionInfo)
        { }

        /// <summary>
        /// グラフデータを更新する
        /// ICanvasItemMultiObservationConditionModelインターフェースの実装です
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition,
            SessionInfo sessionInfo)
        {
            // The incoming list is copied and assigned, which rebuilds ObservationListItems. The
            // style list keeps its current length and order, so condition i keeps using style set
            // i.
            ObservationConditionList = new List<MultiObservationConditionItem>(observationCondition);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// グラフデータを更新する
        /// ICanvasItemModelインターフェースの実装です
        /// </summary>
        /// <param name="dataTree">カレントノードがTargetの測定データツリー</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // 測定データをクリアする
            ClearAllLineSeries();

            // 測定データを設定する
            UpdateLineSeries(dataTree, sessionInfo);

            // グラフ再描画
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// 基準値の更新
        /// ICanvasItemModelインターフェースの実装です
        /// </summary>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData,
            Evaluation averageData)
        { }

        /// <summary>
        /// 中心値設定
        /// </summary>
        public void SetCenterValue(Evaluation selectedMeasData)
        { }

        /// <summary>
        /// 再描画命令
        /// </summary>
        public void DpiChangedUpdate()
        {
            // Only raises the redraw event; the series lists are left unchanged.
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// グループ設定の上書き
        /// ICanvasItemGroupSettingsの実装です
        /// </summary>
        /// <param name="newGroupSetting">新しくなったグループ設定</param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // 最初の一回かつモデルに単一のオブジェクトの設定が入っている場合は設定を上書きするだけにする
            if (GroupSetting.Count <= 0)
            {
                // When no groups are set yet, the incoming settings are copied as they are.
                // Otherwise GroupTraitSettingModel.UpdateGroupList merges them with the current
                // ones. Both paths go through the setter, so GroupList is rebuilt either way.
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>(newGroupSetting.ToDictionary(p => p.Key, p => p.Value));
            }
            else
            {
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(
                    GroupSetting,
                    newGroupSetting,
                    false);
            }
        }

        /// <summary>
        /// シリアライズのスタート
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both serialisation entry points write version 4, the newest version FromDTO can
            // read.
            return new DeltaHunterLabGraphModelDTO_V4(this);
        }

        /// <summary>
        /// DTO作成
        /// </summary>
        public IDeltaHunterLabGraphModelDTO ToDTO()
        {
            return new DeltaHunterLabGraphModelDTO_V4(this);
        }

        #endregion

        #region Private

        /// <summary>
        /// Delta Hunter Labグラフ直線上プロット点全消去。
        /// Deltaa Hunter ab
        /// DeltaL
        /// </summary>
        private void ClearAllLineSeries()
        {
            // データ消去
            PointSeries.Clear();
            // Every output list is emptied, legend data included, so UpdateLineSeries starts from
            // nothing. An early return there leaves an empty graph with scales recomputed from
            // that empty state.
            LChartPointSeries.Clear();
            ToleranceLineSeries.Clear();
            WarningLineSeries.Clear();
            LToleranceLineSeries.Clear();
            LWarningLineSeries.Clear();
            EquationToleranceLineSeries.Clear();
            EquationWarningLineSeries.Clear();
            LegendDataList.Clear();
        }

        /// <summary>
        /// Delta Hunter Labグラフ直線上プロット点computeとprocessの上書き
        /// Deltaa Hunter ab
        /// DeltaL
        /// </summary>
        /// <param name="dataTree">dataTree</param>
        /// <param name="sessionInfo">セッション情報</param>
        private void UpdateLineSeries(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Only these five node kinds are accepted. For any other current node, no series are
            // built and only the scales are recomputed.
            if (!(dataTree.CurrentParentNode is TargetClassificationFolderNode ||
                  dataTree.CurrentParentNode is TargetEvaluationNode ||
                  dataTree.CurrentParentNode is MasterTargetEvaluationNode ||
                  dataTree.CurrentParentNode is WorkingTargetEvaluationNode ||
                  dataTree.CurrentParentNode is GroupFolderNode))
            {
                // 対象のノードがない場合は描画内容を全消去
                AutoScalingABGraphAndLChart();
                return;
            }

            // 画面に表示している基準値が属するTargetを取得する
            IDataTreeNode target;
            IDataTreeNode masterTarget;
            // TryGetParentTarget supplies the target and the master target. masterTarget can be
            // null, and UpdateMasterTargetData handles that case by resetting the offsets.
            if (!GraphDataUtil.TryGetParentTarget(dataTree, out target, out masterTarget))
            {
                // 対象のノードがない場合は描画内容を全消去
                AutoScalingABGraphAndLChart();
                return;
            }

            // Holds the absolute values of slot 0's target once that slot has been processed. It
            // starts empty and is passed to GetAbsoluteOffset and UpdateMasterTargetData for the
            // later slots.
            IList<GraphDataUtil.GroupedListItemData> firstTargetListItemValues = new List<GraphDataUtil.GroupedListItemData>();
            
            // 観測条件毎にグラフデータと、Statistics用のデータを作成する
            for (var obsCount = 0; obsCount < ObservationListItems.Count; obsCount++)
            {
                // Inactive slots are skipped, but obsCount keeps counting, so it still selects the
                // matching style set when earlier slots are off.
                if (ObservationListItems[obsCount].ObservationCondition.IsObservationCondition == false)
                {
                    continue;
                }

                // This test looks at every condition, not only the current one. If any condition
                // has a user illuminant and the session lacks QC_SetUserIlluminunt, every slot is
                // skipped and the graph gets no points.
                if (ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) &&
                    !sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetUserIlluminunt))
                {
                    // ユーザIlluminantがある場合でHeadlessOption1が有効でない場合は対象外
                    continue;
                }

                // A slot is drawn when the sample has no colour data at all, or when at least one
                // colour bank has the slot's observer and illuminant. A sample measured only under
                // other conditions is left out of this slot.
                if (!target.Evaluation.Sample.Data.Colors.Any() ||
                     target.Evaluation.Sample.Data.Colors.Any(colorBank => colorBank.HasObserverAndIlluminant(
                            ObservationListItems[obsCount].ObservationCondition.ObservationConditionItem.Observer,
                            ObservationListItems[obsCount].ObservationCondition.ObservationConditionItem.Illuminant)))
                {
                    var observationData = ObservationListItems[obsCount];

                    // PlotType picks the axis pair: Δa/Δb for DeltaLAB and DeltaAB, Δa/ΔL for
                    // DeltaAL, and Δb/ΔL for DeltaBL.
                    var listItemX = GetListItemX(PlotType,observationData);
                    var listItemY = GetListItemY(PlotType,observationData);

                    // The absolute L, a and b items are used to read the target's values for the
                    // offsets, and GetAbsoluteOffset receives them in that L, a, b order.
                    var absoluteListItems = new List<IListItem>
                    {
                        observationData.ListItem_Lab_L,
                        observationData.ListItem_Lab_A,
                        observationData.ListItem_Lab_B
                    };

                    // The tolerance items are the three difference items plus ΔE. Both the
                    // straight per-axis limits and the circular ΔE limit can therefore be looked
                    // up later.
                    var toleranceListItems = new List<IListItem>
                    {
                        observationData.ListItem_Delta_Lab_L,
                        observationData.ListItem_Delta_Lab_A,
                        observationData.ListItem_Delta_Lab_B,
                        observationData.ListItem_Delta_Eab_Hunter
                    };
                    IList<GraphDataUtil.GroupedListItemData> targetListItemValues;
                    IList<GraphDataUtil.GroupedListItemData> offsetListItemValues;
                    // Fills targetListItemValues with this target's absolute values and
                    // offsetListItemValues with the values later used to shift points and limit
                    // lines, given whatever was captured for slot 0.
                    DeltaLabDraw.GetAbsoluteOffset(target, GroupList, absoluteListItems, firstTargetListItemValues,
                        out targetListItemValues, out offsetListItemValues);

                    // The master target is handled before this slot's own points are added. For
                    // slot 0, the first entry in PointSeries is therefore the master series, and
                    // UpdateMasterTargetData reads the offset from that entry.
                    UpdateMasterTargetData(dataTree, masterTarget, obsCount, observationData, listItemX, listItemY,
                        absoluteListItems, toleranceListItems, targetListItemValues, firstTargetListItemValues);

                    // Adds the unselected, target and sample series for this slot, shifted by the
                    // offset values when there are any.
                    CreateABGraphData(dataTree, offsetListItemValues, obsCount, observationData, listItemX, listItemY);

                    // With master offset on, every series in PointSeries, the master point
                    // included, is moved so the master point lands on the origin. Example: a
                    // master point at (1.5, -0.8) gives MasterOffsetX -1.5 and MasterOffsetY 0.8,
                    // so a sample at (2.0, 0.0) is drawn at (0.5, 0.8).
                    if (IsMasterOffset && PointSeries.Count > 0)
                    {
                        if (MasterOffsetX != 0 || MasterOffsetY != 0) 
                        {
                            MovePointSeries(PointSeries, MasterOffsetX, MasterOffsetY);
                        }
                    }

                    IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList;
                    // Builds the straight and ΔE tolerance lines for the target. It returns the
                    // grouped tolerance data so the L chart can reuse it, and that list is empty
                    // when tolerance lines are hidden.
                    CreateABToleranceData(dataTree, absoluteListItems, target, targetListItemValues, offsetListItemValues,
                       toleranceListItems, obsCount, observationData, listItemX, listItemY, out groupedToleranceDataList);

                    // Runs after the AB tolerance step because it reuses groupedToleranceDataList
                    // for the ΔL limits.
                    UpdateLChartData(dataTree, obsCount, observationData,  offsetListItemValues,
                        groupedToleranceDataList);

                    // On the L chart only the vertical position is shifted, by the offset that
                    // puts the master L point at zero.
                    if (IsMasterOffset && LChartPointSeries.Count > 0 && MasterOffsetLChartY != 0)
                    {
                        MovePointSeries(LChartPointSeries, 0, MasterOffsetLChartY);
                    }

                    // Captured only for slot 0. If slot 0 is inactive or skipped,
                    // firstTargetListItemValues stays empty for the whole update.
                    if (obsCount == 0)
                    {
                        firstTargetListItemValues = targetListItemValues;
                    }
                }
            }

            // LChartグラフデータ自動スケーリング
            AutoScalingABGraphAndLChart();

            // 不良エリア更新
            DeltaLabDraw.AdjustToleranceArea(AxisX, AxisY, ToleranceLineSeries, WarningLineSeries);

            // 凡例更新
            CreateLegendData();
        }

        /// <summary>
        /// MasterOffsetの値をpointSeriesにかけてpointseriesを更新する
        /// </summary>
        private void MovePointSeries(List<HtPointSeries> pointSeries, double offsetX, double offsetY)
        {
            // Each series is rebuilt with its point moved, and the results are put back into the
            // same list object, so the PointSeries and LChartPointSeries references do not change.
            // Each rebuilt series holds one marker point, made from the first point of the
            // original with the same style, size and colours. Name, visibility, data label and
            // legend label are carried over.
            var moveData = new List<HtPointSeries>();
            foreach (var item in pointSeries)
            {
                var points = new List<HtMarkerPoint>();
                points.Add(new HtMarkerPoint(new HtPoint(item.MarkerPoints.FirstOrDefault().Point.X + offsetX,
                                item.MarkerPoints.FirstOrDefault().Point.Y + offsetY),
                            item.MarkerPoints.First().MarkerStyle,
                            item.MarkerPoints.First().Size,
                            item.MarkerPoints.First().Color,
                            item.MarkerPoints.First().OuterColor));
                var data = points;
                var moved = new HtPointSeries(item.Name, data, item.Visible, item.DataLabel, item.SeriesLegendLabel);
                moveData.Add(moved);
            }

            pointSeries.Clear();
            pointSeries.AddRange(moveData);
        }

        /// <summary>
        /// AxisX,AxisYグラフ1系列分のデータを作成 DeltaLab
        /// </summary>
        private void CreateABGraphData(DataTree dataTree,
            IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
            int observationConditionNo,
            ObservationListItem observationData, IListItem listItemX, IListItem listItemY)
        {
            IList<GraphPointData.MeasuredPointDataUnit> target;
            IList<GraphPointData.MeasuredPointDataUnit> sample;
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSample;
            // ExtractNodeData returns three lists (target, sample and unselected sample) for the
            // enabled groups, with listItemX and listItemY as the coordinates. AllSampleVisible is
            // passed through to it.
            GraphPointData.ExtractNodeData(dataTree, GroupList, listItemX, listItemY, AllSampleVisible, out target,
                out sample, out unselectedSample);

            // When offset values exist, each point is shifted by the matching absolute value. The
            // axes' difference codes are mapped to Lab_a, Lab_b or Lab_L so the correct entry of
            // the offset values is used. Without offsets the points stay as extracted.
            if (offsetListItemValues.Any())
            {
                // For the four valid plot types, listItemX and listItemY are always difference
                // items, so this mapping yields Lab_a, Lab_b or Lab_L.
                var absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
                var absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY, ref target);
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY, ref sample);
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY,
                    ref unselectedSample);
            }

            // The number of available conditions is passed to the two GraphDataUtil helpers that
            // build this slot's legend text and the legend entry limit.
            var availableNum = GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);
            CreateGraphData(target, sample, unselectedSample, observationConditionNo,
                GraphDataUtil.GetObservationLegendString(availableNum, observationData.ObservationCondition
                    .ObservationConditionItem), GraphDataUtil.GetAvailabLelegendMaxCount(availableNum));
        }

        /// <summary>
        /// 実線、点線、折れ線のグラフデータ作成
        /// </summary>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo,
            string observationConditionString, int legendMaxCount)
        {
            // 作業目標点の作成
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            int sampleOriginalPlot;
            int sampleMaxPlot;
            // CalculateNumOfPoints derives sampleMaxPlot from the sample list, with MAX_PLOT (500)
            // as the limit passed in. The same sampleMaxPlot is applied to the unselected samples,
            // while targets use MAX_PLOT directly. The unselected series get no legend text and a
            // legend count of 0.
            GraphPointData.CalculateNumOfPoints(sampleDataList, out sampleOriginalPlot, out sampleMaxPlot, MAX_PLOT);

            // グループ毎の未選択サンプルデータ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.UnselectedSampleMarkerStyleInfo
                , unselectedSampleDataList
                , sampleMaxPlot
                , false
                , 0));

            // グループ毎の目標データ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.TargetMarkerStyleInfo,
                targetDataList,
                LegendLabel.Label.Visible,
                observationConditionString,
                MAX_PLOT, legendMaxCount));

            // グループ毎のサンプルデータ作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.SampleMarkerStyleInfo,
                sampleDataList,
                LegendLabel.Label.Visible,
                observationConditionString,
                sampleMaxPlot, legendMaxCount));
        }

        /// <summary>
        /// 基準値ListItemの取得、基準値の許容線・警告線の作成
        /// </summary>
        private void CreateABToleranceData(DataTree dataTree, List<IListItem> absoluteLlistItems,
            IDataTreeNode target, IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
            IList<GraphDataUtil.GroupedListItemData> offsetListItemValues, IList<IListItem> toleranceLlistItems,
            int observationConditionNo, ObservationListItem observationData, IListItem listItemX,
            IListItem listItemY, out IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList)
        {
            // The out list is set to an empty list before the early returns, so UpdateLChartData
            // receives a list rather than null.
            groupedToleranceDataList = new List<GraphDataUtil.GroupedToleranceListItemData>();
            if (!ToleranceVisible)
                //許容線表示がおｆ
                return;

            // Tolerances are read from the target node for the enabled groups. When none are
            // defined, no tolerance lines are drawn for this slot.
            groupedToleranceDataList = DeltaLabDraw.GetGroupedToleranceDataList(target, GroupList, toleranceLlistItems,
                false);

            if (!groupedToleranceDataList.Any())
                return;

            // グループ毎の基準データ作成
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            // Straight limits for the two plotted axes go into ToleranceLineSeries and
            // WarningLineSeries, and the circular ΔE limits go into the Equation lists. All of
            // them use this slot's tolerance and warning styles.
            var absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
            var absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
            DeltaLabDraw.CreateToleranceStraightLineData(offsetListItemValues, listItemX, listItemY, absoluteListItemX,
                absoluteListItemY, groupedToleranceDataList, styleInfo.ToleranceMarkerStyleInfo,
                styleInfo.WarningMarkerStyleInfo, ToleranceLineSeries, WarningLineSeries);

            CreateEquationTolerance(targetListItemValues, offsetListItemValues, observationData, listItemX, listItemY,
                groupedToleranceDataList, styleInfo.ToleranceMarkerStyleInfo, styleInfo.WarningMarkerStyleInfo,
                EquationToleranceLineSeries, EquationWarningLineSeries);
        }

        /// <summary>
        /// 公差線の作成
        /// </summary>
        private void CreateEquationTolerance(IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
            IList<GraphDataUtil.GroupedListItemData> offsetListItemValues, ObservationListItem observationData,
            IListItem listItemX, IListItem listItemY,
            IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList, 
            LineSeriesStyleInfoCollection toleranceStyleInfo,
            LineSeriesStyleInfoCollection warningStyleInfo,
            List<HtLineSeries> equationToleranceLineSeries, List<HtLineSeries> equationWarningLineSeries)
        {
            // Builds one ΔE outline pair per group: the upper limit and upper warning of the
            // group's ΔE tolerance, drawn around a center given by the group's offset on the
            // plotted axes.
            var toleranceLineData = new List<GraphLineData.LineData>();
            var warningLineData = new List<GraphLineData.LineData>();

            foreach (var toleranceData in groupedToleranceDataList)
            {
                GraphDataUtil.ToleranceData targetToleranceData;
                // Groups without a ΔE tolerance entry are skipped, so they get only the straight
                // limit lines.
                if (!DeltaLabDraw.TryGetListItemToleranceData(toleranceData.ToleranceValues,
                        observationData.ListItem_Delta_Eab_Hunter, out targetToleranceData))
                {
                    continue;
                }

                // The center defaults to (0, 0) and moves only when an offset entry exists for
                // this group.
                var x = 0.0;
                var y = 0.0;
                if (offsetListItemValues.Any())
                {
                    var offsetItem = offsetListItemValues.Where(o => o.GroupTrait.Equals(toleranceData.GroupTrait))
                        .FirstOrDefault();
                    if (offsetItem != null)
                    {
                        // Values is indexed by the ListItemCode number, so each plotted difference
                        // code is turned into its absolute code and cast to int. Example: for
                        // PlotType DeltaAL, x reads Values[(int)Lab_a] and y reads
                        // Values[(int)Lab_L].
                        x = offsetItem.Values[(int) ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id)];
                        y = offsetItem.Values[(int) ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id)];
                    }
                }

                IList<GraphLineData.LinePointData> toleranceLinePoints;
                IList<GraphLineData.LinePointData> warningLinePoints;
                // DeltaEabTolerance returns the point lists for the tolerance and warning outlines
                // from the given limits and center. After the loop they are grouped by GroupTrait
                // and turned into styled series.
                DeltaEabTolerance.CreateDeltaEabToleranceLineData(targetToleranceData.UpperLimit,
                    targetToleranceData.UpperWarning, x, y, out toleranceLinePoints, out warningLinePoints);

                GraphLineData.AddLineData(toleranceLineData, toleranceData.GroupTrait, toleranceLinePoints);
                GraphLineData.AddLineData(warningLineData, toleranceData.GroupTrait, warningLinePoints);
            }

            // These calls append rather than replace, so master ΔE lines from
            // UpdateMasterTargetTolerance and target ΔE lines from CreateABToleranceData share the
            // same lists.
            equationToleranceLineSeries.AddRange(GraphLineData.CreateLineData(toleranceStyleInfo, toleranceLineData));
            equationWarningLineSeries.AddRange(GraphLineData.CreateLineData(warningStyleInfo, warningLineData));
        }

        /// <summary>
        /// 生成時のデフォルト座標設定
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px,
            double height_Px, double width_Px)
        {
            // Goes through the public properties, which only store the values. Every FromDTO
            // version uses this to restore placement.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// 凡例表示情報作成
        /// </summary>
        private void CreateLegendData()
        {
            // グループをまたいでグル―プに所属するtarget、sampleのラベル文字列が同じものを検出して重複したラベルを登録しないようにする
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
        }

        /// <summary>
        /// ABグラフの自動スケール算出、
        /// Δa or Δb列の値域から算出した範囲にしたがって、AxisX,Y,自動目盛線を設定する
        /// </summary>
        private void AutoScaling()
        {
            // CopyScaleYFromScaleX runs before the range is computed, here and in
            // InitializeAxisYData, so the Y scale settings come from X each time.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);

            // NaN marks that no value has been found yet. The four bounds are passed by ref
            // through each extract call, so every point and line series contributes to one shared
            // range.
            var minX = double.NaN;
            var maxX = double.NaN;
            var minY = double.NaN;
            var maxY = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref minX, ref maxX, ref minY, ref maxY);
            // Tolerance, warning and ΔE lines are included in the range, so limit lines that reach
            // beyond the points stay in view.
            GraphDataUtil.ExtractToleranceLineMinMaxValue(ToleranceLineSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphDataUtil.ExtractToleranceLineMinMaxValue(WarningLineSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphDataUtil.ExtractToleranceLineMinMaxValue(EquationToleranceLineSeries, ref minX, ref maxX, ref minY,
                ref maxY);
            GraphDataUtil.ExtractToleranceLineMinMaxValue(EquationWarningLineSeries, ref minX, ref maxX, ref minY,
                ref maxY);

            // CalculateAutoScalingDeltaLab sets AxisX, AxisY and their scales from this range,
            // together with the auto-or-manual center point and maximum width.
            GraphScaling.CalculateAutoScalingDeltaLab(minX, maxX, minY, maxY, AxisX, ScaleX, AxisY, ScaleY,
                CenterPointData, MaxWidthData);
        }

        /// <summary>
        /// AB,L*Chartグラフの自動スケール算出、
        /// Δa or Δb or Δ列の値域から算出した範囲にしたがって、AxisX,Y,自動目盛線を設定する
        /// </summary>
        private void AutoScalingABGraphAndLChart()
        {
            // The AB graph is scaled first, then the L chart; each step reads only its own series
            // lists.
            AutoScaling();
            AutoLChartScaling();
        }

        /// <summary>
        /// L*Chartグラフデータ更新
        /// </summary>
        /// <param name="dataTree">dataTree</param>
        /// <param name="observationConditionNo">観測条件の番号</param>
        /// <param name="observationData">観測条件のListItem</param>
        /// <param name="offsetListItemValues">オフセット値</param>
        /// <param name="groupedToleranceDataList">グループ毎の基準値</param>
        private void UpdateLChartData(DataTree dataTree, int observationConditionNo, ObservationListItem observationData,
            IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
            IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList)
        {
            // When the L chart is hidden, which is every plot type except DeltaLAB, no L points or
            // L limit lines are made for this slot.
            if (!LChartVisible)
                //L*グラフが表示切替がoff
                return;

            // AxisX,AxisYグラフ1系列分のデータを作成 DeltaLab
            IList<GraphPointData.MeasuredPointDataUnit> target;
            IList<GraphPointData.MeasuredPointDataUnit> sample;
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSample;
            // The X item is null here, so the ΔL item is the only coordinate item given to
            // ExtractNodeData.
            GraphPointData.ExtractNodeData(dataTree, GroupList, null, observationData.ListItem_Delta_Lab_L,
                AllSampleVisible, out target, out sample, out unselectedSample);
            // ListItem_DIFF_L maps to Lab_L, the absolute code used to find each group's L offset.
            var absoluteListItemL = ObservationListItem.GetAbsoluteListItem(ListItem_DIFF_L);
            // Offsets are applied only to slots after slot 0, so slot 0's points keep their raw ΔL
            // values. CreateABGraphData, by contrast, adjusts whenever offset values exist.
            if (observationConditionNo > 0)
            {
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref target);
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref sample);
                DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref unselectedSample);
            }

            CreateLChartGraphData(target, sample, unselectedSample, observationConditionNo);

            // The L limit lines are built with LAxisX, whose range InitializeLAxisXData fixes at
            // -1 to 1.
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            DeltaLabDraw.CreateToleranceStraightLineData(
                offsetListItemValues, 
                observationData.ListItem_Delta_Lab_L, absoluteListItemL,
                groupedToleranceDataList, 
                styleInfo.ToleranceMarkerStyleInfo, 
                styleInfo.WarningMarkerStyleInfo, LAxisX, LToleranceLineSeries, LWarningLineSeries);
        }
        
        /// <summary>
        /// L*Chart実線グラフのデータ作成
        /// </summary>
        private void CreateLChartGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo)
        {
            // L*chartの点
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);
            // Uses the same point limits as CreateGraphData. The L chart series use overloads
            // without legend text, and CreateLegendData reads only PointSeries, so the L chart
            // adds no legend entries.
            int sampleOriginalPlot;
            int sampleMaxPlot;
            GraphPointData.CalculateNumOfPoints(sampleDataList, out sampleOriginalPlot, out sampleMaxPlot, MAX_PLOT);

            // グループ毎の未選択サンプルデータ作成
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.UnselectedSampleMarkerStyleInfo
                , unselectedSampleDataList
                , sampleMaxPlot
                , false
                , 0));
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.TargetMarkerStyleInfo, 
                targetDataList,
                MAX_PLOT));
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(
                styleInfo.SampleMarkerStyleInfo, 
                sampleDataList,
                sampleMaxPlot));
        }

        /// <summary>
        /// L*Chartグラフの自動スケール.
        /// 必要最小限の範囲に設定される。L*Chart用AxisX,Y,自動目盛線を設定する
        /// 計算方法は、Δa or Δb列の値域から計算する
        /// </summary>
        private void AutoLChartScaling()
        {
            // Only the Y bounds reach the scaling call. The X bounds are collected because the
            // extract helpers take all four values, while LAxisX keeps its fixed range.
            var minX = double.NaN;
            var maxX = double.NaN;
            var minY = double.NaN;
            var maxY = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(LChartPointSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphDataUtil.ExtractToleranceLineMinMaxValue(LToleranceLineSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphDataUtil.ExtractToleranceLineMinMaxValue(LWarningLineSeries, ref minX, ref maxX, ref minY, ref maxY);
            GraphScaling.CalculateAutoScalingDiff(minY, maxY, LAxisY, LScaleY);
        }

        /// <summary>
        /// 原点目標のデータを更新
        /// </summary>
        private void UpdateMasterTargetData(DataTree dataTree, IDataTreeNode masterTarget, int observationConditionNo,
            ObservationListItem observationData, IListItem listItemX, IListItem listItemY,
            List<IListItem> absoluteLlistItems, IList<IListItem> toleranceLlistItems,
            IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
            IList<GraphDataUtil.GroupedListItemData> firstTargetListItemValues)
        {
            // Without a master target, all three offsets return to zero and no master points or
            // lines are drawn. The later MovePointSeries calls are then skipped because their
            // offsets are zero.
            if (masterTarget == null)
            {
                MasterOffsetX = 0;
                MasterOffsetY = 0;
                MasterOffsetLChartY = 0;
                return;
            }

            // With master offset off, the offsets are also zeroed, but the master point and its
            // lines are still drawn at their unshifted positions.
            if (!IsMasterOffset)
            {
                MasterOffsetX = 0;
                MasterOffsetY = 0;
                MasterOffsetLChartY = 0;
            }

            // A点からオフセットする値の取得
            IList<GraphDataUtil.GroupedListItemData> masterListItemValues;
            IList<GraphDataUtil.GroupedListItemData> masterOffsetListItemValues;
            // Master values are offset against slot 0's target values when those exist, and
            // against the current slot's target values otherwise.
            DeltaLabDraw.GetAbsoluteOffset(masterTarget, GroupList, absoluteLlistItems,
                firstTargetListItemValues.Any() ? firstTargetListItemValues : targetListItemValues,
                out masterListItemValues, out masterOffsetListItemValues);

            var availableNum = GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);
            // The master point uses this slot's MasterTargetMarkerStyleInfo and is added to
            // PointSeries with the same legend text as the slot's own points.
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);

            //A,Bグラフの原点目標点反映
            DeltaLabDraw.CreateMasterABGraphData(
                ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id),
                ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id),
                masterOffsetListItemValues,
                styleInfo.MasterTargetMarkerStyleInfo,
                LegendLabel.Label.Visible,
                GraphDataUtil.GetObservationLegendString(availableNum, observationData.ObservationCondition
                    .ObservationConditionItem), GraphDataUtil.GetAvailabLelegendMaxCount(availableNum), PointSeries);

            //原点目標点からのOffset追加
            if (IsMasterOffset && PointSeries.Count > 0)
            {
                // The offset is the negated first point of the first series in PointSeries, which
                // for slot 0 is the master series. Example: a master at (-0.4, 2.1) gives
                // MasterOffsetX 0.4 and MasterOffsetY -2.1.
                var masterPoint = PointSeries.FirstOrDefault();
                MasterOffsetX = masterPoint.MarkerPoints.FirstOrDefault().Point.X*-1;
                MasterOffsetY = masterPoint.MarkerPoints.FirstOrDefault().Point.Y*-1;
            }

            // L*chartグラフの原点目標点反映
            if (LChartVisible)
            {
                // The master L point is placed from the Lab_L entry (ListItem_L) of the master
                // offset values and added to LChartPointSeries.
                DeltaLabDraw.CreateMasterLChartGraphData(ListItem_L, masterOffsetListItemValues,
                    styleInfo.MasterTargetMarkerStyleInfo, false, LChartPointSeries);

                //原点目標点からのOffset追加
                if (IsMasterOffset && LChartPointSeries.Count > 0)
                {
                    // Same rule on the L chart: the offset is the negated Y of the first L chart
                    // point.
                    var masterPoint = LChartPointSeries.FirstOrDefault();
                    MasterOffsetLChartY = masterPoint.MarkerPoints.FirstOrDefault().Point.Y*-1;
                }
            }

            // 原点目標点の許容線の反映
            UpdateMasterTargetTolerance(dataTree, absoluteLlistItems, masterTarget, observationConditionNo,
                observationData, listItemX, listItemY, toleranceLlistItems, masterListItemValues,
                masterOffsetListItemValues);
        }

        /// <summary>
        /// 原点目標の許容線の反映
        /// </summary>
        private void UpdateMasterTargetTolerance(DataTree dataTree, List<IListItem> absoluteLlistItems,
            IDataTreeNode masterTarget, int observationConditionNo, ObservationListItem observationData,
            IListItem listItemX, IListItem listItemY, IList<IListItem> toleranceLlistItems,
            IList<GraphDataUtil.GroupedListItemData> masterTargetListItemValues,
            IList<GraphDataUtil.GroupedListItemData> masterOffsetListItemValues)
        {
            // Master limit lines need both switches, ToleranceVisible and MasterToleranceVisible.
            // MasterToleranceVisible starts as false.
            if (!ToleranceVisible || !MasterToleranceVisible)
            {
                return;
            }

            // Unlike CreateABToleranceData, this method has no early return when the grouped
            // tolerance list is empty.
            var groupedToleranceDataList = DeltaLabDraw.GetGroupedToleranceDataList(masterTarget, GroupList,
                toleranceLlistItems, false);

            // 原点目標の許容線の反映
            var styleInfo = GetObservationConditionStyleInfo(observationConditionNo);

            var absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
            var absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
            // Master limits go into the same ToleranceLineSeries and WarningLineSeries as the
            // target limits and differ only by the master styles, which are dotted by default.
            DeltaLabDraw.CreateToleranceStraightLineData(masterOffsetListItemValues, listItemX, listItemY,
                absoluteListItemX, absoluteListItemY, groupedToleranceDataList,
                styleInfo.MasterToleranceMarkerStyleInfo, styleInfo.MasterWarningMarkerStyleInfo,
                ToleranceLineSeries, WarningLineSeries);

            if (LChartVisible)
            {
                var absoluteListItemL = ObservationListItem.GetAbsoluteListItem(ListItem_DIFF_L);
                DeltaLabDraw.CreateToleranceStraightLineData(
                    masterOffsetListItemValues, 
                    observationData.ListItem_Delta_Lab_L, 
                    absoluteListItemL,
                    groupedToleranceDataList,
                    styleInfo.MasterToleranceMarkerStyleInfo, 
                    styleInfo.MasterWarningMarkerStyleInfo, 
                    LAxisX, 
                    LToleranceLineSeries,
                    LWarningLineSeries);
            }

            // The master ΔE outlines use the master offset values for their centers and the
            // master's own values as the target values.
            CreateEquationTolerance(masterTargetListItemValues, masterOffsetListItemValues, observationData, listItemX, listItemY,
                groupedToleranceDataList, styleInfo.MasterToleranceMarkerStyleInfo, styleInfo.MasterWarningMarkerStyleInfo,
                EquationToleranceLineSeries, EquationWarningLineSeries);
        }

        /// <summary>
        /// プロパティデータの初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // ObservationConditionList must be set before the Initialize calls, because
            // InitializeMarkerStyleInfo makes one style set per entry and InitializeDisplayData
            // reads ObservationListItems[0]. GroupSetting starts empty, so the first
            // UpdateGroupList call copies its input as it is.
            GroupSetting = new Dictionary<GroupTrait, bool>();

            ObservationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
            };
            
            // Order matters. X comes before Y because Y copies X's scale settings and the
            // SubScaleABVisible setter writes ScaleX. The pane comes before the display data
            // because the PlotType setter can recolour axes with Pane.BorderColor. LScaleY is
            // created inside InitializeLAxisYData before SubScaleLVisible is set there.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeAxisX2Data();
            InitializeAxisY2Data();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeLAxisXData();
            InitializeLAxisYData();
            InitializeDisplayData();
        }

        /// <summary>
        /// X軸の表示データを初期化する
        /// </summary>
        private void InitializeAxisXData()
        {
            // Auto and manual values start equal, so switching a setting between auto and manual
            // shows the same value until one of them is edited. The AB range starts at -20 to 20
            // with grid spacing 10.
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();
            CenterPointData = new HtAutoOrManual<GraphCenterData>(() => new GraphCenterData(0, 0));
            CenterPointData.Auto = true;
            CenterPointData.AutoValue = new GraphCenterData(0, 0);
            CenterPointData.ManualValue = new GraphCenterData(0, 0);

            // MaxWidthData is constructed with a lambda returning 0 and then given 20 as both its
            // auto and manual value; CenterPointData likewise starts at (0, 0) in both slots.
            MaxWidthData = new HtAutoOrManual<double>(() => 0);
            MaxWidthData.Auto = true;
            MaxWidthData.AutoValue = 20;
            MaxWidthData.ManualValue = 20;
            //x軸
            AxisX.Min.Auto = true;
            AxisX.Min.AutoValue = -20.0;
            AxisX.Min.ManualValue = -20.0;
            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 20.0;
            AxisX.Max.ManualValue = 20.0;
            // AB axis labels use two decimal places, and the L chart Y axis is set the same way.
            AxisX.DecimalPlace = 2;
            ScaleX.MainScale.GridSpacing.Auto = true;
            ScaleX.MainScale.GridSpacing.AutoValue = 10;
            ScaleX.MainScale.GridSpacing.ManualValue = 10;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 10;
            ScaleX.SubScale.GridSpacing.ManualValue = 10;
            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Color = Color.Black;

            // The X axis gets the blue hue colour at thickness HueColorWidth (3), because the
            // default visible argument of DisplayHueColor is true.
            DisplayHueColor(AxisX, HueColorBlue);

            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y軸の表示データを初期化する
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();
            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = -20.0;
            AxisY.Min.ManualValue = -20.0;
            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 20.0;
            AxisY.Max.ManualValue = 20.0;

            // Y takes its scale settings from X only after X is fully initialised, which is why
            // InitializeAxisXData runs first.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);

            //Y軸の副グリッド線を非表示設定する場合
            SubScaleABVisible = false;

            //タイトルラベル設定
            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Color = Color.Black;

            DisplayHueColor(AxisY, HueColorGreen);

            //フォント情報をデフォルトで設定する
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// X2軸の表示データを初期化する
        /// </summary>
        private void InitializeAxisX2Data()
        {
            // The secondary axes carry the other two hue colours, yellow on X2 and red on Y2. With
            // hue colours on, the four axis lines are blue, green, yellow and red.
            AxisX2 = new HtAxis();
            DisplayHueColor(AxisX2, HueColorYellow);
        }

        /// <summary>
        /// Y2軸の表示データを初期化する
        /// </summary>
        private void InitializeAxisY2Data()
        {
            AxisY2 = new HtAxis();
            DisplayHueColor(AxisY2, HueColorRed);
        }

        /// <summary>
        /// タイトルの表示データを初期化する
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            // The title starts hidden, with the fixed title text passed through the translator.
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T(GraphTitle);
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// グラフ近辺の表示データを初期化する
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();
            // Background, pane and border colours come from shared GraphDataUtil defaults.
            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Set through the property so the grid colour reaches all four AB scale grids; ScaleX
            // and ScaleY already exist by this point.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        /// <summary>
        /// X軸の表示データを初期化する ΔLchartのx軸
        /// </summary>
        private void InitializeLAxisXData()
        {
            // The L chart's horizontal axis is fixed at -1 to 1, with Auto false and its scale
            // hidden. AutoLChartScaling never changes it, and it is passed to the L limit-line
            // builder.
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
        /// Y軸の表示データを初期化する ΔLchartのy軸
        /// </summary>
        private void InitializeLAxisYData()
        {
            LAxisY = new HtAxis();
            LScaleY = new HtScale();
            LAxisTitleY = new HtAxisTitle();
            // ここから下は保存しない初期化設定
            LAxisY.DecimalPlace = 2;
            LAxisY.Min.Auto = true;
            LAxisY.Min.AutoValue = -20.0;
            LAxisY.Min.ManualValue = -20.0;
            LAxisY.Max.Auto = true;
            LAxisY.Max.AutoValue = 20.0;
            LAxisY.Max.ManualValue = 20.0;
            LScaleY.MainScale.GridSpacing.Auto = true;
            LScaleY.MainScale.GridSpacing.AutoValue = 10;
            LScaleY.MainScale.GridSpacing.ManualValue = 10;
            LScaleY.SubScale.GridSpacing.Auto = true;
            LScaleY.SubScale.GridSpacing.AutoValue = 10;
            LScaleY.SubScale.GridSpacing.ManualValue = 10;
            // The L chart grid lines are turned off here, and nothing in this class turns them
            // back on; SetGridVisible touches only ScaleX and ScaleY.
            LScaleY.MainScale.GridVisible = false;
            LScaleY.SubScale.GridVisible = false;

            //Y軸の副目盛線を非表示設定する場合
            SubScaleLVisible = false;

            //タイトルラベル設定
            LAxisTitleY.Label.Visible = true;
            LAxisTitleY.Label.Color = Color.Black;
            LAxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            LAxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// データ表示色設定の初期化する
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // Builds one style set per condition slot, three with the default list. Groups come
            // from GroupTraitCollection.AllGroupTrait(); those with IsMultiAngle6AnglesDP true are
            // skipped unless they are the no-trait group. groupIndex numbers only the kept groups,
            // so the colour index has no gaps. Example: groups no-trait, G1, G2
            // (IsMultiAngle6AnglesDP true) and G3 use colour indices 0, 1 and 2 for no-trait, G1
            // and G3.
            var observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            for (var i = 0; i < ObservationConditionList.Count; i++)
            {
                var targetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var sampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var unselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var toleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
                var warningMarkerStyleInfo = new LineSeriesStyleInfoCollection();
                var masterTargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                var masterToleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
                var masterWarningMarkerStyleInfo = new LineSeriesStyleInfoCollection();

                var groupIndex = 0;
                foreach (var gr in GroupTraitCollection.AllGroupTrait())
                {
                    if (gr.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(gr.Property))
                    {
                        SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo,
                            unselectedSampleMarkerStyleInfo, toleranceMarkerStyleInfo, warningMarkerStyleInfo,
                            masterTargetMarkerStyleInfo, masterToleranceMarkerStyleInfo, masterWarningMarkerStyleInfo, 
                            groupIndex, gr);
                        groupIndex++;
                    }
                }

                // Each style set gets its own newly created collections, so later changes for one
                // slot do not touch another.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo,
                    sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo, toleranceMarkerStyleInfo,
                    warningMarkerStyleInfo,
                    masterTargetMarkerStyleInfo, masterToleranceMarkerStyleInfo, masterWarningMarkerStyleInfo));
            }

            // Assigned once at the end, replacing any previous list.
            ObservationConditionStyleInfoList = observationConditionStyleInfoList;
        }

        /// <summary>
        /// 画面表示状態データを初期化する
        /// </summary>
        private void InitializeDisplayData()
        {
            // PlotType DeltaLAB turns on the L chart and hue colours through its setter.
            // GridVisible true then shows the main grid lines, while the sub grids stay off
            // because SubScaleABVisible is false.
            PlotType = PlotTypeEnum.DeltaLAB;
            AllSampleVisible = false;
            GridVisible = true;
            SampleDataNoVisible = false;
            // LegendLabel is created here, so CreateGraphData and UpdateMasterTargetData can read
            // LegendLabel.Label.Visible only after construction completes.
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;
            DataLabel = new HtDataLabel();
            // Target tolerance lines are on by default and master ones are off, so master limits
            // appear only after MasterToleranceVisible is turned on.
            ToleranceVisible = true;
            MasterToleranceVisible = false;
            // The default axis titles come from the display strings of slot 0's Δa, Δb and ΔL
            // items, which exist only when slot 0 is active.
            AxisTitleX.Label.Text = ObservationListItems[0].ListItem_Delta_Lab_A.DispString();
            AxisTitleY.Label.Text = ObservationListItems[0].ListItem_Delta_Lab_B.DispString();
            LAxisTitleY.Label.Text = ObservationListItems[0].ListItem_Delta_Lab_L.DispString();
        }

        /// <summary>
        /// GridVisible更新時の処理
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow the flag directly, while sub grids also need SubScaleABVisible.
            // Example: GridVisible true with SubScaleABVisible false shows only the main lines.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleABVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleABVisible;
        }

        /// <summary>
        /// GridColor更新時の処理
        /// </summary>
        private void SetGridColor(Color color)
        {
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// SubScale更新時の処理
        /// </summary>
        private void SetSubScaleAB(bool subScaleVisible)
        {
            // Sub tick marks appear only when sub scales are on and hue colours are off, and sub
            // grid lines only when sub scales and the grid are both on. SetGridVisible and
            // DisplayTickMark apply the same rules, so the result does not depend on which flag
            // changed last.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible && !HueColorVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
            ScaleY.SubScale.TickMarkVisible = subScaleVisible && !HueColorVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// SubScale更新時の処理
        /// </summary>
        private void SetSubScaleL(bool subScaleVisible)
        {
            LScaleY.SubScale.TickMarkVisible = subScaleVisible;
        }

        /// <summary>
        /// 色相色表示判定
        /// </summary>
        private void DisplayTickMark(bool hueColorVisible)
        {
            // Hue colour replaces the tick marks on the AB axes: main tick marks are hidden while
            // hue is on, and sub tick marks show only when SubScaleABVisible is true and hue is
            // off.
            ScaleX.MainScale.TickMarkVisible = !hueColorVisible;
            ScaleX.SubScale.TickMarkVisible = SubScaleABVisible && !hueColorVisible;
            ScaleY.MainScale.TickMarkVisible = !hueColorVisible;
            ScaleY.SubScale.TickMarkVisible = SubScaleABVisible && !hueColorVisible;
        }

        /// <summary>
        /// 色相色表示処理
        /// </summary>
        private void DisplayHueColor()
        {
            // Hue colours are shown only for DeltaLAB and DeltaAB. For DeltaAL and DeltaBL, all
            // four axes return to the pane border colour at thickness 1, matching the
            // HueColorVisible value UpdatePlotType sets just before.
            var lAb = true;

            if (PlotType == PlotTypeEnum.DeltaLAB || PlotType == PlotTypeEnum.DeltaAB)
            {
            }
            else
            {
                lAb = false;
            }

            DisplayHueColor(AxisX, HueColorBlue, lAb);
            DisplayHueColor(AxisY, HueColorGreen, lAb);

            DisplayHueColor(AxisX2, HueColorYellow, lAb);
            DisplayHueColor(AxisY2, HueColorRed, lAb);
        }

        /// <summary>
        /// 色相情報を引数で受け取った情報に従い表示用データを更新する
        /// </summary>
        private void DisplayHueColor(HtAxis axis, Color hueColor, bool visible = true)
        {
            if (visible)
            {
                // When visible, the axis gets the hue colour at HueColorWidth (3). Otherwise it
                // gets Pane.BorderColor at thickness 1, so Pane must exist before that branch
                // runs.
                axis.Color = hueColor;
                axis.Thickness = HueColorWidth;
            }
            else
            {
                axis.Color = Pane.BorderColor;
                axis.Thickness = 1;
            }
        }

        /// <summary>
        /// Plotの更新
        /// </summary>
        private void UpdatePlotType(PlotTypeEnum plotType)
        {
            // Each case sets the L chart and hue flags, and the HueColorVisible setter also
            // updates the tick marks. An unknown value asserts and leaves both flags unchanged,
            // and DisplayHueColor then recolours the axes with hue off, since the value matches
            // neither DeltaLAB nor DeltaAB.
            switch (plotType)
            {
                case PlotTypeEnum.DeltaLAB:
                {
                    LChartVisible = true;
                    HueColorVisible = true;
                    break;
                }
                case PlotTypeEnum.DeltaAB:
                {
                    LChartVisible = false;
                    HueColorVisible = true;
                    break;
                }
                case PlotTypeEnum.DeltaAL:
                {
                    LChartVisible = false;
                    HueColorVisible = false;
                    break;
                }
                case PlotTypeEnum.DeltaBL:
                {
                    LChartVisible = false;
                    HueColorVisible = false;
                    break;
                }
                default:
                {
                    WelrevelAssert.Assert(false, "Cannot be in here");
                    break;
                }
            }

            DisplayHueColor();
        }

        /// <summary>
        /// X軸の項目を取得する
        /// </summary>
        private IListItem GetListItemX(PlotTypeEnum plotType,ObservationListItem observationData)
        {
            // DeltaBL is the only plot type with Δb on X; DeltaLAB, DeltaAB and DeltaAL all use
            // Δa.
            switch (plotType)
            {
                case PlotTypeEnum.DeltaLAB:
                    return observationData.ListItem_Delta_Lab_A;
                case PlotTypeEnum.DeltaAB:
                    return observationData.ListItem_Delta_Lab_A;
                case PlotTypeEnum.DeltaAL:
                    return observationData.ListItem_Delta_Lab_A;
                case PlotTypeEnum.DeltaBL:
                    return observationData.ListItem_Delta_Lab_B;
                default:
                    WelrevelAssert.Assert(false, "Cannot be in here");
                    return observationData.ListItem_Lab_A;
            }
        }

        /// <summary>
        /// Y軸の項目を取得する
        /// </summary>
        private IListItem GetListItemY(PlotTypeEnum plotType, ObservationListItem observationData)
        {
            // Y is Δb for the two ab types and ΔL for DeltaAL and DeltaBL. In every valid case
            // both axes are difference items, so GetAbsoluteListItem can map them.
            switch (plotType)
            {
                case PlotTypeEnum.DeltaLAB:
                    return observationData.ListItem_Delta_Lab_B;
                case PlotTypeEnum.DeltaAB:
                    return observationData.ListItem_Delta_Lab_B;
                case PlotTypeEnum.DeltaAL:
                    return observationData.ListItem_Delta_Lab_L;
                case PlotTypeEnum.DeltaBL:
                    return observationData.ListItem_Delta_Lab_L;
                default:
                    WelrevelAssert.Assert(false, "Cannot be in here");
                    return observationData.ListItem_Lab_B;
            }
        }

        /// <summary>
        /// GroupTraitのリストにセットし直す
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // GroupList keeps only the groups whose value is true, in dictionary enumeration
            // order. Example: {G1: true, G2: false, G3: true} gives [G1, G3]. A new list is built
            // each time rather than edited in place.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// IReadOnlyListのリストにセットし直す
        /// </summary>
        private void SetObservationListItems(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
        {
            // A new list replaces the old one on every assignment. It holds one
            // ObservationListItem per condition in the same order, inactive conditions included.
            ObservationListItems = new List<ObservationListItem>();
            foreach (var condition in observationConditionList)
            {
                ObservationListItems.Add(new ObservationListItem(condition));
            }
        }

        /// <summary>
        /// ObservationConditionNoからDeltaHuterLabGraphModelのStyleInfoを取得する
        /// </summary>
        /// <param name="observationConditionNo">観測条件の番号</param>
        private ObservationConditionStyleInfo GetObservationConditionStyleInfo(int observationConditionNo)
        {
            // The style set is looked up by slot index, and callers pass the condition's position
            // in ObservationConditionList. When the style list is shorter than the given number,
            // the assert fires and null is returned.
            if (ObservationConditionStyleInfoList.Count < observationConditionNo)
            {
                WelrevelAssert.Assert(false, "Not setting observationStyle");
                return null;
            }

            return ObservationConditionStyleInfoList[observationConditionNo];
        }
        #endregion
    }
}
