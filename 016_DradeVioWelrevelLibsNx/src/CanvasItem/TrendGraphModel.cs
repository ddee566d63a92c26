/*
 * Holds everything a trend chart on the canvas draws: layout, axis, scale, title, background and
 * legend settings, per-group style collections, and the series computed from data. A model comes
 * either from the constructor, which fills defaults through InitializePropertyData, or from
 * FromDTO, which starts from those defaults and copies stored values over them; ToDTO goes back
 * the other way. UpdateData(dataTree, sessionInfo) is the refresh path. It extracts data for the
 * enabled groups and the current ListItem, sizes the X axis, then rebuilds bar or line series plus
 * target, tolerance and warning lines. After that it scales Y from what was built, rebuilds the
 * legend and raises CallUpdateGraph. The grid, sub-scale and GroupSetting setters write through
 * into ScaleX, ScaleY and GroupList, so those objects must exist before the setters run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// NX: 画面構成のトレンドグラフの情報を保持するモデル
    /// </summary>
    public class TrendGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemListItemSettings, ICanvasItemGroupSettings, IListItemUserCanvasItem
    {
        /// <summary>
        /// Backing fields for the grid and sub-scale switches. Each setter pushes its value into
        /// ScaleX/ScaleY and also reads the other stored flags, so a sub-scale grid ends up visible
        /// only when both its sub-scale flag and GridVisible are true.
        /// </summary>
        private bool _gridVisible;
        private bool _subScaleXVisible;
        private bool _subScaleYVisible;

        private Color _gridColor;

        /// <summary>
        /// Enabled/disabled state per group; assigning it through the property also rebuilds
        /// GroupList from the entries whose value is true.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;

        /// <summary>
        /// Legend entries produced by CreateBarData, one per visible group that has at least one
        /// selected point; CreateLegendData merges them into LegendDataList between the line-series
        /// and constant-line entries.
        /// </summary>
        private IList<HtLegendData> _barLegendDataList;

        //-----------------------------------------------------------
        //Canvasに描画するデータ
        //-----------------------------------------------------------
        private static readonly string SampleLegendString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61442);
        /// <summary>
        /// Base texts handed to GraphDataUtil.GetGroupLegendText. The target text also labels
        /// sample series when every node is a target folder; the tolerance and warning texts label
        /// the constant lines built in CreateToleranceLineData.
        /// </summary>
        private static readonly string TargetLegendString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61494);
        private static readonly string TolerancLegendString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61546);
        private static readonly string WarningLegendString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61604);
        #region //フィールド

        #region //ICanvasItemModel継承フィールド
        /// <summary>
        /// CanvasItemの描画種類を取得する
        /// </summary>
        private readonly CanvasItemCode _itemType;

        /// <summary>
        /// CanvasItemの配置する種類を取得する
        /// </summary>
        private readonly CanvasObjectType _objectType;

        /// <summary>
        /// CanvasItemの高さをピクセル単位で取得・設定する
        /// </summary>
        private int _zOrder;

        /// <summary>
        /// CanvasItemのX座標をピクセル単位で取得・設定する
        /// </summary>
        private double _positionX_Px;

        /// <summary>
        /// CanvasItemのY座標をピクセル単位で取得・設定する
        /// </summary>
        private double _positionY_Px;

        /// <summary>
        /// CanvasItemの最低限必要な高さをピクセル単位で取得する
        /// </summary>
        private static readonly int MinHeight = 190;

        /// <summary>
        /// CanvasItemの最低限必要な幅をピクセル単位で取得する
        /// </summary>
        private static readonly int MinWidth = 390;

        /// <summary>
        /// CanvasItemの最低限必要な高さをピクセル単位で取得する
        /// </summary>
        private readonly double _minHeight_Px;

        /// <summary>
        /// CanvasItemの最低限必要な幅をピクセル単位で取得する
        /// </summary>
        private readonly double _minWidth_Px;

        /// <summary>
        /// CanvasItemの現在の高さをピクセル単位で取得・設定する
        /// </summary>
        private double _height_Px;
        /// <summary>
        /// CanvasItemの現在の幅をピクセル単位で取得・設定する
        /// </summary>
        private double _width_Px;
        #endregion

        /// <summary>
        /// Created once in the constructor and only cleared and refilled afterward, so LineSeries
        /// always returns this same list instance.
        /// </summary>
        private readonly List<HtLineSeries> _lineSeries;

        private readonly List<HtPointSeries> _pointSeries;

        private readonly List<HtBarSeries> _barSeries;

        /// <summary>
        /// Line width used by every default line style that SetDefaultSeriesStyleInfo creates.
        /// </summary>
        private static readonly int LineSize = 2;

        /// <summary>
        /// Width passed to every HtBar that CreateBarData builds.
        /// </summary>
        private static readonly int BarWidth = 1;

        /// <summary>
        /// Horizontal lines for target, tolerance and warning values; AxisYAutoScaling includes
        /// them, so these values always fall inside the auto Y range.
        /// </summary>
        private List<HtConstantLineSeries> _constantLineSeries;

        /// <summary>
        /// Rebuilt on every data update by CreateLegendData after CreateGraphData has cleared it.
        /// </summary>
        private readonly List<HtLegendData> _legendDataList;

        /// <summary>
        /// 表示するグループリスト
        /// </summary>
        private IList<GroupTrait> _groupList;

        //Xaxisデータ用
        private HtAxis _axisX;

        private HtAxisTitle _axisTitleX;

        private HtScale _scaleX;

        /// <summary>
        /// Serves as the default X maximum when there is no data, as the step the X maximum is
        /// rounded up to, and as the number of main X grid intervals.
        /// </summary>
        private static readonly int ScaleXMaxDeafultValue = 5;

        //Yaxis用データ;
        private HtAxis _axisY;

        private HtAxisTitle _axisTitleY;

        private HtScale _scaleY;

        //タイトル用
        private HtGraphTitle _title;

        //背景用
        private HtBackGround _backGround;

        private HtPane _pane;

        private HtLegendLabel _legendLabel;

        /// <summary>
        /// Kept for the model's settings only; each series built here receives its own new
        /// HtDataLabel instead of this instance.
        /// </summary>
        private HtDataLabel _dataLabel;

        //查要素情報
        private IListItem _listItem;

        #endregion
        #region //プロパティ

        #region //ICanvasItemModel継承プロパティ
        public CanvasItemCode ItemType => _itemType;

        public CanvasObjectType ObjectType => _objectType;

        public int ZOrder
        {
            get
            {
                return _zOrder;
            }
            set
            {
                _zOrder = value;
            }
        }

        public double PositionX_Px
        {
            get
            {
                return _positionX_Px;
            }
            set
            {
                _positionX_Px = value;
            }
        }

        public double PositionY_Px
        {
            get
            {
                return _positionY_Px;
            }
            set
            {
                _positionY_Px = value;
            }
        }

        /// <summary>
        /// Both minimums are fixed at construction from MinHeight (190) and MinWidth (390) and
        /// cannot change afterward.
        /// </summary>
        public double MinHeight_Px => _minHeight_Px;
        public double MinWidth_Px => _minWidth_Px;
        public double Height_Px
        {
            get
            {
                return _height_Px;
            }
            set
            {
                _height_Px = value;
            }
        }
        public double Width_Px
        {
            get
            {
                return _width_Px;
            }
            set
            {
                _width_Px = value;
            }
        }

        /// <summary>
        /// CanvasItemのステータスが変更された時に送出される
        /// </summary>
        public event EventHandler CallUpdateGraph = (sender, e) => { };

        #endregion
        /// <summary>
        /// 直線グラフ・プロット点のデータリスト
        /// </summary>
        public List<HtLineSeries> LineSeries => _lineSeries;

        /// <summary>
        /// ドット点グラフのデータリスト
        /// </summary>
        public List<HtPointSeries> PointSeries => _pointSeries;

        /// <summary>
        /// バーグラフのデータリスト
        /// </summary>
        public List<HtBarSeries> BarSeries => _barSeries;

        /// <summary>
        /// 定数ラインのデータリスト
        /// </summary>
        public List<HtConstantLineSeries> ConstantLineSeries { get => _constantLineSeries; private set => _constantLineSeries = value; }

        /// <summary>
        /// KeyとValueには対策するLineを指定する
        /// </summary>
        public List<HtLegendData> LegendDataList => _legendDataList;

        /// <summary>
        /// 表示するグループリスト
        /// </summary>
        public IList<GroupTrait> GroupList { get => _groupList; private set => _groupList = value; }

        //Xaxisデータ
        public HtAxis AxisX { get => _axisX; private set => _axisX = value; }

        public HtAxisTitle AxisTitleX { get => _axisTitleX; private set => _axisTitleX = value; }

        public HtScale ScaleX { get => _scaleX; private set => _scaleX = value; }

        //Yaxis
        public HtAxis AxisY { get => _axisY; private set => _axisY = value; }

        public HtAxisTitle AxisTitleY { get => _axisTitleY; private set => _axisTitleY = value; }

        public HtScale ScaleY { get => _scaleY; private set => _scaleY = value; }

        //タイトル
        public HtGraphTitle Title { get => _title; private set => _title = value; }

        //背景
        public HtBackGround BackGround { get => _backGround; private set => _backGround = value; }

        public HtPane Pane { get => _pane; private set => _pane = value; }

        //iLegend
        public HtLegendLabel LegendLabel { get => _legendLabel; private set => _legendLabel = value; }

        //DataLabel
        public HtDataLabel DataLabel { get => _dataLabel; private set => _dataLabel = value; }

        //查要素データ
        public IListItem ListItem { get => _listItem; private set => _listItem = value; }

        /// <summary>
        /// ListItem集合(用于CanvasItem切替记录的更新)
        /// </summary>
        public IEnumerable<IListItem> ListItems => new List<IListItem>()
        {
            ListItem
        };

        /// <summary>
        /// Per-group style for sample series: line style, width and color for the line, and marker
        /// style and size for selected points.
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }

        /// <summary>
        /// Per-group style for unselected points: its marker style decides whether they get
        /// markers, and its color colors unselected bars.
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo { get; private set; }

        /// <summary>
        /// Per-group line styles for target lines; a group whose entry is not visible gets no
        /// target line.
        /// </summary>
        public LineSeriesStyleInfoCollection TargetMarkerStyleInfo { get; private set; }

        public LineSeriesStyleInfoCollection ToleranceMarkerStyleInfo { get; private set; }

        public LineSeriesStyleInfoCollection WarningMarkerStyleInfo { get; private set; }

        /// <summary>
        /// Chooses between CreateBarData and CreateMakerLineData in CreateGraphData.
        /// </summary>
        public PlotTypeEnum PlotType { get; set; }

        /// <summary>
        /// Gates every target line; when false, CreateLineData returns before looking at the data.
        /// </summary>
        public bool TargetVisible { get; set; }

        /// <summary>
        /// Gate for the upper tolerance line and its warning line in CreateToleranceLineData.
        /// </summary>
        public bool ToleranceUpperVisible { get; set; }

        /// <summary>
        /// Gate for the lower tolerance line and its warning line.
        /// </summary>
        public bool ToleranceLowerVisible { get; set; }

        /// <summary>
        /// グリッド表示サンプル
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
                // Sets the main grids of both axes to the flag; each sub grid also needs its
                // SubScale flag to be true.
                SetGridVisible(value);
            }
        }

        /// <summary>
        /// グリッドの色を取得・設定する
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
                // The color goes to main and sub grids of both axes whether or not they are
                // visible, so it takes effect as soon as a grid is shown.
                SetGridColor(value);
            }
        }

        /// <summary>
        /// SubXの表示
        /// </summary>
        public bool SubScaleXVisible
        {
            get
            {
                return _subScaleXVisible;
            }
            set
            {
                // Stored before the push so that a later GridVisible change, which reads this
                // flag, sees the new value.
                _subScaleXVisible = value;
                // Tick marks follow this flag alone, while the sub grid needs GridVisible too.
                // Example: grid on, sub off gives no sub ticks and no sub grid; turning sub on
                // shows both.
                SetSubScaleX(value);
            }
        }

        /// <summary>
        /// SubYの表示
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
                // Same rule as the X sub scale, applied to ScaleY.
                SetSubScaleY(value);
            }
        }

        /// <summary>
        /// 群設定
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
                // GroupList is a fresh list of the keys mapped to true; a null dictionary makes
                // the LINQ Where call throw ArgumentNullException.
                SetGroupTraitList(_groupSetting);
            }
        }

        #endregion

        #region //コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrendGraphModel()
        {
            //Canvas情報初期化
            _itemType = CanvasItemCode.Trend;
            // Item and object kind are fixed for this model and are readonly.
            _objectType = CanvasObjectType.Graph;

            // Copies the static minimum sizes into the instance fields exposed through
            // MinHeight_Px and MinWidth_Px.
            _minHeight_Px = MinHeight;
            _minWidth_Px = MinWidth;

            // Series and legend lists are created here before InitializePropertyData, and the
            // update methods only clear and refill them.
            _lineSeries = new List<HtLineSeries>();
            _pointSeries = new List<HtPointSeries>();
            _barSeries = new List<HtBarSeries>();
            ConstantLineSeries = new List<HtConstantLineSeries>();
            _legendDataList = new List<HtLegendData>();

            _barLegendDataList = new List<HtLegendData>();

            //プロパティデータ初期化
            InitializePropertyData();
        }

        /// <summary>
        /// DTOからModelを生成する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <param name="userDef">User Defined</param>
        /// <returns>TrendGraphModel</returns>
        public static TrendGraphModel FromDTO(ITrendGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // A null DTO is reported as an InvalidReadDataApplicationException rather than a
            // NullReferenceException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5932));
            }

            // Only version 1 can be read; any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// DTOからModelを生成する V1
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <param name="userDef">User Defined</param>
        /// <returns>TrendGraphModel</returns>
        private static TrendGraphModel FromDTO_V1(ITrendGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // A version 1 DTO of another concrete type yields null from the cast and is rejected
            // below.
            TrendGraphModelDTO_V1 dtoV1 = dto as TrendGraphModelDTO_V1;

            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038));
            }

            // Starting from the constructor means every style collection already holds default
            // entries, and each part below keeps its object, receiving DTO values through CopyFrom
            // instead of reassignment.
            TrendGraphModel model = new TrendGraphModel();

            //Canvasアイテム共通部分
            model.SetCanvasItemInfoProperties(dtoV1.ZOrder, dtoV1.PositionX_Px, dtoV1.PositionY_Px, dtoV1.Height_Px, dtoV1.Width_Px);

            model.Title.CopyFrom(HtGraphTitle.FromDTO(dtoV1.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoV1.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV1.AxisTitleY));

            model.AxisX.CopyFrom(HtAxis.FromDTO(dtoV1.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(dtoV1.AxisY));

            model.ScaleX.CopyFrom(HtScale.FromDTO(dtoV1.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(dtoV1.ScaleY));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV1.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(dtoV1.Pane));

            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoV1.LegendLabel));

            // Each style collection is rebuilt from the DTO's parallel key and value lists through
            // the matching CreateStyleInfoDTO helper.
            model.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.SampleMarkerStyleInfoKey, dtoV1.SampleMarkerStyleInfoValue)));
            model.UnselectedSampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.UnselectedSampleMarkerStyleInfoKey, dtoV1.UnselectedSampleMarkerStyleInfoValue)));
            model.TargetMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.TargetMarkerStyleInfoKey, dtoV1.TargetMarkerStyleInfoValue)));
            model.ToleranceMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ToleranceMarkerStyleInfoKey, dtoV1.ToleranceMarkerStyleInfoValue)));
            model.WarningMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.WarningMarkerStyleInfoKey, dtoV1.WarningMarkerStyleInfoValue)));

            // オブジェクトを作る処理はDTO. Modelにはロジックしか記述しない

            //Groupコンボンボックスと色情報
            int ii = 0;
            // Uses the same group filter as InitializeMarkerStyleInfo. A real group with no target
            // entry of the same Property gets defaults in all five collections, with ii counting
            // only these additions. Example: if two groups are missing, they take default colors 0
            // and 1.
            foreach (GroupTrait gTrait in GroupTraitCollection.AllGroupTrait())
            {
                if (gTrait.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(gTrait.Property) == false)
                {
                    if (gTrait.IsNoTrait == false
                        && model.TargetMarkerStyleInfo.Any(item => !item.GroupTrait.IsNoTrait && item.GroupTrait.Property == gTrait.Property) == false)
                    {
                        SetDefaultSeriesStyleInfo(model.TargetMarkerStyleInfo, model.SampleMarkerStyleInfo,
                            model.UnselectedSampleMarkerStyleInfo, model.ToleranceMarkerStyleInfo,
                            model.WarningMarkerStyleInfo, ii, gTrait);
                        ii += 1;
                    }
                }
            }

            //グループ
            var groupSetting = new Dictionary<GroupTrait, bool>();
            // Keys and values are parallel lists read by the same index, so the value list must be
            // at least as long as the key list; Dictionary.Add throws ArgumentException if two
            // keys compare equal.
            for (int ii1 = 0; ii1 < dtoV1.GroupSettingItemsKey.Count; ii1++)
            {
                var key = GroupTrait.FromDTO(dtoV1.GroupSettingItemsKey[ii1]);
                groupSetting.Add(key, dtoV1.GroupSettingItemsValue[ii1]);
            }
            // Going through the property also rebuilds GroupList, which ExtractNodeData uses on
            // the next update.
            model.GroupSetting = groupSetting;

            //データ
            model.ListItem =
                IListItemModelerFromDTO.FromDTO(dtoV1.ListItem, userDef);

            //Plot
            model.PlotType = dtoV1.PlotType;
            // Display flags are applied after the scales were copied from the DTO, so grid
            // visibility, grid color and sub-scale flags set here override any such values inside
            // the stored scales.
            model.TargetVisible = dtoV1.TargetVisible;
            model.ToleranceUpperVisible = dtoV1.ToleranceUpperVisible;
            model.ToleranceLowerVisible = dtoV1.ToleranceLowerVisible;
            // The final sub-grid state does not depend on this order: each sub grid ends up as its
            // sub-scale flag AND GridVisible.
            model.GridVisible = dtoV1.GridVisible;
            model.GridColor = dtoV1.GridColor;
            model.SubScaleXVisible = dtoV1.SubScaleXVisible;
            model.SubScaleYVisible = dtoV1.SubScaleYVisible;

            //翻訳
            model.Title.Label.Text =  TheGlobalization.Default.T(model.Title.Label.Text);
            // The stored title text is run through translation, but the X axis title is always
            // reset to the same translated resource text that InitializeAxisXData uses.
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(71652));
            
            return model;
        }

        /// <summary>
        /// デフォルトのグラフの色を設定
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(LineSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerLineSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerLineSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, LineSeriesStyleInfoCollection toleranceMarkerStyleInfo, 
            LineSeriesStyleInfoCollection warningMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            // groupIndex selects entries in the default color tables, so it must stay within their
            // length; every item created here is visible, and the sample, target, tolerance and
            // warning items get an empty display text.
            string displayText = String.Empty;
            var sampleLineColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            // Sample markers take the same default color as the sample line.
            var sampleMarkerColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];
            var targetLineColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];

            // Sample style: solid line with circle markers, marker size taken from entry 2 of
            // MarkerSizeConvertList.
            sampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group,
                new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, LineSize, sampleLineColor, sampleMarkerColor, true, displayText)));
            // Unselected style: no markers, the smallest listed size, and the shared unselected
            // color for both line and marker.
            unselectedSampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(group,
                new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.None, MarkerSize.MarkerSizeConvertList[0].MarkerSize, LineSize, GraphDataUtil.UnselectedSampleColor, GraphDataUtil.UnselectedSampleColor, true, string.Empty)));
            // The target line color comes from a per-group table, while tolerance and warning
            // colors below are the same for every group.
            targetMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group, new LineSeriesStyleInfo(HtLineStyle.Line, LineSize, targetLineColor, true, displayText)));
            toleranceMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group, new LineSeriesStyleInfo(HtLineStyle.Line, LineSize, GraphDataUtil.ToleranceColor, true, displayText)));
            warningMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(group, new LineSeriesStyleInfo(HtLineStyle.Line, LineSize, GraphDataUtil.WarningColor, true, displayText)));
        }

        #endregion

        #region //ICanvasItemListItemSettings継承関数・プロパティ
        /// <summary>
        /// The collection wraps the single current ListItem.
        /// </summary>
        public ListItemCollection GetListItem()
        {
            return new ListItemCollection(new IListItem[] { this.ListItem });
        }
        #endregion

        #region //ICanvasItemGroupSettings継承関数

        /// <summary>
        /// Returns the stored dictionary itself, not a copy.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }
        #endregion

        #region //関数
        /// <summary>
        /// Only the first entry of the collection is used. When it is empty or its first entry is
        /// null, nothing is changed and CallUpdateGraph is not raised.
        /// </summary>
        public void UpdateData(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count > 0 && listItemCollection.Items[0] != null)
            {
                IListItem dataItem = null;
                string yAxisTitle = String.Empty;
                if (listItemCollection.Items.Count > 0)
                {
                    dataItem = listItemCollection.Items[0];
                    yAxisTitle = dataItem.DispString_Selected();
                }

                // ListItem must be set before delegating, because the delegated update reads it
                // for extraction and scaling.
                this.ListItem = dataItem;
                AxisTitleY.Label.Text = yAxisTitle;

                UpdateData(dataTree, sessionInfo);
            }
        }

        /// <summary>
        /// The cast to IDictionary throws InvalidCastException for a read-only dictionary type that
        /// does not implement it; the property setter then recomputes GroupList before the data is
        /// refreshed.
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            
        }

        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // A ListItem of another type gives null here, the null-conditional chain then compares
            // null to NONE, and the method continues with the normal path.
            ColorListItem item = this.ListItem as ColorListItem;
            // When the item uses special illumination and the session lacks that feature, the
            // chart is emptied and redrawn without data. Every series list and the legend are
            // cleared here, and the method returns before any scaling.
            if (item?.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE
                && sessionInfo.IsFeatureAvailable(10322) == false)
            {
                // 特色照明灯非対応機にCanvasItemに特色照明灯が含まれていたら表示しない
                LineSeries.Clear();
                PointSeries.Clear();
                BarSeries.Clear();
                ConstantLineSeries.Clear();
                LegendDataList.Clear();
                CallUpdateGraph(this, new EventArgs());
                return;
            }

            // From here on ListItem must be non-null, since its display string becomes the Y axis
            // title.
            AxisTitleY.Label.Text = this.ListItem.DispString_Selected();

            bool isAllTargetFolder;
            IList<GraphDataUtil.GroupedItemValue> targetDataList;
            IList<GraphLineData.LineData> nodeDataList;
            IList<GraphDataUtil.GroupedToleranceData> toleranceDataList;
            // Extraction is limited to the groups in GroupList, and its outputs feed the X
            // scaling, series building and target/tolerance decisions below.
            GraphLineData.ExtractNodeData(dataTree, GroupList, this.ListItem, out isAllTargetFolder, out targetDataList, out nodeDataList, out toleranceDataList);

            // X scaling runs first and uses only the extracted node data, not the series.
            AxisXAutoScaling(GetMaxXCount(nodeDataList));

            CreateGraphData(targetDataList, nodeDataList, toleranceDataList, isAllTargetFolder);

            // Y scaling must follow CreateGraphData because it reads min and max from the rebuilt
            // line, bar and constant-line series.
            AxisYAutoScaling();

            // The legend is built last from the finished series; raising CallUpdateGraph
            // afterwards lets listeners redraw with complete data.
            CreateLegendData();

            CallUpdateGraph(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {

        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {
            
        }

        /// <summary>
        /// Raises the redraw event only; no series or scales are recomputed.
        /// </summary>
        public void DpiChangedUpdate()
        {
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// With no current settings the new dictionary is taken as it is; otherwise
        /// GroupTraitSettingModel.UpdateGroupList merges it into the current one, and the setter
        /// rebuilds GroupList in both cases.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }

            GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
        }

        /// <summary>
        /// ToDTO（ICanvasItemModelDTO型）関数
        /// </summary>
        /// <returns cref="ICanvasItemModelDTO">Modelから生成したICanvasItemModelDTO</returns>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Both DTO methods build a TrendGraphModelDTO_V1 from this model and differ only in
            // the declared return type.
            ITrendGraphModelDTO devideStatusDTO = new TrendGraphModelDTO_V1(this);

            return devideStatusDTO;
        }
        /// <summary>
        /// ToDTO（ITrendGraphModelDTO型）関数
        /// </summary>
        /// <returns cref="ITrendGraphModelDTO">Modelから生成したITrendGraphModelDTO</returns>
        public ITrendGraphModelDTO ToDTO()
        {
            ITrendGraphModelDTO devideStatusDTO = new TrendGraphModelDTO_V1(this);

            return devideStatusDTO;
        }

        /// <summary>
        /// Graphのデータを作成する
        /// </summary>
        private void CreateGraphData(IList<GraphDataUtil.GroupedItemValue> targetDataList, IList<GraphLineData.LineData> nodeDataList,
            IList<GraphDataUtil.GroupedToleranceData> toleranceDataList, bool isAllTargetFolder)
        {
            // All outputs, including the bar legend buffer, are emptied first so a rebuild never
            // mixes old and new series.
            LineSeries.Clear();
            PointSeries.Clear();
            BarSeries.Clear();
            ConstantLineSeries.Clear();

            LegendDataList.Clear();
            _barLegendDataList.Clear();

            // Bar mode fills BarSeries and _barLegendDataList, while line mode fills LineSeries
            // and PointSeries; the other set stays empty.
            if (PlotType == PlotTypeEnum.Bar)
            {
                CreateBarData(SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, nodeDataList, isAllTargetFolder);
            }
            else
            {
                CreateMakerLineData(SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, nodeDataList, isAllTargetFolder);
            }
            
            // Compute Folderが無い場合(TargetValue項目)が無い為以下を実行しない
            if (isAllTargetFolder == false)
            {
                // Target lines are skipped when TargetVisible is false and, by the enclosing
                // check, whenever every node is a target folder.
                CreateLineData(TargetMarkerStyleInfo, targetDataList, TargetLegendString, TargetVisible);
                // Tolerance and warning lines follow the same folder rule, and each side is
                // further gated by its own visibility flag.
                CreateToleranceLineData(toleranceDataList);
            }
            
        }

        /// <summary>
        /// 表示用のLegendDataを作成する
        /// </summary>
        private void CreateLegendData()
        {
            // Entry order is line series, then bar entries, then constant lines; in bar mode
            // LineSeries is empty, so bars come first, and PointSeries never add entries.
            GraphDataUtil.LegendDataListAdd(LineSeries, LegendDataList);
            LegendDataList.AddRange(_barLegendDataList);
            GraphDataUtil.LegendDataListAdd(ConstantLineSeries, LegendDataList);
        }

        /// <summary>
        /// データの数でもっとも多い数を取得する
        /// </summary>
        private int GetMaxXCount(IList<GraphLineData.LineData> dataList)
        {
            // No lines at all gives 0, which AxisXAutoScaling turns into the default 0 to 5 axis.
            if (dataList.Any() == false)
            {
                return 0;
            }

            // The last point of each line is taken as its largest X and truncated to int. Example:
            // lines ending at X 7 and 12 give 12, and a line with no points counts as 0.
            return dataList.Max(lineData =>
            {
                if (lineData.PointDataList.Any() == false)
                {
                    return 0;
                }

                return (int)lineData.PointDataList.Last().Point.X;
            });
        }

        /// <summary>
        /// Yのスケーリングを自動設定する
        /// </summary>
        private void AxisYAutoScaling()
        {
            // NaN marks "no value yet"; the helpers widen min and max through ref as they scan
            // each series kind.
            double min = double.NaN;
            double max = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(LineSeries, ref min, ref max);
            GraphDataUtil.ExtractLineMinMaxValue(BarSeries, ref min, ref max);
            // Constant lines are included so that target, tolerance and warning lines always fit
            // inside the Y range.
            GraphDataUtil.ExtractConstantLineMinMaxValue(ConstantLineSeries, ref min, ref max);

            // Without a ListItem the Y scale keeps its previous values.
            if (ListItem == null)
            {
                return;
            }

            // Difference-type items use their own scaling rules, while all other items use the
            // general auto scaling.
            if (GraphDataUtil.IsDiffEvaluation(ListItem))
            {
                AutoScalingDiff(min, max);
            }
            else
            {
                GraphScaling.CalculateAutoScaling(min, max, AxisY, ScaleY);
            }
        }

        /// <summary>
        /// 差系列のAutoScaling計算
        /// </summary>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        private void AutoScalingDiff(double min, double max)
        {
            // Difference equations are scaled with the minimum pinned to zero; other difference
            // items use the dedicated difference scaling.
            if (GraphDataUtil.IsDiffEquation(ListItem))
            {
                GraphScaling.CalculateAutoScalingMinFixedToZero(min, max, AxisY, ScaleY);
            }
            else
            {
                GraphScaling.CalculateAutoScalingDiff(min, max, AxisY, ScaleY);
            }
        }

        /// <summary>
        /// Xのスケーリングを自動設定する
        /// </summary>
        private void AxisXAutoScaling(int dataTotalCount)
        {
            int maxScaleValue = ScaleXMaxDeafultValue;

            // No data gives an axis of 0 to 5 with a grid step of 1.
            if (dataTotalCount == 0)
            {
                AxisX.Min.AutoValue = 0;
                AxisX.Max.AutoValue = ScaleXMaxDeafultValue;
                ScaleX.MainScale.GridSpacing.AutoValue = 1;
                return;
            }

            // Counts of 5 or more take count + 1 rounded up to a multiple of 5. Example: 12 gives
            // 13, rounded to 15; 5 gives 6, rounded to 10. Counts below 5 keep the default maximum
            // of 5.
            if (dataTotalCount >= ScaleXMaxDeafultValue)
            {
                maxScaleValue = dataTotalCount + 1;

                for (; maxScaleValue % ScaleXMaxDeafultValue != 0; maxScaleValue++)
                {
                }
            }

            if (maxScaleValue >= ScaleXMaxDeafultValue)
            {
                // The step divides the axis into five main intervals. Example: a maximum of 15
                // gives a step of 3, and 10 gives 2.
                ScaleX.MainScale.GridSpacing.AutoValue = maxScaleValue / ScaleXMaxDeafultValue;
            }
            else
            {
                ScaleX.MainScale.GridSpacing.AutoValue = 1;
            }

            // Only the auto values are written; manual values and the Auto flags stay as
            // configured.
            AxisX.Min.AutoValue = 0;
            AxisX.Max.AutoValue = maxScaleValue;
        }

        /// <summary>
        /// PointSeriesに描画用のデータををつくる
        /// </summary>
        private void CreateMakerLineData(MarkerLineSeriesStyleInfoCollection styleInfo, MarkerLineSeriesStyleInfoCollection unselectedStyleInfo, IList<GraphLineData.LineData> dataList, bool isAllTargetFolder)
        {
            // Lines without points are skipped and produce neither a series nor a legend entry.
            foreach (var lineData in dataList)
            {
                if (lineData.PointDataList.Any() == false)
                {
                    continue;
                }

                var sampleStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(lineData.GroupTrait, styleInfo);

                // A hidden group style drops the whole group: no line, no markers and no legend
                // text.
                if (sampleStyleInfo.Visible == false)
                {
                    continue;
                }

                // The unselected style is looked up once per line and only used when a point is
                // not selected.
                var unselectedSampleStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(lineData.GroupTrait, unselectedStyleInfo);
                
                IList<HtMarkerPoint> markerPointList = new List<HtMarkerPoint>();
                IList<HtMarkerPoint> selectMarkerPointList = new List<HtMarkerPoint>();
                IList<HtMarkerPoint> unselectMarkerPointList = new List<HtMarkerPoint>();

                foreach (var pointData in lineData.PointDataList)
                {
                    // Every point goes into the line with no marker, so the line runs through all
                    // points whether they are selected or not.
                    var markerPoint = new HtMarkerPoint(pointData.Point, HtMarkerStyle.None, sampleStyleInfo.Size, sampleStyleInfo.Color, sampleStyleInfo.Color);
                    markerPointList.Add(markerPoint);

                    // MarkerをNoneではない場合に、選択/非選択マーカーのリストを作成
                    if (sampleStyleInfo.MarkerStyle != HtMarkerStyle.None && pointData.IsSelected)
                    {
                        // Selected points get markers only when the sample style has a marker
                        // style.
                        var selectMarkerPoint = new HtMarkerPoint(pointData.Point, sampleStyleInfo.MarkerStyle, sampleStyleInfo.Size, sampleStyleInfo.Color, sampleStyleInfo.Color);
                        selectMarkerPointList.Add(selectMarkerPoint);
                    }
                    else if (unselectedSampleStyleInfo.MarkerStyle != HtMarkerStyle.None && pointData.IsSelected == false)
                    {
                        // Unselected points get markers only when the unselected style has one;
                        // with the default unselected style (no markers) this list stays empty.
                        var unselectMarkerPoint = new HtMarkerPoint(pointData.Point, unselectedSampleStyleInfo.MarkerStyle, unselectedSampleStyleInfo.Size, unselectedSampleStyleInfo.Color, unselectedSampleStyleInfo.Color);
                        unselectMarkerPointList.Add(unselectMarkerPoint);
                    }
                }

                string dataName = string.Empty;

                // When every node is a target folder, sample data is labelled with the target text
                // instead of the sample text.
                if (isAllTargetFolder)
                {
                    dataName = GraphDataUtil.GetGroupLegendText(lineData.GroupTrait, TargetLegendString);
                }
                else
                {
                    dataName = GraphDataUtil.GetGroupLegendText(lineData.GroupTrait, SampleLegendString);
                }
                
                // The legend entry for the line follows the global legend label visibility.
                HtSeriesLegendLabel legendLabel = new HtSeriesLegendLabel(LegendLabel.Label.Visible, dataName);

                //DataLabelは非表示->最後につける
                HtDataLabel dataLabel = new HtDataLabel();

                HtLineOptions lineOption = new HtLineOptions(sampleStyleInfo.LineStyle, sampleStyleInfo.Color, sampleStyleInfo.LineWidth);

                //Point用
                HtLineSeries lineSeries = new HtLineSeries(dataName, markerPointList, true, false, lineOption, dataLabel, legendLabel);
                // The line is added before its marker series, so markers for a group come after
                // that group's line in the lists.
                LineSeries.Add(lineSeries);

                //Point用 (選択データ用)
                if (selectMarkerPointList.Any())
                {
                    // Marker series get an empty legend label, so only the line series of a group
                    // reaches the legend.
                    HtPointSeries pointSeries = new HtPointSeries(dataName, selectMarkerPointList, true, new HtDataLabel(), new HtSeriesLegendLabel());
                    PointSeries.Add(pointSeries);
                }

                //Point用 (非選択データ用)
                if (unselectMarkerPointList.Any())
                {
                    HtPointSeries pointSeries = new HtPointSeries(dataName, unselectMarkerPointList, true, new HtDataLabel(), new HtSeriesLegendLabel());
                    PointSeries.Add(pointSeries);
                }
            }
        }

        /// <summary>
        /// BarSeriesに描画用のデータををつくる
        /// </summary>
        private void CreateBarData(MarkerLineSeriesStyleInfoCollection styleInfo, MarkerLineSeriesStyleInfoCollection unselectedStyleInfo, IList<GraphLineData.LineData> dataList, bool isAllTargetFolder)
        {
            foreach (var lineData in dataList)
            {
                if (lineData.PointDataList.Any() == false)
                {
                    continue;
                }

                var sampleStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(lineData.GroupTrait, styleInfo);

                if (sampleStyleInfo.Visible == false)
                {
                    continue;
                }

                var unselectedSampleStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(lineData.GroupTrait, unselectedStyleInfo);
                // Every point becomes one bar, colored with the sample color when selected and
                // with the unselected color otherwise.
                List<HtBar> barList = new List<HtBar>();
                bool hasSelectedData = false;

                foreach (var pointData in lineData.PointDataList)
                {
                    if (pointData.IsSelected)
                    {
                        barList.Add(new HtBar(pointData.Point, BarWidth, sampleStyleInfo.Color, sampleStyleInfo.Color));
                        hasSelectedData = true;
                    }
                    else
                    {
                        barList.Add(new HtBar(pointData.Point, BarWidth, unselectedSampleStyleInfo.Color, unselectedSampleStyleInfo.Color));
                    }
                }

                string legendName = string.Empty;

                // The legend name and entry exist only if at least one point is selected. Example:
                // a group with no selected points still draws its bars, but with an empty name and
                // no legend entry.
                if (hasSelectedData)
                {
                    if (isAllTargetFolder)
                    {
                        legendName = GraphDataUtil.GetGroupLegendText(lineData.GroupTrait, TargetLegendString);
                    }
                    else
                    {
                        legendName = GraphDataUtil.GetGroupLegendText(lineData.GroupTrait, SampleLegendString);
                    }

                    // Bar legend entries use a square marker in the group's sample color.
                    _barLegendDataList.Add(new HtLegendData(HtMarkerStyle.Square, sampleStyleInfo.Color, legendName));
                }

                HtSeriesLegendLabel legendLabel = new HtSeriesLegendLabel(LegendLabel.Label.Visible, legendName);

                //DataLabelは非表示->最後につける
                HtDataLabel dataLabel = new HtDataLabel();

                // The series takes legendName as its name, which is empty when no point of the
                // group is selected.
                HtBarSeries barSeries = new HtBarSeries(legendName, barList, true, dataLabel, legendLabel);

                BarSeries.Add(barSeries);
            }
        }

        /// <summary>
        /// Toleranceに描画用のデータををつくる
        /// </summary>
        private void CreateToleranceLineData(IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // An empty tolerance list adds no lines.
            if (toleranceDataList.Any() == false)
            {
                return;
            }

            foreach (var toleranceData in toleranceDataList)
            {
                // These flags keep one legend entry per group for tolerance and one for warning.
                // Example: with both sides drawn, the lower lines show in the legend, while the
                // upper tolerance line is hidden and the upper warning line is also hidden
                // whenever a lower warning line was drawn.
                var legendVisible = true;
                var warningVisible = true;

                // LowerLimit
                if (ToleranceLowerVisible && double.IsNaN(toleranceData.ToleranceData.LowerLimit) == false)
                {
                    // A warning line is only drawn inside a drawn limit branch, so it needs the
                    // limit to be a number and the side's visibility flag on.
                    if (double.IsNaN(toleranceData.ToleranceData.LowerWarning) == false)
                    {
                        CreateLineData(WarningMarkerStyleInfo, warningVisible,
                                       new GraphDataUtil.GroupedItemValue(toleranceData.GroupTrait, toleranceData.ToleranceData.LowerWarning),
                                       WarningLegendString);
                        warningVisible = false;
                    }

                    CreateLineData(ToleranceMarkerStyleInfo, legendVisible,
                                   new GraphDataUtil.GroupedItemValue(toleranceData.GroupTrait, toleranceData.ToleranceData.LowerLimit),
                                   TolerancLegendString);
                    legendVisible = false;
                }

                // UpperLimit
                if (ToleranceUpperVisible && double.IsNaN(toleranceData.ToleranceData.UpperLimit) == false)
                {
                    // The upper warning line shows in the legend only if no lower warning line was
                    // added for this group.
                    if (double.IsNaN(toleranceData.ToleranceData.UpperWarning) == false)
                    {
                        CreateLineData(WarningMarkerStyleInfo, warningVisible,
                                       new GraphDataUtil.GroupedItemValue(toleranceData.GroupTrait, toleranceData.ToleranceData.UpperWarning),
                                       WarningLegendString);
                    }

                    // The upper tolerance line is listed in the legend only when the lower limit
                    // was not drawn.
                    CreateLineData(ToleranceMarkerStyleInfo, legendVisible,
                                   new GraphDataUtil.GroupedItemValue(toleranceData.GroupTrait, toleranceData.ToleranceData.UpperLimit),
                                   TolerancLegendString);
                }
            }
        }

        /// <summary>
        /// LineSeriesに描画用のデータをつくる(複数データ用)
        /// </summary>
        private void CreateLineData(LineSeriesStyleInfoCollection styleInfo, IList<GraphDataUtil.GroupedItemValue> dataList, string dataName, bool visible = true)
        {
            // Nothing is added when the set is hidden or empty.
            if (visible == false || dataList.Any() == false)
            {
                return;
            }

            foreach (var data in dataList)
            {
                // Each group's line is created with its legend entry shown, so every group with a
                // target value gets its own entry.
                CreateLineData(styleInfo, true, data, dataName);
            }
        }

        /// <summary>
        /// LineSeriesに描画用のデータをつくる(１つのみ)
        /// </summary>
        private void CreateLineData(LineSeriesStyleInfoCollection styleInfo, bool legendVisible, GraphDataUtil.GroupedItemValue itemValue, string dataName)
        {
            // A NaN value means there is nothing to draw and is skipped quietly.
            if (double.IsNaN(itemValue.Value))
            {
                return;
            }

            // Styles are looked up per group, so one group can hide its line while others show
            // theirs.
            var lineStyleInfo = GraphDataUtil.GetLineSeriesStyleInfo(itemValue.GroupTrait, styleInfo);

            if (lineStyleInfo.Visible == false)
            {
                return;
            }

            //DataLabelは非表示->最後につける
            HtDataLabel dataLabel = new HtDataLabel();

            var legendText = GraphDataUtil.GetGroupLegendText(itemValue.GroupTrait, dataName);
            // The entry is shown only if the global legend label is visible and the caller allows
            // it for this line.
            HtSeriesLegendLabel legendLabel = new HtSeriesLegendLabel(LegendLabel.Label.Visible && legendVisible, legendText);

            HtLineOptions lineOption = new HtLineOptions(lineStyleInfo.LineStyle, lineStyleInfo.Color, lineStyleInfo.LineWidth);
            // The series is named with the group-specific legend text and drawn at a constant Y of
            // itemValue.Value.
            HtConstantLineSeries constantLineSeries = new HtConstantLineSeries(legendText, itemValue.Value, true, lineOption, dataLabel, legendLabel);
            
            ConstantLineSeries.Add(constantLineSeries);
        }

        /// <summary>
        /// Canvasアイテム共通項目のセット
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Goes through the public properties, which store the values as given.
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }

        #region 線
        /// <summary>
        /// グリッド表示可否の設定
        /// </summary>
        /// <param name="gridVisible">True：表示　False：非表示</param>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow the flag directly, while each sub grid is also gated by its
            // sub-scale flag.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible; ;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleYVisible; ;
        }

        /// <summary>
        /// グリッドカラーの設定
        /// </summary>
        private void SetGridColor(Color color)
        {
            // All four grids share one color.
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// SubXの表示
        /// </summary>
        private void SetSubScaleX(bool subScaleVisible)
        {
            // Tick marks follow this flag alone, and the sub grid needs GridVisible as well.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// SubYの表示
        /// </summary>
        private void SetSubScaleY(bool subScaleVisible)
        {
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        #endregion
        /// <summary>
        /// プロパティ毎に初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // Setting this first through the property leaves GroupList as an empty list rather
            // than null before any update.
            GroupSetting = new Dictionary<GroupTrait, bool>();
            // The default ListItem is set before InitializeAxisYData, which reads its display
            // string for the Y title.
            ListItem = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem,
                true, ListItemScope.Data, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61286),
                IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(61326), 2, null, String.Empty);

            // Axis and scale objects are created before the grid color and grid visibility are set
            // later in this sequence, because those setters write into ScaleX and ScaleY.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeDisplayData();
        }

        /// <summary>
        /// AxisXのプロパティの初期
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            // X labels have no decimals because X counts points.
            AxisX.DecimalPlace = 0;

            // The X minimum is fixed at 0 manually, and the maximum starts as auto with 5,
            // matching the no-data case of AxisXAutoScaling.
            AxisX.Min.Auto = false;
            AxisX.Min.AutoValue = 0;
            AxisX.Min.ManualValue = 0;

            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 5;
            AxisX.Max.ManualValue = 5;

            // Both X grid steps start at 1 in auto mode.
            ScaleX.MainScale.GridSpacing.Auto = true;
            ScaleX.MainScale.GridSpacing.AutoValue = 1;
            ScaleX.MainScale.GridSpacing.ManualValue = 1;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 1;
            ScaleX.SubScale.GridSpacing.ManualValue = 1;

            // GridVisible is still false at this point, so both the sub ticks and the sub grid
            // start off.
            SubScaleXVisible = false;

            AxisX.AxisLabel.Visible = true;

            //タイトルを初期化
            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Color = Color.Black;
            // This is the same translated text that FromDTO reapplies to the X axis title.
            AxisTitleX.Label.Text = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(71652));
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// AxisYのプロパティの初期
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            // Y labels show two decimals.
            AxisY.DecimalPlace = 2;

            // Both Y limits are auto, starting at 0 to 10 with a step of 5 for the main and sub
            // scales.
            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = 0;
            AxisY.Min.ManualValue = 0;

            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 10;
            AxisY.Max.ManualValue = 10;

            ScaleY.MainScale.GridSpacing.Auto = true;
            ScaleY.MainScale.GridSpacing.AutoValue = 5;
            ScaleY.MainScale.GridSpacing.ManualValue = 5;
            ScaleY.SubScale.GridSpacing.Auto = true;
            ScaleY.SubScale.GridSpacing.AutoValue = 5;
            ScaleY.SubScale.GridSpacing.ManualValue = 5;

            // As on X, the sub ticks and sub grid start off.
            SubScaleYVisible = false;

            //タイトルを初期化
            AxisTitleY.Label.Visible = true;
            // The Y title starts as the default ListItem's display string and is replaced on each
            // data update.
            AxisTitleY.Label.Text = this.ListItem.DispString_Selected();
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Titleのプロパティの初期
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();

            //これが利用されていなかったとしても他でつかうかもしれない
            Title.Label.Visible = false;
            // The title text is set even though the title starts hidden.
            Title.Label.Text = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(71726));
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// BackGround, Paneのプロパティの初期
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;

            // Set through the property so that all four grids take the default color.
            GridColor = GraphDataUtil.GridDefaultColor;

        }

        /// <summary>
        /// 表示系のデータを初期化
        /// </summary>
        private void InitializeDisplayData()
        {
            PlotType = PlotTypeEnum.Line;

            // Turns on the main grids of both axes; the sub grids stay off because both sub-scale
            // flags are false.
            GridVisible = true;

            TargetVisible = true;
            ToleranceUpperVisible = true;
            ToleranceLowerVisible = true;

            // LegendLabel must exist before any data update, since the series builders read its
            // visibility.
            LegendLabel = new HtLegendLabel();

            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// GroupTraitリスト情報をセットする
        /// </summary>
        /// <param name="groupSetting">グループ設定</param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
             // Keeps the dictionary's enumeration order and creates a new list each time.
             GroupList = groupSetting.Where((kvp) => kvp.Value).Select((kvp) => kvp.Key).ToList();
        }

        /// <summary>
        /// デフォルトのグラフマーカーの色を設定
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            // New empty collections, filled below with one default entry per accepted group.
            SampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            UnselectedSampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            TargetMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            ToleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            WarningMarkerStyleInfo = new LineSeriesStyleInfoCollection();

            //Groupコンボンボックスと色情報

            int ii = 0;
            // The "no trait" group is always accepted, and other groups are accepted unless
            // IsMultiAngle6AnglesDP returns true for their Property. ii counts only accepted
            // groups, so default colors follow enumeration order.
            foreach (GroupTrait gTrait in GroupTraitCollection.AllGroupTrait())
            {
                if (gTrait.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(gTrait.Property) == false)
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, ToleranceMarkerStyleInfo, WarningMarkerStyleInfo, ii, gTrait);
                    ii += 1;
                }
            }
        }
        #endregion
        #region グラフタイプ
        /// <summary>
        /// Backed by int, with Line as 0 and Bar as 1; PlotType is read from and written to the DTO
        /// as this enum.
        /// </summary>
        public enum PlotTypeEnum : int
        {
            Line,
            Bar,
        };


        #endregion
    }
}
