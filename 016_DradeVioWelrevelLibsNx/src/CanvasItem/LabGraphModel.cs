/*
 * Holds the state of a canvas graph item that plots measured points on a two-axis plane plus a
 * separate L chart, and turns measurement data into point series for a view to draw. Versioned
 * DTOs (versions 1 to 4) are read into a freshly constructed model whose default axes, scales and
 * styles are overwritten in place, while ToDTO always writes version 4. Several setters do more
 * than store: the grid and sub-scale flags push visibility into the scale objects, GroupSetting
 * recomputes GroupList, ObservationConditionList rebuilds ObservationListItems and PlotType
 * switches the L chart. Each data update clears the three series lists, refills them per active
 * observation condition using the style set at the same index, autoscales both charts, builds
 * legend data and raises CallUpdateGraph.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Graph model for the Lab canvas item. The constructor fills every axis, scale, title, style
    /// and display field with defaults. The FromDTO factories then copy saved values over those
    /// same instances, and the UpdateData overloads rebuild the point series from either a DataTree
    /// or a set of Evaluation objects.
    /// </summary>
    public class LabGraphModel : ILabGraphModel, ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemGroupSettings, ICanvasItemMultiObservationConditionSettings, IListItemUserCanvasItem
    {
        /// <summary>
        /// Upper bound on plotted points, passed to GraphPointData. Targets get all 500 directly.
        /// The selected-sample and unselected-sample series get limits that CalculateNumOfPoints
        /// derives from the selected-sample list and this value.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        /// <summary>
        /// タイトル
        /// 本体レポートでは固定
        /// </summary>
        private static readonly string GraphTitle = "TT_LABCANVASITEM_GRAPH_TITLE";

        //property element

        private bool _gridVisible;
        /// <summary>
        /// Setting this also writes the main grid flags of ScaleX and ScaleY. It writes their sub
        /// grid flags combined with SubScaleABVisible. Both scales must already exist, which is why
        /// the initializers create the axes before any of these flags are assigned.
        /// </summary>
        public bool GridVisible
        {
            get => _gridVisible;
            set
            {
                _gridVisible = value;
                SetGridVisible(value);
            }
        }

        private Color _gridColor;
        /// <summary>
        /// One colour is written to the main and sub grids of both the X and Y scales. The L chart
        /// scale is left unchanged.
        /// </summary>
        public Color GridColor
        {
            get => _gridColor;
            set
            {
                _gridColor = value;
                SetGridColor(value);
            }
        }

        private bool _subScaleABVisible;
        /// <summary>
        /// A sub grid appears only when both this flag and GridVisible are true. Each setter
        /// re-reads the other flag, so the order of assignment does not matter. With GridVisible
        /// true, setting this to false leaves the main grids on and turns the sub grids off.
        /// Setting it back to true turns them on again.
        /// </summary>
        public bool SubScaleABVisible
        {
            get => _subScaleABVisible;
            set
            {
                _subScaleABVisible = value;
                SetSubScaleAB(value);
            }
        }

        private bool _subScaleLVisible;
        /// <summary>
        /// Only toggles the sub tick marks of LScaleY. The L chart grids are switched off once in
        /// InitializeLAxisYData and are not touched here.
        /// </summary>
        public bool SubScaleLVisible
        {
            get => _subScaleLVisible;
            set
            {
                _subScaleLVisible = value;
                SetSubScaleL(value);
            }
        }

        private PlotTypeEnum _plotType;
        /// <summary>
        /// The setter sets LChartVisible: true for AbsoluteLAB and false for the other three types.
        /// The X and Y list items are chosen from this value each time the series are rebuilt, so a
        /// change takes effect on the next UpdateData.
        /// </summary>
        public PlotTypeEnum PlotType
        {
            get => _plotType;
            set
            {
                _plotType = value;
                UpdatePlotType(value);
            }
        }

        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        /// <summary>
        /// Assigning recomputes GroupList from the entries whose value is true. A null value would
        /// fail inside the LINQ Where call. Replacing entries of an existing dictionary does not
        /// refresh GroupList; only assigning this property does.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get => _groupSetting;
            set
            {
                _groupSetting = value;
                SetGroupTraitList(_groupSetting);
            }
        }

        private IReadOnlyList<MultiObservationConditionItem> _observationConditionList;
        /// <summary>
        /// Assigning rebuilds ObservationListItems one-to-one in the same order.
        /// ObservationConditionStyleInfoList is not rebuilt, so the two lists stay aligned only by
        /// position.
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditionList
        {
            get => _observationConditionList;
            set
            {
                _observationConditionList = value;
                SetObservationListItems(_observationConditionList);
            }
        }

        //list element

        private readonly CanvasItemCode _itemType = CanvasItemCode.Lab;
        public CanvasItemCode ItemType => _itemType;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;
        public CanvasObjectType ObjectType => _objectType;

        private int _zOrder;
        public int ZOrder
        {
            get => _zOrder;
            set => _zOrder = value;
        }

        private double _positionX_Px;
        public double PositionX_Px
        {
            get => _positionX_Px;
            set => _positionX_Px = value;
        }

        private double _positionY_Px;
        public double PositionY_Px
        {
            get => _positionY_Px;
            set => _positionY_Px = value;
        }

        /// <summary>
        /// Copied from the static MinHeight (230) when an instance is created. Static readonly
        /// fields are set before any instance exists, so the declaration further down the class is
        /// already initialized here. The width works the same way with 440.
        /// </summary>
        private readonly double _minHeight_Px = MinHeight;
        public double MinHeight_Px => _minHeight_Px;

        private readonly double _minWidth_Px = MinWidth;
        public double MinWidth_Px => _minWidth_Px;

        private double _height_Px;
        public double Height_Px
        {
            get => _height_Px;
            set => _height_Px = value;
        }

        private double _width_Px;
        public double Width_Px
        {
            get => _width_Px;
            set => _width_Px = value;
        }

        /// <summary>
        /// Raised after each series rebuild, after ClearGraph and on a DPI change. The constructor
        /// attaches an empty handler, so raising it never meets a null delegate.
        /// </summary>
        public event EventHandler CallUpdateGraph;

        /// <summary>
        /// Point series for the main plane. One list instance lives for the whole object; it is
        /// cleared and refilled on every update, so holders of the reference see the new contents.
        /// </summary>
        private readonly List<HtPointSeries> _pointSeries = new List<HtPointSeries>();
        public List<HtPointSeries> PointSeries => _pointSeries;
        /// <summary>
        /// Point series for the L chart. It stays empty after an update when LChartVisible is
        /// false, because UpdateLChartData returns early.
        /// </summary>
        private readonly List<HtPointSeries> _lChartPointSeries = new List<HtPointSeries>();
        public List<HtPointSeries> LChartPointSeries => _lChartPointSeries;
        /// <summary>
        /// Legend entries derived from PointSeries by CreateLegendData after all conditions are
        /// processed. The L chart series add nothing here.
        /// </summary>
        private readonly List<HtLegendData> _legendDataList = new List<HtLegendData>();
        public List<HtLegendData> LegendDataList => _legendDataList;
        private IList<GroupTrait> _groupList;
        /// <summary>
        /// The group traits switched on in GroupSetting, in dictionary enumeration order. Every
        /// point extraction filters by this list.
        /// </summary>
        public IList<GroupTrait> GroupList
        {
            get => _groupList;
            private set => _groupList = value;
        }
        private bool _lChartVisible;
        /// <summary>
        /// Also publicly settable, but any later PlotType assignment overwrites it.
        /// </summary>
        public bool LChartVisible
        {
            get => _lChartVisible;
            set => _lChartVisible = value;
        }
        private IList<ObservationListItem> _observationListItems;
        /// <summary>
        /// One entry per observation condition in the same order as ObservationConditionList.
        /// Entries for inactive conditions carry null list items.
        /// </summary>
        public IList<ObservationListItem> ObservationListItems
        {
            get => _observationListItems;
            private set => _observationListItems = value;
        }
        private IList<ObservationConditionStyleInfo> _observationConditionStyleInfoList;
        /// <summary>
        /// Marker styles per observation condition. Style sets are looked up by the condition's
        /// position, so index i here belongs to ObservationListItems[i].
        /// </summary>
        public IList<ObservationConditionStyleInfo> ObservationConditionStyleInfoList
        {
            get => _observationConditionStyleInfoList;
            private set => _observationConditionStyleInfoList = value;
        }
        private HtAxis _axisX;
        public HtAxis AxisX
        {
            get => _axisX;
            private set => _axisX = value;
        }
        private HtAxisTitle _axisTitleX;
        public HtAxisTitle AxisTitleX
        {
            get => _axisTitleX;
            private set => _axisTitleX = value;
        }
        private HtScale _scaleX;
        public HtScale ScaleX
        {
            get => _scaleX;
            private set => _scaleX = value;
        }
        private HtAxis _axisY;
        public HtAxis AxisY
        {
            get => _axisY;
            private set => _axisY = value;
        }
        private HtAxisTitle _axisTitleY;
        public HtAxisTitle AxisTitleY
        {
            get => _axisTitleY;
            private set => _axisTitleY = value;
        }
        private HtScale _scaleY;
        public HtScale ScaleY
        {
            get => _scaleY;
            private set => _scaleY = value;
        }
        private HtAutoOrManual<double> _maxWidthData;
        /// <summary>
        /// The auto/manual pair passed to CalculateAutoScalingLab together with CenterPointData. It
        /// defaults to auto with 100 for both values.
        /// </summary>
        public HtAutoOrManual<double> MaxWidthData
        {
            get => _maxWidthData;
            private set => _maxWidthData = value;
        }
        private HtAutoOrManual<GraphCenterData> _centerPointData;
        public HtAutoOrManual<GraphCenterData> CenterPointData
        {
            get => _centerPointData;
            private set => _centerPointData = value;
        }
        private HtGraphTitle _title;
        public HtGraphTitle Title
        {
            get => _title;
            private set => _title = value;
        }
        private HtBackGround _backGround;
        public HtBackGround BackGround
        {
            get => _backGround;
            private set => _backGround = value;
        }
        private HtPane _pane;
        public HtPane Pane
        {
            get => _pane;
            private set => _pane = value;
        }
        private HtLegendLabel _legendLabel;
        public HtLegendLabel LegendLabel
        {
            get => _legendLabel;
            private set => _legendLabel = value;
        }
        private HtAxis _lAxisX;
        /// <summary>
        /// Horizontal axis of the L chart. InitializeLAxisXData fixes it to a manual range of -1 to
        /// 1 with its scale hidden. AutoLChartScaling never changes it.
        /// </summary>
        public HtAxis LAxisX
        {
            get => _lAxisX;
            private set => _lAxisX = value;
        }
        private HtAxis _lAxisY;
        public HtAxis LAxisY
        {
            get => _lAxisY;
            private set => _lAxisY = value;
        }
        private HtAxisTitle _lAxisTitleY;
        public HtAxisTitle LAxisTitleY
        {
            get => _lAxisTitleY;
            private set => _lAxisTitleY = value;
        }
        private HtScale _lScaleY;
        public HtScale LScaleY
        {
            get => _lScaleY;
            private set => _lScaleY = value;
        }
        private HtDataLabel _dataLabel;
        public HtDataLabel DataLabel
        {
            get => _dataLabel;
            private set => _dataLabel = value;
        }

        private bool _allSampleVisible;
        /// <summary>
        /// Passed to point extraction only on the DataTree path. The Evaluation overloads split
        /// samples by selectedSampleIndex instead.
        /// </summary>
        public bool AllSampleVisible
        {
            get => _allSampleVisible;
            set => _allSampleVisible = value;
        }
        private bool _colorSpaceTemplateVisible;
        public bool ColorSpaceTemplateVisible
        {
            get => _colorSpaceTemplateVisible;
            set => _colorSpaceTemplateVisible = value;
        }
        private bool _sampleDataNoVisible;
        public bool SampleDataNoVisible
        {
            get => _sampleDataNoVisible;
            set => _sampleDataNoVisible = value;
        }

        public IEnumerable<IListItem> ListItems
        {
            get
            {
                // A new list is built on every read. Each active condition contributes its A, B
                // and L items in that order. With three conditions of which only the first is
                // active, the result holds three items. Inactive entries are skipped because their
                // list items are null.
                List<IListItem> listItems = new List<IListItem>();
                foreach (ObservationListItem oneData in ObservationListItems)
                {
                    if (oneData.ObservationCondition.IsObservationCondition)
                    {
                        listItems.Add(oneData.ListItem_Lab_A);
                        listItems.Add(oneData.ListItem_Lab_B);
                        listItems.Add(oneData.ListItem_Lab_L);
                    }
                }
                return listItems;
            }
        }

        /// <summary>
        /// Minimum size in pixels, read once per instance through _minHeight_Px and _minWidth_Px.
        /// </summary>
        private static readonly int MinHeight = 230;
        private static readonly int MinWidth = 440;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LabGraphModel()
        {
            // The empty handler lets the class raise the event without a null check, even when no
            // view has subscribed.
            CallUpdateGraph += delegate { };

            // After this call every Ht* property holds a fresh instance. The FromDTO factories
            // rely on that, because they CopyFrom into these objects rather than replace them.
            InitializePropertyData();
        }

        /// <summary>
        /// ファクトリメソッド
        /// DTOから本体の情報に変換
        /// </summary>
        /// <param name="dto">DTOから本体情報に変換する値</param>
        /// <returns>本体情報に変換された値</returns>
        public static LabGraphModel FromDTO(ILabGraphModelDTO dto)
        {
            // nullの場合
            if (dto == null)
            {
                // サポートされていない型の場合は変換出来ない
                throw new InvalidReadDataApplicationException(TheGlobalization.Default.ResStr(23052), ""); ;
            }

            // Dispatches on the stored version number. Versions 1 to 4 each have a reader, and any
            // other number throws NotImplementedException. A null dto has already raised
            // InvalidReadDataApplicationException above.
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
        /// ファクトリメソッド
        /// DTOから本体の情報に変換
        /// </summary>
        /// <param name="dto">DTOから本体情報に変換する値</param>
        /// <returns>本体情報に変換された値</returns>
        private static LabGraphModel FromDTO_V1(ILabGraphModelDTO dto)
        {
            // The version number and the concrete type must agree. A dto reporting version 1 that
            // is not a LabGraphModelDTO_V1 fails this cast and throws below.
            LabGraphModelDTO_V1 value = dto as LabGraphModelDTO_V1;

            // nullの場合
            if (value == null)
            {
                // サポートされていない型の場合は変換出来ない
                throw new InvalidReadDataApplicationException(TheGlobalization.Default.ResStr(23158), ""); ;
            }

            // Starts from a fully defaulted model. Fields a V1 DTO does not carry, such as
            // SampleDataNoVisible, keep their constructor defaults.
            LabGraphModel model = new LabGraphModel();
            model.SetCanvasItemInfoProperties(value.ZOrder, value.PositionX_Px, value.PositionY_Px, value.Height_Px, value.Width_Px);

            // CopyFrom writes into the instance the constructor created, so references to
            // model.Title taken earlier stay valid.
            model.Title.CopyFrom(HtGraphTitle.FromDTO(value.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(value.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(value.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(value.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(value.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(value.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(value.MaxWidthData));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(value.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(value.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(value.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(value.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(value.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(value.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.LAxisTitleY));
            model.AllSampleVisible = value.AllSampleVisible;
            model.ColorSpaceTemplateVisible = value.ColorSpaceTemplateVisible;

            //グループトレイトリスト設定
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            // The keys and values are parallel lists matched by index. The value list must be at
            // least as long as the key list. A duplicate key makes Dictionary.Add throw
            // ArgumentException.
            for (int i = 0; i < value.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(value.GroupSettingItemsKey[i]);
                groupSetting.Add(key, value.GroupSettingItemsValue[i]);
            }
            // Going through the setter also fills GroupList from the entries marked true.
            model.GroupSetting = groupSetting;

            //観測条件設定
            List<MultiObservationConditionItem> observationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem
            };
            // Version 1 stored plain conditions, written by index into the three preset slots of
            // the list above. The DTO list is therefore expected to hold no more than three. Slots
            // beyond its length keep their preset items.
            for (int i = 0; i < value.ObservationConditionList.Count; i++)
            {
                ObservationConditionItem obs = ObservationConditionItem.FromDTO(value.ObservationConditionList[i]);
                // An illuminant of NONE marks an unused slot. The slot is kept, flagged inactive,
                // and given D65 so it never carries NONE forward.
                bool isObservationCondition = obs.Illuminant != IlluminantEnum.NONE;
                if (!isObservationCondition)
                {
                    obs.Illuminant = IlluminantEnum.D65;
                }
                observationConditionList[i].ObservationConditionItem = obs;
                observationConditionList[i].IsObservationCondition = isObservationCondition;
            }
            // The setter builds ObservationListItems. Only slots flagged active get A, B and L
            // list items.
            model.ObservationConditionList = observationConditionList;

            //色分類情報リスト
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Version 1 has a single set of marker styles. It is rebuilt once per condition slot,
            // three times here, so each slot ends up with its own collection objects holding the
            // same saved entries.
            for (int i = 0; i < observationConditionList.Count; i++)
            {

                MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.TargetMarkerStyleInfoKey, value.TargetMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.SampleMarkerStyleInfoKey, value.SampleMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.UnselectedSampleMarkerStyleInfoKey, value.UnselectedSampleMarkerStyleInfoValue));

                //不足分のMarkerSeriesStyleInfoを設定する
                int cnt = 0;
                // Adds default styles for group traits the saved data lacks. Traits that are
                // MultiAngle6AnglesDP are skipped entirely.
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle6AnglesDPの場合は除く
                    if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        continue;
                    }

                    // Only the target collection is checked for the trait's Property, yet all
                    // three collections receive a default entry. The no-trait group is never added
                    // on this path. cnt counts only added traits, so colour indexes restart at 0.
                    // If P2 is already saved, missing P1 gets colour 0 and P3 gets colour 1.
                    if (!group.IsNoTrait && !targetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo, cnt, group);
                        ++cnt;
                    }
                }
                // Wraps the three collections built in this iteration, one style set per condition
                // slot.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            // These setters run after ScaleX and ScaleY were copied from the DTO. Their values
            // decide the final grid visibility, grid colour and sub tick marks, overriding the
            // flags that came with the copied scales.
            model.GridVisible = value.GridVisible;
            model.GridColor = value.GridColor;
            model.SubScaleABVisible = value.SubScaleABVisible;
            model.SubScaleLVisible = value.SubScaleLVisible;
            // Assigned last so LChartVisible follows the restored plot type.
            model.PlotType = value.PlotType;

            // The restored label texts are passed through TheGlobalization.Default.T, as
            // InitializeTitleData does with its title key.
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// ファクトリメソッド
        /// DTOから本体の情報に変換
        /// </summary>
        /// <param name="dto">DTOから本体情報に変換する値</param>
        /// <returns>本体情報に変換された値</returns>
        private static LabGraphModel FromDTO_V2(ILabGraphModelDTO dto)
        {
            // Version 2 is read like version 1 except for the observation conditions and the style
            // list, which are saved per condition.
            LabGraphModelDTO_V2 value = dto as LabGraphModelDTO_V2;

            // nullの場合
            if (value == null)
            {
                // サポートされていない型の場合は変換出来ない
                throw new InvalidReadDataApplicationException(TheGlobalization.Default.ResStr(23158), ""); ;
            }

            LabGraphModel model = new LabGraphModel();
            model.SetCanvasItemInfoProperties(value.ZOrder, value.PositionX_Px, value.PositionY_Px, value.Height_Px, value.Width_Px);

            model.Title.CopyFrom(HtGraphTitle.FromDTO(value.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(value.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(value.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(value.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(value.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(value.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(value.MaxWidthData));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(value.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(value.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(value.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(value.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(value.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(value.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.LAxisTitleY));
            model.AllSampleVisible = value.AllSampleVisible;
            model.ColorSpaceTemplateVisible = value.ColorSpaceTemplateVisible;

            //グループトレイトリスト設定
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < value.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(value.GroupSettingItemsKey[i]);
                groupSetting.Add(key, value.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSetting;

            //観測条件設定
            List<MultiObservationConditionItem> observationConditionList = new List<MultiObservationConditionItem>();
            // Conditions are appended in saved order, so the list length equals the DTO list
            // length. A NONE illuminant becomes D65 with the entry flagged inactive.
            foreach (IObservationConditionItemDTO dataDto in value.ObservationConditionList)
            {
                ObservationConditionItem obs = ObservationConditionItem.FromDTO(dataDto);
                bool isObservationCondition = obs.Illuminant != IlluminantEnum.NONE;
                if (!isObservationCondition)
                {
                    obs.Illuminant = IlluminantEnum.D65;
                }
                observationConditionList.Add(
                    new MultiObservationConditionItem
                    {
                        ObservationConditionItem = obs,
                        IsObservationCondition = isObservationCondition
                    });
            }
            model.ObservationConditionList = observationConditionList;

            //色分類情報リスト
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            // Each saved style set is read and then topped up with defaults for missing group
            // traits, using the same rules as the version 1 reader.
            foreach (IObservationConditionStyleInfoDTO dataDto in value.ObservationConditionStyleInfoList)
            {
                ObservationConditionStyleInfo obsStyleInfo = ObservationConditionStyleInfo.FromDTO(dataDto);

                //不足分のMarkerSeriesStyleInfoを設定する
                int cnt = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle6AnglesDPの場合は除く
                    if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        continue;
                    }

                    if (!group.IsNoTrait && !obsStyleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo, cnt, group);
                        ++cnt;
                    }
                }
                // The new wrapper holds the same three collection objects that obsStyleInfo held,
                // now including the defaults just added.
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            model.GridVisible = value.GridVisible;
            model.GridColor = value.GridColor;
            model.SubScaleABVisible = value.SubScaleABVisible;
            model.SubScaleLVisible = value.SubScaleLVisible;
            model.PlotType = value.PlotType;

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// ファクトリメソッド
        /// DTOから本体の情報に変換
        /// </summary>
        /// <param name="dto">DTOから本体情報に変換する値</param>
        /// <returns>本体情報に変換された値</returns>
        private static LabGraphModel FromDTO_V3(ILabGraphModelDTO dto)
        {
            // Version 3 differs from version 2 only in the observation conditions. They are saved
            // as multi-condition items with their active flag, so no NONE-to-D65 mapping happens
            // here.
            LabGraphModelDTO_V3 value = dto as LabGraphModelDTO_V3;

            // nullの場合
            if (value == null)
            {
                // サポートされていない型の場合は変換出来ない
                throw new InvalidReadDataApplicationException(TheGlobalization.Default.ResStr(23158), ""); ;
            }

            LabGraphModel model = new LabGraphModel();
            model.SetCanvasItemInfoProperties(value.ZOrder, value.PositionX_Px, value.PositionY_Px, value.Height_Px, value.Width_Px);

            model.Title.CopyFrom(HtGraphTitle.FromDTO(value.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(value.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(value.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(value.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(value.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(value.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(value.MaxWidthData));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(value.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(value.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(value.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(value.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(value.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(value.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.LAxisTitleY));
            model.AllSampleVisible = value.AllSampleVisible;
            model.ColorSpaceTemplateVisible = value.ColorSpaceTemplateVisible;

            //グループトレイトリスト設定
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < value.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(value.GroupSettingItemsKey[i]);
                groupSetting.Add(key, value.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSetting;

            //観測条件設定
            List<MultiObservationConditionItem> observationConditionList = new List<MultiObservationConditionItem>();
            // MultiObservationConditionItem.FromDTO restores each entry, active flag included.
            foreach (IMultiObservationConditionItemDTO dataDto in value.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dataDto));
            }
            model.ObservationConditionList = observationConditionList;

            //色分類情報リスト
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (IObservationConditionStyleInfoDTO dataDto in value.ObservationConditionStyleInfoList)
            {
                ObservationConditionStyleInfo obsStyleInfo = ObservationConditionStyleInfo.FromDTO(dataDto);

                //不足分のMarkerSeriesStyleInfoを設定する
                int cnt = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle6AnglesDPの場合は除く
                    if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        continue;
                    }

                    if (!group.IsNoTrait && !obsStyleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo, cnt, group);
                        ++cnt;
                    }
                }
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            model.GridVisible = value.GridVisible;
            model.GridColor = value.GridColor;
            model.SubScaleABVisible = value.SubScaleABVisible;
            model.SubScaleLVisible = value.SubScaleLVisible;
            model.PlotType = value.PlotType;

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        /// <summary>
        /// ファクトリメソッド
        /// DTOから本体の情報に変換
        /// </summary>
        /// <param name="dto">DTOから本体情報に変換する値</param>
        /// <returns>本体情報に変換された値</returns>
        private static LabGraphModel FromDTO_V4(ILabGraphModelDTO dto)
        {
            // Version 4 is read exactly as version 3, plus SampleDataNoVisible.
            LabGraphModelDTO_V4 value = dto as LabGraphModelDTO_V4;

            // nullの場合
            if (value == null)
            {
                // サポートされていない型の場合は変換出来ない
                throw new InvalidReadDataApplicationException(TheGlobalization.Default.ResStr(23158), ""); ;
            }

            LabGraphModel model = new LabGraphModel();
            model.SetCanvasItemInfoProperties(value.ZOrder, value.PositionX_Px, value.PositionY_Px, value.Height_Px, value.Width_Px);

            model.Title.CopyFrom(HtGraphTitle.FromDTO(value.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.AxisTitleY));
            model.AxisX.CopyFrom(HtAxis.FromDTO(value.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(value.AxisY));
            model.ScaleX.CopyFrom(HtScale.FromDTO(value.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(value.ScaleY));
            model.CenterPointData.CopyFrom(CenterPointDataFromDTO(value.CenterPointData));
            model.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(value.MaxWidthData));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(value.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(value.Pane));
            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(value.LegendLabel));
            model.LAxisX.CopyFrom(HtAxis.FromDTO(value.LAxisX));
            model.LAxisY.CopyFrom(HtAxis.FromDTO(value.LAxisY));
            model.LScaleY.CopyFrom(HtScale.FromDTO(value.LScaleY));
            model.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(value.LAxisTitleY));
            model.AllSampleVisible = value.AllSampleVisible;
            model.ColorSpaceTemplateVisible = value.ColorSpaceTemplateVisible;
            // The only field that version 4 adds over version 3.
            model.SampleDataNoVisible = value.SampleDataNoVisible;

            //グループトレイトリスト設定
            Dictionary<GroupTrait, bool> groupSetting = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < value.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait key = GroupTrait.FromDTO(value.GroupSettingItemsKey[i]);
                groupSetting.Add(key, value.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = groupSetting;

            //観測条件設定
            List<MultiObservationConditionItem> observationConditionList = new List<MultiObservationConditionItem>();
            foreach (IMultiObservationConditionItemDTO dataDto in value.ObservationConditionList)
            {
                observationConditionList.Add(MultiObservationConditionItem.FromDTO(dataDto));
            }
            model.ObservationConditionList = observationConditionList;

            //色分類情報リスト
            List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
            foreach (IObservationConditionStyleInfoDTO dataDto in value.ObservationConditionStyleInfoList)
            {
                ObservationConditionStyleInfo obsStyleInfo = ObservationConditionStyleInfo.FromDTO(dataDto);

                //不足分のMarkerSeriesStyleInfoを設定する
                int cnt = 0;
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle6AnglesDPの場合は除く
                    if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        continue;
                    }

                    if (!group.IsNoTrait && !obsStyleInfo.TargetMarkerStyleInfo.Any(a => !a.GroupTrait.IsNoTrait && a.GroupTrait.Property == group.Property))
                    {
                        SetDefaultSeriesStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo, cnt, group);
                        ++cnt;
                    }
                }
                observationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(obsStyleInfo.TargetMarkerStyleInfo, obsStyleInfo.SampleMarkerStyleInfo, obsStyleInfo.UnselectedSampleMarkerStyleInfo));
            }
            model.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

            model.GridVisible = value.GridVisible;
            model.GridColor = value.GridColor;
            model.SubScaleABVisible = value.SubScaleABVisible;
            model.SubScaleLVisible = value.SubScaleLVisible;
            model.PlotType = value.PlotType;

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            model.AxisTitleX.Label.Text = TheGlobalization.Default.T(model.AxisTitleX.Label.Text);
            model.AxisTitleY.Label.Text = TheGlobalization.Default.T(model.AxisTitleY.Label.Text);
            model.LAxisTitleY.Label.Text = TheGlobalization.Default.T(model.LAxisTitleY.Label.Text);

            return model;
        }

        private static HtAutoOrManual<GraphCenterData> CenterPointDataFromDTO(IHtAutoOrManualDTO<IGraphCenterDataDTO> actualDTO)
        {
            // First converts the outer auto/manual wrapper, whose values are still DTOs.
            HtAutoOrManual<IGraphCenterDataDTO> dto = HtAutoOrManual<IGraphCenterDataDTO>.FromDTO(actualDTO);

            // Builds the model form. Auto is kept as saved, and each of ManualValue and AutoValue
            // is converted with GraphCenterData.FromDTO. The constructor argument order is Auto,
            // manual, then auto value.
            return new HtAutoOrManual<GraphCenterData>(dto.Auto, GraphCenterData.FromDTO(dto.ManualValue), GraphCenterData.FromDTO(dto.AutoValue));
        }

        /// <summary>
        /// デフォルトのGroupTraitに対応するMarkerSeriesStyleInfoを作成
        /// </summary>
        /// <param name="targetMarkerStyleInfo">The Target MarkerStyleInfo.</param>
        /// <param name="sampleMarkerStyleInfo">The Sample MarkerStyleInfo.</param>
        /// <param name="unselectedSampleMarkerStyleInfo">The UnselectedSample MarkerStyleInfo.</param>
        /// <param name="groupIndex">The GroupIndex.</param>
        /// <param name="group">The GroupTrace.</param>
        private static void SetDefaultSeriesStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo, int groupIndex, GroupTrait group)
        {
            // Target and sample entries get this empty trait string, and the unselected entry gets
            // string.Empty directly. All three use size entry 2 of MarkerSizeConvertList and a
            // transparent second colour. groupIndex must be a valid index into both default colour
            // arrays. Unselected samples share one colour for every group.
            string markerTrait = string.Empty;
            //Target
            targetMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(
                group,
                new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Triangle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent,
                    true,
                    markerTrait)));
            //Sample
            sampleMarkerStyleInfo.Add(new MarkerSeriesStyleInfoItem(
                group,
                new MarkerSeriesStyleInfo(
                    HtMarkerStyle.Circle,
                    MarkerSize.MarkerSizeConvertList[2].MarkerSize,
                    CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex],
                    Color.Transparent,
                    true,
                    markerTrait)));
            //UnselectedSample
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
        /// 登録されているグループトレイト設定を取得します。
        /// </summary>
        /// <returns>グループトレイト設定</returns>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {
            // Returns the same dictionary the GroupSetting property holds.
            return GroupSetting;
        }

        /// <summary>
        /// 登録されているマルチ観測条件を取得します。
        /// </summary>
        /// <returns>マルチ観測条件</returns>
        public IReadOnlyList<MultiObservationConditionItem> GetObservationCondition()
        {
            return ObservationConditionList;
        }

        /// <summary>
        /// グラフを初期化する
        /// </summary>
        public void ClearGraph()
        {
            // Empties all three series lists and tells the view to redraw. The settings are kept.
            ClearAllLineSeries();
            CallUpdateGraph(this, EventArgs.Empty);
        }

        /// <summary>
        /// 測定結果データの更新（元データ取得用メソッド）
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="groupSetting">グループトレイトリスト</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            // The caller's dictionary must implement IDictionary<GroupTrait, bool>, otherwise this
            // cast throws InvalidCastException. ReadOnlyDictionary wraps rather than copies it,
            // but GroupList is computed once here by the setter.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            // The group setting is stored before the rebuild so that point extraction uses the new
            // GroupList.
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 測定結果データの更新（Light QC用メソッド）
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="groupSetting">グループトレイトリスト</param>
        /// <param name="judgementSettings">判定設定</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        /// 測定結果データの更新（Measure画面取得用メソッド）
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="observationCondition">バッチ観測条件リスト</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<ObservationConditionItem> observationCondition, SessionInfo sessionInfo)
        {
        }

        /// <summary>
        /// 測定結果データの更新（マルチ観測条件取得用メソッド）
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="observationCondition">マルチ観測条件リスト</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition, SessionInfo sessionInfo)
        {
            // Copies the caller's conditions into a new list. The setter then rebuilds
            // ObservationListItems. Existing style sets are reused by position.
            ObservationConditionList = new List<MultiObservationConditionItem>(observationCondition);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// 測定結果データの更新
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Clearing first keeps series from an earlier update from piling up, because the
            // rebuild only appends.
            ClearAllLineSeries();
            UpdateLineSeries(dataTree, sessionInfo);
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// 複数測定結果データの更新
        /// </summary>
        /// <param name="checkedMeasData">チェック有り測定結果</param>
        /// <param name="selectedMeasData">選択測定結果</param>
        /// <param name="averageData">平均値測定結果</param>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }

        /// <summary>
        /// 選択した測定結果反映（測定結果画面用）
        /// </summary>
        /// <param name="selectedMeasData">選択測定結果</param>
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// 測定結果データの更新
        /// </summary>
        /// <param name="targetEvaluation">ターゲットサンプル</param>
        /// <param name="sampleEvaluations">測定したサンプル</param>
        /// <param name="selectedSampleIndex">選択したサンプルインデックス</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(Evaluation targetEvaluation, IEnumerable<Evaluation> sampleEvaluations, int selectedSampleIndex, SessionInfo sessionInfo)
        {
            // Same clear, rebuild and notify order as the DataTree path, but for one target
            // Evaluation and a set of sample Evaluations.
            ClearAllLineSeries();
            UpdateLineSeries(targetEvaluation, sampleEvaluations, selectedSampleIndex, sessionInfo);
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// 測定結果データの更新
        /// </summary>
        /// <param name="evaluation">測定結果</param>
        /// <param name="sampleEvaluations">サンプルの測定結果</param>
        /// <param name="groupSetting">グループトレイトリスト</param>
        /// <param name="selectedSampleIndex">選択したサンプルインデックス</param>
        /// <param name="sessionInfo">SessionInfo</param>
        public void UpdateData(Evaluation evaluation, IEnumerable<Evaluation> sampleEvaluations, IReadOnlyDictionary<GroupTrait, bool> groupSetting, int selectedSampleIndex, SessionInfo sessionInfo)
        {
            // Stores the group setting with the same cast and wrapping as the DataTree overload,
            // then delegates.
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(evaluation, sampleEvaluations, selectedSampleIndex, sessionInfo);
        }

        /// <summary>
        /// DPIが変更された場合にグラフを更新する
        /// </summary>
        public void DpiChangedUpdate()
        {
            CallUpdateGraph(this, new EventArgs());
        }

        /// <summary>
        /// グループトレイトリストを更新する
        /// </summary>
        /// <param name="newGroupSetting">The NewGroupSetting.</param>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            // When nothing is registered yet, the new setting is adopted as given. Otherwise
            // GroupTraitSettingModel.UpdateGroupList combines the current and new settings.
            if (GroupSetting.Count <= 0)
            {
                GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return;
            }

            GroupSetting = GroupTraitSettingModel.UpdateGroupList(GroupSetting, newGroupSetting);
        }

        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            // Always produces version 4, the newest format that FromDTO reads.
            return new LabGraphModelDTO_V4(this);
        }

        public ILabGraphModelDTO ToDTO()
        {
            // Same version 4 DTO as ToICanvasItemModelDTO, typed for this graph.
            return new LabGraphModelDTO_V4(this);
        }

        /// <summary>
        /// グラフ表示用の表色系リストをクリアする
        /// </summary>
        private void ClearAllLineSeries()
        {
            // Also clears the legend entries, which CreateLegendData rebuilds after the series.
            PointSeries.Clear();
            LChartPointSeries.Clear();
            LegendDataList.Clear();
        }

        /// <summary>
        /// グラフ表示用の表色系リストを更新する
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="sessionInfo">SessionInfo</param>
        private void UpdateLineSeries(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Visits conditions by position, because i selects the style set in
            // ObservationConditionStyleInfoList.
            for (int i = 0; i < ObservationListItems.Count; ++i)
            {
                // Inactive slots have null list items and are skipped.
                if (ObservationListItems[i].ObservationCondition.IsObservationCondition)
                {
                    //Multi-Role以外はマルチ条件CI0、CI1は描画しない
                    if (!ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) || sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetUserIlluminunt))
                    {
                        // The gate above does not depend on i. If any condition uses a user
                        // illuminant and the session lacks QC_SetUserIlluminunt, no condition is
                        // drawn. Otherwise every active one is.
                        ObservationListItem oneData = ObservationListItems[i];
                        IListItem listItemX = GetListItemX(PlotType, oneData);
                        IListItem listItemY = GetListItemY(PlotType, oneData);
                        // Main plane first, then the L chart, which adds nothing unless
                        // LChartVisible is true.
                        CreateABGraphData(dataTree, i, oneData, listItemX, listItemY);
                        UpdateLChartData(dataTree, i, oneData);
                    }
                }
            }
            // Scaling and legend run once after the loop, over the series of all conditions
            // together.
            AutoScaling();
            AutoLChartScaling();
            CreateLegendData();
        }

        /// <summary>
        /// グラフ表示用の表色系リストを更新する
        /// </summary>
        /// <param name="targetEvaluation">ターゲットサンプル</param>
        /// <param name="sampleEvaluatios">測定したサンプル</param>
        /// <param name="selectedSampleIndex">選択したサンプルインデックス</param>
        /// <param name="sessionInfo">SessionInfo</param>
        private void UpdateLineSeries(Evaluation targetEvaluation, IEnumerable<Evaluation> sampleEvaluatios, int selectedSampleIndex, SessionInfo sessionInfo)
        {
            // Same per-condition walk and gate as the DataTree overload. Only the point sources
            // differ.
            for (int i = 0; i < ObservationListItems.Count; ++i)
            {
                if (ObservationListItems[i].ObservationCondition.IsObservationCondition)
                {
                    //Multi-Role以外はマルチ条件CI0、CI1は描画しない
                    if (!ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant()) || sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetUserIlluminunt))
                    {
                        ObservationListItem oneData = ObservationListItems[i];
                        IListItem listItemX = GetListItemX(PlotType, oneData);
                        IListItem listItemY = GetListItemY(PlotType, oneData);
                        // Both calls receive selectedSampleIndex and split the samples the same
                        // way.
                        CreateABGraphData(targetEvaluation, sampleEvaluatios, i, listItemX, listItemY, selectedSampleIndex);
                        UpdateLChartData(targetEvaluation, sampleEvaluatios, i, oneData, selectedSampleIndex);
                    }
                }
            }
            AutoScaling();
            AutoLChartScaling();
            CreateLegendData();
        }

        /// <summary>
        /// グラフ用データを作成
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <param name="observationData">観測条件</param>
        /// <param name="listItemX">横軸用IListItem</param>
        /// <param name="listItemY">縦軸用IListItem</param>
        private void CreateABGraphData(DataTree dataTree, int observationConditionNo, ObservationListItem observationData, IListItem listItemX, IListItem listItemY)
        {
            // Splits the tree's data into target, sample and unselected-sample points for the
            // enabled groups on the chosen axes. AllSampleVisible is passed along for the
            // extraction.
            GraphPointData.ExtractNodeData(dataTree, GroupList, listItemX, listItemY, AllSampleVisible,
                out IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
                out IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
                out IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, false, false);

            //複数条件用の凡例作成用データを作成
            int availableObservationConditionCount = GraphDataUtil.GetAvailableObservationConditionListCount(ObservationConditionList);

            // The legend text and the maximum number of legend rows both depend on how many
            // conditions are available. When the whole tree is target data, samples are drawn in
            // target style.
            CreateGraphData(
                targetDataList, sampleDataList, unselectedSampleDataList,
                observationConditionNo, GraphDataUtil.GetObservationLegendString(availableObservationConditionCount, observationData.ObservationCondition.ObservationConditionItem),
                GraphDataUtil.GetAvailabLelegendMaxCount(availableObservationConditionCount), GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        /// グラフ用データを作成
        /// </summary>
        /// <param name="targetEvaluation">ターゲットサンプル</param>
        /// <param name="sampleEvaluations">測定したサンプル</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <param name="listItemX">横軸用IListItem</param>
        /// <param name="listItemY">縦軸用IListItem</param>
        /// <param name="selectedSampleIndex">選択したサンプルインデックス</param>
        private void CreateABGraphData(Evaluation targetEvaluation, IEnumerable<Evaluation> sampleEvaluations, int observationConditionNo, IListItem listItemX, IListItem listItemY, int selectedSampleIndex)
        {
            //ターゲットの値
            GraphPointData.ExtractNodeData(targetEvaluation, GroupList, listItemX, listItemY, out IList<GraphPointData.MeasuredPointDataUnit> targetDataList);

            //全選択分のサンプル値を取得
            GraphPointData.ExtractNodeData(sampleEvaluations, GroupList, listItemX, listItemY, out IList<GraphPointData.MeasuredPointDataUnit> rawSampleDataList);

            //選択分のサンプルと未選択分のサンプルを分けて値を取得
            List<GraphPointData.MeasuredPointDataUnit> sampleDataList = new List<GraphPointData.MeasuredPointDataUnit>();
            // Moves the selected sample out of the raw list. With four samples and index 1,
            // sampleDataList holds s1 and the unselected list keeps s0, s2 and s3. An index of -1,
            // or one at or past the count, leaves every sample unselected.
            if (selectedSampleIndex >= 0 && rawSampleDataList.Count > selectedSampleIndex)
            {
                sampleDataList.Add(rawSampleDataList.ElementAt(selectedSampleIndex));
                rawSampleDataList.RemoveAt(selectedSampleIndex);
            }

            // No legend text and zero legend rows are passed on this path, and isAllTargetFolder
            // keeps its default of false.
            CreateGraphData(targetDataList, sampleDataList, rawSampleDataList, observationConditionNo, string.Empty, 0);
        }

        /// <summary>
        /// グラフ用データを作成
        /// </summary>
        /// <param name="targetDataList">ターゲットの値</param>
        /// <param name="sampleDataList">サンプルの値</param>
        /// <param name="unselectedSampleDataList">選択されていないサンプルの値</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <param name="observationConditionString">観測条件（ラベル表示用文字列）</param>
        /// <param name="legendMaxCount">ラベルに表示する最大行</param>
        private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo, string observationConditionString, int legendMaxCount, bool isAllTargetFolder = false)
        {
            // Style sets are chosen by the condition's position, not by its content.
            ObservationConditionStyleInfo styleInfo = GetObservationConditionStyleInfo(observationConditionNo);

            // 選択されていないサンプルのプロット作成
            GraphPointData.CalculateNumOfPoints(sampleDataList, out int maxPlotNum, out int numOfPlot, MAX_PLOT);
            // Series are appended as unselected samples, then targets, then samples. The
            // unselected series is capped by numOfPlot, the target series by MAX_PLOT and the
            // sample series by maxPlotNum.
            PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, numOfPlot));

            // ターゲットのプロット作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, LegendLabel.Label.Visible, observationConditionString, MAX_PLOT, legendMaxCount));

            // サンプルのプロット作成
            PointSeries.AddRange(GraphPointData.CreatePointSeries(isAllTargetFolder ? styleInfo.TargetMarkerStyleInfo : styleInfo.SampleMarkerStyleInfo, sampleDataList, LegendLabel.Label.Visible, observationConditionString, maxPlotNum, legendMaxCount));
        }

        /// <summary>
        /// 外部への公開プロパティの初期化
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            // Only the layout fields are set. The factories call this straight after construction.
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }

        /// <summary>
        /// グラフ凡例用のデータをリストに追加
        /// </summary>
        private void CreateLegendData()
        {
            // Reads the finished PointSeries, so it must run after all conditions have been added.
            GraphDataUtil.LegendDataListAdd(PointSeries, LegendDataList);
        }

        /// <summary>
        /// グラフのスケールをデータからオートスケール
        /// </summary>
        private void AutoScaling()
        {
            // Brings ScaleY in line with ScaleX before the ranges are computed, so both axes share
            // the X grid settings.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);

            // The min and max values start as NaN and are filled from the series. If PointSeries
            // is empty they stay NaN when passed on.
            double minX = double.NaN;
            double maxX = double.NaN;
            double minY = double.NaN;
            double maxY = double.NaN;
            GraphDataUtil.ExtractLineMinMaxValue(PointSeries, ref minX, ref maxX, ref minY, ref maxY);

            // Sets the automatic values of both axes and scales from the data range, taking the
            // centre point and maximum width settings into account.
            GraphScaling.CalculateAutoScalingLab(minX, maxX, minY, maxY, AxisX, ScaleX, AxisY, ScaleY, CenterPointData, MaxWidthData);
        }

        /// <summary>
        /// グラフ表示用の表色系リストを更新する（L表）
        /// </summary>
        /// <param name="dataTree">測定結果</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <param name="observationData">観測条件</param>
        private void UpdateLChartData(DataTree dataTree, int observationConditionNo, ObservationListItem observationData)
        {
            // Only AbsoluteLAB sets LChartVisible, so other plot types leave the L chart series
            // empty.
            if (!LChartVisible)
            {
                return;
            }

            // A null X item means only the L value is extracted, for the chart's vertical axis.
            GraphPointData.ExtractNodeData(dataTree, GroupList, null, observationData.ListItem_Lab_L, AllSampleVisible,
                out IList<GraphPointData.MeasuredPointDataUnit> targetDataList,
                out IList<GraphPointData.MeasuredPointDataUnit> sampleDataList,
                out IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, false, false);

            // The DataTree path passes whether the whole tree is target data, which switches
            // sample points to target style.
            CreateLChartGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo, GraphDataUtil.IsAllTargetFolder(dataTree));
        }

        /// <summary>
        /// グラフ表示用の表色系リストを更新する（L表）
        /// </summary>
        /// <param name="targetEvaluation">ターゲットサンプル</param>
        /// <param name="sampleEvaluations">測定したサンプル</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <param name="observationData">観測条件</param>
        /// <param name="selectedSampleIndex">選択したサンプルインデックス</param>
        private void UpdateLChartData(Evaluation targetEvaluation, IEnumerable<Evaluation> sampleEvaluations, int observationConditionNo, ObservationListItem observationData, int selectedSampleIndex)
        {
            // Same visibility gate as the DataTree overload.
            if (!LChartVisible)
            {
                return;
            }

            //ターゲットの値
            GraphPointData.ExtractNodeData(targetEvaluation, GroupList, null, observationData.ListItem_Lab_L, out IList<GraphPointData.MeasuredPointDataUnit> targetDataList);

            //全選択分のサンプル値を取得
            GraphPointData.ExtractNodeData(sampleEvaluations, GroupList, null, observationData.ListItem_Lab_L, out IList<GraphPointData.MeasuredPointDataUnit> rawSampleDataList);

            //選択分のサンプルと未選択分のサンプルを分けて値を取得
            List<GraphPointData.MeasuredPointDataUnit> sampleDataList = new List<GraphPointData.MeasuredPointDataUnit>();
            // Same split as the plane: the selected sample moves to its own list and the rest stay
            // unselected. An out-of-range index leaves all samples unselected.
            if (selectedSampleIndex >= 0 && rawSampleDataList.Count > selectedSampleIndex)
            {
                sampleDataList.Add(rawSampleDataList.ElementAt(selectedSampleIndex));
                rawSampleDataList.RemoveAt(selectedSampleIndex);
            }

            // isAllTargetFolder keeps its default of false on this path.
            CreateLChartGraphData(targetDataList, sampleDataList, rawSampleDataList, observationConditionNo);
        }

        /// <summary>
        /// グラフ用データを作成
        /// </summary>
        /// <param name="targetDataList">ターゲットの値</param>
        /// <param name="sampleDataList">サンプルの値</param>
        /// <param name="unselectedSampleDataList">選択されていないサンプルの値</param>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        private void CreateLChartGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo, bool isAllTargetFolder = false)
        {
            // Uses the same style set as the plane for this condition, so each point keeps the
            // same look on both charts.
            ObservationConditionStyleInfo styleInfo = GetObservationConditionStyleInfo(observationConditionNo);

            // 選択されていないサンプルのプロット作成
            GraphPointData.CalculateNumOfPoints(sampleDataList, out int maxPlotNum, out int numOfPlot, MAX_PLOT);
            // The order and limits follow CreateGraphData. The L chart series take no legend text
            // or row limits.
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, numOfPlot));

            // ターゲットのプロット作成
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, MAX_PLOT));

            // サンプルのプロット作成
            LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(isAllTargetFolder ? styleInfo.TargetMarkerStyleInfo : styleInfo.SampleMarkerStyleInfo, sampleDataList, maxPlotNum));
        }

        /// <summary>
        /// グラフのスケールをデータからオートスケール（L表）
        /// </summary>
        private void AutoLChartScaling()
        {
            // Only the Y range feeds scaling. minX and maxX are filled but not used, because
            // LAxisX stays fixed.
            double minX = double.NaN;
            double maxX = double.NaN;
            double minY = double.NaN;
            double maxY = double.NaN;
            // Reads LChartPointSeries, which stays empty when LChartVisible was false.
            GraphDataUtil.ExtractLineMinMaxValue(LChartPointSeries, ref minX, ref maxX, ref minY, ref maxY);
            //Xのスケールはデータに依存しないのでUpdateしない

            GraphScaling.CalculateAutoScaling(minY, maxY, LAxisY, LScaleY);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializePropertyData()
        {
            //点の表示色と観測条件の初期化
            GroupSetting = new Dictionary<GroupTrait, bool>();
            // The initial layout is one default condition followed by two undefined slots, three
            // in all. InitializeMarkerStyleInfo reads this count, and InitializeDisplayData reads
            // slot 0.
            ObservationConditionList = new List<MultiObservationConditionItem>
            {
                MultiObservationConditionItem.DefaultObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem,
                GraphDataUtil.UndefinedMultiObservationConditionItem
            };

            // The order matters. Axes and scales must exist before GridColor, SubScaleABVisible,
            // SubScaleLVisible and GridVisible are assigned by the later steps, because their
            // setters write into those scales.
            InitializeAxisXData();
            InitializeAxisYData();
            InitializeTitleData();
            InitializeBackGroundPaneData();
            // Needs ObservationConditionList in place; one style set is made per condition, so
            // three by default.
            InitializeMarkerStyleInfo();
            InitializeLAxisXData();
            InitializeLAxisYData();
            // Runs last because it reads ObservationListItems and sets GridVisible and PlotType,
            // whose setters touch the scales.
            InitializeDisplayData();
        }

        /// <summary>
        /// X軸用のデータを初期化
        /// </summary>
        private void InitializeAxisXData()
        {
            // Creates the instances that the FromDTO factories later CopyFrom into.
            AxisX = new HtAxis();
            ScaleX = new HtScale();
            AxisTitleX = new HtAxisTitle();
            // The factory passed in returns a centre of (0, 0), and both stored values start there
            // too, with Auto on.
            CenterPointData = new HtAutoOrManual<GraphCenterData>(() => { return new GraphCenterData(0, 0); });
            CenterPointData.Auto = true;
            CenterPointData.AutoValue = new GraphCenterData(0, 0);
            CenterPointData.ManualValue = new GraphCenterData(0, 0);
            // The factory passed in returns 0, while the stored auto and manual values start at
            // 100.
            MaxWidthData = new HtAutoOrManual<double>(() => { return 0; });
            MaxWidthData.Auto = true;
            MaxWidthData.AutoValue = 100;
            MaxWidthData.ManualValue = 100;

            //setting
            AxisX.Min.Auto = true;
            // The horizontal range defaults to -100 to 100 for both the auto and manual values.
            AxisX.Min.AutoValue = -100;
            AxisX.Min.ManualValue = -100;
            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 100;
            AxisX.Max.ManualValue = 100;
            // Two decimal places on the horizontal axis labels.
            AxisX.DecimalPlace = 2;

            ScaleX.MainScale.GridSpacing.Auto = true;
            // Main and sub grid spacing both default to 25, so a -100 to 100 range gets grid lines
            // at 25-unit steps.
            ScaleX.MainScale.GridSpacing.AutoValue = 25;
            ScaleX.MainScale.GridSpacing.ManualValue = 25;
            ScaleX.SubScale.GridSpacing.Auto = true;
            ScaleX.SubScale.GridSpacing.AutoValue = 25;
            ScaleX.SubScale.GridSpacing.ManualValue = 25;

            //axis title
            AxisTitleX.Label.Visible = true;
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// Y軸用のデータを初期化
        /// </summary>
        private void InitializeAxisYData()
        {
            // The vertical axis uses the same -100 to 100 range as the horizontal axis.
            AxisY = new HtAxis();
            ScaleY = new HtScale();
            AxisTitleY = new HtAxisTitle();

            //setting
            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = -100;
            AxisY.Min.ManualValue = -100;
            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 100;
            AxisY.Max.ManualValue = 100;
            // Takes the scale settings from ScaleX rather than setting its own, which is why
            // InitializeAxisXData must run first.
            GraphDataUtil.CopyScaleYFromScaleX(AxisX, ScaleX, AxisY, ScaleY);
            // Both scales now exist, so the setter can write the sub tick marks. GridVisible is
            // still false at this point, so the sub grids start off.
            SubScaleABVisible = false;

            //axis title
            AxisTitleY.Label.Visible = true;
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// タイトル用のデータを初期化
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();
            Title.Label.Visible = false;
            // The fixed title key goes through TheGlobalization.Default.T. The title itself starts
            // hidden.
            Title.Label.Text = TheGlobalization.Default.T(GraphTitle);
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 背景・プレーン用のデータを初期化
        /// </summary>
        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();

            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;
            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;
            // Goes through the GridColor setter, which needs ScaleX and ScaleY from the axis
            // initializers.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        /// <summary>
        /// L表X軸用のデータを初期化
        /// </summary>
        private void InitializeLAxisXData()
        {
            LAxisX = new HtAxis();

            // The L chart's horizontal axis is manual from -1 to 1 and hidden. Its points carry no
            // X value, because the X item is null.
            LAxisX.ScaleVisible = false;
            LAxisX.Min.Auto = false;
            LAxisX.Min.AutoValue = -1;
            LAxisX.Min.ManualValue = -1;
            LAxisX.Max.Auto = false;
            LAxisX.Max.AutoValue = 1;
            LAxisX.Max.ManualValue = 1;
        }

        /// <summary>
        /// L表Y軸用のデータを初期化
        /// </summary>
        private void InitializeLAxisYData()
        {
            LAxisY = new HtAxis();
            LScaleY = new HtScale();
            LAxisTitleY = new HtAxisTitle();

            //setting
            LAxisY.DecimalPlace = 2;
            LAxisY.Min.Auto = true;
            // The L axis defaults to 0 to 100, with grid spacing of 25 on both scales.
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
            // The L chart draws no grid lines. Later setters change only its sub tick marks.
            LScaleY.MainScale.GridVisible = false;
            LScaleY.SubScale.GridVisible = false;
            // The setter writes LScaleY, which exists by now.
            SubScaleLVisible = false;

            //axis title
            LAxisTitleY.Label.Visible = true;
            LAxisTitleY.Label.Color = Color.Black;
            LAxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            LAxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// 点の色情報を初期化
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            ObservationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();

            // Builds one style set per condition, each with its own collections.
            for (int i = 0; i < ObservationConditionList.Count; ++i)
            {
                MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
                int cnt = 0;
                // Default styles are created for every group trait except MultiAngle6AnglesDP
                // ones.
                foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
                {
                    // MultiAngle6AnglesDPの場合は除く
                    if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
                    {
                        continue;
                    }

                    // Unlike the load path, there is no no-trait check here, so the no-trait group
                    // also gets an entry and uses a colour index. cnt counts every trait kept, and
                    // it indexes the default colour arrays.
                    SetDefaultSeriesStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo, cnt, group);
                    ++cnt;
                }
                // The style set for condition i sits at index i.
                ObservationConditionStyleInfoList.Add(new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo));
            }
        }

        /// <summary>
        /// グラフ描画用のデータを初期化
        /// </summary>
        private void InitializeDisplayData()
        {
            // AbsoluteLAB turns LChartVisible on.
            PlotType = PlotTypeEnum.AbsoluteLAB;
            AllSampleVisible = false;
            ColorSpaceTemplateVisible = true;
            // GridVisible is set after SubScaleABVisible became false, so the defaults show the
            // main grids without sub grids.
            GridVisible = true;
            SampleDataNoVisible = false;
            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;
            DataLabel = new HtDataLabel();
            // Relies on slot 0 being active. ObservationListItem builds list items only for active
            // conditions, otherwise this read would meet a null.
            AxisTitleX.Label.Text = ObservationListItems[0].ListItem_Lab_A.DispString();
            AxisTitleY.Label.Text = ObservationListItems[0].ListItem_Lab_B.DispString();
            LAxisTitleY.Label.Text = ObservationListItems[0].ListItem_Lab_L.DispString();
        }

        /// <summary>
        /// グリッド線の表示OFF/ON
        /// </summary>
        /// <param name="gridVisible">OFF/ONのフラグ</param>
        private void SetGridVisible(bool gridVisible)
        {
            // Main grids follow the flag directly, and sub grids need SubScaleABVisible as well.
            // Reads SubScaleABVisible through its property.
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleX.SubScale.GridVisible = gridVisible && SubScaleABVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            ScaleY.SubScale.GridVisible = gridVisible && SubScaleABVisible;
        }

        /// <summary>
        /// グリッド色設定
        /// </summary>
        /// <param name="color">グリッドの色</param>
        private void SetGridColor(Color color)
        {
            ScaleX.MainScale.GridColor = color;
            ScaleX.SubScale.GridColor = color;
            ScaleY.MainScale.GridColor = color;
            ScaleY.SubScale.GridColor = color;
        }

        /// <summary>
        /// 補助メモリ表示
        /// </summary>
        /// <param name="subScaleVisible">ON/OFFフラグ</param>
        private void SetSubScaleAB(bool subScaleVisible)
        {
            // Sub tick marks follow the flag alone. Sub grid lines also need GridVisible.
            ScaleX.SubScale.TickMarkVisible = subScaleVisible;
            ScaleX.SubScale.GridVisible = subScaleVisible && GridVisible;
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// 補助メモリ表示
        /// </summary>
        /// <param name="subScaleVisible">ON/OFFフラグ</param>
        private void SetSubScaleL(bool subScaleVisible)
        {
            // The L chart sub grid is not touched here; it stays off from initialization.
            LScaleY.SubScale.TickMarkVisible = subScaleVisible;
        }

        /// <summary>
        /// プロットタイプによってxy軸の値を変更
        /// </summary>
        /// <param name="plotType">プロットタイプ</param>
        private void UpdatePlotType(PlotTypeEnum plotType)
        {
            // Only AbsoluteLAB shows the L chart. Any value outside the enum raises an internal
            // assertion and leaves LChartVisible unchanged.
            switch (plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                    LChartVisible = true;
                    break;
                case PlotTypeEnum.AbsoluteAB:
                    LChartVisible = false;
                    break;
                case PlotTypeEnum.AbsoluteAL:
                    LChartVisible = false;
                    break;
                case PlotTypeEnum.AbsoluteBL:
                    LChartVisible = false;
                    break;
                default:
                    // Reached only for values outside the four enum members.
                    WelrevelAssert.Assert(false, "Graphs", "LabGraphModel", 1847);//未使用例外内部エラー
                    break;
            }
        }

        /// <summary>
        /// PlotType毎の横軸の値を取得
        /// </summary>
        /// <param name="plotType">プロットタイプ</param>
        /// <param name="observationData">観測条件</param>
        /// <returns>横軸用IListItem</returns>
        private IListItem GetListItemX(PlotTypeEnum plotType, ObservationListItem observationData)
        {
            // a is the horizontal axis except for AbsoluteBL, which puts b there. The fallback
            // after the assertion returns a.
            switch (plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                case PlotTypeEnum.AbsoluteAB:
                case PlotTypeEnum.AbsoluteAL:
                    return observationData.ListItem_Lab_A;
                case PlotTypeEnum.AbsoluteBL:
                    return observationData.ListItem_Lab_B;
            }
            WelrevelAssert.Assert(false, "Graphs", "LabGraphModel", 1863);//未使用例外内部エラー
            return observationData.ListItem_Lab_A;
        }

        /// <summary>
        /// PlotType毎の縦軸の値を取得
        /// </summary>
        /// <param name="plotType">プロットタイプ</param>
        /// <param name="observationData">観測条件</param>
        /// <returns>縦軸用IListItem</returns>
        private IListItem GetListItemY(PlotTypeEnum plotType, ObservationListItem observationData)
        {
            // b is the vertical axis for AbsoluteLAB and AbsoluteAB, and L for AbsoluteAL and
            // AbsoluteBL. For example, AbsoluteAL plots a against L.
            switch (plotType)
            {
                case PlotTypeEnum.AbsoluteLAB:
                case PlotTypeEnum.AbsoluteAB:
                    return observationData.ListItem_Lab_B;
                case PlotTypeEnum.AbsoluteAL:
                case PlotTypeEnum.AbsoluteBL:
                    return observationData.ListItem_Lab_L;
            }
            WelrevelAssert.Assert(false, "Graphs", "LabGraphModel", 1881);//未使用例外内部エラー
            return observationData.ListItem_Lab_B;
        }

        /// <summary>
        /// グループトレイトリストを更新する
        /// </summary>
        /// <param name="groupSetting">グループトレイトリスト</param>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            // Keeps only the traits marked true. For {G1: true, G2: false, G3: true} the result is
            // [G1, G3], in enumeration order.
            GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// 観測条件・クラス、色やマーカ表示の結合リストを作成
        /// </summary>
        /// <param name="observationConditionList">観測条件リスト</param>
        private void SetObservationListItems(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
        {
            // A new list replaces the old one, so earlier references to ObservationListItems keep
            // the previous entries.
            ObservationListItems = new List<ObservationListItem>();
            foreach (MultiObservationConditionItem oneData in observationConditionList)
            {
                ObservationListItems.Add(new ObservationListItem(oneData));
            }
        }

        /// <summary>
        /// 観測条件毎の色分類情報を取得
        /// </summary>
        /// <param name="observationConditionNo">観測条件インデックス</param>
        /// <returns>色分類情報</returns>
        private ObservationConditionStyleInfo GetObservationConditionStyleInfo(int observationConditionNo)
        {
            // When observationConditionNo exceeds the list count, an assertion fires and null is
            // returned. Otherwise the entry at that position is returned, so the style list must
            // line up with ObservationListItems position by position.
            if (ObservationConditionStyleInfoList.Count < observationConditionNo)
            {
                WelrevelAssert.Assert(false, "Graphs", "LabGraphModel", 1906);//未使用例外内部エラー
                return null;
            }
            return ObservationConditionStyleInfoList[observationConditionNo];
        }

        /// <summary>
        /// 観測条件クラスと、各測定点の色分類情報を保持するクラス
        /// </summary>
        public class ObservationListItem
        {
            /// <summary>
            /// The condition this entry was built from. The three list items below are set only
            /// when the condition is active.
            /// </summary>
            private MultiObservationConditionItem _observationCondition;
            public MultiObservationConditionItem ObservationCondition
            {
                get => _observationCondition;
                private set => _observationCondition = value;
            }
            private IListItem _listItem_Lab_L;
            public IListItem ListItem_Lab_L
            {
                get => _listItem_Lab_L;
                private set => _listItem_Lab_L = value;
            }
            private IListItem _listItem_Lab_A;
            public IListItem ListItem_Lab_A
            {
                get => _listItem_Lab_A;
                private set => _listItem_Lab_A = value;
            }
            private IListItem _listItem_Lab_B;
            public IListItem ListItem_Lab_B
            {
                get => _listItem_Lab_B;
                private set => _listItem_Lab_B = value;
            }

            public ObservationListItem(MultiObservationConditionItem observationCondition)
            {
                ObservationCondition = observationCondition;
                // Inactive conditions keep null list items, and every caller checks
                // IsObservationCondition before using them.
                if (!observationCondition.IsObservationCondition)
                {
                    return;
                }

                // Each list item is tied to this entry's own condition, so points are read per
                // condition.
                ListItem_Lab_L = new ColorListItem(
                    (int)ListItemCode.Lab_L,
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, "SX_CELLUNIT_LAB_L", "SX_COLOR_SPACE_LAB", 2);//TheGlobalization
                ListItem_Lab_A = new ColorListItem(
                    (int)ListItemCode.Lab_a,
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, "SX_CELLUNIT_LAB_A", "SX_COLOR_SPACE_LAB", 2);//TheGlobalization
                ListItem_Lab_B = new ColorListItem(
                    (int)ListItemCode.Lab_b,
                    ObservationCondition.ObservationConditionItem, ListItemScope.Data, "SX_CELLUNIT_LAB_B", "SX_COLOR_SPACE_LAB", 2);//TheGlobalization

            }
        }
        /// <summary>
        /// 各測定点の色分類情報を保持するクラス
        /// </summary>
        public class ObservationConditionStyleInfo
        {
            /// <summary>
            /// The target styles are fixed at construction. The sample and unselected sets have
            /// private setters and are also set only by the constructor.
            /// </summary>
            private readonly MarkerSeriesStyleInfoCollection _targetMaerkerStyleInfo;
            public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo => _targetMaerkerStyleInfo;
            private MarkerSeriesStyleInfoCollection _sampleMarkerStyleInfo;
            public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo
            {
                get => _sampleMarkerStyleInfo;
                private set => _sampleMarkerStyleInfo = value;
            }
            private MarkerSeriesStyleInfoCollection _unselectedSampleMarkerStyleInfo;
            public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
            {
                get => _unselectedSampleMarkerStyleInfo;
                private set => _unselectedSampleMarkerStyleInfo = value;
            }

            /// <summary>
            /// 色分類情報の初期化
            /// </summary>
            public ObservationConditionStyleInfo(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo)
            {
                // Stores the caller's collections directly, so adding to them afterwards, as the
                // load code does, changes this style set.
                _targetMaerkerStyleInfo = targetMarkerStyleInfo;
                SampleMarkerStyleInfo = sampleMarkerStyleInfo;
                UnselectedSampleMarkerStyleInfo = unselectedSampleMarkerStyleInfo;
            }

            public static ObservationConditionStyleInfo FromDTO(IObservationConditionStyleInfoDTO dto)
            {
                // nullの場合
                if (dto == null)
                {
                    // A null dto throws ArgumentNullException here, whereas the model's FromDTO
                    // throws InvalidReadDataApplicationException for the same case.
                    throw new ArgumentNullException(TheGlobalization.Default.ResStr(23052));
                }

                // Only version 1 is known; any other version throws NotImplementedException.
                switch (dto.Version)
                {
                    case 1:
                        return FromDTO_V1(dto);
                    default:
                        throw new NotImplementedException();
                }
            }

            public IObservationConditionStyleInfoDTO ToDTO()
            {
                // Always writes version 1, the only version FromDTO reads.
                return new ObservationConditionStyleInfoDTO_V1(TargetMarkerStyleInfo, SampleMarkerStyleInfo, UnselectedSampleMarkerStyleInfo);
            }

            private static ObservationConditionStyleInfo FromDTO_V1(IObservationConditionStyleInfoDTO dto)
            {
                // A dto reporting version 1 but of another type makes this cast give null, and
                // InvalidCastException is thrown below.
                ObservationConditionStyleInfoDTO_V1 value = dto as ObservationConditionStyleInfoDTO_V1;

                // nullの場合
                if (value == null)
                {
                    // サポートされていない型の場合は変換出来ない
                    throw new InvalidCastException(TheGlobalization.Default.ResStr(23158));
                }

                // Each collection is rebuilt from a key list and a matching value list stored side
                // by side in the DTO.
                MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.TargetMarkerStyleInfoKey, value.TargetMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.SampleMarkerStyleInfoKey, value.SampleMarkerStyleInfoValue));
                MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(value.UnselectedSampleMarkerStyleInfoKey, value.UnselectedSampleMarkerStyleInfoValue));

                return new ObservationConditionStyleInfo(targetMarkerStyleInfo, sampleMarkerStyleInfo, unselectedSampleMarkerStyleInfo);
            }
        }
        /// <summary>
        /// プロットタイプの列挙
        /// </summary>
        public enum PlotTypeEnum : int
        {
            /// <summary>L表</summary>
            AbsoluteLAB = 0,
            /// <summary>AB表</summary>
            AbsoluteAB,
            /// <summary>AL表</summary>
            AbsoluteAL,
            /// <summary>BL表</summary>
            AbsoluteBL
        }
    }
}
