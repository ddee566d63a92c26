/*
 * Holds the settings and plotted data of a two-axis scatter graph item on the canvas, and rebuilds
 * that data on request. The constructor fills in defaults through InitializePropertyData. FromDTO
 * restores a version-1 DTO on top of those defaults, and ToDTO and ToICanvasItemModelDTO write the
 * same version back. UpdateDataX, UpdateDataY and UpdateData choose the X and Y list items and
 * extract points from a DataTree for the groups switched on in GroupSetting. They then rebuild
 * PointSeries and LegendDataList, rescale both axes and raise CallUpdateGraph. The grid and
 * sub-scale setters push their values into ScaleX and ScaleY, so those scales must exist before
 * the setters run.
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
    /// State is changed in place. PointSeries and LegendDataList stay the same list objects for the
    /// model's lifetime, while the checked, average and selected marker collections are replaced on
    /// every rebuild.
    /// </summary>
    public class MelaninHbGraphModel : ICanvasItemModel,
        ICanvasItemPerMonitorDpiAware, ICanvasItemListItemSettingsXY,
        ICanvasItemGroupSettings, IListItemUserCanvasItem
    {
        #region 定数

        /// <summary>
        /// Upper bound on plotted points handed to GraphPointData. It caps the target series
        /// directly and is passed to CalculateNumOfPoints to derive the per-series sizes for
        /// sample, checked, selected and average data.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        /// <summary>
        /// Point size used for both axis titles, applied in InitializeAxisXData and
        /// InitializeAxisYData after the shared font is assigned.
        /// </summary>
        private static readonly int _cmsaAxisLabelFontSize = 13;
        private static readonly Color _cmsaAxisLabelColor = Color.FromArgb(30, 30, 30);
        private static readonly Color _cmsaBackGroundColor = Color.White;
        private static readonly Color _cmsaPanelBackColor = Color.WhiteSmoke;
        private static readonly Color _cmsaPanelBorderColor = Color.Black;
        private static readonly Color _cmsaGridColor = Color.LightGray;
        /// <summary>
        /// HTML-style hex colors for the three reliability ellipse outlines.
        /// ColorTranslator.FromHtml turns them into Color values in
        /// InitializeReliabilityEllipseLineStyle, so each string must stay in a form it can parse.
        /// </summary>
        private static readonly string _ninetyPercentReliabilityEllipseLineColor = "#00FFFF";
        private static readonly string _ninetyFivePercentReliabilityEllipseLineColor = "#00CCFF";
        private static readonly string _ninetyNinePercentReliabilityEllipseLineColor = "#0099FF";
        /// <summary>
        /// Line styles for the three ellipse levels. They stay null until
        /// InitializeReliabilityEllipseLineStyle runs, which is why the constructor calls it before
        /// InitializeReliabilityEllipseData.
        /// </summary>
        private LineSeriesStyleInfo _ninetyPercentReliabilityEllipseLineSeriesInfo;
        private LineSeriesStyleInfo _ninetyFivePercentReliabilityEllipseLineSeriesInfo;
        private LineSeriesStyleInfo _ninetyNinePercentReliabilityEllipseLineSeriesInfo;

        /// <summary>
        /// Backing flags for GridVisible and the two sub-scale setters. Each setter combines its
        /// own value with the other flag, so the false defaults matter during construction:
        /// SubScaleXVisible is set while GridVisible is still false, and GridVisible is turned on
        /// later.
        /// </summary>
        private bool _gridVisible = false;
        private bool _subScaleXVisible = false;
        private bool _subScaleYVisible = false;
        /// <summary>
        /// Written only through GridColor, whose setter copies the value into all four grid colors
        /// of ScaleX and ScaleY.
        /// </summary>
        private Color _gridColor;
        /// <summary>
        /// Current group visibility map. Assigning it through GroupSetting also rebuilds GroupList
        /// from the keys whose value is true.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;

        /// <summary>
        /// Fixed group list holding only NoTrait. UpdateEvaluations passes it to
        /// GraphPointData.ExtractData in place of GroupList.
        /// </summary>
        public static readonly IList<GroupTrait> GroupTraits
            = new List<GroupTrait>() { GroupTrait.NoTrait };

        /// <summary>
        /// Minimum size in logical pixels, copied into the readonly _minHeight and _minWidth fields
        /// that MinHeight_Px and MinWidth_Px expose.
        /// </summary>
        private static readonly int MinHeight = 240;
        private static readonly int MinWidth = 320;

        #endregion

        #region 画面項目定義プロパティ

        /// <summary>
        /// Builds a new condition object on every read. The X and Y default list items therefore
        /// each get their own instance, and changing one alters neither the other nor later
        /// defaults.
        /// </summary>
        public static ObservationConditionItem DefaultObservationConditionItem
        {
            get
            {
                return new ObservationConditionItem()
                {
                    Illuminant = IlluminantEnum.D65,
                    Observer = ObserverEnum.Deg2,
                    UserIlluminant = null
                };
            }
        }

        #endregion

        #region カンバス項目基本プロパティ

        /// <summary>
        /// Fixed identity of this item. Both type fields are readonly and set at declaration, so
        /// every instance reports the same canvas code and graph object type.
        /// </summary>
        private readonly CanvasItemCode _itemType = CanvasItemCode.MelaninHb;
        /// <summary>
        /// 項目種別
        /// </summary>
        public CanvasItemCode ItemType
        {
            get
            {
                return _itemType;
            }
        }

        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;
        /// <summary>
        /// 項目種別
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return _objectType;
            }
        }

        /// <summary>
        /// 重ね順
        /// </summary>
        public int ZOrder { get; set; }

        private double _positionX_Px;
        /// <summary>
        /// 座標(左端), が、論理ピクセル単位
        /// </summary>
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        private double _positionY_Px;
        /// <summary>
        /// 座標(上端), が、論理ピクセル単位
        /// </summary>
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        /// <summary>
        /// Readonly copies of the class-wide minimum size, set when the instance is created.
        /// </summary>
        private readonly double _minHeight = MinHeight;
        /// <summary>
        /// 高さ最小値[論理Pixel]
        /// </summary>
        public double MinHeight_Px
        {
            get { return _minHeight; }
        }

        private readonly double _minWidth = MinWidth;
        /// <summary>
        /// 幅最小値[論理Pixel]
        /// </summary>
        public double MinWidth_Px
        {
            get { return _minWidth; }
        }

        private double _height_Px;
        /// <summary>
        /// 高さ, が、論理ピクセル単位
        /// </summary>
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        private double _width_Px;
        /// <summary>
        /// 幅, が、論理ピクセル単位
        /// </summary>
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Starts as an empty delegate so raising the event needs no null check. Removing handlers
        /// with -= never removes this initial delegate, so the event accessors cannot make the
        /// field null.
        /// </summary>
        private EventHandler _callUpdateGraph = delegate { };
        /// <summary>
        /// Readonly list that every rebuild clears and refills in place, so a reference taken from
        /// PointSeries stays the live series list.
        /// </summary>
        private readonly List<HtPointSeries> _pointSeries = new List<HtPointSeries>();
        /// <summary>
        /// Closed outline series for the three ellipse levels, built by CreateLineData. The private
        /// CreateLineData overload either clears these lists in place or replaces them with new
        /// ones.
        /// </summary>
        private List<HtLineSeries> _ninetyPercentReliabilityEllipseLineSeries;
        private List<HtLineSeries> _ninetyFivePercentReliabilityEllipseLineSeries;
        private List<HtLineSeries> _ninetyNinePercentReliabilityEllipseLineSeries;
        /// <summary>
        /// Raw outline points of each ellipse level, projected during construction from the same
        /// arrays as the line series.
        /// </summary>
        private List<HtPoint> _ninetyPercentReliabilityEllipseData;
        private List<HtPoint> _ninetyFivePercentReliabilityEllipseData;
        private List<HtPoint> _ninetyNinePercentReliabilityEllipseData;
        /// <summary>
        /// Readonly legend list. It is cleared together with _pointSeries at the start of every
        /// rebuild and refilled only by CreateLegendData.
        /// </summary>
        private readonly List<HtLegendData> _legendDataList = new List<HtLegendData>();
        /// <summary>
        /// Derived from _groupSetting by SetGroupTraitList. UpdateData passes it to
        /// GraphPointData.ExtractNodeData as the group filter.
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
        private HtGraphTitle _title;
        private HtBackGround _backGround;
        private HtPane _pane;
        private HtLegendLabel _legendLabel;
        private HtDataLabel _dataLabel;
        /// <summary>
        /// Passed to ExtractNodeData on each UpdateData. It defaults to true in
        /// InitializeDisplayData and is restored from the DTO.
        /// </summary>
        private bool _allSampleVisible;
        private IListItem _listItemX;
        private IListItem _listItemY;
        /// <summary>
        /// The target, sample and unselected collections get one entry per group in
        /// InitializeMarkerStyleInfo and are topped up in FromDTO_V1. The checked, average and
        /// selected collections are recreated by each CreateGraphData call and hold one Sci entry
        /// each.
        /// </summary>
        private MarkerSeriesStyleInfoCollection _targetMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _sampleMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _unselectedSampleMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _checkedMeasDataMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _checkedAverageMeasDataMarkerStyleInfo;
        private MarkerSeriesStyleInfoCollection _selectedMeasDataMarkerStyleInfo;
        /// <summary>
        /// ReliabilityEllipseTemplateVisible decides, in the private CreateLineData, whether the
        /// ellipse series are cleared or rebuilt.
        /// </summary>
        private bool _reliabilityEllipseTemplateVisible;
        private bool _isNeedReliabilityEllipseTemplateUpdate;

        #endregion

        #region パブリックイベント

        /// <summary>
        /// Raised with empty EventArgs at the end of UpdateData, UpdateEvaluations and
        /// DpiChangedUpdate. It is also raised on UpdateData's early return, when an axis item uses
        /// no illuminant and the session lacks the required feature.
        /// </summary>
        public event EventHandler CallUpdateGraph
        {
            add { _callUpdateGraph += value; }
            remove { _callUpdateGraph -= value; }
        }

        #endregion

        #region コンストラクマタ

        /// <summary>
        /// Builds a complete default model. The three collections assigned after
        /// InitializePropertyData are empty placeholders; CreateGraphData replaces and fills them
        /// before CreateLegendData reads their first entries.
        /// </summary>
        public MelaninHbGraphModel()
        {
            InitializePropertyData();

            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// Entry point for restoring a saved item. A null DTO raises
        /// InvalidReadDataApplicationException, version 1 goes to FromDTO_V1, and any other version
        /// number raises NotSupportedException.
        /// </summary>
        public static MelaninHbGraphModel FromDTO(IMelaninHbGraphModelDTO dto,
            UserDefinedInformationList userDef)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("IMelaninHbGraphModelDTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts from a default model and overwrites it, so any setting the DTO does not carry
        /// keeps the constructor's default.
        /// </summary>
        private static MelaninHbGraphModel FromDTO_V1(IMelaninHbGraphModelDTO dto,
            UserDefinedInformationList userDef)
        {
            // The version check alone does not fix the concrete type. An object that reports
            // version 1 but is not MelaninHbGraphModelDTO_V1 yields null from the as-cast and
            // raises the exception below.
            var melaninHbGraphModelDTO = dto as MelaninHbGraphModelDTO_V1;
            if (melaninHbGraphModelDTO == null)
            {
                throw new InvalidReadDataApplicationException("MelaninHbGraphModelDTO_V1 is null", "");
            }

            MelaninHbGraphModel model = new MelaninHbGraphModel();

            // 項目共通プロパティ
            model.SetCanvasItemInfoProperties(melaninHbGraphModelDTO.ZOrder
                , melaninHbGraphModelDTO.PositionX_Px
                , melaninHbGraphModelDTO.PositionY_Px
                , melaninHbGraphModelDTO.Height_Px
                , melaninHbGraphModelDTO.Width_Px);

            // CopyFrom writes into the instances the constructor created, with no reassignment, so
            // references already taken from these properties keep pointing at the model's objects.
            model.Title.CopyFrom(HtGraphTitle.FromDTO(melaninHbGraphModelDTO.Title));
            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(melaninHbGraphModelDTO.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(melaninHbGraphModelDTO.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(melaninHbGraphModelDTO.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(melaninHbGraphModelDTO.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(melaninHbGraphModelDTO.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(melaninHbGraphModelDTO.ScaleY));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(melaninHbGraphModelDTO.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(melaninHbGraphModelDTO.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(melaninHbGraphModelDTO.LegendLabel));
            model.AllSampleVisible = melaninHbGraphModelDTO.AllSampleVisible;

            // groupSetting
            var groupSetting_FromDto = new Dictionary<GroupTrait, bool>();
            // Group settings are stored as two parallel lists, where entry i of the key list pairs
            // with entry i of the value list. The value list therefore needs at least as many
            // entries as the key list, and a repeated key makes Dictionary.Add throw
            // ArgumentException.
            for (int i = 0; i < melaninHbGraphModelDTO.GroupSettingItemsKey.Count; i++)
            {
                var groupTrait_FromDto = GroupTrait.FromDTO(melaninHbGraphModelDTO.GroupSettingItemsKey[i]);
                groupSetting_FromDto.Add(groupTrait_FromDto, melaninHbGraphModelDTO.GroupSettingItemsValue[i]);
            }
            // Assigning through the property also recomputes GroupList from the restored map.
            model.GroupSetting = groupSetting_FromDto;

            // listItem
            model.ListItemX = IListItemModelerFromDTO.FromDTO(melaninHbGraphModelDTO.ListItemX, userDef);
            // Unlike UpdateDataX and UpdateDataY, restoring the axis items does not rewrite the
            // axis titles; those come from the DTO's own title objects copied above.
            model.ListItemY = IListItemModelerFromDTO.FromDTO(melaninHbGraphModelDTO.ListItemY, userDef);

            // Each marker collection is rebuilt from a parallel key list and value list in the
            // DTO, then copied into the existing collection.
            model.SampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        melaninHbGraphModelDTO.SampleMarkerStyleInfoKey,
                        melaninHbGraphModelDTO.SampleMarkerStyleInfoValue)));
            model.TargetMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        melaninHbGraphModelDTO.TargetMarkerStyleInfoKey,
                        melaninHbGraphModelDTO.TargetMarkerStyleInfoValue)));
            model.UnselectedSampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                    MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(
                        melaninHbGraphModelDTO.UnselectedSampleMarkerStyleInfoKey,
                        melaninHbGraphModelDTO.UnselectedSampleMarkerStyleInfoValue)));

            // Adds default styles for groups the saved target collection lacks. Palette positions
            // are counted only over groups that actually receive defaults: if only the first and
            // third eligible groups are missing, they get colors 0 and 1.
            int groupIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                // NoTrait passes this outer test but fails the inner one, so it never gets a
                // default here. Groups whose property makes IsMultiAngle6AnglesDP true are skipped
                // entirely.
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    // Presence is checked in the target collection only, and the defaults are then
                    // added to all three collections together.
                    if (!group.IsNoTrait && !model.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(model.TargetMarkerStyleInfo, model.SampleMarkerStyleInfo, model.UnselectedSampleMarkerStyleInfo, groupIndex, group);
                        groupIndex++;
                    }
                }
            }
            // These setters run after all scales exist, so each pushes its value into ScaleX and
            // ScaleY. The sub-scale setters combine with the GridVisible value restored just
            // before them.
            model.GridVisible = melaninHbGraphModelDTO.GridVisible;
            model.GridColor = melaninHbGraphModelDTO.GridColor;
            model.SubScaleXVisible = melaninHbGraphModelDTO.SubScaleXVisible;
            model.SubScaleYVisible = melaninHbGraphModelDTO.SubScaleYVisible;

            // 多言語対応
            model.Title.Label.Text = TheGlobalization.Default.T((IDString)model.Title.Label.Text);
            // As with the title just above, each axis title text is cast to IDString and replaced
            // by the result of TheGlobalization.Default.T.
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T((IDString)model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T((IDString)model.AxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// Adds one entry per collection for a group: a target circle, a sample square in the
        /// sample color, and an unselected square in GraphDataUtil.UnselectedSampleColor. All use a
        /// transparent background, size entry 2 of MarkerSizeConvertList and an empty legend
        /// string. groupIndex picks from both default color tables, so it must be a valid index
        /// into each.
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            var legendString = string.Empty;
            var targetColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            var sampleColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];

            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    targetColor,
                    Color.Transparent,
                    true,
                    legendString
                )));

            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Square,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    sampleColor,
                    Color.Transparent,
                    true,
                    legendString
                )));

            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Square,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    GraphDataUtil.UnselectedSampleColor,
                    Color.Transparent,
                    true,
                    string.Empty)));
        }

        /// <summary>
        /// Adds a single entry keyed by GroupTrait.Sci to each of the three collections;
        /// CreateLegendData later reads these with FirstOrDefault. Both callers pass freshly
        /// created collections, so each ends up with exactly one entry.
        /// </summary>
        private static void SetStyleInfo(
            MarkerSeriesStyleInfoCollection checkedMeasurementMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection checkedAverageMeasurementMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection selectedMeasurementMarkerStyleInfo)
        {
            // The average marker uses size entry 4 of MarkerSizeConvertList, while the checked and
            // selected markers use entry 2.
            Color foreColorCmsa = Color.FromArgb(255, 255, 255);
            Color backColorCmsa = Color.FromArgb(0, 0, 0);
            Color foreColorCmsaAve = Color.FromArgb(0, 0, 0);
            Color backColorCmsaAtv = Color.FromArgb(255, 255, 255);

            Color selectedForeColorCmd = Color.FromArgb(50, 150, 180);
            Color selectedBackColorCmd = Color.FromArgb(255, 255, 255);

            // chartCMSA用
            // input-Dataのデフォルト(前景:白　背景:黒) 
            checkedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, foreColorCmsa, backColorCmsa, true, string.Empty)));

            // Sample-Mean(Ave)のデフォルト(前景:黒　背景:白) 
            checkedAverageMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Triangle, MarkerSize.MarkerSizeConvertList[4].MarkerSize, foreColorCmsaAve, backColorCmsaAtv, true, string.Empty)));

            // チャート上で選択中　のデフォルト(前景:青　背景:白) 
            selectedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, selectedForeColorCmd, selectedBackColorCmd, true, string.Empty)));
        }

        /// <summary>
        /// Wraps the current X item in a one-element array; if ListItemX is null, that array holds
        /// a single null.
        /// </summary>
        public ListItemCollection GetListItemX()
        {
            return new ListItemCollection(new[] { ListItemX });
        }

        public ListItemCollection GetListItemY()
        {
            return new ListItemCollection(new[] { ListItemY });
        }

        /// <summary>
        /// Reads only the first item of the collection. It returns without changes when the
        /// collection is empty, when its first item is null, or when that item equals the current X
        /// item. Otherwise it sets ListItemX, replaces the X axis title with the item's display
        /// string and rebuilds all plot data.
        /// </summary>
        public void UpdateDataX(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
            {
                return;
            }

            IListItem listItemX = null;
            var axisTitleX = string.Empty;
            // Always true after the guard above, so listItemX and axisTitleX are set before the
            // assignments below.
            if (listItemCollection.Items.Count > 0)
            {
                listItemX = listItemCollection.Items[0];
                axisTitleX = listItemX.DispString_Selected();

                // An equal item returns before the axis title is rewritten. Reselecting the same
                // item therefore keeps the current title text and triggers no rebuild.
                if (ListItemX != null && ListItemX.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            ListItemX = listItemX;
            AxisTitleX.Label.Text = axisTitleX;
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Same rules as UpdateDataX, applied to ListItemY and the Y axis title.
        /// </summary>
        public void UpdateDataY(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
            {
                return;
            }

            IListItem listItemY = null;
            var axisTitleY = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                listItemY = listItemCollection.Items[0];
                axisTitleY = listItemY.DispString_Selected();

                if (ListItemY != null && ListItemY.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            ListItemY = listItemY;
            AxisTitleY.Label.Text = axisTitleY;
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Replaces the group map, which recomputes GroupList, then runs the full rebuild. The
        /// argument is cast to IDictionary, so the object passed must implement that interface, as
        /// Dictionary and ReadOnlyDictionary do. ReadOnlyDictionary wraps it without copying, so
        /// later changes to the caller's dictionary show through GroupSetting but not through
        /// GroupList.
        /// </summary>
        public void UpdateData(DataTree dataTree,
            IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Accepts judgement settings but does no work and raises no event.
        /// </summary>
        public void UpdateData(DataTree dataTree,
            IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            //無し
        }

        /// <summary>
        /// The order of steps matters. CreateGraphData clears and refills PointSeries.
        /// CreateLegendData reads those series and the style collections CreateGraphData just made.
        /// AutoScaling derives the axis ranges from the same series, and only then does
        /// CallUpdateGraph notify listeners.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // 光源色対応
            if ((ListItemX is ColorListItem && ((ColorListItem)ListItemX).ObservationConditionItem?.Illuminant == IlluminantEnum.NONE) ||
                (ListItemY is ColorListItem && ((ColorListItem)ListItemY).ObservationConditionItem?.Illuminant == IlluminantEnum.NONE))
            {
                // Reached only when an axis item is a ColorListItem whose illuminant is NONE; a
                // missing ObservationConditionItem makes the null-conditional comparison false.
                // Without the feature, the series and legend are emptied and listeners are still
                // notified.
                if (!sessionInfo.IsFeatureAvailable(10322))
                {
                    _pointSeries.Clear();
                    _legendDataList.Clear();
                    _callUpdateGraph(this, new EventArgs());
                    return;
                }
            }

            IList<GraphPointData.MeasuredPointDataUnit> sampleDataList;
            IList<GraphPointData.MeasuredPointDataUnit> targetDataList;
            IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList;

            // Splits the tree into target, sample and unselected point lists for the groups in
            // GroupList, honoring AllSampleVisible. The last two arguments pass
            // GraphDataUtil.IsDiffEvaluation for the X and Y items.
            GraphPointData.ExtractNodeData(
                dataTree,
                GroupList,
                ListItemX,
                ListItemY,
                AllSampleVisible,
                out targetDataList,
                out sampleDataList,
                out unselectedSampleDataList,
                GraphDataUtil.IsDiffEvaluation(ListItemX),
                GraphDataUtil.IsDiffEvaluation(ListItemY));

            CreateGraphData(targetDataList, sampleDataList, unselectedSampleDataList, isAllTargetFolder: GraphDataUtil.IsAllTargetFolder(dataTree));
            CreateLegendData();
            AutoScaling();
            _callUpdateGraph(this, new EventArgs());
        }


        /// <summary>
        /// Rebuilds the plot from evaluation lists instead of a DataTree, using the NoTrait-only
        /// GroupTraits and the current axis items. CreateGraphData clears the legend list and
        /// CreateLegendData is not called, so LegendDataList is empty after this path.
        /// </summary>
        public void UpdateEvaluations(
         List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            IList<GraphPointData.MeasuredPointDataUnit> checkedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> selectedPointData;
            IList<GraphPointData.MeasuredPointDataUnit> averagePointData;

            GraphPointData.ExtractData(
                checkedMeasData,
                selectedMeasData,
                averageData,
                GroupTraits,
                _listItemX,
                _listItemY,
                out checkedPointData,
                out selectedPointData,
                out averagePointData);

            // グラフの元になるデータを生成
            CreateGraphData(checkedPointData, selectedPointData, averagePointData);

            // フルスケール
            AutoScaling();

            _callUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// Empty; passing a selected evaluation has no effect on this graph.
        /// </summary>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            //無し
        }

        /// <summary>
        /// Swaps both axis items without touching the axis titles, rebuilding data or raising
        /// CallUpdateGraph. A caller that needs a redrawn graph must follow this with UpdateData.
        /// </summary>
        public void UpdateListItem(IListItem listItemX, IListItem listItemY)
        {
            ListItemX = listItemX;
            ListItemY = listItemY;
        }

        /// <summary>
        /// Only notifies listeners; no data or scaling is recomputed.
        /// </summary>
        public void DpiChangedUpdate()
        {
            _callUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// When the current map is empty, the new map is wrapped as it is; otherwise
        /// GroupTraitSettingModel.UpdateGroupList merges the two, with false as its third argument.
        /// Either way the GroupSetting setter refreshes GroupList. The first branch uses the same
        /// IDictionary cast as UpdateData.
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

        #region インターフェイス実装

        /// <summary>
        /// Both DTO methods build a MelaninHbGraphModelDTO_V1 from this instance, which matches the
        /// only version FromDTO accepts.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new MelaninHbGraphModelDTO_V1(this);
        }

        public IMelaninHbGraphModelDTO ToDTO()
        {
            // V1固定
            return new MelaninHbGraphModelDTO_V1(this);
        }

        #endregion

        /// <summary>
        /// Returns the stored map itself, not a copy.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 補助線表示設定
        /// </summary>
        public bool GridVisible
        {
            get { return _gridVisible; }

            // Main grid lines follow this flag directly; a sub grid line appears only when its
            // sub-scale flag is also on. Example: with SubScaleXVisible false and SubScaleYVisible
            // true, setting true leaves the X sub grid off and turns the Y sub grid on. Sub tick
            // marks are left to the sub-scale setters.
            set
            {
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        /// <summary>
        /// 物差線の色
        /// </summary>
        public Color GridColor
        {
            get { return _gridColor; }
            // One color drives the main and sub grids of both axes, so ScaleX and ScaleY must
            // already exist when this runs.
            set
            {
                _gridColor = value;
                SetGridColor(value);
            }
        }

        /// <summary>
        /// X軸副目盛 表示設定
        /// </summary>
        public bool SubScaleXVisible
        {
            get { return _subScaleXVisible; }

            // Sets the X sub tick marks from this flag alone and the X sub grid from this flag
            // combined with GridVisible. This setter and GridVisible's therefore leave the same
            // final state whichever order they are called in.
            set
            {
                _subScaleXVisible = value;
                SetSubScaleX(value);
            }
        }

        /// <summary>
        /// Y軸副目盛 表示設定
        /// </summary>
        public bool SubScaleYVisible
        {
            get { return _subScaleYVisible; }

            set
            {
                _subScaleYVisible = value;
                SetSubScaleY(value);
            }
        }

        /// <summary>
        /// グループプロパティ設定
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return _groupSetting; }
            // The field is stored before GroupList is rebuilt. Assigning null makes the Where call
            // in SetGroupTraitList throw ArgumentNullException after the field has already
            // changed.
            set
            {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        /// Builds a new two-element list on each read, with X first and Y second. An entry is null
        /// if that axis item was set to null through UpdateListItem.
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get { return new List<IListItem>() { ListItemX, ListItemY}; }
        }

        /// <summary>
        /// グラフ点列 保持プロパティ
        /// </summary>
        public List<HtPointSeries> PointSeries
        {
            // Returns the live list that CreateGraphData clears and refills in place.
            get { return _pointSeries; }
        }

        /// <summary>
        /// 90パーセント信頼楕円 プロパティ
        /// </summary>
        public List<HtLineSeries> NinetyPercentReliabilityEllipseLineSeries
        {
            // These lists can be cleared in place or swapped for new lists by CreateLineData, so a
            // caller holding an old reference may see an emptied or outdated list.
            get { return _ninetyPercentReliabilityEllipseLineSeries; }
            private set { _ninetyPercentReliabilityEllipseLineSeries = value; }
        }

        /// <summary>
        /// 95パーセント信頼楕円 プロパティ
        /// </summary>
        public List<HtLineSeries> NinetyFivePercentReliabilityEllipseLineSeries
        {
            get { return _ninetyFivePercentReliabilityEllipseLineSeries; }
            private set { _ninetyFivePercentReliabilityEllipseLineSeries = value; }
        }

        /// <summary>
        /// 99パーセント信頼楕円 プロパティ
        /// </summary>
        public List<HtLineSeries> NinetyNinePercentReliabilityEllipseLineSeries
        {
            get { return _ninetyNinePercentReliabilityEllipseLineSeries; }
            private set { _ninetyNinePercentReliabilityEllipseLineSeries = value; }
        }


        /// <summary>
        /// 90パーセント信頼楕円線データ プロパティ
        /// </summary>
        public List<HtPoint> NinetyPercentReliabilityEllipseData
        {
            // Set during construction in InitializeReliabilityEllipseData from the same arrays
            // used for the line series.
            get { return _ninetyPercentReliabilityEllipseData; }
            private set { _ninetyPercentReliabilityEllipseData = value; }
        }

        /// <summary>
        /// 95パーセント信頼楕円線データ プロパティ
        /// </summary>
        public List<HtPoint> NinetyFivePercentReliabilityEllipseData
        {
            get { return _ninetyFivePercentReliabilityEllipseData; }
            private set { _ninetyFivePercentReliabilityEllipseData = value; }
        }

        /// <summary>
        /// 99パーセント信頼楕円線データ プロパティ
        /// </summary>
        public List<HtPoint> NinetyNinePercentReliabilityEllipseData
        {
            get { return _ninetyNinePercentReliabilityEllipseData; }
            private set { _ninetyNinePercentReliabilityEllipseData = value; }
        }

        /// <summary>
        /// 凡例リスト プロパティ
        /// </summary>
        public List<HtLegendData> LegendDataList
        {
            // The model's own legend list, not a copy, rebuilt by CreateLegendData.
            get { return _legendDataList; }
        }

        /// <summary>
        /// グループ一覧 プロパティ
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            // Holds only the groups whose GroupSetting value is true, as a new list after each
            // GroupSetting assignment.
            get { return _groupList; }
            private set { _groupList = value; }
        }

        /// <summary>
        /// X軸 保持プロパティ
        /// </summary>
        public HtAxis AxisX
        {
            get { return _axisX; }
            private set { _axisX = value; }
        }

        /// <summary>
        /// X軸ラベル 保持プロパティ
        /// </summary>
        public HtAxisTitle AxisTitleX
        {
            get { return _axisTitleX; }
            private set { _axisTitleX = value; }
        }

        /// <summary>
        /// X軸目盛 保持プロパティ
        /// </summary>
        public HtScale ScaleX
        {
            get { return _scaleX; }
            private set { _scaleX = value; }
        }

        /// <summary>
        /// Y軸 保持プロパティ
        /// </summary>
        public HtAxis AxisY
        {
            get { return _axisY; }
            private set { _axisY = value; }
        }

        /// <summary>
        /// Y軸ラベル 保持プロパティ
        /// </summary>
        public HtAxisTitle AxisTitleY
        {
            get { return _axisTitleY; }
            private set { _axisTitleY = value; }
        }

        /// <summary>
        /// Y軸目盛 保持プロパティ
        /// </summary>
        public HtScale ScaleY
        {
            get { return _scaleY; }
            private set { _scaleY = value; }
        }

        /// <summary>
        /// グラフ極座標最大値
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData
        {
            get { return _maxWidthData; }
            private set { _maxWidthData = value; }
        }

        /// <summary>
        /// グラフ中心点
        /// </summary>
        public HtAutoOrManual<GraphCenterData> CenterPointData
        {
            get { return _centerPointData; }
            private set { _centerPointData = value; }
        }

        /// <summary>
        /// グラフタイトル文字 保持プロパティ
        /// </summary>
        public HtGraphTitle Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        /// <summary>
        /// 背景情報 保持プロパティ
        /// </summary>
        public HtBackGround BackGround
        {
            get { return _backGround; }
            private set { _backGround = value; }
        }

        /// <summary>
        /// グラフ枠情報 保持プロパティ
        /// </summary>
        public HtPane Pane
        {
            get { return _pane; }
            private set { _pane = value; }
        }

        /// <summary>
        /// 凡例情報 保持プロパティ
        /// </summary>
        public HtLegendLabel LegendLabel
        {
            get { return _legendLabel; }
            private set { _legendLabel = value; }
        }

        /// <summary>
        /// データ情報 保持プロパティ
        /// </summary>
        public HtDataLabel DataLabel
        {
            get { return _dataLabel; }
            private set { _dataLabel = value; }
        }

        /// <summary>
        /// 全表示かどうかのフラグ
        /// </summary>
        public bool AllSampleVisible
        {
            get { return _allSampleVisible; }
            set { _allSampleVisible = value; }
        }


        /// <summary>
        /// ListItemのX軸データ
        /// </summary>
        public IListItem ListItemX
        {
            // The setters are private, so outside code changes the axis items through UpdateDataX,
            // UpdateDataY or UpdateListItem.
            get { return _listItemX; }
            private set { _listItemX = value; }
        }

        /// <summary>
        /// ListItemのY軸データ
        /// </summary>
        public IListItem ListItemY
        {
            get { return _listItemY; }
            private set { _listItemY = value; }
        }

        /// <summary>
        /// マーカー情報
        /// </summary>
        public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo
        {
            get { return _sampleMarkerStyleInfo; }
            private set { _sampleMarkerStyleInfo = value; }
        }

        /// <summary>
        /// マーカー情報
        /// </summary>
        public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo
        {
            get { return _targetMarkerStyleInfo; }
            private set { _targetMarkerStyleInfo = value; }
        }

        /// <summary>
        /// 非チェック試験データーのマーカ情報 保持プロパティ
        /// </summary>
        public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
        {
            get { return _unselectedSampleMarkerStyleInfo; }
            private set { _unselectedSampleMarkerStyleInfo = value; }
        }


        /// <summary>
        /// チェックをつけた試験データのマーカー情報
        /// </summary>
        public MarkerSeriesStyleInfoCollection CheckedMeasDataMarkerStyleInfo
        {
            get { return _checkedMeasDataMarkerStyleInfo; }
            private set { _checkedMeasDataMarkerStyleInfo = value; }
        }

        /// <summary>
        /// グループ平均のマーカー情報
        /// </summary>
        public MarkerSeriesStyleInfoCollection CheckedAverageMeasDataMarkerStyleInfo
        {
            get { return _checkedAverageMeasDataMarkerStyleInfo; }
            private set { _checkedAverageMeasDataMarkerStyleInfo = value; }
        }

        /// <summary>
        /// 選択中の試験データのマーカー情報 プロパティ
        /// </summary>
        public MarkerSeriesStyleInfoCollection SelectedMeasDataMarkerStyleInfo
        {
            get { return _selectedMeasDataMarkerStyleInfo; }
            private set { _selectedMeasDataMarkerStyleInfo = value; }
        }

        /// <summary>
        /// 信頼楕円形表示設定
        /// </summary>
        public bool ReliabilityEllipseTemplateVisible
        {
            // Read by the private CreateLineData to choose between clearing and rebuilding the
            // ellipse series; changing this value by itself rebuilds nothing.
            get { return _reliabilityEllipseTemplateVisible; }

            set { _reliabilityEllipseTemplateVisible = value; }
        }

        public bool IsNeedReliabilityEllipseTemplateUpdate
        {
            get { return _isNeedReliabilityEllipseTemplateUpdate; }
            set { _isNeedReliabilityEllipseTemplateUpdate = value; }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// When the template is hidden, the three series lists are cleared in place and keep their
        /// list objects. When it is shown, each list is replaced by a new closed outline built from
        /// a freshly fetched ellipse array and the matching line style.
        /// </summary>
        private void CreateLineData()
        {
            if (!ReliabilityEllipseTemplateVisible)
            {
                NinetyPercentReliabilityEllipseLineSeries.Clear();
                NinetyFivePercentReliabilityEllipseLineSeries.Clear();
                NinetyNinePercentReliabilityEllipseLineSeries.Clear();
            }
            else
            {
                NinetyPercentReliabilityEllipseLineSeries = CreateLineData(_ninetyPercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyPersentEllipseDataArrayForMelaninHb(), true);
                NinetyFivePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyFivePercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyFivePersentEllipseDataArrayForMelaninHb(), true);
                NinetyNinePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyNinePercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyNinePersentEllipseDataArrayForMelaninHb(), true);
            }
        }
        /// <summary>
        /// Turns an ellipse outline into one line series: one unmarked point per ellipse point, in
        /// the style's width and color. When connectStartEnd is true, a copy of the first point is
        /// added so the outline closes; 36 ellipse points then give 37 points in a single series.
        /// An empty array gives an empty list with no series.
        /// </summary>
        public static List<HtLineSeries> CreateLineData(LineSeriesStyleInfo styleInfo, EllipseData[] ellipseDataArray, bool connectStartEnd = false)
        {
            var htLineSeries = new List<HtLineSeries>();

            if (!ellipseDataArray.Any())
                return htLineSeries;

            IList<HtMarkerPoint> htMarkerPoints = new List<HtMarkerPoint>();
            foreach (var ellipseData in ellipseDataArray)
            {
                htMarkerPoints.Add(new HtMarkerPoint(ellipseData.Point, HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }

            if (connectStartEnd)
            {
                htMarkerPoints.Add(new HtMarkerPoint(ellipseDataArray.First().Point, HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }

            // The series line takes the style's line style, color and width, and its legend text
            // is the style's legend string.
            var lineOptions = new HtLineOptions(styleInfo.LineStyle, styleInfo.Color, styleInfo.LineWidth);
            htLineSeries.Add(new HtLineSeries(styleInfo.LegendString, htMarkerPoints, true, false, lineOptions));

            return htLineSeries;
        }

        /// <summary>
        /// 選択アイテムのリストを作成
        /// </summary>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, bool isAllTargetFolder = false)
        {
            // Both lists are cleared together, so nothing from an earlier rebuild remains.
            _pointSeries.Clear();
            _legendDataList.Clear();

            // The point limits for the all-sample and unselected series come from the sample list
            // and MAX_PLOT through CalculateNumOfPoints; the target series uses MAX_PLOT itself.
            int allSampleAverageSize;
            int unselectedAverageSize;

            // 試験データの点数の算出
            GraphPointData.CalculateNumOfPoints(sampleDataList, out allSampleAverageSize, out unselectedAverageSize, MAX_PLOT);

            // 各マーカースタイルインフォースタイル作成
            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            // The checked, average and selected collections are replaced and given their single
            // Sci entries, because CreateLegendData reads the first entry of each right after this
            // method returns in UpdateData.
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            // Series are appended in the order unselected, target, sample. The unselected series
            // is built with legend display off; target and sample follow the legend label's
            // visibility and GraphDataUtil.LegendDataMaxCount.
            SetStyleInfo(CheckedMeasDataMarkerStyleInfo, CheckedAverageMeasDataMarkerStyleInfo, SelectedMeasDataMarkerStyleInfo);

            // 未選択の試験データのシリーズ作成 
            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                 UnselectedSampleMarkerStyleInfo,
                 unselectedSampleDataList,
                 unselectedAverageSize,
                 false));

            // 標準品のシリーズ作成　
            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                TargetMarkerStyleInfo,
                targetDataList,
                MAX_PLOT,
                _legendLabel.Label.Visible,
                GraphDataUtil.LegendDataMaxCount));
            // 全サンプル、他条件,他データソース選択(各試験データ)のシリーズ作成 
            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                SampleMarkerStyleInfo,
                sampleDataList,
                allSampleAverageSize,
                _legendLabel.Label.Visible,
                    GraphDataUtil.LegendDataMaxCount));
        }

        //PostProc用
        private void CreateGraphData(
            IList<GraphPointData.MeasuredPointDataUnit> checkedPointData,
             IList<GraphPointData.MeasuredPointDataUnit> selectedPointData,
            IList<GraphPointData.MeasuredPointDataUnit> averagePointData)
        {
            // Evaluation variant of the rebuild, used by UpdateEvaluations; it clears both lists
            // but does not fill the legend.
            _pointSeries.Clear();
            _legendDataList.Clear();

            // Each of the three lists gets its own point limit from CalculateNumOfPoints with
            // MAX_PLOT.
            int checkedSize, selectedSize, averageSize;
            int maxPlotNotrait;

            // 試験データの点数の算出
            GraphPointData.CalculateNumOfPoints(checkedPointData, out checkedSize, out maxPlotNotrait, MAX_PLOT);
            GraphPointData.CalculateNumOfPoints(selectedPointData, out selectedSize, out maxPlotNotrait, MAX_PLOT);
            GraphPointData.CalculateNumOfPoints(averagePointData, out averageSize, out maxPlotNotrait, MAX_PLOT);

            // 各マーカースタイルインフォースタイル作成
            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            // Recreated here as in the other overload, so after either CreateGraphData call these
            // collections hold one Sci entry each.
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SetStyleInfo(CheckedMeasDataMarkerStyleInfo, CheckedAverageMeasDataMarkerStyleInfo, SelectedMeasDataMarkerStyleInfo);

            // Series are appended in the order checked, average, selected. Each follows the legend
            // label's visibility with a legend limit of 1.
            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                  CheckedMeasDataMarkerStyleInfo,
                  checkedPointData,
                  checkedSize,
                  _legendLabel.Label.Visible,
                  1));

            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                  CheckedAverageMeasDataMarkerStyleInfo,
                  averagePointData,
                  averageSize,
                  _legendLabel.Label.Visible,
                  1));

            _pointSeries.AddRange(GraphPointData.CreatePointSeries(
                  SelectedMeasDataMarkerStyleInfo,
                  selectedPointData,
                  selectedSize,
                  _legendLabel.Label.Visible,
                  1));
        }
        /// <summary>
        /// CanvasItem共通のプロパティ値をセット
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Called from FromDTO_V1 to restore stacking order, position and size in one step.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// 凡例データを作成
        /// </summary>
        private void CreateLegendData()
        {
            // Adds the legend entries derived from the point series first. It then adds three
            // fixed entries for checked, average and selected data, each using the marker style
            // and color of its collection's first entry and a resource string as the label.
            GraphDataUtil.LegendDataListAdd(PointSeries, _legendDataList);

            // FirstOrDefault relies on CreateGraphData having put an entry in each collection;
            // UpdateData calls this method only right after CreateGraphData.
            var checkedMeasData = CheckedMeasDataMarkerStyleInfo.FirstOrDefault();
            _legendDataList.Add(new HtLegendData(
                checkedMeasData.MarkerSeriesStyleInfo.MarkerStyle,
                checkedMeasData.MarkerSeriesStyleInfo.Color,
                Properties.Resources.CsvIoPathSetting_SelectedSample));

            var averageMeasData = CheckedAverageMeasDataMarkerStyleInfo.FirstOrDefault();
            _legendDataList.Add(new HtLegendData(
                averageMeasData.MarkerSeriesStyleInfo.MarkerStyle,
                averageMeasData.MarkerSeriesStyleInfo.Color,
                Properties.Resources.RootMenu_MeasurementDataList_QcGrid_RowHeader_Group));

            var selectedMeasData = SelectedMeasDataMarkerStyleInfo.FirstOrDefault();
            _legendDataList.Add(new HtLegendData(
                selectedMeasData.MarkerSeriesStyleInfo.MarkerStyle,
                selectedMeasData.MarkerSeriesStyleInfo.Color,
                Properties.Resources.PostProcExecutionHistoryGridView_Selected));
        }


        /// <summary>
        /// 全プロットの中からAutoスケールに適応するX,Y軸の値の範囲を取得。 その後目盛り幅を気の利いた値に修正
        /// 低彩度時のスケーリング調整は行わない
        /// </summary>
        private void AutoScaling()
        {
            // The bounds start as NaN and are filled by reference from the plotted series; the X
            // and Y pairs are then scaled separately.
            double minAuto_X=double.NaN, maxAuto_X=double.NaN;
            double minAuto_Y=double.NaN, maxAuto_Y=double.NaN;

            // The cast to IList<HtPointSeries> succeeds because PointSeries returns a
            // List<HtPointSeries>.
            GraphDataUtil.ExtractLineMinMaxValue((IList<HtPointSeries>)PointSeries, ref minAuto_X, ref maxAuto_X, ref minAuto_Y, ref maxAuto_Y);

            // Each axis is scaled from its own min and max, together with its own axis and scale
            // objects.
            GraphScaling.CalculateAutoScaling(minAuto_X, maxAuto_X, AxisX, ScaleX);
            GraphScaling.CalculateAutoScaling(minAuto_Y, maxAuto_Y, AxisY, ScaleY);
        }



        /// <summary>
        /// プロパティを初期化
        /// </summary>
        private void InitializePropertyData()
        {
            // Set first so GroupList exists, empty, before anything reads it; the setter turns an
            // empty map into an empty GroupList.
            GroupSetting = new Dictionary<GroupTrait, bool>();

            #region 画面項目デフォルト値

            // Default axis items are ColorListItems, each built with its own default observation
            // condition instance and using the axis default string for both display values.
            ListItemX = new ColorListItem(2354, DefaultObservationConditionItem,
                 ListItemScope.EachBank, CanvasItemDefaultValues.MelaninHbGraphAxisX_STD, CanvasItemDefaultValues.MelaninHbGraphAxisX_STD);
            ListItemY = new ColorListItem(2350, DefaultObservationConditionItem,
                 ListItemScope.EachBank, CanvasItemDefaultValues.MelaninHbGraphAxisY_STD, CanvasItemDefaultValues.MelaninHbGraphAxisY_STD);
            #endregion

            // X軸のプロパティ初期化
            InitializeAxisXData();
            // Y軸のプロパティ初期化
            InitializeAxisYData();

            // グラフタイトルのプロパティ初期化
            InitializeTitleData();

            // カンバスの背景, プロットエリア情報のプロパティ初期化
            InitializeBackGroundPaneData();

            // The marker collections must exist before FromDTO_V1 copies into them and before
            // CreateGraphData uses them.
            InitializeMarkerStyleInfo();

            //各表示設定のデフォルト
            InitializeDisplayData();

            // 信頼楕円線のスタイル
            InitializeReliabilityEllipseLineStyle();

            //信頼楕円円のデフォルト
            InitializeReliabilityEllipseData();
        }

        /// <summary>
        /// X軸のプロパティを初期化
        /// </summary>
        private void InitializeAxisXData()
        {
            // The scale is created before SubScaleXVisible is assigned below, because that setter
            // writes into ScaleX.
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            AxisX.DecimalPlace = 1;

            // Fixed manual range of 0.0 to 3.0 with 0.5 main spacing, which gives six main
            // intervals on the X axis.
            AxisX.Min.Auto = false;
            AxisX.Min.ManualValue = 0.0;
            AxisX.Max.Auto = false;
            AxisX.Max.ManualValue = 3.0;
            AxisX.AxisLabel.Visible = true;

            ScaleX.MainScale.GridSpacing.Auto = false;
            ScaleX.MainScale.GridSpacing.ManualValue = 0.5;
            // Runs while GridVisible is still false, so the X sub grid and sub tick marks start
            // off.
            SubScaleXVisible = false;

            AxisTitleX.Label.Visible = true;
            // The default title text is passed through TheGlobalization, in the same way as the
            // restored titles in FromDTO_V1.
            AxisTitleX.Label.Text = TheGlobalization.Default.T((IDString)CanvasItemDefaultValues.MelaninHbGraphAxisX_STD);
            AxisTitleX.Label.Color = _cmsaAxisLabelColor;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
        }

        /// <summary>
        /// Y軸のプロパティを初期化
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            AxisY.DecimalPlace = 1;

            // Fixed manual range of 0.5 to 2.0 with 0.5 spacing, which gives three main intervals
            // on the Y axis.
            AxisY.Min.Auto = false;
            AxisY.Min.ManualValue = 0.5;
            AxisY.Max.Auto = false;
            AxisY.Max.ManualValue = 2.0;

            ScaleY.MainScale.GridSpacing.Auto = false;
            ScaleY.MainScale.GridSpacing.ManualValue = 0.5;
            // As on the X axis, this runs before GridVisible is turned on, so the Y sub grid and
            // sub tick marks start off.
            SubScaleYVisible = false;

            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Text = TheGlobalization.Default.T((IDString)CanvasItemDefaultValues.MelaninHbGraphAxisY_STD);
            AxisTitleY.Label.Color = _cmsaAxisLabelColor;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = _cmsaAxisLabelFontSize;
        }

        /// <summary>
        /// タイトルのプロパティを初期化
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            // The title object is fully configured but hidden by default.
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T((IDString)CanvasItemDefaultValues.LabelOfGraph_Table);

            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 背景情報とプロットエリアのプロパティを初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            BackGround.BackColor = _cmsaBackGroundColor;
            Pane.BackColor = _cmsaPanelBackColor;
            Pane.BorderColor = _cmsaPanelBorderColor;
            // Assigning through GridColor pushes the color into ScaleX and ScaleY, which is why
            // this runs after both axis initializers.
            GridColor = _cmsaGridColor;
        }

        /// <summary>
        /// マーカースタイルインフォを初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            TargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            UnselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            // Here NoTrait qualifies, unlike in FromDTO_V1, and groupIndex advances once per
            // qualifying group. Example: for groups NoTrait, A, B and C, where
            // IsMultiAngle6AnglesDP is true only for B's property, NoTrait, A and C get palette
            // indices 0, 1 and 2.
            int groupIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, groupIndex, group);
                    groupIndex++;
                }

            }
        }

        /// <summary>
        /// 表示設定のデフォルトを記す関数
        /// </summary>
        private void InitializeDisplayData()
        {
            AllSampleVisible = true;

            // Turning the grid on here, after both scales exist, enables the main grids; the sub
            // grids stay off because both sub-scale flags are false.
            GridVisible = true;
            // Only stores the flag; this assignment rebuilds no series.
            ReliabilityEllipseTemplateVisible = true;

            // LegendLabel must exist before any CreateGraphData call, because that method reads
            // its Label.Visible.
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// 信頼楕円線のスタイルを初期化
        /// </summary>
        private void InitializeReliabilityEllipseLineStyle()
        {
            // All three levels are solid lines of width 1 with an empty legend string, differing
            // only in the color parsed from their hex constants.
            _ninetyPercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                                                           1, ColorTranslator.FromHtml(_ninetyPercentReliabilityEllipseLineColor), true, string.Empty);

            _ninetyFivePercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                                                           1, ColorTranslator.FromHtml(_ninetyFivePercentReliabilityEllipseLineColor), true, string.Empty);

            _ninetyNinePercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line,
                                                           1, ColorTranslator.FromHtml(_ninetyNinePercentReliabilityEllipseLineColor), true, string.Empty);
        }

        /// <summary>
        /// 信頼楕円円のデフォルトを記す関数
        /// </summary>
        private void InitializeReliabilityEllipseData()
        {
            // For each level, the ellipse array is fetched once and used for both the raw point
            // list and the closed line series, so both come from the same outline.
            var ninetyPersentEllipseDataArray = ReliabilityEllipseData.GetNinetyPersentEllipseDataArrayForMelaninHb();
            NinetyPercentReliabilityEllipseData = ninetyPersentEllipseDataArray.Select(e => e.Point).ToList();
            NinetyPercentReliabilityEllipseLineSeries = CreateLineData(_ninetyPercentReliabilityEllipseLineSeriesInfo,
                                                                        ninetyPersentEllipseDataArray, true);

            var ninetyFivePersentEllipseDataArray = ReliabilityEllipseData.GetNinetyFivePersentEllipseDataArrayForMelaninHb();
            NinetyFivePercentReliabilityEllipseData = ninetyFivePersentEllipseDataArray.Select(e => e.Point).ToList();
            NinetyFivePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyFivePercentReliabilityEllipseLineSeriesInfo,
                                                                            ninetyFivePersentEllipseDataArray, true);

            var ninetyNinePersentEllipseDataArray = ReliabilityEllipseData.GetNinetyNinePersentEllipseDataArrayForMelaninHb();
            NinetyNinePercentReliabilityEllipseData = ninetyNinePersentEllipseDataArray.Select(e => e.Point).ToList();
            NinetyNinePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyNinePercentReliabilityEllipseLineSeriesInfo,
                                                                            ninetyNinePersentEllipseDataArray, true);
        }

        /// <summary>
        /// 補助線表示情報を有効化/無効化
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids on both axes follow the flag; each sub grid also needs its own sub-scale
            // flag.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible;

            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleYVisible;
        }

        /// <summary>
        /// 補助線の色をセット
        /// </summary>
        private void SetGridColor(Color color)
        {
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;

            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// 補助線（サブスケール）表示情報を有効化/無効化
        /// </summary>
        private void SetSubScaleX(bool subScaleVisible)
        {
            // Tick marks follow the sub-scale flag alone, while the sub grid also needs
            // GridVisible.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// Y-axis counterpart of SetSubScaleX, following the same rule.
        /// </summary>
        private void SetSubScaleY(bool subScaleVisible)
        {
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// プロパティ物差の表示がTrueのものをリストに格納する
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps the keys whose value is true, in the dictionary's enumeration order, as a new
            // list. Example: {A: true, B: false, C: true} gives [A, C], and an empty map gives an
            // empty list.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        #endregion
    }
}
