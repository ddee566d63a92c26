/*
 * Keeps the settings and chart data of a spectral line graph on a canvas, and turns measured data
 * into series that a renderer reads through the public properties. Data enters through the
 * UpdateData overloads. A data tree is walked for a target with its tolerance and warning bands
 * and for the selected and unselected sample nodes, while a single MeasuredData or Spectrum gives
 * only target lines. Each path clears and refills the line, difference, tolerance and legend
 * lists, rescales the axes from them and then raises CallUpdateGraph so a listener can redraw.
 * Axis, grid, style and visibility settings live in the same instance; several setters push their
 * value into the axis scales at once, and FromDTO and ToDTO restore and save everything through a
 * version 1 DTO.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Events;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    #region Graph
    /// <summary>
    /// Nx向けの分光グラフモデルクラスの定義
    /// </summary>
    public class SpectralGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemGroupSettings
    {
        #region 定数

        /// <summary>
        /// One limit used in several places: the number of tree nodes read per update, the number
        /// of target and tolerance lines built, and the total line budget shared by selected,
        /// difference and unselected lines. When samples and differences are both shown, each of
        /// those two kinds gets half of it, 250.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        /// <summary>
        /// Copied into the readonly minimum size fields by the constructor; MinHeight_Px and
        /// MinWidth_Px never return anything else.
        /// </summary>
        private static readonly int MinHeight = 250;
        private static readonly int MinWidth = 390;

        /// <summary>
        /// Line width given to every default style built in SetDefaultSeriesStyleInfo.
        /// </summary>
        private static readonly int LineSize = 2;

        private static readonly string BarDiffName = "";
        /// <summary>
        /// Name given to every tolerance and warning area series that CreateToleranceArea builds;
        /// it is passed as it stands, not through TheGlobalization.Default.T like the other keys in
        /// this class.
        /// </summary>
        private static readonly string ToleranceAreaName = "$CanvasItem:6023 $ToleranceArea";

        /// <summary>
        /// Fill colors of the range series: tolerance bands take the first and warning bands the
        /// second, and CreateGraphData appends both to the same _toleranceAreaSeries list.
        /// </summary>
        private static readonly System.Drawing.Color ToleranceAreaColor = System.Drawing.Color.Yellow;
        private static readonly System.Drawing.Color WarningAreaColor = System.Drawing.Color.LightGreen;
        #endregion

        #region 型

        /// <Summary>
        /// グラフのデータタイプ
        /// </Summary>
        private enum DataType : int
        {
            /// Sample（表示対象）
            Sample = 1,
            /// 非表示対象
            UnselectedSample = 2,
            /// Target
            Target = 3,
            /// DiffBar
            DiffBar = 4,
            /// DiffLine
            DiffLine = 5,
            /// Tolerance
            Tolerance = 6,
            /// Warning
            Warning = 7,
        }

        #endregion

        #region プロパティデータ

        /// <summary>
        /// Output lists that the renderer reads through the public properties. The constructor
        /// creates them once; afterwards they are only cleared and refilled, never replaced, so a
        /// reference taken from a property stays the live list across updates.
        /// </summary>
        private List<HtLineSeries> _lineSeries;
        private List<HtLineSeries> _diffLineSeries;
        private List<HtBarSeries> _diffBarSeries;
        private List<HtLineSeries> _toleranceLineSeries;
        private List<HtRangePointSeries> _toleranceAreaSeries;
        /// <summary>
        /// Rebuilt by CreateLegendData from the line, difference line and tolerance line series;
        /// bar series and area series add no entries to it.
        /// </summary>
        private List<HtLegendData> _legendDataList;

        /// <summary>
        /// The full group map with an on/off flag per GroupTrait; the GroupSetting setter keeps
        /// _groupList in step with it.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleXVisible;
        private bool _subScaleY1Visible;
        private bool _subScaleY2Visible;
        /// <summary>
        /// Chooses which list items are looked up at each wavelength; its setter refreshes
        /// _plotItems, _diffPlotItems and both Y axis titles.
        /// </summary>
        private SpectralListItem.Type_t _plotItem;

        private readonly CanvasItemCode _itemType;
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        /// <summary>
        /// Fixed at construction from the MinHeight and MinWidth constants.
        /// </summary>
        private readonly double _minHeight_Px;
        private readonly double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        /// <summary>
        /// Only the GroupTraits whose flag is true in _groupSetting; it is handed to
        /// GraphDataUtil.TryGetGroupTrait when deciding which evaluation rows are plotted.
        /// </summary>
        private IList<GroupTrait> _groupList;
        /// <summary>
        /// The Initialize methods create these axis, scale and title objects; after that they are
        /// changed in place, for example by FromDTO_V1 through CopyFrom and by AutoScaling.
        /// </summary>
        private HtAxis _axisX;
        private HtAxisTitle _axisTitleX;
        private HtScale _scaleX;
        private HtAxis _axisY1;
        private HtAxisTitle _axisTitleY1;
        private HtScale _scaleY1;
        private HtAxis _axisY2;
        private HtAxisTitle _axisTitleY2;
        private HtScale _scaleY2;
        private HtGraphTitle _title;
        private HtBackGround _backGround;
        private HtPane _pane;
        private HtLegendLabel _legendLabel;
        private HtDataLabel _dataLabel;
        /// <summary>
        /// One style collection per series kind, each with an entry per GroupTrait; CreateLineData
        /// picks a line's style by its GroupTrait from the collection for its kind.
        /// </summary>
        private MarkerLineSeriesStyleInfoCollection _sampleMarkerStyleInfo;
        private MarkerLineSeriesStyleInfoCollection _targetMarkerStyleInfo;
        private MarkerLineSeriesStyleInfoCollection _unselectedSampleMarkerStyleInfo;
        private MarkerLineSeriesStyleInfoCollection _diffMarkerStyleInfo;
        private MarkerLineSeriesStyleInfoCollection _toleranceMarkerStyleInfo;
        private MarkerLineSeriesStyleInfoCollection _warningMarkerStyleInfo;
        /// <summary>
        /// _sampleVisible through _toleranceVisible are read at every update: they decide which
        /// lists CreateGraphData fills and how the MAX_PLOT budget is divided.
        /// </summary>
        private bool _sampleVisible;
        private bool _targetVisible;
        private bool _allSampleVisible;
        private bool _differenceVisible;
        private bool _toleranceVisible;
        private bool _colorBarVisible;
        #endregion

        #region プロパティ

        /// <summary>
        /// CanvasItemの種類
        /// </summary>
        public CanvasItemCode ItemType
        {
            get
            {
                return this._itemType;
            }
        }

        /// <summary>
        /// CanvasObjectType
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return this._objectType;
            }
        }

        /// <summary>
        /// CanvasItemの重ね順
        /// </summary>
        public int ZOrder
        {
            get
            {
                return this._zOrder;
            }
            set
            {
                this._zOrder = value;
            }
        }

        /// <summary>
        /// CanvasItemのX座標
        /// </summary>
        public double PositionX_Px
        {
            get
            {
                return this._positionX_Px;
            }
            set
            {
                this._positionX_Px = value;
            }
        }

        /// <summary>
        /// CanvasItemのY座標
        /// </summary>
        public double PositionY_Px
        {
            get
            {
                return this._positionY_Px;
            }
            set
            {
                this._positionY_Px = value;
            }
        }

        /// <summary>
        /// CanvasItemの最小縦寸法
        /// </summary>
        public double MinHeight_Px
        {
            get
            {
                return this._minHeight_Px;
            }
        }

        /// <summary>
        /// CanvasItemの最小横寸法
        /// </summary>
        public double MinWidth_Px
        {
            get
            {
                return this._minWidth_Px;
            }
        }

        /// <summary>
        /// CanvasItemの縦寸法
        /// </summary>
        public double Height_Px
        {
            get
            {
                return this._height_Px;
            }
            set
            {
                this._height_Px = value;
            }
        }

        /// <summary>
        /// CanvasItemの横寸法
        /// </summary>
        public double Width_Px
        {
            get
            {
                return this._width_Px;
            }
            set
            {
                this._width_Px = value;
            }
        }
        /// <summary>
        /// 描画イベント
        /// </summary>
        public event System.EventHandler CallUpdateGraph = (sender, e) => { };

        /// <summary>
        /// グループ一覧
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            get
            {
                return this._groupList;
            }

            // Only SetGroupTraitList assigns this, so GroupList always matches the latest
            // GroupSetting.
            private set
            {
                this._groupList = value;
            }
        }

        /// <summary>
        /// グラフ推移線のデータ
        /// </summary>
        public List<HtLineSeries> LineSeries
        {
            get
            {
                // Holds unselected, target and selected sample lines, appended in that order by
                // CreateGraphData.
                return this._lineSeries;
            }
        }

        /// <summary>
        /// 差分バーのデータ
        /// </summary>
        public List<HtBarSeries> DiffBarSeries
        {
            get
            {
                // Filled only when exactly one difference line exists; see CreateDiffChartData.
                return this._diffBarSeries;
            }
        }

        /// <summary>
        /// 差分線のデータ
        /// </summary>
        public List<HtLineSeries> DiffLineSeries
        {
            get
            {
                return this._diffLineSeries;
            }
        }
        /// <summary>
        /// 公差幅の線のデータ
        /// </summary>
        public List<HtLineSeries> ToleranceLineSeries
        {
            get
            {
                return this._toleranceLineSeries;
            }
        }
        /// <summary>
        /// 公差幅の区域のデータ
        /// </summary>
        public List<HtRangePointSeries> ToleranceAreaSeries
        {
            get
            {
                // Tolerance area entries come first and warning area entries follow them.
                return this._toleranceAreaSeries;
            }
        }
        /// <summary>
        ///凡例データ
        /// </summary>
        public IList<HtLegendData> LegendDataList
        {
            get
            {
                return this._legendDataList;
            }
        }
        /// <summary>
        /// X軸間隔
        /// </summary>
        public HtAxis AxisX
        {
            get
            {
                return this._axisX;
            }

            private set
            {
                this._axisX = value;
            }
        }

        /// <summary>
        /// X軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleX
        {
            get
            {
                return this._axisTitleX;
            }

            private set
            {
                this._axisTitleX = value;
            }
        }

        /// <summary>
        /// X軸目盛り
        /// </summary>
        public HtScale ScaleX
        {
            get
            {
                return this._scaleX;
            }

            private set
            {
                this._scaleX = value;
            }
        }

        /// <summary>
        /// Y1軸間隔
        /// </summary>
        public HtAxis AxisY1
        {
            get
            {
                return this._axisY1;
            }

            private set
            {
                this._axisY1 = value;
            }
        }

        /// <summary>
        /// Y1軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY1
        {
            get
            {
                return this._axisTitleY1;
            }

            private set
            {
                this._axisTitleY1 = value;
            }
        }

        /// <summary>
        /// Y1軸目盛り
        /// </summary>
        public HtScale ScaleY1
        {
            get
            {
                return this._scaleY1;
            }

            private set
            {
                this._scaleY1 = value;
            }
        }

        /// <summary>
        /// Y2軸間隔
        /// </summary>
        public HtAxis AxisY2
        {
            get
            {
                return this._axisY2;
            }

            private set
            {
                this._axisY2 = value;
            }
        }

        /// <summary>
        /// Y2軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY2
        {
            get
            {
                return this._axisTitleY2;
            }

            private set
            {
                this._axisTitleY2 = value;
            }
        }

        /// <summary>
        /// Y2軸目盛り
        /// </summary>
        public HtScale ScaleY2
        {
            get
            {
                return this._scaleY2;
            }

            private set
            {
                this._scaleY2 = value;
            }
        }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        public HtGraphTitle Title
        {
            get
            {
                return this._title;
            }

            private set
            {
                this._title = value;
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public HtBackGround BackGround
        {
            get
            {
                return this._backGround;
            }

            private set
            {
                this._backGround = value;
            }
        }

        /// <summary>
        /// グラフ囲み
        /// </summary>
        public HtPane Pane
        {
            get
            {
                return this._pane;
            }

            private set
            {
                this._pane = value;
            }
        }

        /// <summary>
        /// 凡例表示
        /// </summary>
        public HtLegendLabel LegendLabel
        {
            get
            {
                return this._legendLabel;
            }

            private set
            {
                this._legendLabel = value;
            }
        }

        /// <summary>
        /// データ値表示
        /// </summary>
        public HtDataLabel DataLabel
        {
            get
            {
                return this._dataLabel;
            }

            private set
            {
                this._dataLabel = value;
            }
        }

        /// <summary>
        ///選択されているサンプルのスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection SampleMarkerStyleInfo
        {
            get
            {
                return this._sampleMarkerStyleInfo;
            }

            private set
            {
                this._sampleMarkerStyleInfo = value;
            }
        }

        /// <summary>
        ///ターゲットスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection TargetMarkerStyleInfo
        {
            get
            {
                return this._targetMarkerStyleInfo;
            }

            private set
            {
                this._targetMarkerStyleInfo = value;
            }
        }
        
        /// <summary>
        ///選択されていないサンプルのスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
        {
            get
            {
                return this._unselectedSampleMarkerStyleInfo;
            }

            private set
            {
                this._unselectedSampleMarkerStyleInfo = value;
            }
        }

        /// <summary>
        /// 差分のスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection DiffMarkerStyleInfo
        {
            get
            {
                return this._diffMarkerStyleInfo;
            }

            private set
            {
                this._diffMarkerStyleInfo = value;
            }
        }

        /// <summary>
        /// 公差幅のスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection ToleranceMarkerStyleInfo
        {
            get
            {
                return this._toleranceMarkerStyleInfo;
            }

            private set
            {
                this._toleranceMarkerStyleInfo = value;
            }
        }
        /// <summary>
        /// 警告幅のスタイル
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection WarningMarkerStyleInfo
        {
            get
            {
                return this._warningMarkerStyleInfo;
            }

            private set
            {
                this._warningMarkerStyleInfo = value;
            }
        }

        /// <summary>
        /// 表示対象
        /// </summary>
        public bool SampleVisible
        {
            get
            {
                return this._sampleVisible;
            }
            set
            {
                this._sampleVisible = value;
            }
        }

        /// <summary>
        /// ターゲット
        /// </summary>
        public bool TargetVisible
        {
            get
            {
                return this._targetVisible;
            }
            set
            {
                this._targetVisible = value;
            }
        }

        /// <summary>
        /// すべてのサンプル
        /// </summary>
        public bool AllSampleVisible
        {
            get
            {
                return this._allSampleVisible;
            }
            set
            {
                this._allSampleVisible = value;
            }
        }

        /// <summary>
        /// 差分
        /// </summary>
        public bool DifferenceVisible
        {
            get
            {
                return this._differenceVisible;
            }
            set
            {
                this._differenceVisible = value;
            }
        }

        /// <summary>
        ///公差
        /// </summary>
        public bool ToleranceVisible
        {
            get
            {
                return this._toleranceVisible;
            }
            set
            {
                this._toleranceVisible = value;
            }
        }

        /// <summary>
        /// カラーバー
        /// </summary>
        public bool ColorBarVisible
        {
            get
            {
                return this._colorBarVisible;
            }
            set
            {
                this._colorBarVisible = value;
            }
        }
        /// <summary>
        /// プロットアイテム
        /// </summary>
        public SpectralListItem.Type_t PlotItem
        {
            get
            {
                return this._plotItem;
            }
            set
            {
                this._plotItem = value;
                // Setting PlotItem swaps the wavelength lookup tables and rewrites both Y axis
                // titles at once; the existing series are not rebuilt until the next UpdateData.
                this.SetPlotItem(value);
            }
        }
        /// <summary>
        /// グリッド線
        /// </summary>
        public bool GridVisible
        {
            get
            {
                return this._gridVisible;
            }
            set
            {
                this._gridVisible = value;
                // Pushes the flag into the X and Y1 scales only; the Y2 scale is not touched here.
                this.SetGridVisible(value);
            }
        }

        /// <summary>
        /// グリッド線の色
        /// </summary>
        public Color GridColor
        {
            get
            {
                return this._gridColor;
            }
            set
            {
                this._gridColor = value;
                // Applies the color to the main and sub scales of X and Y1 only.
                this.SetGridColor(value);
            }
        }

        /// <summary>
        ///  補助線（X軸）
        /// </summary>
        public bool SubScaleXVisible
        {
            get
            {
                return this._subScaleXVisible;
            }
            set
            {
                this._subScaleXVisible = value;
                // The X sub-grid shows only when this flag and GridVisible are both true.
                // SetSubScaleX and SetGridVisible each read the other's stored flag, so the end
                // state is the same whichever property is set first.
                this.SetSubScaleX(value);
            }
        }

        /// <summary>
        ///  補助線（Y1軸）
        /// </summary>
        public bool SubScaleY1Visible
        {
            get
            {
                return this._subScaleY1Visible;
            }
            set
            {
                this._subScaleY1Visible = value;
                this.SetSubScaleY1(value);
            }
        }

        /// <summary>
        ///  補助線（Y2軸）
        /// </summary>
        public bool SubScaleY2Visible
        {
            get
            {
                return this._subScaleY2Visible;
            }
            set
            {
                this._subScaleY2Visible = value;
                // For Y2 only the sub-scale tick marks follow this flag; nothing in this class
                // ties the Y2 sub-grid to GridVisible.
                this.SetSubScaleY2(value);
            }
        }
        /// <summary>
        /// グループ表示の設定
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get
            {
                return this._groupSetting;
            }
            set
            {
                this._groupSetting = value;
                // GroupList is rebuilt only when this property is assigned; changing the contents
                // of the stored dictionary later does not refresh it. A null value is stored first
                // and then throws ArgumentNullException from the LINQ call in SetGroupTraitList.
                this.SetGroupTraitList(this._groupSetting);
            }
        }

        #endregion

        #region 変数

        /// <summary>
        /// _plotItems maps a wavelength in nm to the list item whose evaluation result is plotted.
        /// _diffPlotItems maps the same kind of key to the item used for differences and tolerance
        /// bounds. Both are replaced whenever PlotItem is set.
        /// </summary>
        private Dictionary<int, IListItem> _plotItems;
        private Dictionary<int, IListItem> _diffPlotItems;

        /// <summary>
        /// Localized once in the constructor: the difference prefix used in legend text, and the
        /// legend names for tolerance and warning lines.
        /// </summary>
        private string _deltaString;
        private string _toleranceString;
        private string _warningString;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// グラフのプロットデータ
        /// </summary>
        public SpectralGraphModel()
        {
            /// カンバスアイテム種類
            this._itemType = CanvasItemCode.Spectrum;

            /// カンバス種別（全ページ用、1つのページ限定）
            this._objectType = CanvasObjectType.Graph;

            /// カンバスアイテムの最小縦寸法
            this._minHeight_Px = MinHeight;

            /// カンバスアイテムの最小横寸法
            this._minWidth_Px = MinWidth;
            // Created once here and never replaced; each update only clears and refills them.
            _lineSeries = new List<HtLineSeries>();
            _diffLineSeries = new List<HtLineSeries>();
            _diffBarSeries = new List<HtBarSeries>();
            _toleranceLineSeries = new List<HtLineSeries>();
            _toleranceAreaSeries = new List<HtRangePointSeries>();
            _legendDataList = new List<HtLegendData>();
            this._deltaString = TheGlobalization.Default.T("$CanvasItem:111821 $Delta");
            this._toleranceString = TheGlobalization.Default.T("$HtStdMeasure_Result_BankName:106368 $Tolerance");
            this._warningString = TheGlobalization.Default.T("$TL_WarningArea:99138 $Warning");
            // Runs last so that default axes, titles, styles and visibility flags are in place
            // before any caller sees the instance; the setters it calls also fill _plotItems and
            // GroupList.
            this.InitializePropertyData();
        }
        /// <summary>
        /// モデルクラス
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <exception cref="InvalidReadDataApplicationException"></exception>
        /// <exception cref="NotSupportedException"></exception>
        public static SpectralGraphModel FromDTO(ISpectralGraphModelDTO dto)
        {
            // Dispatches on dto.Version: a null dto throws InvalidReadDataApplicationException,
            // version 1 is read, and any other version throws NotSupportedException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("$EXC:1236 $model dto", "");
            }
            else if (dto.Version == 1)
            {
                return SpectralGraphModel.FromDTO_V1(dto);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// V1(初版)のDTOからモデルのインスタンスを生成する。
        /// </summary>
        /// <param name="dto">モデルのDTO</param>
        /// <returns>生成したモデル</returns>
        /// <exception cref="InvalidReadDataApplicationException">dtoのダウンキャストの失敗時にスローされる。</exception>
        private static SpectralGraphModel FromDTO_V1(ISpectralGraphModelDTO dto)
        {
            // The version number alone is not enough: the object must also be the V1 DTO type, or
            // InvalidReadDataApplicationException is thrown.
            var dto_V1 = dto as SpectralGraphModelDTO_V1;
            if (dto_V1 == null)
                throw new InvalidReadDataApplicationException("$EXC:1237 $model dto v1", "");

            // Starts from a fully defaulted instance and overwrites it part by part, so anything
            // the DTO does not carry keeps its constructor default.
            SpectralGraphModel instance = new SpectralGraphModel();
            instance.SetCanvasItemInfoProperties(dto_V1.ZOrder, dto_V1.PositionX_Px, dto_V1.PositionY_Px, dto_V1.Height_Px, dto_V1.Width_Px);
            // Each part is converted from its own DTO and copied into the instance the constructor
            // created, instead of being assigned anew, so the objects behind Title, the axes and
            // the scales stay the same references.
            instance.Title.CopyFrom(HtGraphTitle.FromDTO(dto_V1.Title));
            instance.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dto_V1.AxisTitleX));
            instance.AxisTitleY1.CopyFrom(HtAxisTitle.FromDTO(dto_V1.AxisTitleY1));
            instance.AxisTitleY2.CopyFrom(HtAxisTitle.FromDTO(dto_V1.AxisTitleY2));
            instance.AxisX.CopyFrom(HtAxis.FromDTO(dto_V1.AxisX));
            instance.AxisY1.CopyFrom(HtAxis.FromDTO(dto_V1.AxisY1));
            instance.AxisY2.CopyFrom(HtAxis.FromDTO(dto_V1.AxisY2));
            instance.ScaleX.CopyFrom(HtScale.FromDTO(dto_V1.ScaleX));
            instance.ScaleY1.CopyFrom(HtScale.FromDTO(dto_V1.ScaleY1));
            instance.ScaleY2.CopyFrom(HtScale.FromDTO(dto_V1.ScaleY2));

            instance.BackGround.CopyFrom(HtBackGround.FromDTO(dto_V1.BackGround));
            instance.Pane.CopyFrom(HtPane.FromDTO(dto_V1.Pane));
            instance.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dto_V1.LegendLabel));

            // Keys and values arrive as two parallel lists matched by index. The value list must
            // be at least as long as the key list, and a repeated key makes Dictionary.Add throw
            // ArgumentException.
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dto_V1.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait trait = GroupTrait.FromDTO(dto_V1.GroupSettingItemsKey[i]);
                groupSetting.Add(trait, dto_V1.GroupSettingItemsValue[i]);
            }
            // Assigning the property also rebuilds GroupList from the flags just read.
            instance.GroupSetting = groupSetting;

            // PlotItem is set before the label handling further down because its setter overwrites
            // both Y axis titles that were just copied from the DTO.
            instance.PlotItem = dto_V1.PlotItem;
            // The sub-scale setters run after GridVisible and read its stored value, so each
            // sub-grid ends up visible only where both its own flag and GridVisible are true.
            instance.AllSampleVisible = dto_V1.AllSampleVisible;
            instance.SampleVisible = dto_V1.SampleVisible;
            instance.TargetVisible = dto_V1.TargetVisible;
            instance.DifferenceVisible = dto_V1.DifferenceVisible;
            instance.ToleranceVisible = dto_V1.ToleranceVisible;
            instance.ColorBarVisible = dto_V1.ColorBarVisible;
            instance.GridColor = dto_V1.GridColor;
            instance.GridVisible = dto_V1.GridVisible;
            instance.SubScaleXVisible = dto_V1.SubScaleXVisible;
            instance.SubScaleY1Visible = dto_V1.SubScaleY1Visible;
            instance.SubScaleY2Visible = dto_V1.SubScaleY2Visible;

            // Each style collection is rebuilt from parallel key and value lists in the DTO and
            // copied into the collection that InitializeMarkerStyleInfo already filled with
            // defaults.
            instance.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.SampleMarkerStyleInfoKey, dto_V1.SampleMarkerStyleInfoValue)));
            instance.TargetMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.TargetMarkerStyleInfoKey, dto_V1.TargetMarkerStyleInfoValue)));
            instance.UnselectedSampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.UnselectedSampleMarkerStyleInfoKey, dto_V1.UnselectedSampleMarkerStyleInfoValue)));
            instance.DiffMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.DiffMarkerStyleInfoKey, dto_V1.DiffMarkerStyleInfoValue)));
            instance.ToleranceMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.ToleranceMarkerStyleInfoKey, dto_V1.ToleranceMarkerStyleInfoValue)));
            instance.WarningMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.WarningMarkerStyleInfoKey, dto_V1.WarningMarkerStyleInfoValue)));

            // The stored title, legend and X axis texts are passed through
            // TheGlobalization.Default.T again after loading.
            instance.Title.Label.Text = TheGlobalization.Default.T(instance.Title.Label.Text);
            instance.LegendLabel.Label.Text = TheGlobalization.Default.T(instance.LegendLabel.Label.Text);
            instance.AxisTitleX.Label.Text = TheGlobalization.Default.T(instance.AxisTitleX.Label.Text);
            // The DTO's Y1 text is compared with the translated form of one fixed key; on a match
            // both Y titles are set from their fixed keys. Otherwise each current Y title is
            // translated, and at this point that text is the one the PlotItem setter wrote, not
            // the DTO text.
            if (dto_V1.AxisTitleY1 is HtAxisTitleDTO_V1 dto_AY1 && dto_AY1.Label is HtLabelDTO_V1 label && label.Text == TheGlobalization.Default.T("$CanvasItem:112178 $Reflectance"))
            {
                // y1,y2が既存変換した場合
                instance.AxisTitleY1.Label.Text = TheGlobalization.Default.T("$CanvasItem:112178 $Reflectance");
                instance.AxisTitleY2.Label.Text = TheGlobalization.Default.T("$CanvasItem:112579 $DeltaReflectance");
            }
            else
            {
                instance.AxisTitleY1.Label.Text = TheGlobalization.Default.T(instance.AxisTitleY1.Label.Text);
                instance.AxisTitleY2.Label.Text = TheGlobalization.Default.T(instance.AxisTitleY2.Label.Text);
            }
            // Adds default styles for each group that the loaded TargetMarkerStyleInfo has no
            // entry for, skipping 6-angle multi-angle DP traits. i1 counts only the groups added
            // here, so the first missing group takes color index 0, the second index 1, and so on.
            // Only the target collection is checked, but the defaults go into all six.
            int i1 = 0;
            foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    // NoTrait passes the outer test but is never added here, because this test
                    // requires !group.IsNoTrait.
                    if (!group.IsNoTrait && !instance.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SpectralGraphModel.SetDefaultSeriesStyleInfo(instance.TargetMarkerStyleInfo, instance.SampleMarkerStyleInfo, instance.UnselectedSampleMarkerStyleInfo, instance.DiffMarkerStyleInfo, instance.ToleranceMarkerStyleInfo, instance.WarningMarkerStyleInfo, i1, group);

                        i1++;
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// Appends one style per series kind for group and takes colors by groupIndex from the
        /// default color tables, so groupIndex must be a valid index into
        /// SampleLineColorOfGraph_RGB and TargetLineColorOfGraph_RGB. Target and difference styles
        /// share the target table. Unselected, tolerance and warning styles use fixed GraphDataUtil
        /// colors. Only the selected sample style has a marker shape (Circle); the difference style
        /// is dashed.
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(MarkerLineSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection diffMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection toleranceMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection warningMarkerStyleInfo, int groupIndex, GroupTrait group)
        {            
            string marker = string.Empty;
            Color sampleLineColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            Color sampleMarkerColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            Color targetLineColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            Color targetMarkerColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            Color diffLineColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            Color diffMarkerColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            //選択サンプル
            sampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, LineSize, sampleLineColor, sampleMarkerColor, true, marker)));
            //ターゲット
            targetMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, targetLineColor, targetMarkerColor, true, marker)));
            //選択以外サンプル
            unselectedSampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, GraphDataUtil.UnselectedSampleColor, GraphDataUtil.UnselectedSampleColor, true, string.Empty)));
            //差分
            diffMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Dash, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, diffLineColor, diffMarkerColor, true, marker)));
            //公差幅線
            toleranceMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, GraphDataUtil.ToleranceColor, GraphDataUtil.ToleranceColor, true, marker)));
            //警告幅線
            warningMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group, new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, GraphDataUtil.WarningColor, GraphDataUtil.WarningColor, true, marker)));
        }

        /// <summary>
        /// グループ一覧を取得する
        /// </summary>
        /// <returns>グループ一覧</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Returns the stored map itself, not a copy.
            return this.GroupSetting;
        }

        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="dataTree">ノードのデータ</param>
        /// <param name="groupSetting">グループ設定</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The cast needs an argument that also implements IDictionary, as Dictionary does;
            // otherwise it throws InvalidCastException. ReadOnlyDictionary wraps the caller's
            // dictionary without copying it. GroupSetting is assigned first so that GroupList is
            // current when the tree is read.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            this.UpdateData(dataTree, sessionInfo);
        }
     
        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="dataTree">ノードのデータ</param>
        /// <param name="groupSetting">グループ設定</param>
        /// <param name="judgementSettings">判定設定</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }
        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="dataTree">ノードのデータ</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // The steps must run in this order. Series are built from the extracted lists,
            // AutoScaling takes the axis ranges from those series, AdjustToleranceArea needs the
            // resulting Y2 range and builds the tolerance lines, and only then can
            // CreateLegendData collect entries from every line list.
            IList<MeasuredLineDataUnit> targetDataList, nodeDataList, unselectedNodeDataList, diffDataList;
            IList<MeasuredRangeChartDataUnit> toleranceDataList, warningDataList;
            this.ExtractNodeSpectralData(dataTree, out targetDataList, out nodeDataList, out unselectedNodeDataList, out diffDataList, out toleranceDataList, out warningDataList);

            this.CreateGraphData(targetDataList, nodeDataList, unselectedNodeDataList, diffDataList, toleranceDataList, warningDataList);
            this.AutoScaling();
            this.AdjustToleranceArea(toleranceDataList, warningDataList);
            this.CreateLegendData();

            // Raised last so listeners see the finished series, axes and legend. The event starts
            // with an empty handler, so raising it with no subscribers does not throw.
            this.CallUpdateGraph(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {

        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {

        }
        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="data">測定データ</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(MeasuredData data, SessionInfo sessionInfo)
        {
            IList<MeasuredLineDataUnit> targetDataList = new List<MeasuredLineDataUnit>();   //<表示対象リスト(ターゲットと選択したSampleを区別してListにすると、ラインビジビリティ機能時に選択した1Sample(Data)分のみの表示になるので、ファイル内に存在するサンプル(Data)の数をListとして保存しておく。
            // With null data nothing is added and the titles stay as they were, but the graph
            // below is still rebuilt, which clears every series.
            if (data != null)
            {
                MeasuredLineDataUnit targetLineData = this.GetTargetPlotData(data);
                targetDataList.Add(targetLineData);
                // Picks the Y axis titles and the Y1 title font size from the data's transmittance
                // flag; see TitleLabelText.
                this.TitleLabelText(data);
            }

            // Only the target list holds data on this path, so no differences, tolerance bands or
            // unselected lines appear, and AdjustToleranceArea is not called.
            this.CreateGraphData(targetDataList, new List<MeasuredLineDataUnit>(), new List<MeasuredLineDataUnit>(), new List<MeasuredLineDataUnit>(),
                            new List<MeasuredRangeChartDataUnit>(), new List<MeasuredRangeChartDataUnit>());

            this.AutoScaling();

            // Runs after CreateGraphData so that _lineSeries exists, and before CreateLegendData
            // so that the group names it writes are in place when legend entries are collected.
            this.CreateLegendString(targetDataList);

            this.CreateLegendData();

            this.CallUpdateGraph(this, new EventArgs());
        }
        /// <summary>
        /// スペクトル更新
        /// </summary>
        /// <param name="spectrum"></param>
        public void UpdateData(Spectrum spectrum)
        {
            // Same flow as the MeasuredData overload, with one NoTrait line and no change to
            // titles or legend text; a null spectrum gives an empty graph.
            IList<MeasuredLineDataUnit> targetDataList = new List<MeasuredLineDataUnit>();
            if (spectrum != null)
            {
                MeasuredLineDataUnit targetLineData = this.GetTargetPlotData(spectrum);
                targetDataList.Add(targetLineData);
            }

            this.CreateGraphData(targetDataList, new List<MeasuredLineDataUnit>(), new List<MeasuredLineDataUnit>(),
                new List<MeasuredLineDataUnit>(), new List<MeasuredRangeChartDataUnit>(), new List<MeasuredRangeChartDataUnit>());

            this.AutoScaling();

            this.CreateLegendData();

            this.CallUpdateGraph(this, new EventArgs());
        }
        /// <summary>
        /// DPI変化時のイベント
        /// </summary>
        public void DpiChangedUpdate()
        {
            // Only notifies listeners; no series or axis is recomputed.
            this.CallUpdateGraph(this, new EventArgs());
        }
        /// <summary>
        /// グループ一覧の更新
        /// </summary>
        /// <param name="newGroupSetting">グループ一覧の更新値</param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // While the current map is empty, the new one is adopted as it is, wrapped under the
            // same cast rule as UpdateData. Otherwise the current and new maps are passed to
            // GroupTraitSettingModel.UpdateGroupList with false, and its result becomes
            // GroupSetting.
            if (this.GroupSetting.Count <= 0)
            {
                this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
            }
            else
            {
                this.GroupSetting = GroupTraitSettingModel.UpdateGroupList(this.GroupSetting, newGroupSetting, false);
            }
        }

        /// <summary>
        /// インスタンスをCanvasItemのDTOに変換する。
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both DTO conversions build the same SpectralGraphModelDTO_V1 from this instance, the
            // type that FromDTO_V1 reads back.
            return new SpectralGraphModelDTO_V1(this);
        }

        /// <summary>
        /// インスタンスをDTOに変換する。
        /// </summary>
        public ISpectralGraphModelDTO ToDTO()
        {
            return new SpectralGraphModelDTO_V1(this);
        }
        /// <summary>
        /// ノードからデータを抽出する
        /// </summary>
        /// <param name="dataTree">ノードのデータ</param>
        /// <param name="targetDataList">ターゲットデータ</param>
        /// <param name="nodeDataList">選択ノードデータ</param>
        /// <param name="unselectedNodeDataList">未選択ノードデータ</param>
        /// <param name="diffDataList">差分データ</param>
        /// <param name="toleranceDataList">公差データ</param>
        /// <param name="warningDataList">警告データ</param>
        private void ExtractNodeSpectralData(DataTree dataTree, out IList<MeasuredLineDataUnit> targetDataList, out IList<MeasuredLineDataUnit> nodeDataList, out IList<MeasuredLineDataUnit> unselectedNodeDataList, out IList<MeasuredLineDataUnit> diffDataList, out IList<MeasuredRangeChartDataUnit> toleranceDataList, out IList<MeasuredRangeChartDataUnit> warningDataList)
        {
            // Every out list starts empty, so callers get empty lists, never null, on any early
            // return. The target, tolerance and warning lists are replaced by the ones
            // TryGetTargetData creates when a parent target node is found.
            targetDataList = new List<MeasuredLineDataUnit>();
            nodeDataList = new List<MeasuredLineDataUnit>();
            unselectedNodeDataList = new List<MeasuredLineDataUnit>();
            diffDataList = new List<MeasuredLineDataUnit>();
            toleranceDataList = new List<MeasuredRangeChartDataUnit>();
            warningDataList = new List<MeasuredRangeChartDataUnit>();

            // Stays false unless a parent target yields plottable data; GetNodePlotData then
            // computes no differences.
            bool hasTarget = false;

            IDataTreeNode parentNode;
            // Whether the tree has a target decides whether any target, tolerance or warning data
            // is read.
            if (DisplayNodeSelector.TryGetParentTargetNode(dataTree, out parentNode))
            {
                hasTarget = this.TryGetTargetData(parentNode, out targetDataList, out toleranceDataList, out warningDataList);
            }

            // Selected display nodes come first. Unselected ones are appended only when
            // AllSampleVisible is on, so the node limit below cuts unselected nodes before
            // selected ones.
            IEnumerable<IDataTreeNode> children = DisplayNodesSelector.GetDisplayNodes(dataTree).Where(item => item.IsSelected);
            if (this.AllSampleVisible)
            {
                children = children.Concat(DisplayNodesSelector.GetDisplayNodes(dataTree).Where(item => !item.IsSelected));
            }

            // The limit counts nodes, not lines: 250 when samples and differences are both shown,
            // otherwise 500.
            int maxPlot = 0;
            if (SampleVisible && DifferenceVisible)
            {
                maxPlot = SpectralGraphModel.MAX_PLOT / 2;
            }
            else
            {
                maxPlot = SpectralGraphModel.MAX_PLOT;
            }

            int plotIndex = 0;
            foreach (var child in children)
            {
                // Extraction ends once maxPlot nodes have produced data; nodes skipped below do
                // not count toward the limit.
                if(plotIndex >= maxPlot)
                {
                    return;
                }
                MeasuredData measuredData;
                // Only these four node kinds carry data for the graph. The three target kinds are
                // read through a cast of Target to Sample, and any other node is skipped.
                if (child is EvaluationNode)
                {
                    measuredData = ((EvaluationNode)child).Sample.Data;
                }
                else if (child is TargetEvaluationNode)
                {
                    measuredData = ((DradeVio.Welrevel.Libs.Core.Sample)((TargetEvaluationNode)child).Target).Data;
                }
                else if (child is MasterTargetEvaluationNode)
                {
                    measuredData = ((DradeVio.Welrevel.Libs.Core.Sample)((MasterTargetEvaluationNode)child).Target).Data;
                }
                else if (child is WorkingTargetEvaluationNode)
                {
                    measuredData = ((DradeVio.Welrevel.Libs.Core.Sample)((WorkingTargetEvaluationNode)child).Target).Data;
                }
                else
                {
                    continue;
                }

                // A node without spectra is skipped because GetNodePlotData reads Spectrums[0] for
                // the wavelength grid.
                if (measuredData.Spectrums.Count == 0)
                {
                    continue;
                }
                MeasuredLineDataUnit nodeLineData;
                MeasuredLineDataUnit unselectedNodeLineData;
                MeasuredLineDataUnit diffLineData;
                // Any of the three units may come back empty; LineDataUnitListAdd keeps only
                // non-empty ones.
                this.GetNodePlotData(child, measuredData, hasTarget, out nodeLineData, out unselectedNodeLineData, out diffLineData);
                // Nodes inside an AllTargetFolderNode are drawn as targets, appended after the
                // parent target if there is one, and never give difference lines. Other nodes add
                // to the sample and difference lists.
                if (child.Parent is AllTargetFolderNode)
                {
                    this.LineDataUnitListAdd(targetDataList, nodeLineData);
                    this.LineDataUnitListAdd(unselectedNodeDataList, unselectedNodeLineData);
                }
                else
                {
                    this.LineDataUnitListAdd(nodeDataList, nodeLineData);
                    this.LineDataUnitListAdd(diffDataList, diffLineData);
                    this.LineDataUnitListAdd(unselectedNodeDataList, unselectedNodeLineData);
                }
                // Counted only after the node passed every check above.
                plotIndex++;
                
            }
        }

        /// <summary>
        /// 対象ノードからターゲットデータを抽出する
        /// </summary>
        /// <param name="evaluationNode"></param>
        /// <param name="targetDataList">ターゲットのデータ</param>
        /// <param name="toleranceDataList">公差データ</param>
        /// <param name="warningDataList">警告データ</param>
        /// <returns>対象ノードがNodeTargetかどうか</returns>
        private bool TryGetTargetData(IDataTreeNode evaluationNode, out IList<MeasuredLineDataUnit> targetDataList, out IList<MeasuredRangeChartDataUnit> toleranceDataList, out IList<MeasuredRangeChartDataUnit> warningDataList)
        {
            // Returns true only when the node resolves to a target with spectra and at least one
            // plotted line; in every false case the three lists are empty.
            targetDataList = new List<MeasuredLineDataUnit>();
            toleranceDataList = new List<MeasuredRangeChartDataUnit>();
            warningDataList = new List<MeasuredRangeChartDataUnit>();

            DradeVio.Welrevel.Libs.Core.Target target;
            if (!GraphDataUtil.TryGetTarget(evaluationNode, out target))
            {
                return false;
            }
            // Checked here because GetTargetPlotData reads Spectrums[0].
            if (target.Data.Spectrums.Count == 0)
            {
                return false;
            }
            MeasuredLineDataUnit targetLineData;
            MeasuredRangeChartDataUnit toleranceLineData;
            MeasuredRangeChartDataUnit warningLineData;
            this.GetTargetPlotData(evaluationNode, target, evaluationNode.IsSelected, out targetLineData, out toleranceLineData, out warningLineData);
            // No row produced points, for example when TryGetGroupTrait rejected every row.
            if (!targetLineData.DataList.Any())
            {
                return false;
            }
            targetDataList.Add(targetLineData);
            // Tolerance and warning units are added only when they hold at least one band.
            this.LineDataUnitListAdd(toleranceDataList, toleranceLineData);
            this.LineDataUnitListAdd(warningDataList, warningLineData);
            return true;
        }

        /// <summary>
        /// 対象ノードからターゲットデータを取得する
        /// </summary>
        /// <param name="dataTreeNode">対象ノード</param>
        /// <param name="target">ターゲット</param>
        /// <param name="isSelected">選択されているかどうか</param>
        /// <param name="targetLineDataList">ターゲットのプロットデータ</param>
        /// <param name="toleranceLineDataList">公差のデータ</param>
        /// <param name="warningLineDataList">警告のデータ</param>
        private void GetTargetPlotData(IDataTreeNode dataTreeNode, DradeVio.Welrevel.Libs.Core.Target target, bool isSelected, out MeasuredLineDataUnit targetLineDataList, out MeasuredRangeChartDataUnit toleranceLineDataList, out MeasuredRangeChartDataUnit warningLineDataList)
        {
            // Builds, for each evaluation row, one target line and, when tolerances are shown and
            // the target has a tolerance for that row's GroupTrait, a tolerance band and a warning
            // band at each wavelength that has a plotted value.
            List<LineData> targetLineDatas = new List<LineData>();
            List<RangeChartData> toleranceList = new List<RangeChartData>();
            List<RangeChartData>  warningList = new List<RangeChartData>();

            MeasuredData spectrums = target.Data;
            // Walks the evaluation rows of the node, not the spectra; target.Data only supplies
            // the wavelength grid.
            for (int rowIndex = 0; rowIndex < dataTreeNode.Evaluation.Rows; rowIndex++)
            {
                // Rows for which TryGetGroupTrait fails, given GroupList, are skipped. groupTrait
                // is used for value and tolerance lookups, and drawTrait is stored on the line for
                // style and legend.
                if (!GraphDataUtil.TryGetGroupTrait(dataTreeNode.Evaluation, rowIndex, this.GroupList, out GroupTrait groupTrait, out GroupTrait drawTrait))
                {
                    continue;
                }
                BankTolerance bankTolerance = null;
                // hasTolerance is false whenever ToleranceVisible is off, so hidden tolerances
                // also leave the tolerance and warning lists empty and no tolerance lines are
                // built later.
                var hasTolerance = ToleranceVisible && target.Tolerances.TryGetValue(groupTrait, out bankTolerance);

                var points = new List<HtPoint>();
                var tolerancePoints = new List<HtRangePoint>();
                var warningPoints = new List<HtRangePoint>();

                int from, to, pitch, count;
                // Every row uses the grid of the first spectrum of the target data. Example: From
                // 400, Pitch 10 and Count 31 visit 400, 410, … 700; To does not bound the loop.
                this.GetWaveLengthData(spectrums.Spectrums[0], out from, out to, out pitch, out count);

                int waveLength = from;
                for (int cntData = 0; cntData < count; cntData++)
                {
                    double spectrum;
                    // A wavelength with no entry in _plotItems or no numeric result is left out of
                    // the line, so a line can have gaps.
                    if (this.TryGetSpectrumsData(waveLength, dataTreeNode.Evaluation, groupTrait, out spectrum))
                    {
                        points.Add(new HtPoint(waveLength, spectrum));

                        // _diffPlotItems is indexed directly, so it needs an entry for each
                        // wavelength that has a plotted value. The tolerance band is added
                        // whenever the helper succeeds; the second pair of bounds becomes a
                        // warning band only if at least one of them is a number.
                        if (hasTolerance && GraphDataUtil.TryGetUpperLowerTolerance(bankTolerance, _diffPlotItems[waveLength], out double upper, out double lower, out double toleranceUpper, out double toleranceLower,out double warningUpper,out double warningLower))
                        {
                            tolerancePoints.Add(new HtRangePoint(waveLength, upper, lower));
                            if (!double.IsNaN(toleranceUpper) || !double.IsNaN(toleranceLower))
                            {
                                warningPoints.Add(new HtRangePoint(waveLength, toleranceUpper, toleranceLower));
                            }
                        }
                    
                    }
                    waveLength += pitch;
                }

                // A row with no points adds nothing, not even its bands.
                if (points.Any())
                {
                    targetLineDatas.Add(new LineData(drawTrait, points, GraphDataUtil.GetListItemDataName(dataTreeNode.Evaluation), isSelected, from, to, pitch));
                    if (tolerancePoints.Any())
                    {
                        toleranceList.Add(new RangeChartData(drawTrait, tolerancePoints, from, to, pitch));
                    }
                    if (warningPoints.Any())
                    {
                        warningList.Add(new RangeChartData(drawTrait, warningPoints, from, to, pitch));
                    }
                }
            }
            // Always returns three units, any of which may be empty.
            targetLineDataList = new MeasuredLineDataUnit(targetLineDatas);
            toleranceLineDataList = new MeasuredRangeChartDataUnit(toleranceList);
            warningLineDataList = new MeasuredRangeChartDataUnit(warningList);
        }
        /// <summary>
        /// ターゲットデータを取得する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private MeasuredLineDataUnit GetTargetPlotData(MeasuredData data)
        {
            // Plots each stored spectrum directly, one line per spectrum, without the _plotItems
            // lookup, so PlotItem has no effect on this path. Each spectrum uses its own
            // wavelength grid.
            List<LineData> targetLineDatas = new List<LineData>();
            for (int plotIndex = 0; plotIndex < data.Spectrums.Count; plotIndex++)
            {
                var points = new List<HtPoint>();

                int from, to, pitch, count;
                this.GetWaveLengthData(data.Spectrums[plotIndex], out from, out to, out pitch, out count);

                int waveLength = from;
                for (int cntData = 0; cntData < count; cntData++)
                {
                    points.Add(new HtPoint(waveLength, data.Spectrums[plotIndex][cntData]));
                    waveLength += pitch;
                }

                if (points.Any())
                {
                    // Traits of the 6-angle multi-angle DP kind are drawn under the trait that
                    // ConvertMultiAngle6DpToLeft returns and take that group's style;
                    // InitializeMarkerStyleInfo gives these traits no default style of their own.
                    if (!data.Traits[plotIndex].IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(data.Traits[plotIndex].Property))
                    {
                        GroupTrait drawTrait = new GroupTrait(GroupTraitSettingModel.ConvertMultiAngle6DpToLeft(data.Traits[plotIndex].Property));
                        targetLineDatas.Add(new LineData(drawTrait, points, string.Empty, true, from, to, pitch));
                    }
                    else
                    {
                        targetLineDatas.Add(new LineData(data.Traits[plotIndex], points, string.Empty, true, from, to, pitch));
                    }
                }
            }
            return new MeasuredLineDataUnit(targetLineDatas);
        }
        /// <summary>
        /// スペクトルからターゲットデータを取得する
        /// </summary>
        private MeasuredLineDataUnit GetTargetPlotData(Spectrum spectrum)
        {
            // Builds one NoTrait line over the spectrum's own grid; with Count 0 the line has no
            // points but is still added.
            List<LineData> targetLineDatas = new List<LineData>();
            var points = new List<HtPoint>();
            int from, to, pitch, count;
            this.GetWaveLengthData(spectrum, out from, out to, out pitch, out count);

            int waveLength = from;
            for (int cntData = 0; cntData < count; cntData++)
            {
                points.Add(new HtPoint(waveLength, spectrum[cntData]));
                waveLength += pitch;
            }
            targetLineDatas.Add(new LineData(GroupTrait.NoTrait, points,string.Empty, true, from, to, pitch));
            
            return new MeasuredLineDataUnit(targetLineDatas);
        }
        /// <summary>
        /// 対象ノードからデータを取得する
        /// </summary>
        /// <param name="dataTreeNode">対象ノード</param>
        /// <param name="measuredData">測定データ</param>
        /// <param name="hasTarget">Targetの有無</param>
        /// <param name="nodeLineDataList">ノードのプロットデータ</param>
        /// <param name="unselectedNodeDataList">未選択のノードのプロットデータ</param>
        /// <param name="diffLineDataList">差分のプロットデータ</param>
        private void GetNodePlotData(IDataTreeNode dataTreeNode, MeasuredData measuredData, bool hasTarget, out MeasuredLineDataUnit nodeLineDataList, out MeasuredLineDataUnit unselectedNodeDataList, out MeasuredLineDataUnit diffLineDataList)
        {
            // For each evaluation row, a selected node gives a sample line and, when a target is
            // present, a difference line; an unselected node gives only an unselected line with an
            // empty name. Rows are filtered and looked up as in the target version.
            List<LineData> nodeLineDatas = new List<LineData>();
            List<LineData> unselectedNodeDatas = new List<LineData>();
            List<LineData> diffLineDatas = new List<LineData>();

            bool isSelected = dataTreeNode.IsSelected;
            
            for (int rowIndex = 0; rowIndex < dataTreeNode.Evaluation.Rows; rowIndex++)
            {
                GroupTrait groupTrait;
                GroupTrait drawTrait;
                if (!GraphDataUtil.TryGetGroupTrait(dataTreeNode.Evaluation, rowIndex, this.GroupList, out groupTrait, out drawTrait))
                {
                    continue;
                }

                var points = new List<HtPoint>();
                var diffPoints = new List<HtPoint>();

                int from, to, pitch, count;
                // As for targets, the grid comes from the node's first spectrum, and Count, not
                // To, bounds the walk.
                this.GetWaveLengthData(measuredData.Spectrums[0], out from, out to, out pitch, out count);

                int waveLength = from;
                for (int cntData = 0; cntData < count; cntData++)
                {
                    double spectrum;
                    if (this.TryGetSpectrumsData(waveLength, dataTreeNode.Evaluation, groupTrait, out spectrum))
                    {
                        points.Add(new HtPoint(waveLength, spectrum));
                        double difference;
                        // Differences need a selected node and a target, and TryGetDifference
                        // returns false while DifferenceVisible is off. The value is read at the
                        // same wavelength through _diffPlotItems, which must hold that key.
                        if (isSelected & hasTarget && this.TryGetDifference(dataTreeNode, groupTrait, _diffPlotItems[waveLength], out difference))
                        {
                            diffPoints.Add(new HtPoint(waveLength, difference));
                        }
                    }
                    waveLength += pitch;
                }

                if (points.Any())
                {
                    if (isSelected)
                    {
                        // Sample and difference lines share the node's data name, which
                        // GetLegendText uses later.
                        string dataName = GraphDataUtil.GetListItemDataName(dataTreeNode.Evaluation);
                        nodeLineDatas.Add(new LineData(drawTrait, points, dataName, isSelected, from, to, pitch));
                        if (diffPoints.Any())
                        {
                            diffLineDatas.Add(new LineData(drawTrait, diffPoints, dataName, isSelected, from, to, pitch));
                        }
                    }
                    else
                    {
                        unselectedNodeDatas.Add(new LineData(drawTrait, points, string.Empty, isSelected, from, to, pitch));
                    }
                }
            }

            // All three units are returned even when empty; the caller filters them.
            nodeLineDataList = new MeasuredLineDataUnit(nodeLineDatas);
            unselectedNodeDataList = new MeasuredLineDataUnit(unselectedNodeDatas);
            diffLineDataList = new MeasuredLineDataUnit(diffLineDatas);
        }
        /// <summary>
        /// 分光測定結果を取得する
        /// </summary>
        /// <param name="nmValue">波長</param>
        /// <param name="evaluation">測定結果</param>
        /// <param name="groupTrait">GroupTrait</param>
        /// <param name="spectrum">分光測定結果</param>
        /// <returns>取得できたかどうか</returns>
        private bool TryGetSpectrumsData(int nmValue, Evaluation evaluation, GroupTrait groupTrait, out double spectrum)
        {
            // Looks up the list item for nmValue and reads this row's numeric result; a missing
            // key or a non-numeric result gives false. Infinite values are plotted as 0, while NaN
            // is returned with true.
            spectrum = double.NaN;
            if (!_plotItems.ContainsKey(nmValue))
            {
                return false;
            }
            if (GraphDataUtil.GetEvaluationResult(evaluation, groupTrait, _plotItems[nmValue]) is NumericalEvaluationResult value)
            {
                spectrum = value.Value;
                if (double.IsInfinity(spectrum))
                {
                    spectrum = 0;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 分光 差分結果を取得する
        /// </summary>
        /// <param name="evaluationNode">対象ノード</param>
        /// <param name="groupTrait">GroupTrait</param>
        /// <param name="listItem">リスト</param>
        /// <param name="difference">指定した波長の差分値</param>
        /// <returns>取得できたかどうか</returns>
        private bool TryGetDifference(IDataTreeNode evaluationNode, GroupTrait groupTrait, IListItem listItem, out double difference)
        {
            // Reads a value the same way as TryGetSpectrumsData, but the caller supplies the list
            // item, and nothing is returned while DifferenceVisible is off.
            difference = double.NaN;
            if (!this.DifferenceVisible)
            {
                return false;
            }

            if (GraphDataUtil.GetEvaluationResult(evaluationNode.Evaluation, groupTrait, listItem) is NumericalEvaluationResult value)
            {
                difference = value.Value;
                if (double.IsInfinity(difference))
                {
                    difference = 0;
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// 開始波長,終了波長,波長間隔、サンプル回数を取得する
        /// </summary>
        /// <param name="spectrum">測定データ</param>
        /// <param name="from">開始波長</param>
        /// <param name="to">終了波長</param>
        /// <param name="pitch">波長間隔</param>
        /// <param name="spectrumsCount">サンプリング回数</param>
        private void GetWaveLengthData(Spectrum spectrum, out int from, out int to, out int pitch, out int spectrumsCount)
        {
            // All values are whole nanometers; spectrumsCount is the number of samples and drives
            // every walk over the grid.
            from = spectrum.From.Value_nm;
            to = spectrum.To.Value_nm;
            pitch = spectrum.Pitch.Value_nm;
            spectrumsCount = spectrum.Count;
        }
        /// <summary>
        /// グラフデータ作成
        /// </summary>
        /// <param name="targetDataList">ターゲットデータ</param>
        /// <param name="sampleDataList">選択サンプルデータ</param>
        /// <param name="unselectedSampleDataList">未選択サンプルデータ</param>
        /// <param name="diffDataList">差分データ</param>
        /// <param name="toleranceList">公差データ</param>
        /// <param name="warningList">警告データ</param>
        private void CreateGraphData(IList<MeasuredLineDataUnit> targetDataList, IList<MeasuredLineDataUnit> sampleDataList,
            IList<MeasuredLineDataUnit> unselectedSampleDataList, IList<MeasuredLineDataUnit> diffDataList,
            IList<MeasuredRangeChartDataUnit> toleranceList, IList<MeasuredRangeChartDataUnit> warningList)
        {
            // All outputs are cleared first, so each update fully replaces the previous graph,
            // including the tolerance lines and legend entries that later steps rebuild.
            this._lineSeries.Clear();
            this._diffLineSeries.Clear();
            this._diffBarSeries.Clear();
            this._toleranceAreaSeries.Clear();
            this._toleranceLineSeries.Clear();
            this._legendDataList.Clear();

            int numOfSelectedSeries, numOfDiffSeries, numOfUnSelectedSeries;
            // Line budgets are computed from the input lists before any series is built.
            this.CalculateNumOfSeries(sampleDataList, diffDataList, out numOfSelectedSeries, out numOfDiffSeries, out numOfUnSelectedSeries);
            //未選択のサンプルの生成
            if (this.SampleVisible && this.AllSampleVisible)
            {
                // Unselected lines need both SampleVisible and AllSampleVisible, and they get
                // whatever budget the selected and difference lines leave.
                this.CreateLineData(this.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, this._lineSeries, SpectralGraphModel.DataType.UnselectedSample, numOfUnSelectedSeries);
            }            
            //ターゲットの生成
            if (this.TargetVisible)
            {
                // Targets are capped only by MAX_PLOT, outside the shared budget.
                this.CreateLineData(this.TargetMarkerStyleInfo, targetDataList, this._lineSeries, SpectralGraphModel.DataType.Target, SpectralGraphModel.MAX_PLOT);
            }
            //選択したサンプルの生成
            if (this.SampleVisible)
            {
                // Selected samples are appended after the targets.
                this.CreateLineData(this.SampleMarkerStyleInfo, sampleDataList, this._lineSeries, SpectralGraphModel.DataType.Sample, numOfSelectedSeries);
            }
            //差分
            if (this.DifferenceVisible)
            {
                // Differences end up either in a bar series or in line series; see
                // CreateDiffChartData.
                this.CreateDiffChartData( this.DiffMarkerStyleInfo, diffDataList, this._diffBarSeries, this._diffLineSeries, numOfDiffSeries);
            }
            //公差幅
            if (this.ToleranceVisible)
            {
                // Tolerance areas are appended before warning areas, and ToleranceAreaSeries keeps
                // that order.
                this.CreateToleranceArea(toleranceList, ToleranceAreaColor,this._toleranceAreaSeries);
                this.CreateToleranceArea(warningList, WarningAreaColor, this._toleranceAreaSeries);
            }
        }
        /// <summary>
        /// サンプルリストと差分リストからそれぞれ必要な数を算出する
        /// </summary>
        /// <param name="sampleDataList">サンプルデータ</param>
        /// <param name="diffDataList">差分データ</param>
        /// <param name="numOfSelectedSeries">選択肢表示対象数</param>
        /// <param name="numOfDiffSeries">差分表示対象数</param>
        /// <param name="numOfUnSelectedSeries">未選択表示対象数</param>
        private void CalculateNumOfSeries(IList<MeasuredLineDataUnit> sampleDataList, IList<MeasuredLineDataUnit> diffDataList, out int numOfSelectedSeries, out int numOfDiffSeries, out int numOfUnSelectedSeries)
        {
            // Counts lines, not measurement units. Selected and difference totals are each capped
            // at 250 when both kinds are shown, otherwise at 500, and unselected lines get what is
            // left of 500, never less than 0. Example: 300 selected and 120 difference lines with
            // both shown give 250 and 120, leaving 130 for unselected lines.
            numOfSelectedSeries = 0;
            numOfDiffSeries = 0;
            numOfUnSelectedSeries = 0;
            // A hidden kind keeps a count of 0 and so does not shrink the unselected budget.
            if (SampleVisible && sampleDataList.Count != 0)
            {
                int maxCnt = DifferenceVisible ? MAX_PLOT / 2 : MAX_PLOT;
                foreach(MeasuredLineDataUnit mlu in sampleDataList)
                {
                    numOfSelectedSeries += mlu.DataList.Count;
                }
                numOfSelectedSeries = Math.Min(numOfSelectedSeries, maxCnt);
            }

            if (DifferenceVisible && diffDataList.Count != 0)
            {
                int maxCnt = SampleVisible ? MAX_PLOT / 2 : MAX_PLOT;
                foreach (MeasuredLineDataUnit mlu in diffDataList)
                {
                    numOfDiffSeries += mlu.DataList.Count;
                }
                numOfDiffSeries = Math.Min(numOfDiffSeries,maxCnt);
            }
            numOfUnSelectedSeries = Math.Max(MAX_PLOT - numOfSelectedSeries - numOfDiffSeries,0);
        }
        /// <summary>
        /// 凡例の文字列生成
        /// </summary>
        /// <param name="legendVisible">凡例が表示可能状態か？</param>
        /// <param name="dataType">データのタイプ</param>
        /// <param name="legendString">サンプルのラベル</param>
        /// <param name="dataName">サンプルデータ名</param>
        /// <returns></returns>
        private string GetLegendText(bool legendVisible, DataType dataType, string legendString, string dataName)
        {
            // Returns empty text when the legend is off, and for unselected samples and bars.
            // Samples, targets and difference lines also need a data name.
            if (!legendVisible)
            {
                return string.Empty;
            }
            switch (dataType)
            {
                case DataType.Sample:
                case DataType.Target:
                    if (string.IsNullOrEmpty(dataName))
                    {
                        return string.Empty;
                    }
                    // Sample and target text comes from GraphDataUtil.GetLegendText with the group
                    // text and the data name.
                    return GraphDataUtil.GetLegendText(legendString, dataName);

                case DataType.DiffLine:
                    if (string.IsNullOrEmpty(dataName))
                    {
                        return string.Empty;
                    }
                    // Difference legends read group, underscore, delta text and data name, or
                    // delta text and data name when there is no group. Example: group text G and
                    // data name S1 give G_, then the localized delta string, then S1.
                    if (!string.IsNullOrEmpty(legendString))
                    {
                        return legendString + "_" + this._deltaString + dataName;
                    }
                    else
                    {
                        return this._deltaString + dataName;
                    }
                case DataType.Tolerance:
                    // Tolerance and warning legends use the localized names from the constructor
                    // instead of a data name, so they appear even for lines built without one.
                    return GraphDataUtil.GetLegendText(legendString, this._toleranceString);
                case DataType.Warning:
                    return GraphDataUtil.GetLegendText(legendString, this._warningString);
                case DataType.UnselectedSample:
                case DataType.DiffBar:
                    return string.Empty;

                default:
                    // An unknown dataType fires the assertion and gives empty text.
                    WelrevelAssert.Assert(false, "$EXC $UnhandledCase", "dataType", 1531);
                    return string.Empty;
            }
        }
        /// <summary>
        /// ラインデータの生成
        /// </summary>
        /// <param name="markerStyleInfo">スタイル情報</param>
        /// <param name="dataList">データ</param>
        /// <param name="htLineSeries">ラインデータ</param>
        /// <param name="dataType">線のデータの種類</param>
        /// <param name="numOfPlot">生成数</param>
        /// <param name="legendVisible"></param>
        private void CreateLineData(MarkerLineSeriesStyleInfoCollection markerStyleInfo, IList<MeasuredLineDataUnit> dataList, List<HtLineSeries> htLineSeries, DataType dataType, int numOfPlot, bool legendVisible = true)
        {
            // Turns each LineData into one HtLineSeries, with a marker per point and the style
            // entry for its GroupTrait. processLineCnt counts every line, including those skipped
            // as invisible, so numOfPlot limits the lines examined rather than the lines added.
            var processMeasCnt = 0;
            var processLineCnt = 0;
            var isLegendDataCountLessThanOrEqualToMax = true;
            foreach (var measuredData in dataList)
            {
                processMeasCnt++;
                // After more than GraphDataUtil.LegendDataMaxCount units, legends are off for
                // every remaining unit of this call; the flag is never set back to true.
                if (processMeasCnt > GraphDataUtil.LegendDataMaxCount)
                {
                    isLegendDataCountLessThanOrEqualToMax = false;
                }

                foreach (var item in measuredData.DataList)
                {
                    // Returning keeps the lines already appended; with numOfPlot 0 nothing is
                    // added.
                    if(processLineCnt >= numOfPlot)
                    {
                        return;
                    }
                    processLineCnt++;
                    // GetMarkerLineSeriesStyleInfo picks the style for this line's GroupTrait from
                    // the collection given for the series kind.
                    MarkerLineSeriesStyleInfo info = GraphDataUtil.GetMarkerLineSeriesStyleInfo(item.GroupTrait, markerStyleInfo);
                    // A style marked invisible hides every line of that group for this series
                    // kind.
                    if (!info.Visible)
                    {
                        continue;
                    }

                    IList<HtMarkerPoint> marker = new List<HtMarkerPoint>();
                    foreach(var point in item.Points)
                    {
                        HtMarkerPoint htMarkerPoint = new HtMarkerPoint(point, info.MarkerStyle, info.Size, info.Color, info.Color);
                        marker.Add(htMarkerPoint);
                    }
                    // visible is false for styles with HtMarkerStyle.None, which every default
                    // style uses except the selected sample style.
                    bool visible = info.MarkerStyle != HtMarkerStyle.None;
                    HtDataLabel htDataLabel = new HtDataLabel();
                    // A legend entry needs the global legend label on, the caller's legendVisible,
                    // and the unit count still within the legend limit.
                    bool isLegendVisibility = this.LegendLabel.Label.Visible && legendVisible && isLegendDataCountLessThanOrEqualToMax;

                    GroupTrait groupTrait = item.GroupTrait;
                    // The group display text serves as both the series name and the legend prefix;
                    // NoTrait lines and a null display string give empty text.
                    string legendString = !groupTrait.IsNoTrait ? GroupTraitSettingModel.GetGroupDispString(groupTrait) ?? String.Empty : string.Empty;
                    HtSeriesLegendLabel htSeriesLegendLabel = new HtSeriesLegendLabel(isLegendVisibility, this.GetLegendText(isLegendVisibility, dataType, legendString, item.DataName));

                    HtLineOptions htLineOptions = new HtLineOptions(info.LineStyle, info.Color, info.LineWidth);

                    HtLineSeries htLineSery = new HtLineSeries(legendString,marker, true, visible, htLineOptions, htDataLabel, htSeriesLegendLabel);
                    htLineSeries.Add(htLineSery);
                }
            }
        }
        /// <summary>
        /// 差分チャートデータの生成
        /// </summary>
        /// <param name="markerStyleInfo">スタイル情報</param>
        /// <param name="dataList">差分データ</param>
        /// <param name="htBarSeries">バーデータ</param>
        /// <param name="htLineSeries">ラインデータ</param>
        /// <param name="numOfSeries">生成数</param>
        private void CreateDiffChartData(MarkerLineSeriesStyleInfoCollection markerStyleInfo, IList<MeasuredLineDataUnit> dataList, List<HtBarSeries> htBarSeries, List<HtLineSeries> htLineSeries, int numOfSeries)
        {
            // When exactly one unit with exactly one line is present, the difference is drawn as
            // bars; any other case is drawn as difference lines. Example: one selected sample with
            // one row gives bars, while two rows or two samples give dashed lines under the
            // default style.
            if (!dataList.Any())
            {
                return;
            }

            // The first unit's lines decide whether the bar case applies.
            var diffData = dataList.First().DataList;
            if (!diffData.Any())
            {
                return;
            }

            if (dataList.Count == 1 && diffData.Count == 1)
            {
                List<HtBar> bars = new List<HtBar>();

                var lineData = diffData.First();
                foreach (var item in lineData.Points)
                {
                    Color fillColor = WaveLengthToRGBConverter.ConvertWaveLengthToRGB(item.X);
                    // One bar per point, colored from its wavelength by WaveLengthToRGBConverter
                    // and as wide as the wavelength pitch. No style lookup is made, so
                    // DiffMarkerStyleInfo does not affect bars.
                    bars.Add(new HtBar(item, (double)lineData.WavelengthPitch, fillColor, fillColor));
                }

                HtBarSeries bar = new HtBarSeries(BarDiffName, bars, true);
                htBarSeries.Add(bar);
            }
            else
            {
                // numOfSeries from CalculateNumOfSeries limits the difference lines.
                this.CreateLineData(markerStyleInfo, dataList, htLineSeries, SpectralGraphModel.DataType.DiffLine, numOfSeries);
            }
        }

        /// <summary>
        /// Builds one range series per band, all with the same name and the given fill color; no
        /// count limit applies here.
        /// </summary>
        private void CreateToleranceArea(IList<MeasuredRangeChartDataUnit> dataList, System.Drawing.Color areaColor, List<HtRangePointSeries> toleranceAreaSeries)
        {
            foreach (var measuredData in dataList)
            {
                foreach (var item in measuredData.DataList)
                {
                    HtRangePointSeries htRangePointSeries = new HtRangePointSeries(ToleranceAreaName, item.RangePoints, true, areaColor);
                    toleranceAreaSeries.Add(htRangePointSeries);
                }
            }
        }
        /// <summary>
        /// Appends legend data from the line, difference line and tolerance line series in that
        /// order. On the tree path it must run after AdjustToleranceArea, which creates the
        /// tolerance lines.
        /// </summary>
        private void CreateLegendData()
        {
            GraphDataUtil.LegendDataListAdd(_lineSeries,_legendDataList);
            GraphDataUtil.LegendDataListAdd(_diffLineSeries,_legendDataList);
            GraphDataUtil.LegendDataListAdd(_toleranceLineSeries,_legendDataList);
        }

        /// <summary>
        /// 自動スケーリング
        /// </summary>
        private void AutoScaling()
        {
            // Every bound starts as NaN and is widened through ref by the helpers. Every series
            // widens the shared X range. Y1 is fitted to the line series only, while Y2 is fitted
            // to difference bars, difference lines and tolerance areas together, so the bands
            // share the difference axis.
            double minX = double.NaN, maxX = double.NaN, minY = double.NaN, maxY = double.NaN, minDiff = double.NaN, maxDiff = double.NaN;

            // _lineSeries covers unselected, target and selected lines.
            GraphDataUtil.ExtractLineMinMaxValue(_lineSeries, ref minX, ref maxX, ref minY, ref maxY);

            GraphDataUtil.ExtractLineMinMaxValue(_diffBarSeries, ref minX, ref maxX, ref minDiff, ref maxDiff);

            GraphDataUtil.ExtractLineMinMaxValue(_diffLineSeries, ref minX, ref maxX, ref minDiff, ref maxDiff);

            // Tolerance areas widen Y2 even when no difference is shown, since ToleranceVisible
            // alone fills them.
            GraphDataUtil.ExtractToleranceLineMinMaxValue(_toleranceAreaSeries, ref minX, ref maxX, ref minDiff, ref maxDiff);

            GraphScaling.CalculateAutoScaling(minX, maxX, this.AxisX, this.ScaleX);

            GraphScaling.CalculateAutoScaling(minY, maxY, this.AxisY1, this.ScaleY1);

            // Y2 is scaled by CalculateAutoScalingDiff, a separate routine from the one used for X
            // and Y1.
            GraphScaling.CalculateAutoScalingDiff(minDiff, maxDiff, this.AxisY2, this.ScaleY2);
        }
        /// <summary>
        /// 公差幅の際調整
        /// </summary>
        /// <param name="toleranceList">公差幅点列</param>
        /// <param name="warningList">警告幅点列</param>
        private void AdjustToleranceArea(IList<MeasuredRangeChartDataUnit> toleranceList, IList<MeasuredRangeChartDataUnit> warningList)
        {
            // Reads the Y2 range that AutoScaling has just set, so it must run after AutoScaling;
            // NaN bounds of areas and lines are then passed with this range to
            // GraphLineData.GetValue.
            double minY = this.AxisY2.Min.Value;
            double maxY = this.AxisY2.Max.Value;

            // Areas are adjusted first; the lines are then built from the same band data and
            // range.
            this.AdjustToleranceLinePoints(this._toleranceAreaSeries, minY, maxY);

            // Tolerance lines are rebuilt from the band data each time, with warning lines
            // appended before tolerance lines.
            this._toleranceLineSeries.Clear();
            //警告幅生成
            this.CreateToleranceLine(this.WarningMarkerStyleInfo, warningList, minY, maxY, this._toleranceLineSeries, SpectralGraphModel.DataType.Warning);
            //公差幅生成
            this.CreateToleranceLine(this.ToleranceMarkerStyleInfo, toleranceList, minY, maxY, this._toleranceLineSeries, SpectralGraphModel.DataType.Tolerance);
        }

        /// <summary>
        /// 補正された値に変更
        /// </summary>
        /// <param name="rangePointSeries">範囲点列</param>
        /// <param name="minY">最少値</param>
        /// <param name="maxY">最大値</param>
        private void AdjustToleranceLinePoints(IList<HtRangePointSeries> rangePointSeries, double minY, double maxY)
        {
            // Changes the areas in place. A point is replaced only when one of its bounds is NaN,
            // and then Y1 goes to GraphLineData.GetValue with minY and Y2 with maxY; points with
            // two numeric bounds are left as they are.
            foreach (var item in rangePointSeries)
            {
                int pointCount = item.Points.Count();
                for (int cntPoint = 0; cntPoint < pointCount; cntPoint++)
                {
                    HtRangePoint setToleranceLine;
                    var toleranceArea = item.Points[cntPoint];
                    if (double.IsNaN(toleranceArea.Y1) || double.IsNaN(toleranceArea.Y2))
                    {
                        var toleranceLine1 = GraphLineData.GetValue(toleranceArea.Y1, minY);
                        var toleranceLine2 = GraphLineData.GetValue(toleranceArea.Y2, maxY);
                        setToleranceLine = new HtRangePoint(toleranceArea.X, toleranceLine1, toleranceLine2);
                        item.Points[cntPoint] = setToleranceLine;
                    }
                }
            }
        }
        /// <summary>
        /// 公差幅ラインデータの生成
        /// </summary>
        /// <param name="lineStyleInfo">スタイル情報</param>
        /// <param name="dataList">公差幅点列</param>
        /// <param name="minY">最少値</param>
        /// <param name="maxY">最大値</param>
        /// <param name="toleranceLineSeries">ラインデータ</param>
        /// <param name="dataType">線のデータの種類</param>
        private void CreateToleranceLine(MarkerLineSeriesStyleInfoCollection lineStyleInfo, IList<MeasuredRangeChartDataUnit> dataList, double minY, double maxY, List<HtLineSeries> toleranceLineSeries, DataType dataType)
        {
            // Splits each band into an upper line from Y1 and a lower line from Y2, resolving each
            // bound against the Y2 range. Units and groups stay aligned, so both lines of a band
            // share the group's style.
            List<MeasuredLineDataUnit> upperDataList = new List<MeasuredLineDataUnit>();
            List<MeasuredLineDataUnit> lowerDataList = new List<MeasuredLineDataUnit>();
            foreach (var measuredData in dataList)
            {
                List<LineData> upperTolerances = new List<LineData>();
                List<LineData> lowerTolerances = new List<LineData>();
                
                foreach (var item in measuredData.DataList)
                {
                    var upperPoints = new List<HtPoint>();
                    var lowerPoints = new List<HtPoint>();
                    foreach (var points in item.RangePoints)
                    {
                        upperPoints.Add(new HtPoint(points.X, GraphLineData.GetValue(points.Y1, minY)));
                        lowerPoints.Add(new HtPoint(points.X, GraphLineData.GetValue(points.Y2, maxY)));
                    }
                    // These lines carry no data name and are marked unselected; for Tolerance and
                    // Warning, GetLegendText needs no data name.
                    upperTolerances.Add(new LineData(item.GroupTrait, upperPoints, string.Empty, false, item.WavelengthFrom, item.WavelengthTo, item.WavelengthPitch));
                    lowerTolerances.Add(new LineData(item.GroupTrait, lowerPoints, string.Empty, false, item.WavelengthFrom, item.WavelengthTo, item.WavelengthPitch));
                }
                upperDataList.Add(new MeasuredLineDataUnit(upperTolerances));
                lowerDataList.Add(new MeasuredLineDataUnit(lowerTolerances));                
            }
            // Only the upper lines may get a legend entry; the lower ones pass legendVisible
            // false, so each band is listed once.
            this.CreateLineData( lineStyleInfo, upperDataList, toleranceLineSeries, dataType, SpectralGraphModel.MAX_PLOT);
            this.CreateLineData( lineStyleInfo, lowerDataList, toleranceLineSeries, dataType, SpectralGraphModel.MAX_PLOT, false);
        }

        /// <summary>
        /// Drops units with no lines, so every unit in the caller's list holds at least one line;
        /// CreateDiffChartData relies on the first unit for its bar case.
        /// </summary>
        private void LineDataUnitListAdd(IList<MeasuredLineDataUnit> lineDataUnitList ,MeasuredLineDataUnit lineDataUnit)
        {
            if (lineDataUnit.DataList.Any())
            {
                lineDataUnitList.Add(lineDataUnit);
            }
        }
        private void LineDataUnitListAdd(IList<MeasuredRangeChartDataUnit> lineDataUnitList, MeasuredRangeChartDataUnit lineDataUnit)
        {
            if (lineDataUnit.DataList.Any())
            {
                lineDataUnitList.Add(lineDataUnit);
            }
        }
        /// <summary>
        /// CanvasItem基本情報のプロパティにセットする。
        /// </summary>
        /// <param name="zOrder">Z方向の重ね順</param>
        /// <param name="positionX_Px">X座標</param>
        /// <param name="positionY_Px">Y座標</param>
        /// <param name="height_Px">縦寸法</param>
        /// <param name="width_Px">横寸法</param>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Plain assignments with no clamping: a height or width below MinHeight_Px or
            // MinWidth_Px is stored as given.
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }
        private void SetPlotItem(SpectralListItem.Type_t plotItem)
        {
            // Both maps come from SpectralGraphPlotItem for the chosen type and are read at every
            // later tree update; the Y titles are replaced with the translated titles for that
            // type.
            this._plotItems = SpectralGraphPlotItem.GetPlotItem(plotItem);
            this._diffPlotItems = SpectralGraphPlotItem.GetDiffPlotItem(plotItem);
            this.AxisTitleY1.Label.Text = TheGlobalization.Default.T(SpectralGraphPlotItem.GetPlotItemTite(plotItem));
            this.AxisTitleY2.Label.Text = TheGlobalization.Default.T(SpectralGraphPlotItem.GetDiffPlotItemTite(plotItem));
        }
        /// <summary>
        /// グリッド線の表示
        /// </summary>
        /// <param name="gridVisible">グリッドが表示かどうか</param>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow the flag directly; each sub-grid also needs its axis's sub-scale
            // flag.
            this.ScaleX.MainScale.GridVisible = gridVisible;
            this.ScaleX.SubScale.GridVisible = gridVisible && this.SubScaleXVisible;
            this.ScaleY1.MainScale.GridVisible = gridVisible;
            this.ScaleY1.SubScale.GridVisible = gridVisible && this.SubScaleY1Visible;
        }

        /// <summary>
        /// グリッド線の色
        /// </summary>
        /// <param name="color">色</param>
        private void SetGridColor(Color color)
        {
            this.ScaleX.MainScale.GridColor = color;
            this.ScaleX.SubScale.GridColor = color;
            this.ScaleY1.MainScale.GridColor = color;
            this.ScaleY1.SubScale.GridColor = color;
        }

        /// <summary>
        /// 補助線（X軸）
        /// </summary>
        /// <param name="subScaleVisible">補助線の表示の有無</param>
        private void SetSubScaleX(bool subScaleVisible)
        {
            this.ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            this.ScaleX.SubScale.GridVisible = subScaleVisible && this.GridVisible;
           
        }

        /// <summary>
        /// 補助線（Y1軸）
        /// </summary>
        /// <param name="subScaleVisible">補助線の表示の有無</param>
        private void SetSubScaleY1(bool subScaleVisible)
        {
            this.ScaleY1.SubScale.TickMarkVisible = subScaleVisible;
            this.ScaleY1.SubScale.GridVisible = subScaleVisible && this.GridVisible;
        }

        /// <summary>
        /// 補助線（Y2軸）
        /// </summary>
        /// <param name="subScaleVisible">補助線の表示の有無</param>
        private void SetSubScaleY2(bool subScaleVisible)
        {
            this.ScaleY2.SubScale.TickMarkVisible = subScaleVisible;
        }

        /// <summary>
        /// Order matters. GroupSetting comes first so GroupList is never null. The axes come before
        /// the background step, whose GridColor setter writes into ScaleX and ScaleY1. The display
        /// step comes last, since its PlotItem and GridVisible setters write into the Y titles and
        /// the scales.
        /// </summary>
        private void InitializePropertyData()
        {
            // An empty map makes GroupList an empty list rather than null from the start.
            this.GroupSetting = new Dictionary<GroupTrait, bool>();
            this.InitializeAxisXData();

            this.InitializeAxisY1Data();

            this.InitializeAxisY2Data();

            this.InitializeTitleData();

            this.InitializeBackGroundPaneData();

            this.InitializeMarkerStyleInfo();

            this.InitializeDisplayData();
        }

        /// <summary>
        /// X軸のプロパティデータの初期化
        /// </summary>
        private void InitializeAxisXData()
        {
            // X starts with both bounds in manual mode at 350 and 750, main ticks every 100 in
            // manual mode, and sub ticks every 5 in automatic mode.
            this.AxisX = new HtAxis();
            this.ScaleX = new HtScale();
            this.AxisTitleX = new HtAxisTitle();

            //X軸設定
            this.AxisX.DecimalPlace = 0;
            this.AxisX.Min.Auto = false;
            this.AxisX.Min.AutoValue = 350.0d;
            this.AxisX.Min.ManualValue = 350.0d;
            this.AxisX.Max.Auto = false;
            this.AxisX.Max.AutoValue = 750.0d;
            this.AxisX.Max.ManualValue = 750.0d;
            this.AxisX.AxisLabel.Visible = true;

            this.ScaleX.MainScale.GridSpacing.Auto = false;
            this.ScaleX.MainScale.GridSpacing.ManualValue = 100.0d;
            this.ScaleX.MainScale.GridSpacing.AutoValue = 100.0d;

            this.ScaleX.SubScale.GridSpacing.Auto = true;
            this.ScaleX.SubScale.GridSpacing.ManualValue = 5.0d;
            this.ScaleX.SubScale.GridSpacing.AutoValue = 5.0d;
            // Set while GridVisible is still false, so the X sub-grid starts hidden;
            // InitializeDisplayData later turns the main grids on.
            this.SubScaleXVisible = false;

            //X軸タイトル
            this.AxisTitleX.Label.Visible = true;
            this.AxisTitleX.Label.Text = global::DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("$CanvasItem:1 $Wavelength");
            this.AxisTitleX.Label.Color = Color.Black;
            this.AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            this.AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y1軸のプロパティデータの初期化
        /// </summary>
        private void InitializeAxisY1Data()
        {
            // Y1 starts in manual mode from 0 to 100 with main ticks every 20; Y2 below starts in
            // automatic mode instead.
            this.AxisY1 = new HtAxis();
            this.ScaleY1 = new HtScale();
            this.AxisTitleY1 = new HtAxisTitle();

            //Y1軸設定
            this.AxisY1.DecimalPlace = 0;
            this.AxisY1.Min.Auto = false;
            this.AxisY1.Min.AutoValue = 0.0d;
            this.AxisY1.Min.ManualValue = 0.0d;
            this.AxisY1.Max.Auto = false;
            this.AxisY1.Max.AutoValue = 100.0d;
            this.AxisY1.Max.ManualValue = 100.0d;

            this.ScaleY1.MainScale.GridSpacing.Auto = false;
            this.ScaleY1.MainScale.GridSpacing.AutoValue = 20.0d;
            this.ScaleY1.MainScale.GridSpacing.ManualValue = 20.0d;

            this.ScaleY1.SubScale.GridSpacing.Auto = true;
            this.ScaleY1.SubScale.GridSpacing.AutoValue = 20.0d;
            this.ScaleY1.SubScale.GridSpacing.ManualValue = 20.0d;
            // Set while GridVisible is still false, so the Y1 sub-grid starts hidden.
            this.SubScaleY1Visible = false;

            //Y軸タイトル
            this.AxisTitleY1.Label.Visible = true;
            this.AxisTitleY1.Label.Color = Color.Black;
            this.AxisTitleY1.Label.Font.Font = GraphDataUtil.Font;
            this.AxisTitleY1.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y2軸のプロパティデータの初期化
        /// </summary>
        private void InitializeAxisY2Data()
        {
            this.AxisY2 = new HtAxis();
            this.ScaleY2 = new HtScale();
            this.AxisTitleY2 = new HtAxisTitle();

            //Y2軸設定
            this.AxisY2.DecimalPlace = 0;
            // Y2 is the only axis whose bounds and main spacing start in automatic mode, at -20 to
            // 20 with ticks every 10; this is the range that CalculateAutoScalingDiff and
            // AdjustToleranceArea work with.
            this.AxisY2.Min.Auto = true;
            this.AxisY2.Min.AutoValue = -20.0d;
            this.AxisY2.Min.ManualValue = -20.0d;
            this.AxisY2.Max.Auto = true;
            this.AxisY2.Max.AutoValue = 20.0d;
            this.AxisY2.Max.ManualValue = 20.0d;

            this.ScaleY2.MainScale.GridSpacing.Auto = true;
            this.ScaleY2.MainScale.GridSpacing.AutoValue = 10.0d;
            this.ScaleY2.MainScale.GridSpacing.ManualValue = 10.0d;

            this.ScaleY2.SubScale.GridSpacing.Auto = true;
            this.ScaleY2.SubScale.GridSpacing.AutoValue = 5.0d;
            this.ScaleY2.SubScale.GridSpacing.ManualValue = 5.0d;
            this.SubScaleY2Visible = false;
            // Set here because SetGridVisible never touches the Y2 scale.
            this.ScaleY2.SubScale.GridVisible = false;

            //Y2の軸タイトル
            this.AxisTitleY2.Label.Visible = true;
            this.AxisTitleY2.Label.Color = Color.Black;
            this.AxisTitleY2.Label.Font.Font = GraphDataUtil.Font;
            this.AxisTitleY2.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// タイトルのプロパティデータの初期化
        /// </summary>
        private void InitializeTitleData()
        {
            this.Title = new HtGraphTitle();

            // The title starts hidden, with translated default text.
            this.Title.Label.Visible = false;
            this.Title.Label.Text = global::DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("$CanvasItem:2 $Graph");
            this.Title.Label.Color = Color.Black;
            this.Title.Label.Font.Font = GraphDataUtil.Font;
            this.Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// グラフの背景やグラフ囲みのプロパティデータの初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            this.BackGround = new HtBackGround();
            this.Pane = new HtPane();
            this.BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            this.Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            this.Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Goes through the GridColor setter, so the scales created earlier receive the color.
            this.GridColor = GraphDataUtil.GridDefaultColor;
        }
        /// <summary>
        /// 表示ダイアログの設定値の初期化
        /// </summary>
        private void InitializeDisplayData()
        {
            // Setting PlotItem fills _plotItems, _diffPlotItems and the Y axis titles; without it
            // the lookup maps would be null at the first tree update.
            this.PlotItem = SpectralListItem.Type_t.Spectral;
            this.AllSampleVisible = false;
            this.SampleVisible = true;
            this.TargetVisible = true;
            this.DifferenceVisible = true;
            this.ToleranceVisible = true;
            this.ColorBarVisible = true;
            // Turns on the X and Y1 main grids; their sub-grids stay off because both sub-scale
            // flags are false.
            this.GridVisible = true;

            this.LegendLabel = new HtLegendLabel();
            this.LegendLabel.Label.Visible = true;
            this.LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            // The legend uses its own font size, separate from the axis and title labels.
            this.LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;
            this.DataLabel = new HtDataLabel();
        }
        /// <summary>
        /// マーカー線スタイルの初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            this.SampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            this.TargetMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            this.UnselectedSampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            this.DiffMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            this.ToleranceMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            this.WarningMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            // Gives each group from GroupTraitCollection.AllGroupTrait a default style in all six
            // collections, skipping 6-angle multi-angle DP traits. i numbers only the groups kept,
            // so the color tables are indexed without gaps. Example: if the second group were
            // skipped, the third would take color index 1.
            int i = 0;
            foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    SpectralGraphModel.SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, DiffMarkerStyleInfo, ToleranceMarkerStyleInfo, WarningMarkerStyleInfo, i, group);
                    i++;
                }
            }
        }
        /// <summary>
        /// グループ一覧が変更された時にグラフが所持するグループ一覧をセットする。
        /// </summary>
        /// <param name="groupSetting">変更された際のグループ一覧</param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps the keys whose flag is true, in the dictionary's enumeration order; a null map
            // throws ArgumentNullException from Where.
            this.GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }
        /// <summary>
        /// 凡例データ作成
        /// </summary>
        private void CreateLegendString(IList<MeasuredLineDataUnit> targetDataList)
        {
            // Overwrites the legend text of the first line series with each target line's group
            // display text, pairing them by position, and stops at 500 lines or when the series
            // run out. The pairing matches only while every target line produced a series, in the
            // same order.
            int processCnt = 0;
            foreach (var measuredData in targetDataList)
            {
                foreach (var item in measuredData.DataList)
                {
                    if (processCnt >= SpectralGraphModel.MAX_PLOT || processCnt >= this._lineSeries.Count)
                    {
                        return;
                    }
                    // The label belongs to the existing series and is changed in place.
                    HtSeriesLegendLabel htSeriesLegendLabel = this._lineSeries[processCnt].SeriesLegendLabel;
                    htSeriesLegendLabel.Text = !item.GroupTrait.IsNoTrait ? GroupTraitSettingModel.GetGroupDispString(item.GroupTrait) ?? String.Empty : string.Empty;
                    processCnt++;
                }
            }
        }

        /// <summary>
        /// タイトルの成形
        /// </summary>
        /// <param name="data">測定データ</param>
        private void TitleLabelText(MeasuredData data)
        {
            // Leaves the titles unchanged for null data or data without spectra. Otherwise
            // GetTransmittance() chooses between two pairs of Y1 and Y2 title keys, and the Y1
            // font is set to 15 points in the true branch and to 12 otherwise.
            if (data == null || !data.HasSpectrumData())
            {
                return;
            }
            if (data.Spectrums.GetTransmittance())
            {
                this.AxisTitleY1.Label.Font.SizeInPoints = 15;
                this.AxisTitleY1.Label.Text = TheGlobalization.Default.T("$CanvasItem:112178 $Reflectance");
                this.AxisTitleY2.Label.Text = TheGlobalization.Default.T("$CanvasItem:112579 $DeltaReflectance");
            }
            else
            {
                this.AxisTitleY1.Label.Font.SizeInPoints = 12;
                this.AxisTitleY1.Label.Text = TheGlobalization.Default.T("$CanvasItem:111656 $Transmittance");
                this.AxisTitleY2.Label.Text = TheGlobalization.Default.T("$CanvasItem:112057 $DeltaTransmittance");
            }
        }
        #endregion

        #region 内部データ型

        /// <summary>
        /// 線のデータ
        /// </summary>
        public class LineData
        {
            /// <summary>
            /// A line keeps its wavelength grid alongside its points, so bars can use the pitch as
            /// their width and tolerance lines can carry the same grid forward.
            /// </summary>
            private GroupTrait _groupTrait;
            private readonly IList<HtPoint> _points;
            private readonly string _dataName;
            private bool _isSelected;
            private int _wavelengthFrom;
            private int _wavelengthTo;
            private int _wavelengthPitch;

            /// <summary>
            /// GroupTrait
            /// </summary>
            public GroupTrait GroupTrait
            {
                get
                {
                    return this._groupTrait;
                }
                set
                {
                    this._groupTrait = value;
                }
            }

            /// <summary>
            /// 点列
            /// </summary>
            public IList<HtPoint> Points
            {
                get
                {
                    return this._points;
                }
            }

            /// <summary>
            /// データ名
            /// </summary>
            public string DataName
            {
                get
                {
                    return this._dataName;
                }
            }

            /// <summary>
            /// 選択されているかどうか
            /// </summary>
            public bool IsSelected
            {
                get
                {
                    return this._isSelected;
                }
                set
                {
                    this._isSelected = value;
                }
            }

            /// <summary>
            /// 開始波長
            /// </summary>
            public int WavelengthFrom
            {
                get
                {
                    return this._wavelengthFrom;
                }
                set
                {
                    this._wavelengthFrom = value;
                }
            }

            /// <summary>
            /// 終了波長
            /// </summary>
            public int WavelengthTo
            {
                get
                {
                    return this._wavelengthTo;
                }
                set
                {
                    this._wavelengthTo = value;
                }
            }

            /// <summary>
            /// 波長間隔
            /// </summary>
            public int WavelengthPitch
            {
                get
                {
                    return this._wavelengthPitch;
                }
                set
                {
                    this._wavelengthPitch = value;
                }
            }

            /// <summary>
            /// Keeps the reference to the points list it is given; later changes to that list show
            /// through Points.
            /// </summary>
            public LineData(GroupTrait groupTrait, IList<HtPoint> points, string dataName, bool isSelected, int wavelengthFrom, int wavelengthTo, int wavelengthPitch)
            {
                this.GroupTrait = groupTrait;
                this._points = points;
                this._dataName = dataName;
                this.IsSelected = isSelected;
                this.WavelengthFrom = wavelengthFrom;
                this.WavelengthTo = wavelengthTo;
                this.WavelengthPitch = wavelengthPitch;
            }
        }

        /// <summary>
        /// 測定データ単位の線のデータ
        /// </summary>
        public class MeasuredLineDataUnit
        {
            /// <summary>
            /// Groups the lines produced from one node or target; unit boundaries matter for the
            /// legend limit in CreateLineData and for the bar case in CreateDiffChartData.
            /// </summary>
            private readonly IList<LineData> _dataList;

            /// <summary>
            /// 線のデータ一覧
            /// </summary>
            public IList<LineData> DataList
            {
                get
                {
                    return this._dataList;
                }
            }

            public MeasuredLineDataUnit(IList<LineData> dataList)
            {
                this._dataList = dataList;
            }
        }

        /// <summary>
        /// 範囲のデータ
        /// </summary>
        public class RangeChartData
        {
            /// <summary>
            /// Each range point holds two bounds per wavelength; CreateToleranceLine builds the
            /// upper line from Y1 and the lower line from Y2.
            /// </summary>
            private GroupTrait _groupTrait;
            private readonly IList<HtRangePoint> _rangePoints;
            private int _wavelengthFrom;
            private int _wavelengthTo;
            private int _wavelengthPitch;

            /// <summary>
            /// GroupTrait
            /// </summary>
            public GroupTrait GroupTrait
            {
                get
                {
                    return this._groupTrait;
                }
                set
                {
                    this._groupTrait = value;
                }
            }

            /// <summary>
            /// 範囲点列
            /// </summary>
            public IList<HtRangePoint> RangePoints
            {
                get
                {
                    return this._rangePoints;
                }
            }

            /// <summary>
            /// 開始波長
            /// </summary>
            public int WavelengthFrom
            {
                get
                {
                    return this._wavelengthFrom;
                }
                set
                {
                    this._wavelengthFrom = value;
                }
            }

            /// <summary>
            /// 終了波長
            /// </summary>
            public int WavelengthTo
            {
                get
                {
                    return this._wavelengthTo;
                }
                set
                {
                    this._wavelengthTo = value;
                }
            }

            /// <summary>
            /// 波長間隔
            /// </summary>
            public int WavelengthPitch
            {
                get
                {
                    return this._wavelengthPitch;
                }
                set
                {
                    this._wavelengthPitch = value;
                }
            }

            public RangeChartData(GroupTrait groupTrait, IList<HtRangePoint> rangePoints, int wavelengthFrom, int wavelengthTo, int wavelengthPitch)
            {
                this.GroupTrait = groupTrait;
                this._rangePoints = rangePoints;
                this.WavelengthFrom = wavelengthFrom;
                this.WavelengthTo = wavelengthTo;
                this.WavelengthPitch = wavelengthPitch;
            }
        }

        /// <summary>
        /// 測定データ単位の範囲のデータ
        /// </summary>
        public class MeasuredRangeChartDataUnit
        {
            /// <summary>
            /// Groups the bands of one target, in the same way MeasuredLineDataUnit groups lines.
            /// </summary>
            private readonly IList<RangeChartData> _dataList;

            /// <summary>
            /// 範囲のデータ一覧
            /// </summary>
            public IList<RangeChartData> DataList
            {
                get
                {
                    return this._dataList;
                }
            }

            public MeasuredRangeChartDataUnit(IList<RangeChartData> dataList)
            {
                this._dataList = dataList;
            }
        }

        #endregion
    }
    #endregion
}
