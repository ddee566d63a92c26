/*
 * Holds the whole state of one two-axis scatter graph placed on a canvas: its position and size,
 * axis, scale, title, background, legend and marker-style settings, plus the point series and
 * legend entries that subscribers of CallUpdateGraph redraw from. The constructor builds defaults
 * through InitializePropertyData. FromDTO rebuilds a model from a version-1 DTO, and ToDTO writes
 * the current state back out. Data arrives through UpdateDataX/UpdateDataY, UpdateData or
 * UpdateEvaluations. Each extracts point units, rebuilds PointSeries with one of the two
 * CreateGraphData overloads (the DataTree path then adds legend entries), auto-scales both axes
 * and raises CallUpdateGraph. The grid and sub-scale setters write into ScaleX/ScaleY, so those
 * scales must exist before the setters run, and assigning GroupSetting recomputes the GroupList
 * used for extraction.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// <ja>ita²プロット</ja>
    /// <en>ita ｨｯﾄﾌﾟﾗｯﾄ</en>
    /// <zh_cn>ita²图</zh_cn>
    /// </summary>
    public class ItaGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemListItemSettingsXY, ICanvasItemGroupSettings, IListItemUserCanvasItem
    {
        /// <summary>
        /// Passed as the cap to CalculateNumOfPoints in both CreateGraphData overloads, and used
        /// directly as the point count for the target series in the four-argument overload.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        // 軸ラベルの標準フォントサイズ(グラフ追加時の初期値用。ポイント指定)
        // (実用上の最大値。CMSA Analysis の JAVA 版は 13 だった。単位もポイントに違いない。8 pt でも小さすぎる場合もある。他に最大はあるか、無制限か)
        private static readonly int _cmsaAxisLabelFontSize = 13;

        // 軸ラベルの標準文字色(グラフ追加時の初期値用)
        // (従来の需要家サイトのカスタムおよびもとの装置TCS MATEのデフォルト。より黒い色とするべきか?)
        private static readonly Color _cmsaAxisLabelColor = Color.FromArgb(30, 30, 30);

        // 標準背景色(グラフ追加時の初期値用)
        private static readonly Color _cmsaBackGroundColor = Color.White; // ワープロに配置したグラフの外枠背景部分の色
        private static readonly Color _cmsaPanelBackColor = Color.WhiteSmoke;  // グラフによる値のプロット部分の色
		private static readonly Color _cmsaPanelBorderColor = Color.Black;

		/// <summary>
		/// Copied into the readonly _minHeight_Px/_minWidth_Px fields, which MinHeight_Px and
		/// MinWidth_Px expose without a setter; nothing in this class clamps Height_Px or Width_Px
		/// against them.
		/// </summary>
		private static readonly int MinHeight = 254;
		private static readonly int MinWidth = 196;

		/// <summary>
		/// Builds a new instance on every get, so the X and Y list items created in
		/// InitializePropertyData each receive their own D65 / 2-degree condition with no user
		/// illuminant, rather than one shared object.
		/// </summary>
		public static DradeVio.Welrevel.Libs.Core.ObservationConditionItem DefaultObservationConditionItem
		{
			get
			{
                ObservationConditionItem item = new ObservationConditionItem
                {
                    Illuminant = IlluminantEnum.D65,
                    Observer = ObserverEnum.Deg2,
                    UserIlluminant = null
                };
                return item;
            }
        }

        #region fields

        // ICanvasItemModel
        private readonly DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode _itemType = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode.Ita;
        private readonly DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType _objectType = DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType.Graph;
		/// <summary>
		/// Position and size are plain storage written through the properties or
		/// SetCanvasItemInfoProperties; no range checks are applied.
		/// </summary>
		private int _zOrder;
		private double _positionX_Px;
		private double _positionY_Px;
		private readonly double _minHeight_Px = MinHeight;
		private readonly double _minWidth_Px = MinWidth;
		private double _height_Px;
		private double _width_Px;

        // ICanvasItemPerMonitorDpiAware
        public event EventHandler CallUpdateGraph;
        /// <summary>
        /// Backing fields for the DPI-aware display flags; the matching property setters also push
        /// these values into ScaleX/ScaleY, so the fields and the scale objects are meant to stay
        /// in step.
        /// </summary>
        private bool _gridVisible;
        private bool _subScaleXVisible;
        private bool _subScaleYVisible;
        private Color _gridColor;

        // ICanvasItemGroupSettings
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        /// <summary>
        /// Holds only NoTrait and is what UpdateEvaluations passes to extraction, while the
        /// DataTree path uses the instance GroupList instead.
        /// </summary>
        public static readonly IList<GroupTrait> GroupTraits = new List<GroupTrait> { GroupTrait.NoTrait };

        /// <summary>
        /// Both lists are readonly and are cleared and refilled in place, so a caller holding the
        /// PointSeries or LegendDataList reference sees each new result without re-reading the
        /// property.
        /// </summary>
        private readonly List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtPointSeries> _pointSeries;
        private readonly List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLegendData> _legendDataList;
        /// <summary>
        /// Derived from _groupSetting by SetGroupTraitList; it holds only the keys whose value is
        /// true.
        /// </summary>
        private IList<GroupTrait> _groupList;
        private HtAxis _axisX;
        private HtAxisTitle _axisTitleX;
        private HtScale _scaleX;
        private HtAxis _axisY;
        private HtAxisTitle _axisTitleY;
        private HtScale _scaleY;
        private HtAutoOrManual<double> _maxWidthData;
        private HtAutoOrManual<GraphCenterData> _centerPointData;
        private DradeVio.Welrevel.Libs.Gui.CanvasElements.HtGraphTitle _title;
        private HtBackGround _backGround;
        private HtPane _pane;
        private HtLegendLabel _legendLabel;
        private DradeVio.Welrevel.Libs.Gui.CanvasElements.HtDataLabel _dataLabel;
        private bool _allSampleVisible;
        private IListItem _listItemX;
        private IListItem _listItemY;

        /// <summary>
        /// Target, Sample and Unselected styles come from defaults or the DTO and drive the
        /// four-argument CreateGraphData; the Checked, CheckedAverage and Selected collections are
        /// replaced with fresh ones on every CreateGraphData call.
        /// </summary>
        private MarkerSeriesStyleInfoCollection _sampleMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _targetMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _unselectedSampleMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _checkedMeasDataMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _checkedAverageMeasDataMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _selectedMeasDataMarkerStyleInfo;
        private bool _isChangeColorSpaceTemplate;
        #endregion

        #region constructor

        /// <summary>
        /// 空のインスタンスを作成する
        /// </summary>
        public ItaGraphModel()
        {
            // An empty handler is subscribed up front so every CallUpdateGraph(this, ...) call
            // below can invoke the event without a null check.
            CallUpdateGraph += (sender, e) => { };

            // The lists must exist before InitializePropertyData and before any update path clears
            // them.
            _pointSeries = new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtPointSeries>();
            _legendDataList = new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLegendData>();
            // Runs before the three collections below are created; those start empty and are
            // replaced in CreateGraphData, but creating them here keeps them non-null for ToDTO or
            // any read made before the first update.
            InitializePropertyData();
            _checkedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            _checkedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            _selectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
        }

		#endregion

		public DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasItemCode ItemType
        {
            get { return _itemType; }
        }

        public DradeVio.Welrevel.Libs.Gui.CanvasElements.CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        #region ICanvasItemModel implementation (ZOrder)

        public int ZOrder
		{
			get { return _zOrder; }
			set { _zOrder = value; }
		}
        #endregion

        #region ICanvasItemModel implementation (PositionX_Px)
        public double PositionX_Px
		{
			get { return _positionX_Px; }
			set { _positionX_Px = value; }
		}
        #endregion

        #region ICanvasItemModel implementation (PositionY_Px)
        public double PositionY_Px
		{
			get { return _positionY_Px; }
			set { _positionY_Px = value; }
		}
        #endregion

        #region ICanvasItemModel implementation (MinHeigh_Px)
        /// <summary>
        /// Fixed at MinHeight (254); there is no setter.
        /// </summary>
        public double MinHeight_Px
		{
			get { return _minHeight_Px; }
		}
        #endregion

        #region ICanvasItemModel implementation (MinWidth_Px)
        public double MinWidth_Px
		{
			get { return _minWidth_Px; }
		}
        #endregion

        #region ICanvasItemModel implementation (Height_Px)
        public double Height_Px
		{
			get { return _height_Px; }
			set { _height_Px = value; }
		}
        #endregion

        #region ICanvasItemModel implementation (Width_Px)
        public double Width_Px
		{
			get { return _width_Px; }
			set { _width_Px = value; }
		}
        #endregion

        #region ICanvasItemPerMonitorDpiAware implementation (GridVisible)
        /// <summary>
        /// Storing the flag first matters: SetSubScaleX/Y read GridVisible, and SetGridVisible
        /// reads the SubScale flags, so each sub-grid ends up visible only when both the grid and
        /// that axis's sub-scale are on.
        /// </summary>
        public bool GridVisible
        {
            get
            {
                return _gridVisible;
            }
            set
            {
                _gridVisible = value;
                SetGridVisible(value);
            }
        }
        #endregion

        #region ICanvasItemPerMonitorDpiAware implementation (GridColor)
        /// <summary>
        /// One colour is applied to the main and sub grids of both axes; there is no per-axis grid
        /// colour.
        /// </summary>
        public Color GridColor
        {
            get
            {
                return _gridColor;
            }
            set
            {
                _gridColor = value;
                SetGridColor(value);
            }
        }
        #endregion

        #region ICanvasItemPerMonitorDpiAware implementation (SubScaleXVisible)
        /// <summary>
        /// Example: with GridVisible false, setting this to true turns the X sub tick marks on but
        /// leaves the X sub-grid off; a later GridVisible = true then turns that sub-grid on
        /// through SetGridVisible.
        /// </summary>
        public bool SubScaleXVisible
        {
            get
            {
                return _subScaleXVisible;
            }
            set
            {
                _subScaleXVisible = value;
                SetSubScaleX(value);
            }
        }
        #endregion

        #region ICanvasItemPerMonitorDpiAware implementation (SubScaleYVisible)
        /// <summary>
        /// Same rule as SubScaleXVisible, applied to ScaleY.
        /// </summary>
        public bool SubScaleYVisible
        {
            get
            {
                return _subScaleYVisible;
            }
            set
            {
                _subScaleYVisible = value;
                SetSubScaleY(value);
            }
        }
        #endregion

        #region ICanvasItemGroupSettings implementation (GroupDataType)
        /// <summary>
        /// The setter rebuilds GroupList right away, so a null value fails inside the LINQ Where
        /// call in SetGroupTraitList rather than later.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get
            {
                return _groupSetting;
            }
            set
            {
                _groupSetting = value;

                // group list
                SetGroupTraitList(_groupSetting);
            }
        }
        #endregion

        #region ICanvasItemListItemSettingsXY implementation (ListItems)
        /// <summary>
        /// A new two-element list is built on every get, X first and then Y; either element may be
        /// null if that list item was never set.
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                return new List<IListItem> {
                    ListItemX,
                    ListItemY,
                };
            }
        }
        #endregion

        #region graph property

        /// <summary>
        /// グラフ描画に必要な座標点データ
        /// </summary>
        public List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtPointSeries> PointSeries
        {
            // Returns the live list, not a copy; CreateGraphData clears and refills it.
            get
            {
                return this._pointSeries;
            }
        }

        /// <summary>
        /// グラフ描画に必要な凡例データ
        /// </summary>
        public List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLegendData> LegendDataList
        {
            get
            {
                return this._legendDataList;
            }
        }

        /// <summary>
        /// 計測データ測定角度
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            // Written only by SetGroupTraitList, through the GroupSetting setter.
            get { return _groupList; }
            private set { _groupList = value; }
        }

        /// <summary>
        /// グラフの横軸設定
        /// </summary>
        public HtAxis AxisX
        {
            // The axis, scale and title objects are created once in the Initialize methods;
            // FromDTO copies saved values into these existing instances with CopyFrom instead of
            // replacing them.
            get { return _axisX; }
            private set { _axisX = value; }
        }

        /// <summary>
        /// グラフの横軸の表題
        /// </summary>
        public HtAxisTitle AxisTitleX
        {
            get { return _axisTitleX; }
            private set { _axisTitleX = value; }
        }

        /// <summary>
        /// グラフの横軸の目盛り設定
        /// </summary>
        public HtScale ScaleX
        {
            get { return _scaleX; }
            private set { _scaleX = value; }
        }

        /// <summary>
        /// グラフの縦軸設定
        /// </summary>
        public HtAxis AxisY
        {
            get { return _axisY; }
            private set { _axisY = value; }
        }

        /// <summary>
        /// グラフの縦軸の表題
        /// </summary>
        public HtAxisTitle AxisTitleY
        {
            get { return _axisTitleY; }
            private set { _axisTitleY = value; }
        }

        /// <summary>
        /// グラフの縦軸の目盛り設定
        /// </summary>
        public HtScale ScaleY
        {
            get { return _scaleY; }
            private set { _scaleY = value; }
        }

        /// <summary>
        /// 等色相白モデル図の半径部分の最大値(HueArc図のみ)
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData
        {
            get { return _maxWidthData; }
            private set { _maxWidthData = value; }
        }

        /// <summary>
        /// 等色相白モデル図の中心点を表示させるか(HueArc図のみ)
        /// </summary>
        public HtAutoOrManual<GraphCenterData> CenterPointData
        {
            get { return _centerPointData; }
            private set { _centerPointData = value; }
        }

        /// <summary>
        /// グラフのタイトル
        /// </summary>
        public DradeVio.Welrevel.Libs.Gui.CanvasElements.HtGraphTitle Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        /// <summary>
        /// グラフの背景色
        /// </summary>
        public HtBackGround BackGround
        {
            get { return _backGround; }
            private set { _backGround = value; }
        }

        /// <summary>
        /// 軸で囲まれたグラフ部分の背景色,表示の有無
        /// </summary>
        public HtPane Pane
        {
            get { return _pane; }
            private set { _pane = value; }
        }

        /// <summary>
        /// 凡例表示欄
        /// </summary>
        public HtLegendLabel LegendLabel
        {
            get { return _legendLabel; }
            private set { _legendLabel = value; }
        }

        /// <summary>
        /// データの数値
        /// </summary>
        public DradeVio.Welrevel.Libs.Gui.CanvasElements.HtDataLabel DataLabel
        {
            get { return _dataLabel; }
            private set { _dataLabel = value; }
        }

        /// <summary>
        /// Passed to GraphPointData.ExtractNodeData on the DataTree update path;
        /// InitializeDisplayData sets it to true.
        /// </summary>
        public bool AllSampleVisible
        {
            get { return _allSampleVisible; }
            set { _allSampleVisible = value; }
        }

        /// <summary>
        /// X軸に表示したいListItem情報
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.QC.IListItem ListItemX
        {
            // Changed by UpdateDataX, UpdateListItem and FromDTO; UpdateDataX compares the
            // incoming item with this value to skip redundant rebuilds.
            get { return _listItemX; }
            private set { _listItemX = value; }
        }

        /// <summary>
        /// Y軸に表示したいListItem情報
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.QC.IListItem ListItemY
        {
            get { return _listItemY; }
            private set { _listItemY = value; }
        }

        /// <summary>
        /// Sample, Target and Unselected styles are keyed per group trait and consumed by the
        /// four-argument CreateGraphData.
        /// </summary>
        public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo
        {
            get { return this._sampleMarkerStyleInfo; }
            private set { this._sampleMarkerStyleInfo = value; }
        }

        public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo
        {
            get { return this._targetMarkerStyleInfo; }
            private set { this._targetMarkerStyleInfo = value; }
        }

        public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
        {
            get { return this._unselectedSampleMarkerStyleInfo; }
            private set { this._unselectedSampleMarkerStyleInfo = value; }
        }

        /// <summary>
        /// Replaced with a new collection holding one GroupTrait.Sci item on each CreateGraphData
        /// call; CreateLegendData reads the first item of this collection and of the two below.
        /// </summary>
        public MarkerSeriesStyleInfoCollection CheckedMeasDataMarkerStyleInfo
        {
            get { return this._checkedMeasDataMarkerStyleInfo; }
            private set { this._checkedMeasDataMarkerStyleInfo = value; }
        }

        public MarkerSeriesStyleInfoCollection CheckedAverageMeasDataMarkerStyleInfo
        {
            get { return this._checkedAverageMeasDataMarkerStyleInfo; }
            private set { this._checkedAverageMeasDataMarkerStyleInfo = value; }
        }

        public MarkerSeriesStyleInfoCollection SelectedMeasDataMarkerStyleInfo
        {
            get { return this._selectedMeasDataMarkerStyleInfo; }
            private set { this._selectedMeasDataMarkerStyleInfo = value; }
        }

		/// <summary>
		/// Set to false during initialization; the comment in InitializeBackGroundPaneData ties it
		/// to redraw behaviour after a colour change.
		/// </summary>
		public bool IsChangeColorSpaceTemplate
		{
			get { return this._isChangeColorSpaceTemplate; }
			set { this._isChangeColorSpaceTemplate = value; }
		}

        #endregion
        /// <summary>
        /// A null DTO raises InvalidReadDataApplicationException, version 1 is read by FromDTO_V1,
        /// and any other version raises NotSupportedException.
        /// </summary>
        public static ItaGraphModel FromDTO(IItaGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            if (dto == null) throw new InvalidReadDataApplicationException("no valid data is set at ItaGraphModel.FromDTO,", "");
            if (dto.Version == 1) { return FromDTO_V1(dto, userDef); }
            throw new NotSupportedException();
        }

        /// <summary>
        /// The version number alone is not enough: the object must also be an ItaGraphModelDTO_V1
        /// instance, or the same read exception is thrown.
        /// </summary>
        private static ItaGraphModel FromDTO_V1(IItaGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            var dtoHt = dto as ItaGraphModelDTO_V1;
            if (dtoHt == null) throw new InvalidReadDataApplicationException("no valid data is set at HueArcGraphModel.FromDTO_V1,", "");
            // Starting from a fully defaulted instance means every sub-object already exists, so
            // the CopyFrom calls below have a target, and anything the DTO does not cover keeps
            // its default.
            var canvasItem = new ItaGraphModel();
            // Position, size and z-order go through the public setters, which store them
            // unchanged.
            canvasItem.SetCanvasItemInfoProperties(dtoHt.ZOrder, dtoHt.PositionX_Px, dtoHt.PositionY_Px, dtoHt.Height_Px, dtoHt.Width_Px);
            canvasItem.Title.CopyFrom(HtGraphTitle.FromDTO(dtoHt.Title));
            canvasItem.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoHt.AxisTitleX));
            canvasItem.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoHt.AxisTitleY));
            canvasItem.AxisX.CopyFrom(HtAxis.FromDTO(dtoHt.AxisX));
            canvasItem.AxisY.CopyFrom(HtAxis.FromDTO(dtoHt.AxisY));
            canvasItem.ScaleX.CopyFrom(HtScale.FromDTO(dtoHt.ScaleX));
            canvasItem.ScaleY.CopyFrom(HtScale.FromDTO(dtoHt.ScaleY));
            canvasItem.BackGround.CopyFrom(HtBackGround.FromDTO(dtoHt.BackGround));
            canvasItem.Pane.CopyFrom(HtPane.FromDTO(dtoHt.Pane));
            canvasItem.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoHt.LegendLabel));
            // Stored as-is; it only takes effect on the next UpdateData call.
            canvasItem.AllSampleVisible = dtoHt.AllSampleVisible;

            // group list
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Keys and values are stored as two parallel lists paired by index; a value list
            // shorter than the key list raises an out-of-range error, and two keys equal under
            // GroupTrait's equality make Dictionary.Add throw.
            for (int i = 0; i < dtoHt.GroupSettingItemsKey.Count; i++)
            {
                var groupDTO = GroupTrait.FromDTO(dtoHt.GroupSettingItemsKey[i]);
                groupSetting.Add(groupDTO, dtoHt.GroupSettingItemsValue[i]);
            }
            // Assigning through the property, rather than the field, also rebuilds GroupList from
            // the entries marked true.
            canvasItem.GroupSetting = groupSetting;

            // list item
            canvasItem.ListItemX = IListItemModelerFromDTO.FromDTO(dtoHt.ListItemX, userDef);
            canvasItem.ListItemY = IListItemModelerFromDTO.FromDTO(dtoHt.ListItemY, userDef);

            // マーカー整理
            canvasItem.SampleMarkerStyleInfo.CopyFrom(MarkerSeriesStyleInfoCollection.FromDTO(
                MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoHt.SampleMarkerStyleInfoKey, dtoHt.SampleMarkerStyleInfoValue)));
            // Each style collection is saved as separate key and value lists that
            // CreateMarkerStyleInfoDTO pairs back up before FromDTO converts them.
            canvasItem.TargetMarkerStyleInfo.CopyFrom(MarkerSeriesStyleInfoCollection.FromDTO(
                MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoHt.TargetMarkerStyleInfoKey, dtoHt.TargetMarkerStyleInfoValue)));
            canvasItem.UnselectedSampleMarkerStyleInfo.CopyFrom(MarkerSeriesStyleInfoCollection.FromDTO(
                MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoHt.UnselectedSampleMarkerStyleInfoKey, dtoHt.UnselectedSampleMarkerStyleInfoValue)));

            // ターゲットマーカー生成(いくつマーカーが足りないか計算する。)
            int defaultMarkerCount = 0;
            // Fills in defaults for each group that is not NoTrait, is not a six-angle DP group,
            // and has no target style with the same property. The check looks only at
            // TargetMarkerStyleInfo, but all three collections receive a new entry.
            // defaultMarkerCount counts only the groups filled here, so the first missing group
            // takes colour index 0 whatever its position in AllGroupTrait.
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
				if(group.IsNoTrait==true || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property)==false)
				{
					if (group.IsNoTrait == false && !canvasItem.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
					{
						SetDefaultSeriesStyleInfo(canvasItem.TargetMarkerStyleInfo, canvasItem.SampleMarkerStyleInfo, canvasItem.UnselectedSampleMarkerStyleInfo, defaultMarkerCount, group);
						defaultMarkerCount++;
					}
				}
            }

            // These setters run after the scales were copied from the DTO, so they overwrite the
            // scales' grid flags and colours. GridVisible goes first, and each SubScale setter
            // then recomputes its sub-grid as sub-scale && GridVisible.
            canvasItem.GridVisible = dtoHt.GridVisible;
            canvasItem.GridColor = dtoHt.GridColor;
            canvasItem.SubScaleXVisible = dtoHt.SubScaleXVisible;
            canvasItem.SubScaleYVisible = dtoHt.SubScaleYVisible;

            // Stored titles are passed through the globalization lookup again so that the
            // displayed text follows the current language.
            canvasItem.Title.Label.Text = TheGlobalization.Default.T(canvasItem.Title.Label.Text);
            canvasItem.AxisTitleX.Label.Text = TheGlobalization.Default.T(canvasItem.AxisTitleX.Label.Text);
            canvasItem.AxisTitleY.Label.Text = TheGlobalization.Default.T(canvasItem.AxisTitleY.Label.Text);
            return canvasItem;
        }

        /// <summary>
        /// グループのデフォルトのマーカーを設定する
        /// </summary>
        /// <param name="targetMarkerStyleInfo">出力先のターゲットマーカーコレクション</param>
        /// <param name="sampleMarkerStyleInfo">出力先のサンプルマーカーコレクション</param>
        /// <param name="unselectedSampleMarkerStyleInfo">出力先の非選択サンプルマーカーコレクション</param>
        /// <param name="groupIndex">カウントいくつ目のグループか</param>
        /// <param name="group">グループ</param>
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            string markerText = string.Empty;
            // groupIndex indexes straight into the default colour tables, so an index past their
            // end fails here; callers pass a count that rises by one per added group.
            var targetColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            var sampleColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            // For one group, adds a cross target marker, a circle sample marker in the group's
            // colours, and a circle unselected marker in the shared UnselectedSampleColor, all
            // with transparent second colour, size entry 2 and empty text.
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(
									group,
									new MarkerSeriesStyleInfo(
											HtMarkerStyle.Cross,
											MarkerSize.MarkerSizeConvertList[2].MarkerSize,
											targetColor,
											Color.Transparent,
											true,
											markerText)));
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(
									group,
									new MarkerSeriesStyleInfo(
											HtMarkerStyle.Circle,
											MarkerSize.MarkerSizeConvertList[2].MarkerSize,
											sampleColor,
											Color.Transparent,
											true,
											markerText)));

            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(
									group,
									new MarkerSeriesStyleInfo(
											HtMarkerStyle.Circle,
											MarkerSize.MarkerSizeConvertList[2].MarkerSize,
											GraphDataUtil.UnselectedSampleColor,
											Color.Transparent,
											true,
											string.Empty)));
        }

        /// <summary>
        /// Wraps the current item in a one-element collection; the element is null if ListItemX was
        /// never set.
        /// </summary>
        public ListItemCollection GetListItemX()
        {
            return new ListItemCollection(new IListItem[] { ListItemX });
        }

        public ListItemCollection GetListItemY()
        {
            return new ListItemCollection(new IListItem[] { ListItemY });
        }

        /// <summary>
        /// Returns without any change when the collection is empty, when its first item is null, or
        /// when that item equals the current ListItemX. In the last case the axis title is not
        /// refreshed and no CallUpdateGraph event is raised.
        /// </summary>
        public void UpdateDataX(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if ((listItemCollection.Items.Count <= 0) || (listItemCollection.Items[0] == null))
            {
                return;
            }
            IListItem listItemX = null;
            string title = string.Empty;

            if (listItemCollection.Items.Count > 0)
            {
                listItemX = listItemCollection.Items[0];
                // The title is the item's selected-display string; it becomes the X axis title
                // only if the selection actually changed.
                title = listItemX.DispString_Selected();

                // 前回と選択変わらずなら更新不要
                if ((ListItemX != null) && ListItemX.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            ListItemX = listItemX;
            AxisTitleX.Label.Text = title;
            // The rebuild uses both current list items, so changing X also re-extracts the Y
            // values.
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 測定が行われた時に
        /// </summary>
        /// <param name="listItemCollection"></param>
        public void UpdateDataY(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            // Same early exits as UpdateDataX: an empty collection, a null first item, or an
            // unchanged ListItemY leaves the graph untouched.
            if ((listItemCollection.Items.Count <= 0) || (listItemCollection.Items[0] == null))
            {
                return;
            }
            IListItem listItemY = null;
            string title = string.Empty;

            if (listItemCollection.Items.Count > 0)
            {
                listItemY = listItemCollection.Items[0];
                title = listItemY.DispString_Selected();

                // 前回と選択変わらずなら更新不要
                if ((ListItemY != null) && ListItemY.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            // Stored before the rebuild, because UpdateData reads ListItemY to extract the points.
            ListItemY = listItemY;
            AxisTitleY.Label.Text = title;
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// The cast requires that the passed dictionary also implement IDictionary, which
        /// Dictionary and ReadOnlyDictionary do. ReadOnlyDictionary only wraps it, so later edits
        /// by the caller show through GroupSetting, but GroupList is computed once at this point.
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        /// The main rebuild path: extract points from the tree, rebuild the series, add legend
        /// entries, auto-scale, then notify.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            ColorListItem colorListItemX = ListItemX as ColorListItem;
            // The flag is true only when X is a ColorListItem whose condition's illuminant is
            // NONE; a null or non-colour item gives null through ?., and null == NONE is false.
            bool isScaleX = colorListItemX?.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE;

            ColorListItem colorListItemY = ListItemY as ColorListItem;
            bool isScaleY = colorListItemY?.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE;

            // N225 の計測データで NX2 プロジェクトを読んだときにエラー落ちするための対策
            if ((isScaleX || isScaleY) && !sessionInfo.IsFeatureAvailable(10322))
            {
                // 規格指標軸の場合は描画しない
                this.PointSeries.Clear();
                // Emptying both lists and still raising the event lets subscribers redraw an empty
                // plot instead of keeping stale points.
                this.LegendDataList.Clear();
                CallUpdateGraph(this, new System.EventArgs());
                return;
            }

            // DensityPara等の場合、GroupTraitsを渡す。データリストGroup分のデータリストの配列のリストを作成する
            IList<GraphPointData.MeasuredPointDataUnit> checkedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> selectedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> averagePointData;
            // Extraction uses GroupList, so only groups marked true in GroupSetting yield points;
            // each axis is also flagged separately for whether its item is a difference
            // evaluation.
            GraphPointData.ExtractNodeData(dataTree, GroupList, ListItemX, ListItemY, AllSampleVisible, out checkedPointData, out selectedPointData, out averagePointData, GraphDataUtil.IsDiffEvaluation(ListItemX), GraphDataUtil.IsDiffEvaluation(ListItemY));
            // The bool argument selects the four-argument overload, and the lists are passed by
            // position: checked points become the target series, selected points the sample
            // series, and average points the unselected series.
            CreateGraphData(checkedPointData, selectedPointData, averagePointData, GraphDataUtil.IsAllTargetFolder(dataTree));

            // CreateGraphData を行った後、LegendDataListAdd を行っておくこと。
            CreateLegendData();

            // AutoScaling は CreateLegendData より後に行うこと
            AutoScaling();

            // Raised only after scaling, so subscribers read final axis ranges.
            CallUpdateGraph(this, new System.EventArgs());
        }

        /// <summary>
        /// Sets both items without rebuilding or raising CallUpdateGraph; the next
        /// UpdateEvaluations call uses them.
        /// </summary>
        public void UpdateListItem(IListItem listItemX, IListItem listItemY)
        {
            ListItemX = listItemX;
            ListItemY = listItemY;

            // UpdateDataX, UpdateDataY ではなく RawDataManager.UpdateEvaluationList内で UpdateEvaluations を都度呼び出しているので、それに対応する
        }

        /// <summary>
        /// Uses the static GroupTraits (NoTrait only), not GroupList. With three arguments, C#
        /// overload resolution picks the three-parameter CreateGraphData over the one with an
        /// optional bool. CreateLegendData is not called, so LegendDataList stays as that overload
        /// left it: cleared.
        /// </summary>
        public void UpdateEvaluations(List<DradeVio.Welrevel.Libs.Core.QC.Evaluation> checkedMeasData, List<DradeVio.Welrevel.Libs.Core.QC.Evaluation> selectedMeasData, DradeVio.Welrevel.Libs.Core.QC.Evaluation averageData)
        {
            IList<GraphPointData.MeasuredPointDataUnit> checkedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> selectedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> averagePointData;
            GraphPointData.ExtractData(checkedMeasData, selectedMeasData, averageData, GroupTraits, ListItemX, ListItemY, out checkedPointData, out selectedPointData, out averagePointData);
            CreateGraphData(checkedPointData, selectedPointData, averagePointData);

            AutoScaling();

            CallUpdateGraph(this, new System.EventArgs());
        }

        public void SetCenterValue(DradeVio.Welrevel.Libs.Core.QC.Evaluation selectedMeasData)
        {
			// ita2グラフは使用しない
        }

        #region privates method

        /// <summary>
        /// checkedPointData（チェックの入った測定データのマーカー）、selectedPointData（選択した測定データのマーカー）、averagePointData（平均データのマーカー）、
        /// sampleDataList（数字選択されたデータ、チェックは入っていない）
        /// </summary>
        /// <param name="checkedPointData">チェックの入った測定データのマーカー</param>
        /// <param name="selectedPointData">選択した測定データのマーカー</param>
        /// <param name="averagePointData">平均データのマーカー</param>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> checkedPointData, IList<GraphPointData.MeasuredPointDataUnit> selectedPointData, IList<GraphPointData.MeasuredPointDataUnit> averagePointData)
        {
            // Both lists are emptied first, so each call fully replaces the previous result.
            PointSeries.Clear();
            LegendDataList.Clear();

            // チェックしたデータが1グループでグラフ内に何件分あるか
            int checkMeasDataNumPlot1; // MAX_PLOT を超えると値のこないことがある(分母による)
            int checkMeasDataNumPlot2;

            // 選択したデータが1グループでグラフ内に何件分あるか
            int selectMeasDataNumPlot1;
            int selectMeasDataNumPlot2;

            // 平均データが1グループでグラフ内に何件分あるか
            int averageMeasDataNumPlot1;
            int averageMeasDataNumPlot2;

            // Each call yields two counts for its list; only the first count is passed on to
            // CreatePointSeries here.
            GraphPointData.CalculateNumOfPoints(checkedPointData, out checkMeasDataNumPlot1, out checkMeasDataNumPlot2, MAX_PLOT); // 旧グラフの関係より MAX_PLOT は影響なし, checkMeasDataNumPlot2 は未使用
            GraphPointData.CalculateNumOfPoints(selectedPointData, out selectMeasDataNumPlot1, out selectMeasDataNumPlot2, MAX_PLOT); // 旧グラフの関係より MAX_PLOT は影響なし, selectMeasDataNumPlot2 は未使用
            GraphPointData.CalculateNumOfPoints(averagePointData, out averageMeasDataNumPlot1, out averageMeasDataNumPlot2, MAX_PLOT); // averageMeasDataNumPlot2 は未使用

            // Fresh collections are needed because SetStyleInfo only adds; reusing the old ones
            // would stack another Sci item on each update.
            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            SetStyleInfo(CheckedMeasDataMarkerStyleInfo, CheckedAverageMeasDataMarkerStyleInfo, SelectedMeasDataMarkerStyleInfo);

            // Add(追加する)検査測定グラフ用(色付きのマーカーの塗りつぶしあり、しない)
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.CheckedMeasDataMarkerStyleInfo, checkedPointData, checkMeasDataNumPlot1, LegendLabel.Label.Visible, 1));

            //  Add(追加する) 検査測定に関するグラフ用(平均値のマーカー)
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.CheckedAverageMeasDataMarkerStyleInfo, averagePointData, averageMeasDataNumPlot1, LegendLabel.Label.Visible, 1));

            // Add(追加する) 検査測定を元に暗めの色で半額の大きさのマーカー選択した数字のを表示
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.SelectedMeasDataMarkerStyleInfo, selectedPointData, selectMeasDataNumPlot1, LegendLabel.Label.Visible, 1));
        }


        /// <summary>
        /// Each collection gets exactly one item keyed GroupTrait.Sci. Checked points are crosses
        /// at size entry 2 with white fill and black line variables; the average is a square at the
        /// larger size entry 4 with black fill and white line; the selected point is a cross at
        /// entry 2 with fill RGB(50,150,180) and a white line.
        /// </summary>
        private void SetStyleInfo(MarkerSeriesStyleInfoCollection checkedMeasurementMarkerStyleInfo, MarkerSeriesStyleInfoCollection checkedAverageMeasurementMarkerStyleInfo, MarkerSeriesStyleInfoCollection selectedMeasurementMarkerStyleInfo)
        {
            // 〇□△の大きさ選択、色つけ
            Color fillColor = Color.FromArgb(255, 255, 255);
            Color lineColor = Color.FromArgb(0, 0, 0);

            Color averageFillColor = Color.FromArgb(0, 0, 0);
            Color averageLineColor = Color.FromArgb(255, 255, 255);

            Color selectedFillColor = Color.FromArgb(50, 150, 180);
            Color selectedLineColor = Color.FromArgb(255, 255, 255);

            string markerText = string.Empty;

            checkedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
																	new MarkerSeriesStyleInfo(
																			HtMarkerStyle.Cross,
																			MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                                                                            fillColor,
																			lineColor,
																			true,
																			markerText)));

            checkedAverageMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
																	new MarkerSeriesStyleInfo(
																			HtMarkerStyle.Square,
																			MarkerSize.MarkerSizeConvertList[4].MarkerSize, // 平均値なのでサイズを大きくして見やすくする。
                                                                            averageFillColor,
																			averageLineColor,
																			true,
																			markerText)));

            selectedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
																	new MarkerSeriesStyleInfo(
																			HtMarkerStyle.Cross,
																			MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                                                                            selectedFillColor,
																			selectedLineColor,
																			true,
																			markerText)));
        }

        /// <summary>
        /// Only raises the event; no points or scales are recomputed, so subscribers redraw the
        /// existing data at the new DPI.
        /// </summary>
        public void DpiChangedUpdate()
        {
            // update graph.
            CallUpdateGraph(this, new System.EventArgs());
        }

        #endregion

        /// <summary>
        /// When the current setting is empty, the new one is adopted whole. Otherwise
        /// GroupTraitSettingModel.UpdateGroupList merges the two with its flag set to false. Either
        /// way the GroupSetting setter recomputes GroupList, and a null GroupSetting would fail on
        /// Count.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            if (this.GroupSetting.Count <= 0)
            {
                this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }
            this.GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
        }

        /// <summary>
        /// Both conversion methods build the same V1 DTO from the current state.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new ItaGraphModelDTO_V1(this);
        }

        public IItaGraphModelDTO ToDTO()
        {
            return new ItaGraphModelDTO_V1(this);
        }

        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return this.GroupSetting;
        }

        /// <summary>
        /// targetDataList（Targetデータ）、sampleDataList（測定データ1つ1つ）、unselectedSampleDataList（Selectボタンで決めた数値の測定データ以外）
        /// </summary>
        /// <param name="targetDataList"></param>
        /// <param name="sampleDataList"></param>
        /// <param name="unselectedSampleDataList"></param>
        /// <param name="isAllTargetFolder"></param>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, bool isAllTargetFolder = false)
        {
            // Series are appended in a fixed order: unselected, then target, then sample;
            // CreateLegendData later walks PointSeries in that order.
            PointSeries.Clear();
            LegendDataList.Clear();

            // 白黒（色が黒い）分のデータ
            int numPlot1; // MAX_PLOT を超えると値のこないことがある(分母による)
            int numPlot2;

            // Counts are taken from the sample list. The first count limits the sample series and
            // the second is reused for the unselected series, while the target series is given
            // MAX_PLOT directly.
            GraphPointData.CalculateNumOfPoints(sampleDataList, out numPlot1, out numPlot2, MAX_PLOT); // 旧グラフの関係より MAX_PLOT は影響なし, numPlot2 は未使用

            // This overload plots with the Target/Sample/Unselected styles, but the Checked,
            // CheckedAverage and Selected collections are still rebuilt, because CreateLegendData
            // reads the first item of each.
            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            SetStyleInfo(CheckedMeasDataMarkerStyleInfo, CheckedAverageMeasDataMarkerStyleInfo, SelectedMeasDataMarkerStyleInfo);

            // 白黒データを薄く表示
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, numPlot2, false, 0)); // 限界値(MAX_PLOT)になることはないので、numPlot2 を使用

            // 指定したグループの値TargetMarkerStyleInfoはマーカースタイルリスト
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.TargetMarkerStyleInfo, targetDataList, MAX_PLOT, LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));

            //  指定したデータの色付きで表示
            PointSeries.AddRange(GraphPointData.CreatePointSeries(this.SampleMarkerStyleInfo, sampleDataList, numPlot1, LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));
        }

  
        #region HueArcPlot

        /// <summary>
        /// Writes through the public setters in one place so that FromDTO restores layout in a
        /// single call.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// Must follow a CreateGraphData call. It first derives entries from PointSeries, then
        /// appends three fixed entries taken from the first item of each checked style collection;
        /// with those collections still empty, FirstOrDefault returns null and the property access
        /// throws.
        /// </summary>
        private void CreateLegendData()
        {
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);

            // CheckedMeasDataMarkerStyleInfo,
            MarkerSeriesStyleInfoItem item_Checked = CheckedMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(item_Checked.MarkerSeriesStyleInfo.MarkerStyle, item_Checked.MarkerSeriesStyleInfo.Color, Properties.Resources.LabelCheckedStaticValue));

            // CheckedAverageMeasDataMarkerStyleInfo
            MarkerSeriesStyleInfoItem item_Avarage = CheckedAverageMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(item_Avarage.MarkerSeriesStyleInfo.MarkerStyle, item_Avarage.MarkerSeriesStyleInfo.Color, Properties.Resources.LabelCheckedAverageStaticValue));

            // SelectedMeasDataMarkerStyleInfo
            MarkerSeriesStyleInfoItem item_Selected = SelectedMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(item_Selected.MarkerSeriesStyleInfo.MarkerStyle, item_Selected.MarkerSeriesStyleInfo.Color, Properties.Resources.LabelSelectedStaticValue));
        }

        /// <summary>
        /// The extremes start as NaN and are filled by reference from every series in PointSeries,
        /// so this has to run after the series are rebuilt; each axis is then scaled separately
        /// with its own axis and scale settings.
        /// </summary>
        private void AutoScaling()
        {
            double minX = Double.NaN;
            double maxX = Double.NaN;
            double minY = Double.NaN;
            double maxY = Double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(this.PointSeries, ref minX, ref maxX, ref minY, ref maxY);

            GraphScaling.CalculateAutoScaling(minX, maxX, this.AxisX, this.ScaleX);
            GraphScaling.CalculateAutoScaling(minY, maxY, this.AxisY, this.ScaleY);
        }

        /// <summary>
        /// GroupSetting is set first, giving an empty GroupList. Order matters after that: the axis
        /// methods create ScaleX/ScaleY, which the GridColor setter in InitializeBackGroundPaneData
        /// and the GridVisible setter in InitializeDisplayData both write into.
        /// </summary>
        private void InitializePropertyData()
        {
            // setting
            GroupSetting = new Dictionary<GroupTrait, bool>();

            /////////////////
            // HueAngle
            /////////////////
            ListItemX = new ColorListItem(
                1103,
                DefaultObservationConditionItem,
                ListItemScope.EachBank,
                Properties.Resources.HueArcAxisTitleHueAngle,
                Properties.Resources.HueArcAxisValueWithoutUnit,
                2, null, "");
            ListItemY = new ColorListItem(
                1101,
                DefaultObservationConditionItem,
                ListItemScope.EachBank,
                Properties.Resources.HueArcAxisTitleChroma,
                Properties.Resources.HueArcAxisValueWithoutUnit,
                2, null, "");
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeDisplayData();
        }

        /// <summary>
        /// X defaults to a manual range from 0 to 46.20 with a main grid spacing of 10 and no
        /// decimals, so nothing here leaves the range to auto-scaling.
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            //outside directionでは1目盛単位
            // X軸の設定
            AxisX.DecimalPlace = 0;
            AxisX.Min.Auto = false;
            AxisX.Min.ManualValue = 0;
            AxisX.Max.Auto = false;
            AxisX.Max.ManualValue = 46.20;
            AxisX.AxisLabel.Visible = true;
            ScaleX.MainScale.GridSpacing.Auto = false;
            ScaleX.MainScale.GridSpacing.ManualValue = 10;
            // Safe to set only because ScaleX was assigned above; the setter computes the sub-grid
            // from GridVisible, which is still false at this point.
            SubScaleXVisible = false;

            // X軸のタイトル
            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Text = TheGlobalization.Default.T("色相角度°");
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font; // フォントが未設置の時は、とりあえずMS Sansで代用
            AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
        }


        /// <summary>
        /// Y defaults to a manual range from 20 to 80 with a main grid spacing of 10 and no
        /// decimals.
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            // ●縦軸の設定
            AxisY.DecimalPlace = 0;
            AxisY.Min.Auto = false;
            AxisY.Min.ManualValue = 20;
            AxisY.Max.Auto = false;
            AxisY.Max.ManualValue = 80;
            ScaleY.MainScale.GridSpacing.Auto = false;
            ScaleY.MainScale.GridSpacing.ManualValue = 10;
            SubScaleYVisible = false;

            // 縦軸のタイトル
            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Text = TheGlobalization.Default.T("Munsell chroma");
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font; // フォントが未設置の時は、とりあえずMS Sansで代用
            AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
        }

        /// <summary>
        /// The title text is set even while hidden, so it is in place if Label.Visible is turned on
        /// later or saved to a DTO.
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            Title.Label.Visible = false;  // NXではグラフにタイトル表示はしない。
            Title.Label.Text = TheGlobalization.Default.T("本文");
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font; // フォントが未設置の時は、とりあえずMS Sansで代用
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Must run after both axis initializers, because the GridColor setter writes into ScaleX
        /// and ScaleY.
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            // ●背景の設定
            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor; // 枠の背景色
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor; // グラフ部分の背景色
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;

            // グリッドの色
            GridColor = GraphDataUtil.GridDefaultColor;

            //Background内で色が変更されている場合は、SelectedMeasuredDataChanged内でグラフを再描画しないように
            IsChangeColorSpaceTemplate = false;
        }

        /// <summary>
        /// Unlike the fill-in loop in FromDTO_V1, this loop also takes NoTrait. Example: if
        /// AllGroupTrait yields NoTrait, a six-angle DP group, then group G, NoTrait gets colour
        /// index 0, the DP group is skipped, and G gets index 1.
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            TargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            UnselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            int defaultMarkerCount = 0;

            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property) == false)
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, defaultMarkerCount, group);
                    defaultMarkerCount++;
                }
            }
        }

        /// <summary>
        /// GridVisible = false runs SetGridVisible, turning off the main and sub grids of both
        /// axes.
        /// </summary>
        private void InitializeDisplayData()
        {
            AllSampleVisible = true;
            GridVisible = false;
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true; // 旧QART互換で表示するようにした(NXではdefault表示off)
            LegendLabel.Label.Font.Font = GraphDataUtil.Font; // フォントが未設置の時は、とりあえずMS Sansで代用
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// The sub-grids follow the main grid only when their sub-scale is also visible, keeping
        /// this consistent with SetSubScaleX/Y.
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible;

            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleYVisible;
        }

        /// <summary>
        /// Main and sub grids of both axes share the single colour.
        /// </summary>
        private void SetGridColor(Color color)
        {
            // grid
            this.ScaleX.MainScale.GridColor = color;
            this.ScaleX.SubScale.GridColor = color;

            // grid
            this.ScaleY.MainScale.GridColor = color;
            this.ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// The tick marks follow the flag alone, while the sub-grid also requires GridVisible.
        /// </summary>
        private void SetSubScaleX(bool subScaleVisible)
        {
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        private void SetSubScaleY(bool subScaleVisible)
        {
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// ToList copies the true keys, in the dictionary's enumeration order, into a new list, so
        /// later edits to the dictionary do not change GroupList until GroupSetting is assigned
        /// again.
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            this.GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList(); // clone (EvaluationScopeItemRangeMap._result に追加させないようにする)
        }

        #endregion

    }
}
