/*
 * Holds the settings and plotted content of a hue-versus-value scatter graph on a canvas. This
 * covers axes, scales, titles, background, legend, marker styles, the two list items that choose
 * the X and Y values, and three fixed reliability-ellipse outlines. The constructor builds
 * defaults through InitializePropertyData, FromDTO rebuilds a model from a saved version-1 DTO,
 * and ToDTO saves it back. Each data update extracts point units from a data tree or from
 * evaluations, rebuilds PointSeries and LegendDataList, auto-scales, then raises CallUpdateGraph
 * so the view redraws. The GridVisible, GridColor, SubScale and GroupSetting setters push their
 * values straight into ScaleX, ScaleY or GroupList, so those objects must exist before the setters
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class HueValueGraphModel : ICanvasItemModel,
                                  ICanvasItemPerMonitorDpiAware,
                                  ICanvasItemListItemSettingsXY,
                                  ICanvasItemGroupSettings,
                                  IListItemUserCanvasItem
    {
        /// <summary>
        /// Upper bound passed to GraphPointData.CalculateNumOfPoints for every plotted list, and
        /// used directly as the point limit of the target series.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        #region CONST
        /// <summary>
        /// Font size and colours used only by the initializers; the grid colour reaches the scales
        /// through the GridColor setter in InitializeBackGroundPaneData.
        /// </summary>
        private static readonly int _cmsaAxisLabelFontSize = 13;
        private static readonly Color _cmsaAxisLabelColor = Color.FromArgb(30, 30, 30);
        private static readonly Color _cmsaBackGroundColor = Color.White;
        private static readonly Color _cmsaPanelBackColor = Color.WhiteSmoke;
        private static readonly Color _cmsaPanelBorderColor = Color.Black;
        private static readonly Color _cmsaGridColor = Color.LightGray;

        // Reliability EllipseText
        private static readonly string _ninetyPercentReliabilityEllipseLineColor = "#555c4190";
        private static readonly string _ninetyFivePercentReliabilityEllipseLineColor = "#d5e5f190";
        private static readonly string _ninetyNinePercentReliabilityEllipseLineColor = "#bf004990";

        /// <summary>
        /// Style infos for the three ellipse outlines; they stay null until
        /// InitializeReliabilityEllipseLineStyle runs, and CreateLineData reads their width and
        /// colour.
        /// </summary>
        private LineSeriesStyleInfo _ninetyPercentReliabilityEllipseLineSeriesInfo = null;
        private LineSeriesStyleInfo _ninetyFivePercentReliabilityEllipseLineSeriesInfo = null;
        private LineSeriesStyleInfo _ninetyNinePercentReliabilityEllipseLineSeriesInfo = null;
        #endregion

        #region "IModel"
        /// <summary>
        /// Single-entry trait list (NoTrait only) passed to GraphPointData when points come from
        /// evaluations rather than from the data tree, so those points ignore the user's group
        /// setting.
        /// </summary>
        public static readonly IList<GroupTrait> GroupTraits = new List<GroupTrait>()
        {
            GroupTrait.NoTrait
        };
        /// <summary>
        /// Builds a new instance on every read, so the two default list items never share one
        /// observation-condition object.
        /// </summary>
        public static ObservationConditionItem DefaultObservationConditionItem
        {
            get
            {
                return new ObservationConditionItem
                {
                    Illuminant = IlluminantEnum.D65,
                    Observer = ObserverEnum.Deg2,
                    UserIlluminant = null
                };
            }
        }
        #endregion

        #region "ICanvasItemModel"
        public CanvasItemCode ItemType
        {
            get
            {
                return CanvasItemCode.HueValue;
            }
        }

        public CanvasObjectType ObjectType
        {
            get
            {
                return CanvasObjectType.Graph;
            }
        }

        public int ZOrder { get; set; }
        public double PositionX_Px { get; set; }
        public double PositionY_Px { get; set; }
        /// <summary>
        /// MinHeight and MinWidth back the MinHeight_Px and MinWidth_Px properties; the grid-space,
        /// center-distance and center-limit values below are used only by SetCenterValue.
        /// </summary>
        private static readonly int MinHeight = 240;
        private static readonly int MinWidth = 320;
        private static readonly double ScaleXGridSpace = 5;
        private static readonly double ScaleYGridSpace = 0.5;
        /// <summary>
        /// A half-width of 10 on X and 1.5 on Y gives windows 20 and 3 units wide, the same widths
        /// as the default 35..55 and 5..8 axis ranges.
        /// </summary>
        private static readonly double ScaleXCenterDistance = 10;
        private static readonly double ScaleYCenterDistance = 1.5;
        private static readonly double AxisXMinCenterValue = 30;
        private static readonly double AxisXMaxCenterValue = 70;
        public double MinHeight_Px
        {
            get
            {
                return MinHeight;
            }
        }
        public double MinWidth_Px
        {
            get
            {
                return MinWidth;
            }
        }
        public double Height_Px { get; set; }
        public double Width_Px { get; set; }

        /// <summary>
        /// Starts with an empty handler, so Invoke and the direct call in DpiChangedUpdate work
        /// even when no view has subscribed.
        /// </summary>
        public event EventHandler CallUpdateGraph = (sender, e) => { };

        /// <summary>
        /// Get-only list that CreateGraphData clears and refills in place, so anyone holding this
        /// reference sees each rebuild.
        /// </summary>
        public List<HtPointSeries> PointSeries { get; } = new List<HtPointSeries>();
        /// <summary>
        /// Outline series built by CreateLineData from ReliabilityEllipseData; the matching *Data
        /// lists below keep the raw points of the same ellipses.
        /// </summary>
        public List<HtLineSeries> NinetyPercentReliabilityEllipseLineSeries { get; private set; }
        public List<HtLineSeries> NinetyFivePercentReliabilityEllipseLineSeries { get; private set; }
        public List<HtLineSeries> NinetyNinePercentReliabilityEllipseLineSeries { get; private set; }
        public List<HtPoint> NinetyPercentReliabilityEllipseData { get; private set; }
        public List<HtPoint> NinetyFivePercentReliabilityEllipseData { get; private set; }
        public List<HtPoint> NinetyNinePercentReliabilityEllipseData { get; private set; }
        public List<HtLegendData> LegendDataList { get; } = new List<HtLegendData>();

        /// <summary>
        /// Derived from GroupSetting by SetGroupTraitList: only traits whose value is true; it is
        /// the group filter handed to ExtractNodeData.
        /// </summary>
        public IList<GroupTrait> GroupList { get; private set; }

        public HtAxis AxisX { get; private set; }
        public HtAxisTitle AxisTitleX { get; private set; }
        public HtScale ScaleX { get; private set; }

        public HtAxis AxisY { get; private set; }
        public HtAxisTitle AxisTitleY { get; private set; }
        public HtScale ScaleY { get; private set; }

        public HtAutoOrManual<double> MaxWidthData { get; private set; }
        public HtAutoOrManual<GraphCenterData> CenterPointData { get; private set; }
        public HtGraphTitle Title { get; private set; }
        public HtBackGround BackGround { get; private set; }
        public HtPane Pane { get; private set; }
        public HtLegendLabel LegendLabel { get; private set; }
        public HtDataLabel DataLabel { get; private set; }

        /// <summary>
        /// When passed to ExtractNodeData, it decides whether samples outside the current selection
        /// are extracted into the unselected list.
        /// </summary>
        public bool AllSampleVisible { get; set; }

        public IListItem ListItemX { get; private set; }
        public IListItem ListItemY { get; private set; }

        #region MarkerSeriesStyleInfoItem
        public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }
        public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo { get; private set; }
        public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo { get; private set; }

        public MarkerSeriesStyleInfoCollection CheckedMeasDataMarkerStyleInfo { get; private set; }
        public MarkerSeriesStyleInfoCollection CheckedAverageMeasDataMarkerStyleInfo { get; private set; }
        public MarkerSeriesStyleInfoCollection SelectedMeasDataMarkerStyleInfo { get; private set; }
        #endregion

        public bool ReliabilityEllipseTemplateVisible { get; set; }
        public bool IsNeedReliabilityEllipseTemplateUpdate { get; set; }
        #endregion

        #region "IGroupTraitMultiListItemCanvasItemModel"
        private bool _gridVisible;
        /// <summary>
        /// Setter stores the flag, then updates main and sub grid visibility on both scales through
        /// SetGridVisible.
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

        private Color _gridColor;
        /// <summary>
        /// Setter writes the same colour to the main and sub grids of both axes.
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

        private bool _subScaleXVisible;
        /// <summary>
        /// Setter shows or hides X sub ticks; the sub grid also needs GridVisible to be true.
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

        private bool _subScaleYVisible;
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

        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        /// <summary>
        /// Setter immediately recomputes GroupList, so GroupList always matches the last dictionary
        /// assigned.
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
                SetGroupTraitList(_groupSetting);
            }
        }

        /// <summary>
        /// Builds a new two-element list on each read, always X first and then Y.
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                return new List<IListItem>()
                {
                    ListItemX,
                    ListItemY
                };
            }
        }
        #endregion

        /// <summary>
        /// After InitializePropertyData, the three measurement style collections start empty and
        /// are only filled when one of the CreateGraphData overloads runs.
        /// </summary>
        public HueValueGraphModel()
        {
            InitializePropertyData();

            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
        }

        #region "Static Method"
        /// <summary>
        /// Null DTO raises InvalidReadDataApplicationException, version 1 goes to FromDTO_V1, and
        /// any other version throws NotImplementedException.
        /// </summary>
        public static HueValueGraphModel FromDTO(IHueValueGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(@"Dto is null.", "");
            }
            else if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }
            throw new NotImplementedException();
        }

        private static HueValueGraphModel FromDTO_V1(IHueValueGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // The as-cast yields null when the DTO reports version 1 but is not the V1 class, and
            // that case is reported the same way as a null DTO.
            HueValueGraphModelDTO_V1 dtoV1 = dto as HueValueGraphModelDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(@"Dto is null.", "");
            }
            // Starts from a fully defaulted model, so each saved part below is copied over an
            // existing object rather than replacing it.
            var model = new HueValueGraphModel();

            // ICanvasItemInfo
            model.SetCanvasItemInfoProperties(dtoV1.ZOrder, dtoV1.PositionX_Px, dtoV1.PositionY_Px, dtoV1.Height_Px,
                                              dtoV1.Width_Px);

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
            model.AllSampleVisible = dtoV1.AllSampleVisible;

            // Keys and values are stored as parallel lists and paired by index; Dictionary.Add
            // throws ArgumentException if two keys convert to equal traits.
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dtoV1.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait groupTrait = GroupTrait.FromDTO(dtoV1.GroupSettingItemsKey[i]);
                groupSetting.Add(groupTrait, dtoV1.GroupSettingItemsValue[i]);
            }
            // Assigning through the property also rebuilds GroupList from the restored flags.
            model.GroupSetting = groupSetting;

            model.ListItemX = IListItemModelerFromDTO.FromDTO(dtoV1.ListItemX, userDef);
            model.ListItemY = IListItemModelerFromDTO.FromDTO(dtoV1.ListItemY, userDef);

            // The saved key and value lists are first zipped into a marker-style DTO, converted to
            // a collection, then copied into the defaults the constructor created.
            model.SampleMarkerStyleInfo.CopyFrom(
                MarkerSeriesStyleInfoCollection.FromDTO(
                MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.SampleMarkerStyleInfoKey, dtoV1.SampleMarkerStyleInfoValue)));
            model.TargetMarkerStyleInfo.CopyFrom(
               MarkerSeriesStyleInfoCollection.FromDTO(
               MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.TargetMarkerStyleInfoKey, dtoV1.TargetMarkerStyleInfoValue)));
            model.UnselectedSampleMarkerStyleInfo.CopyFrom(
               MarkerSeriesStyleInfoCollection.FromDTO(
               MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.UnselectedSampleMarkerStyleInfoKey, dtoV1.UnselectedSampleMarkerStyleInfoValue)));

            // Gives default styles to groups the saved target styles do not cover. groupIndex
            // counts only added groups, so missing groups take colours from index 0 onward. For
            // example, if two groups are missing, they get colour slots 0 and 1, whatever their
            // position in AllGroupTrait. Only TargetMarkerStyleInfo is checked, yet all three
            // collections receive an entry.
            int groupIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(@group.Property))
                {
                    if (!group.IsNoTrait && !model.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(model.TargetMarkerStyleInfo, model.SampleMarkerStyleInfo, model.UnselectedSampleMarkerStyleInfo, groupIndex, group);
                        groupIndex++;
                    }
                }
            }
            // Set after ScaleX and ScaleY have been copied from the DTO, so these setters apply
            // the saved grid flags and colour to the copied scales.
            model.GridVisible = dtoV1.GridVisible;
            model.GridColor = dtoV1.GridColor;
            model.SubScaleXVisible = dtoV1.SubScaleXVisible;
            model.SubScaleYVisible = dtoV1.SubScaleYVisible;

            // Saved title texts pass through TheGlobalization.Default.T again after loading, as
            // the defaults do when first built.
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// Adds one style entry per collection for the group. Targets get Cross markers and samples
        /// get Plus markers, each coloured from the default colour arrays at groupIndex. Unselected
        /// samples get Plus markers in GraphDataUtil.UnselectedSampleColor. All three use size
        /// entry 2 of MarkerSizeConvertList and an empty legend.
        /// </summary>
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            var legend = string.Empty;
            var TargetMarkerColor = CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex];
            var SampleMarkerColor = CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex];

            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Cross,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, TargetMarkerColor, Color.Transparent, true, legend)));
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Plus,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, SampleMarkerColor, Color.Transparent, true, legend)));
            unselectedSampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(group,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Plus,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, GraphDataUtil.UnselectedSampleColor, Color.Transparent, true, string.Empty)));
        }

        /// <summary>
        /// Fills each measurement collection with one GroupTrait.Sci entry. Checked points get a
        /// Cross with a white outline and black fill. Averages get a larger Circle (size entry 4)
        /// with a black outline and white fill. Selected points get a Cross in RGB 50,150,180 with
        /// a white fill. CreateLegendData reads the first entry of each.
        /// </summary>
        private static void SetStyleInfo(
          MarkerSeriesStyleInfoCollection checkedMeasurementMarkerStyleInfo,
          MarkerSeriesStyleInfoCollection checkedAverageMeasurementMarkerStyleInfo,
          MarkerSeriesStyleInfoCollection selectedMeasurementMarkerStyleInfo)
        {
            var checkedMeasurementMarkerColor = Color.FromArgb(255, 255, 255);
            var checkedMeasurementFillColor = Color.FromArgb(0, 0, 0);

            var checkedAverageMeasurementMarkerColor = Color.FromArgb(0, 0, 0);
            var checkedAverageMeasurementFillColor = Color.FromArgb(255, 255, 255);

            var selectedMeasurementMarkerColor = Color.FromArgb(50, 150, 180);
            var selectedMeasurementFillColor = Color.FromArgb(255, 255, 255);

            checkedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Cross,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, checkedMeasurementMarkerColor, checkedMeasurementFillColor, true, string.Empty)));
            checkedAverageMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[4].MarkerSize, checkedAverageMeasurementMarkerColor, checkedAverageMeasurementFillColor, true, string.Empty)));
            selectedMeasurementMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(GroupTrait.Sci,
                new MarkerSeriesStyleInfo(HtMarkerStyle.Cross,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize, selectedMeasurementMarkerColor, selectedMeasurementFillColor, true, string.Empty)));
        }
        #endregion

        #region "Graph Data"
        /// <summary>
        /// Wraps the current X item in a one-element collection, the shape UpdateDataX reads back
        /// at index 0.
        /// </summary>
        public ListItemCollection GetListItemX()
        {
            return new ListItemCollection(new[]
            {
                ListItemX
            });
        }

        public ListItemCollection GetListItemY()
        {
            return new ListItemCollection(new[]
            {
                ListItemY
            });
        }

        /// <summary>
        /// An empty collection or a null first item leaves the model untouched. The same goes for
        /// an item equal to the current ListItemX: the axis title is not rewritten and nothing is
        /// recomputed. Otherwise the X item and its axis title change, and all points are extracted
        /// again.
        /// </summary>
        public void UpdateDataX(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
            {
                return;
            }

            IListItem listItemX = null;
            var nameX = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                listItemX = listItemCollection.Items[0];
                // The display string is read before the equality check, but it is only applied
                // when the item actually changes.
                nameX = listItemX.DispString_Selected();
                if (ListItemX != null && ListItemX.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            ListItemX = listItemX;
            AxisTitleX.Label.Text = nameX;

            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Mirrors UpdateDataX for the Y item and its axis title.
        /// </summary>
        public void UpdateDataY(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (listItemCollection.Items.Count <= 0 || listItemCollection.Items[0] == null)
            {
                return;
            }

            IListItem listItemY = null;
            var nameY = string.Empty;
            if (listItemCollection.Items.Count > 0)
            {
                listItemY = listItemCollection.Items[0];
                nameY = listItemY.DispString_Selected();
                if (ListItemY != null && ListItemY.Equals(listItemCollection.Items[0]))
                {
                    return;
                }
            }

            ListItemY = listItemY;
            AxisTitleY.Label.Text = nameY;

            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // データから計算した点を配置
            GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            // The cast to IDictionary throws InvalidCastException when the passed dictionary does
            // not also implement IDictionary. Setting GroupSetting first refreshes GroupList
            // before extraction reads it.
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        /// Main rebuild path: extract node data, build point series, build legend entries,
        /// auto-scale, then notify the view. CreateLegendData must follow CreateGraphData, because
        /// it reads the first entry of style collections that CreateGraphData recreates and fills.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            var colorListItemX = ListItemX as ColorListItem;
            var colorListItemY = ListItemY as ColorListItem;
            // The null-conditional chain makes the test false when an item is not a ColorListItem
            // or has no observation condition. Only an explicit NONE illuminant on either axis
            // enters this branch.
            if ((colorListItemX?.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE) ||
                (colorListItemY?.ObservationConditionItem?.Illuminant == IlluminantEnum.NONE))
            {
                // Without that session feature, the graph is emptied and redrawn instead of
                // plotting data for a NONE illuminant.
                if (!sessionInfo.IsFeatureAvailable(10322))
                {
                    PointSeries.Clear();
                    LegendDataList.Clear();

                    CallUpdateGraph.Invoke(this, new EventArgs());
                    return;
                }
            }

            IList<GraphPointData.MeasuredPointDataUnit> dataListTarget, dataListSample, unselectedDataList;
            // Splits the tree into target, selected-sample and unselected-sample point units,
            // using GroupList as the group filter. Each axis is flagged separately as a difference
            // evaluation or not.
            GraphPointData.ExtractNodeData(dataTree, GroupList,
                                                    ListItemX, ListItemY,
                                                    AllSampleVisible, out dataListTarget, out dataListSample, out unselectedDataList,
                                                    GraphDataUtil.IsDiffEvaluation(ListItemX),
                                                    GraphDataUtil.IsDiffEvaluation(ListItemY)
                                                    );
            CreateGraphData(dataListTarget, dataListSample, unselectedDataList, GraphDataUtil.IsAllTargetFolder(dataTree));
            CreateLegendData();
            AutoScaling();

            CallUpdateGraph.Invoke(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
            IList<GraphPointData.MeasuredPointDataUnit> checkedPointData, selectedPointData, averagePointData;
            // Uses the static NoTrait-only GroupTraits instead of GroupList, then replaces
            // PointSeries with the checked, selected and average measurement series and rescales.
            // Legend entries are not rebuilt on this path.
            GraphPointData.ExtractData(checkedMeasData, selectedMeasData,
                                     averageData, GroupTraits,
                                     ListItemX, ListItemY, out checkedPointData, out selectedPointData, out averagePointData);
            // 測定点データの計算
            CreateGraphData(checkedPointData, selectedPointData, averagePointData);
            // Auto Scaling
            AutoScaling();

            CallUpdateGraph.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Recentres both axes on the first selected point, each snapped to its grid. With X = 47.3
        /// and a grid of 5, X rounds to 45, so the X axis becomes 35..55. With Y = 6.27 and a grid
        /// of 0.5, Y rounds to 6.5, so the Y axis becomes 5.0..8.0. If there are no points, or the
        /// snapped X falls outside 30..70, the method returns before touching either axis and
        /// raises no event.
        /// </summary>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
            GraphPointData.MeasuredPointDataUnit selectedPointData;

            GraphPointData.ExtractSelectedData(selectedMeasData, GroupTraits, ListItemX, ListItemY, out selectedPointData);

            if (selectedPointData.Points.Count == 0)
            {
                return;
            }

            double axisXValue = RoundToNearestValue(selectedPointData.Points.FirstOrDefault().Point.X, ScaleXGridSpace);
            if (axisXValue < AxisXMinCenterValue || axisXValue > AxisXMaxCenterValue)
            {
                return;
            }

            AxisX.Max.ManualValue = axisXValue + ScaleXCenterDistance;
            AxisX.Min.ManualValue = axisXValue - ScaleXCenterDistance;

            double axisYValue = RoundToNearestValue(selectedPointData.Points.FirstOrDefault().Point.Y, ScaleYGridSpace);
            AxisY.Max.ManualValue = axisYValue + ScaleYCenterDistance;
            AxisY.Min.ManualValue = axisYValue - ScaleYCenterDistance;

            CallUpdateGraph.Invoke(this, new EventArgs());
        }

        private static double RoundToNearestValue(double axisValue, double gridSpace)
        {
            // Math.Round defaults to rounding halves to even, so 42.5/5 = 8.5 rounds to 8 and
            // gives 40, while 47.5/5 = 9.5 rounds to 10 and gives 50.
            return Math.Round(axisValue / gridSpace) * gridSpace;
        }

        /// <summary>
        /// Only swaps the items; axis titles and points stay as they were until a later UpdateData
        /// call extracts with the new items.
        /// </summary>
        public void UpdateListItem(IListItem listItemX, IListItem listItemY)
        {
            ListItemX = listItemX;
            ListItemY = listItemY;
        }
        #endregion

        #region "DPI Assignment Event"
        /// <summary>
        /// Only notifies the view; no model data is recomputed on a DPI change.
        /// </summary>
        public void DpiChangedUpdate()
        {
            CallUpdateGraph(this, new EventArgs());
        }
        #endregion
        #region "IGroupTraitList"
        /// <summary>
        /// A non-empty current setting is merged with the new one through
        /// GroupTraitSettingModel.UpdateGroupList; an empty one is replaced by a read-only wrapper
        /// of the new dictionary. Either way the setter refreshes GroupList.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            if (GroupSetting.Count > 0)
            {
                GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting, false);
            }
            else
            {
                GroupSetting = new System.Collections.ObjectModel.ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
            }
        }
        #endregion

        /// <summary>
        /// Both export methods build the same V1 DTO from the current model state.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new HueValueGraphModelDTO_V1(this);
        }

        public IHueValueGraphModelDTO ToDTO()
        {
            return new HueValueGraphModelDTO_V1(this);
        }

        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            return GroupSetting;
        }

        private void CreateLineData()
        {
            if (!ReliabilityEllipseTemplateVisible)
            {
                NinetyPercentReliabilityEllipseLineSeries.Clear();
                NinetyFivePercentReliabilityEllipseLineSeries.Clear();
                NinetyNinePercentReliabilityEllipseLineSeries.Clear();
                return;
            }

            NinetyPercentReliabilityEllipseLineSeries = CreateLineData(_ninetyPercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyPersentEllipseDataArrayForHueValue(), true);
            NinetyFivePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyFivePercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyFivePersentEllipseDataArrayForHueValue(), true);
            NinetyNinePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyNinePercentReliabilityEllipseLineSeriesInfo, ReliabilityEllipseData.GetNinetyNinePersentEllipseDataArrayForHueValue(), true);
        }

        /// <summary>
        /// Turns an ellipse point array into a single line series with no markers, using one point
        /// per ellipse point. When connectStartEnd is true, the first point is appended again to
        /// close the outline, so 36 points become 37. An empty array returns an empty list before
        /// styleInfo is read.
        /// </summary>
        public static List<HtLineSeries> CreateLineData(LineSeriesStyleInfo styleInfo, EllipseData[] ellipseDataArray, bool connectStartEnd = false)
        {
            var HtLineSeriesList = new List<HtLineSeries>();

            if (!ellipseDataArray.Any())
            {
                return HtLineSeriesList;
            }
            var ptList = new List<HtMarkerPoint>() as IList<HtMarkerPoint>;
            foreach (var ellipseData in ellipseDataArray)
            {
                ptList.Add(new HtMarkerPoint(ellipseData.Point, HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }
            if (connectStartEnd)
            {
                ptList.Add(new HtMarkerPoint(ellipseDataArray.First().Point, HtMarkerStyle.None, styleInfo.LineWidth, styleInfo.Color, styleInfo.Color));
            }
            // The line options take the style, colour and width from the same style info as the
            // points.
            var lineOption = new HtLineOptions(styleInfo.LineStyle, styleInfo.Color, styleInfo.LineWidth);

            HtLineSeriesList.Add(new HtLineSeries(styleInfo.LegendString, ptList, true, false, lineOption));

            return HtLineSeriesList;
        }

        /// <summary>
        /// Recreates the three measurement style collections on every call; that is what makes them
        /// non-empty before CreateLegendData reads them.
        /// </summary>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList
                                    , IList<GraphPointData.MeasuredPointDataUnit> sampleDataList
                                    , IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList
                                    , bool isAllTargetFolder = false)
        {
            PointSeries.Clear();
            LegendDataList.Clear();

            int sampleNumberOfPlot;
            int numberOfPlot10;
            // sampleNumberOfPlot limits the sample series and numberOfPlot10 limits the unselected
            // series, both derived from the sample list with MAX_PLOT as the cap.
            GraphPointData.CalculateNumOfPoints(sampleDataList, out sampleNumberOfPlot, out numberOfPlot10, MAX_PLOT);

            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SetStyleInfo(CheckedMeasDataMarkerStyleInfo,
                          CheckedAverageMeasDataMarkerStyleInfo,
                          SelectedMeasDataMarkerStyleInfo);

            // 未選択データ
            PointSeries.AddRange(GraphPointData.CreatePointSeries(UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, numberOfPlot10, false, 0));
            PointSeries.AddRange(GraphPointData.CreatePointSeries(TargetMarkerStyleInfo, targetDataList, MAX_PLOT,
                  LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));
            PointSeries.AddRange(GraphPointData.CreatePointSeries(SampleMarkerStyleInfo, sampleDataList, sampleNumberOfPlot,
              LegendLabel.Label.Visible, GraphDataUtil.LegendDataMaxCount));
        }

        /// <summary>
        /// Evaluation variant: each list gets its own plot limit under MAX_PLOT, the second output
        /// of each count call is discarded, and each series passes a legend count of 1.
        /// </summary>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> checkedPointData, IList<GraphPointData.MeasuredPointDataUnit> selectedPointData, IList<GraphPointData.MeasuredPointDataUnit> averagePointData)
        {
            PointSeries.Clear();
            LegendDataList.Clear();
            int checkedNumberOfPlot;
            int selectedNumberOfPlot;
            int averageNumberOfPlot;
            int tempNumberOfPlot;
            GraphPointData.CalculateNumOfPoints(checkedPointData, out checkedNumberOfPlot, out tempNumberOfPlot, MAX_PLOT);
            GraphPointData.CalculateNumOfPoints(selectedPointData, out selectedNumberOfPlot, out tempNumberOfPlot, MAX_PLOT);
            GraphPointData.CalculateNumOfPoints(averagePointData, out averageNumberOfPlot, out tempNumberOfPlot, MAX_PLOT);

            CheckedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            CheckedAverageMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SelectedMeasDataMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SetStyleInfo(CheckedMeasDataMarkerStyleInfo,
                          CheckedAverageMeasDataMarkerStyleInfo,
                          SelectedMeasDataMarkerStyleInfo);

            PointSeries.AddRange(GraphPointData.CreatePointSeries(CheckedMeasDataMarkerStyleInfo,
                                                               checkedPointData, checkedNumberOfPlot,
                                                               LegendLabel.Label.Visible, 1));
            PointSeries.AddRange(GraphPointData.CreatePointSeries(SelectedMeasDataMarkerStyleInfo,
                                                               selectedPointData, selectedNumberOfPlot,
                                                               LegendLabel.Label.Visible, 1));
            PointSeries.AddRange(GraphPointData.CreatePointSeries(CheckedAverageMeasDataMarkerStyleInfo,
                                                               averagePointData, averageNumberOfPlot,
                                                               LegendLabel.Label.Visible, 1));
        }

        private void SetCanvasItemInfoProperties(int zOrder,
                                                 double positionX_Px, double positionY_Px,
                                                 double height_Px, double width_Px)
        {
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// First adds legend entries derived from the built point series, then three fixed entries
        /// whose marker and colour come from the measurement style collections. It needs
        /// CreateGraphData to have filled those collections first.
        /// </summary>
        private void CreateLegendData()
        {
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
            var checkedMeasureInfo = CheckedMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(checkedMeasureInfo.MarkerSeriesStyleInfo.MarkerStyle,
                                                 checkedMeasureInfo.MarkerSeriesStyleInfo.Color,
                                                 Properties.Resources.MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA));

            var checkedAverageMeasureInfo = CheckedAverageMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(checkedAverageMeasureInfo.MarkerSeriesStyleInfo.MarkerStyle,
                                                 checkedAverageMeasureInfo.MarkerSeriesStyleInfo.Color,
                                                 Properties.Resources.MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA_ON_AVERAGE_COLUMN));

            var selectedMeasureInfo = SelectedMeasDataMarkerStyleInfo.FirstOrDefault();
            LegendDataList.Add(new HtLegendData(selectedMeasureInfo.MarkerSeriesStyleInfo.MarkerStyle,
                                                 selectedMeasureInfo.MarkerSeriesStyleInfo.Color,
                                                 Properties.Resources.MSG_HUE_GRAPH_SELECTED_ITEM_MATCHING_DATA));
        }

        /// <summary>
        /// The four bounds start as NaN and are passed by ref so
        /// GraphDataUtil.ExtractLineMinMaxValue can fill them from PointSeries. Each axis is then
        /// scaled from its own range together with its own axis and scale objects.
        /// </summary>
        private void AutoScaling()
        {
            double minValueX = double.NaN;
            double maxValueX = double.NaN;
            double minValueY = double.NaN;
            double maxValueY = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref minValueX, ref maxValueX, ref minValueY, ref maxValueY);

            GraphScaling.CalculateAutoScaling(minValueX, maxValueX, AxisX, ScaleX);
            GraphScaling.CalculateAutoScaling(minValueY, maxValueY, AxisY, ScaleY);
        }
        #region "Initialize"
        /// <summary>
        /// Order matters here. GroupSetting comes first so GroupList exists. The axis initializers
        /// must run before InitializeBackGroundPaneData and InitializeDisplayData, because the
        /// GridColor and GridVisible setters write into ScaleX and ScaleY. The ellipse line styles
        /// must exist before InitializeReliabilityEllipseData uses them.
        /// </summary>
        private void InitializePropertyData()
        {
            GroupSetting = new Dictionary<GroupTrait, bool>();

            // Default axis items: X and Y are colour list items with the default D65/2-degree
            // condition, each scoped to every bank and labelled from the hue and value resource
            // strings.
            ListItemX = new ColorListItem(1701, DefaultObservationConditionItem,
                ListItemScope.EachBank, Properties.Resources.ID_TI_STD_FIELD_HUE, Properties.Resources.ID_TI_STD_FIELD_HUE,
                2, null, "");
            ListItemY = new ColorListItem(1702, DefaultObservationConditionItem,
                ListItemScope.EachBank, Properties.Resources.ID_TI_STD_FIELD_VALUE, Properties.Resources.ID_TI_STD_FIELD_VALUE,
                2, null, "");

            InitializeAxisXData();
            InitializeAxisYData();

            InitializeTitleData();
            InitializeBackGroundPaneData();
            InitializeMarkerStyleInfo();
            InitializeDisplayData();
            InitializeReliabilityEllipseLineStyle();
            InitializeReliabilityEllipseData();
        }

        /// <summary>
        /// Default X axis: manual range 35..55 with no decimals and a manual main grid of 5. Sub
        /// scale is off; since GridVisible is still false at this point, the sub grid stays hidden.
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();

            AxisX.DecimalPlace = 0;
            AxisX.Min.Auto = false;
            AxisX.Min.ManualValue = 35;
            AxisX.Max.Auto = false;
            AxisX.Max.ManualValue = 55;
            AxisX.AxisLabel.Visible = true;

            ScaleX.MainScale.GridSpacing.Auto = false;
            ScaleX.MainScale.GridSpacing.ManualValue = 5;

            SubScaleXVisible = false;

            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Text = TheGlobalization.Default.T(Properties.Resources.ID_TI_STD_FIELD_HUE);
            AxisTitleX.Label.Color = _cmsaAxisLabelColor;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = (double)_cmsaAxisLabelFontSize;
        }

        /// <summary>
        /// Default Y axis: manual range 5..8 with one decimal and a manual main grid of 0.5. The
        /// sub scale is off, as on X.
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            AxisY.DecimalPlace = 1;
            AxisY.Min.Auto = false;
            AxisY.Min.ManualValue = 5;
            AxisY.Max.Auto = false;
            AxisY.Max.ManualValue = 8;

            ScaleY.MainScale.GridSpacing.Auto = false;
            ScaleY.MainScale.GridSpacing.ManualValue = 0.5;

            SubScaleYVisible = false;

            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Text = TheGlobalization.Default.T(Properties.Resources.ID_TI_STD_FIELD_VALUE);
            AxisTitleY.Label.Color = _cmsaAxisLabelColor;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = (double)_cmsaAxisLabelFontSize;
        }

        /// <summary>
        /// The title is built and translated but hidden by default.
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T(Properties.Resources.MSG_HUE_GRAPH_DEFAULT_TITLE);
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// GridColor goes through its setter, so the colour reaches all four grid settings on
        /// ScaleX and ScaleY.
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();
            BackGround.BackColor = _cmsaBackGroundColor;
            Pane.BackColor = _cmsaPanelBackColor;
            Pane.BorderColor = _cmsaPanelBorderColor;
            GridColor = _cmsaGridColor;
        }

        /// <summary>
        /// Adds defaults for the NoTrait group and for every group that is not a multi-angle
        /// 6-angle DP property. groupIndex advances only for included groups, so skipped groups
        /// leave no gap in the colour order.
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            TargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            SampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
            UnselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

            int groupIndex = 0;
            foreach (var group in GroupTraitCollection.AllGroupTrait())
            {
                if (group.IsNoTrait || !GroupTraitSettingModel.IsMultiAngle6AnglesDP(@group.Property))
                {
                    SetDefaultSeriesStyleInfo(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo, groupIndex, group);
                    groupIndex++;
                }
            }
        }

        /// <summary>
        /// Setting GridVisible here turns on the main grids. The sub grids stay off because both
        /// SubScale flags were set false earlier.
        /// </summary>
        private void InitializeDisplayData()
        {
            AllSampleVisible = true;
            GridVisible = true;
            ReliabilityEllipseTemplateVisible = true;

            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;
            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// Each outline is a solid one-pixel line whose colour is parsed from its #-prefixed string
        /// by ColorTranslator.FromHtml; all three have an empty legend string.
        /// </summary>
        private void InitializeReliabilityEllipseLineStyle()
        {
            _ninetyPercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line, 1, ColorTranslator.FromHtml(_ninetyPercentReliabilityEllipseLineColor), true, string.Empty);
            _ninetyFivePercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line, 1, ColorTranslator.FromHtml(_ninetyFivePercentReliabilityEllipseLineColor), true, string.Empty);
            _ninetyNinePercentReliabilityEllipseLineSeriesInfo = new LineSeriesStyleInfo(HtLineStyle.Line, 1, ColorTranslator.FromHtml(_ninetyNinePercentReliabilityEllipseLineColor), true, string.Empty);
        }

        /// <summary>
        /// Each ellipse array is fetched once and used twice: as raw points for the *Data lists and
        /// as a closed outline through CreateLineData.
        /// </summary>
        private void InitializeReliabilityEllipseData()
        {
            var ninetyPersentEllipse = ReliabilityEllipseData.GetNinetyPersentEllipseDataArrayForHueValue();
            NinetyPercentReliabilityEllipseData = ninetyPersentEllipse.Select(e => e.Point).ToList();
            NinetyPercentReliabilityEllipseLineSeries = CreateLineData(_ninetyPercentReliabilityEllipseLineSeriesInfo, ninetyPersentEllipse, true);
            var ninetyFivePersentEllipse = ReliabilityEllipseData.GetNinetyFivePersentEllipseDataArrayForHueValue();
            NinetyFivePercentReliabilityEllipseData = ninetyFivePersentEllipse.Select(e => e.Point).ToList();
            NinetyFivePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyFivePercentReliabilityEllipseLineSeriesInfo, ninetyFivePersentEllipse, true);
            var ninetyNinePersentEllipse = ReliabilityEllipseData.GetNinetyNinePersentEllipseDataArrayForHueValue();
            NinetyNinePercentReliabilityEllipseData = ninetyNinePersentEllipse.Select(e => e.Point).ToList();
            NinetyNinePercentReliabilityEllipseLineSeries = CreateLineData(_ninetyNinePercentReliabilityEllipseLineSeriesInfo, ninetyNinePersentEllipse, true);
        }
        #endregion

        /// <summary>
        /// Main grids follow the flag directly; each sub grid also needs its axis's SubScale flag.
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleXVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleYVisible;
        }

        private void SetGridColor(Color color)
        {
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// Tick marks follow the flag alone, while the sub grid appears only when the main grid is
        /// also visible. SetGridVisible applies the same rule from the other side.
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
        /// Keeps only the traits whose flag is true, in the dictionary's enumeration order; an
        /// empty dictionary gives an empty list.
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            GroupList = (from kvp in groupSetting where kvp.Value select kvp.Key).ToList();
        }
    }
}
