/*
 * Holds the settings and computed series for a canvas graph that plots one selected list item
 * across channels. It draws target and sample marker lines, short tolerance and warning lines, and
 * a row of judgement bars. The constructor builds every axis, scale, title and style object with
 * defaults, FromDTO copies saved values into those same objects, and both DTO exporters write the
 * version 2 format. Each pass through the core UpdateData clears the three series lists, pulls
 * target, sample, tolerance and judgement data from the data tree, rebuilds the series, rescales
 * the axes and raises CallUpdateGraph. Setting GroupSetting recomputes GroupList, and setting
 * GridVisible, GridColor or SubScaleYVisible writes straight into ScaleX and ScaleY, so those
 * scales must exist before these setters run.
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
    /// Series lists are rebuilt from nothing on every core data update, while axis, scale, style
    /// and display settings persist between updates.
    /// </summary>
    public class MultiChannelGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware,
        ICanvasItemListItemSettings, ICanvasItemGroupSettings, IListItemUserCanvasItem
    {
        #region private fields

        /// <summary>
        /// Minimum size in pixels, copied once by the constructor into the readonly _minHeight_Px
        /// and _minWidth_Px fields and exposed through MinHeight_Px and MinWidth_Px.
        /// </summary>
        private static readonly int MinHeight = 270;
        private static readonly int MinWidth = 250;
        /// <summary>
        /// Line width shared by the default sample and target marker styles and by the default
        /// judgement style.
        /// </summary>
        private static readonly int LineSize = 2;
        /// <summary>
        /// Default colors for the target and sample marker styles; each is used for both the line
        /// color and the marker fill.
        /// </summary>
        private static readonly Color DefaultTargetColor = Color.FromArgb(220, 110, 160);
        private static readonly Color DefaultSampleColor = Color.FromArgb(30, 110, 200);

        /// <summary>
        /// Set in the constructor to the multi-channel code and the graph object type; nothing else
        /// in this class assigns them.
        /// </summary>
        private readonly CanvasItemCode _itemType;
        private readonly CanvasObjectType _objectType;

        /// <summary>
        /// Plain storage for placement and stacking; FromDTO writes these through
        /// SetCanvasItemInfoProperties.
        /// </summary>
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private readonly double _minHeight_Px;
        private readonly double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        /// <summary>
        /// Backing fields for GridVisible and SubScaleYVisible; each setter also reads the other
        /// property to decide whether the Y sub-scale grid shows, so change them through the
        /// properties, not the fields.
        /// </summary>
        private bool _gridVisible;
        private bool _subScaleYVisible;
        /// <summary>
        /// Last color pushed to all four scale grids by the GridColor setter.
        /// </summary>
        private Color _gridColor;

        #endregion

        #region ICanvasItemModel

        public CanvasItemCode ItemType
        {
            get { return _itemType; }
        }

        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        public double MinHeight_Px { get { return _minHeight_Px; } }
        public double MinWidth_Px { get { return _minWidth_Px; } }

        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        /// <summary>
        /// Starts with an empty handler from the constructor, so raising it with no subscribers
        /// does not throw; it is raised at the end of every core UpdateData pass, including its
        /// early return, and on DPI change.
        /// </summary>
        public event EventHandler CallUpdateGraph;

        #endregion

        #region Line Series

        /// <summary>
        /// Marker line series for target and sample data; the autoscaler reads both their X and Y
        /// ranges.
        /// </summary>
        public List<HtLineSeries> LineSeries { get; private set; }

        /// <summary>
        /// One bar series per judgement entry, filled by CreateJudgementLineData.
        /// </summary>
        public List<HtBarSeries> BarSeries { get; private set; }

        /// <summary>
        /// Two-point horizontal stubs for warning and tolerance values; during autoscaling they add
        /// only to the Y range.
        /// </summary>
        public List<HtLineSeries> ToleranceLineSeries { get; private set; }

        /// <summary>
        /// Keys of GroupSetting whose value is true, recomputed by the GroupSetting setter and
        /// passed to MultiChannelData.ExtractNodeData.
        /// </summary>
        public IList<GroupTrait> GroupList { get; private set; }

        #endregion

        #region Graph Axis Model

        public HtAxis AxisX { get; private set; }

        public HtAxisTitle AxisTitleX { get; private set; }

        public HtScale ScaleX { get; private set; }

        public HtAxis AxisY { get; private set; }

        public HtAxisTitle AxisTitleY { get; private set; }

        public HtScale ScaleY { get; private set; }

        /// <summary>
        /// Axes for the judgement bar strip: X spans 0 to 6 and Y spans 0 to 1, both with fixed
        /// limits, and each bar is placed at Y value 1.
        /// </summary>
        public HtAxis JudgementAxisX { get; private set; }

        public HtAxis JudgementAxisY { get; private set; }

        /// <summary>
        /// Unlike the other axis objects these have public setters, so a caller can swap the
        /// instance; FromDTO copies into whichever instance is current at that moment.
        /// </summary>
        public HtScale JudgementScaleX { get; set; }

        public HtAxis JudgementAxisX2 { get; set; }

        #endregion

        #region Graph Element Model

        public HtGraphTitle Title { get; private set; }

        public HtBackGround BackGround { get; private set; }

        public HtPane Pane { get; private set; }

        public HtLegendLabel LegendLabel { get; private set; }

        public HtDataLabel DataLabel { get; private set; }

        #endregion

        #region Graph Display Settings

        public bool DataNoVisible { get; set; }

        public bool TargetVisible { get; set; }

        public bool ToleranceUpperVisible { get; set; }

        public bool ToleranceLowerVisible { get; set; }

        public bool JudgementResultVisible { get; set; }
        #endregion

        #region MeasList

        /// <summary>
        /// The single item whose values are plotted; the constructor sets a default color item, and
        /// the core UpdateData reads its display string for the Y axis title, so it must not be
        /// null when an update runs.
        /// </summary>
        public IListItem ListItem { get; private set; }
        #endregion

        #region MarkerStyleInfo

        /// <summary>
        /// Each collection starts with one entry keyed by GroupTrait.NoTrait; sample and target
        /// lines always look up that entry, while tolerance, warning and judgement lookups use each
        /// data entry's own group trait.
        /// </summary>
        public MarkerLineSeriesStyleInfoCollection SampleMarkerStyleInfo { get; private set; }

        public MarkerLineSeriesStyleInfoCollection TargetMarkerStyleInfo { get; private set; }

        public LineSeriesStyleInfoCollection ToleranceMarkerStyleInfo { get; private set; }

        public LineSeriesStyleInfoCollection WarningMarkerStyleInfo { get; private set; }

        public LineSeriesStyleInfoCollection JudgementMarkerStyleInfo { get; private set; }

        #endregion

        #region GridVisible

        public bool GridVisible
        {
            get
            {
                return _gridVisible;
            }
            set
            {
                _gridVisible = value;
                // Applies the flag to both main grids and to the Y sub-scale grid, the latter only
                // when SubScaleYVisible is also true.
                SetGridVisible(value);
            }
        }
        #endregion

        #region GridColor
        public Color GridColor
        {
            get { return _gridColor; }
            set
            {
                _gridColor = value;
                // Changes all four scale grids at once: main and sub on both axes.
                SetGridColor(value);
            }
        }
        #endregion

        #region SubScaleYVisible
        public bool SubScaleYVisible
        {
            get
            {
                return _subScaleYVisible;
            }
            set
            {
                _subScaleYVisible = value;
                // Turns the Y sub-scale tick marks on or off and shows its grid only if
                // GridVisible is also true; for example, turning this on while GridVisible is
                // false shows ticks but no sub grid.
                SetSubScaleY(value);
            }
        }
        #endregion

        #region GroupSetting

        /// <summary>
        /// Must not be null: the setter immediately filters it into GroupList, and LINQ throws on a
        /// null source.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get
            {
                return _groupSetting;
            }
            set
            {
                _groupSetting = value;
                // GroupList is a snapshot taken here; mutating the assigned dictionary afterwards
                // does not refresh it, only another assignment does.
                SetGroupTraitList(_groupSetting);
            }
        }

        #endregion

        #region JudgementSetting

        /// <summary>
        /// The backing field is static, so every instance of this class shares one
        /// JudgementSettings value; setting it through any model changes what all of them use the
        /// next time they build judgement bars.
        /// </summary>
        private static JudgementSettings _judgementSettings;
        public JudgementSettings JudgementSettings
        {
            get
            {
                return _judgementSettings;
            }
            set
            {
                _judgementSettings = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds a new one-element list on each call, holding the current ListItem.
        /// </summary>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                return new List<IListItem>() { ListItem };
            }
        }

        public MultiChannelGraphModel()
        {
            CallUpdateGraph = delegate
            {

            };
            _itemType = CanvasItemCode.MultiChannel;
            _objectType = CanvasObjectType.Graph;

            _minHeight_Px = (double)MinHeight;
            _minWidth_Px = (double)MinWidth;

            // Created before InitializePropertyData so the lists exist even if no update has run
            // yet.
            LineSeries = new List<HtLineSeries>();
            ToleranceLineSeries = new List<HtLineSeries>();
            BarSeries = new List<HtBarSeries>();

            // FromDTO relies on the objects built here existing, because it copies into them
            // instead of replacing them.
            InitializePropertyData();
        }

        #region From/ToDTO

        /// <summary>
        /// Dispatches on the stored version number: 1 and 2 are read, a null DTO raises the
        /// read-data exception, and any other version throws NotImplementedException.
        /// </summary>
        public static MultiChannelGraphModel FromDTO(IMultiChannelGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.E5932, "");
            }
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, userDef);
                case 2:
                    return FromDTO_V2(dto, userDef);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads the first format, which carries one tolerance visibility flag instead of separate
        /// upper and lower flags.
        /// </summary>
        private static MultiChannelGraphModel FromDTO_V1(IMultiChannelGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            // The version number and the concrete type must agree; a DTO reporting version 1 but
            // of another type fails here with the read-data exception.
            MultiChannelGraphModelDTO_V1 dto_V1 = dto as MultiChannelGraphModelDTO_V1;
            if (dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.E6038, "");
            }

            // A fresh model carries all defaults, so any value this reader does not set keeps its
            // constructor default.
            var model = new MultiChannelGraphModel();

            #region CanvasItemInfo
            // Placement and size are restored as stored, with no check against MinHeight_Px or
            // MinWidth_Px.
            model.SetCanvasItemInfoProperties(dto_V1.ZOrder, dto_V1.PositionX_Px,
                dto_V1.PositionY_Px, dto_V1.Height_Px, dto_V1.Width_Px);
            #endregion

            #region GraphModel
            // Each part is read into a temporary object and copied into the instance the
            // constructor made, so the model keeps the same Title, axis and scale objects.
            model.Title.CopyFrom(HtGraphTitle.FromDTO(dto_V1.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dto_V1.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dto_V1.AxisTitleY));

            model.AxisX.CopyFrom(HtAxis.FromDTO(dto_V1.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(dto_V1.AxisY));

            model.ScaleX.CopyFrom(HtScale.FromDTO(dto_V1.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(dto_V1.ScaleY));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(dto_V1.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(dto_V1.Pane));

            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dto_V1.LegendLabel));

            // Keys and values are stored as two parallel lists matched by index; a repeated key
            // makes Dictionary.Add throw, and a value list shorter than the key list throws on
            // indexing.
            Dictionary<GroupTrait, bool> dictionary = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dto_V1.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait groupTrait = GroupTrait.FromDTO(dto_V1.GroupSettingItemsKey[i]);

                dictionary.Add(groupTrait, dto_V1.GroupSettingItemsValue[i]);
            }
            // Assigning through the property also rebuilds GroupList.
            model.GroupSetting = dictionary;

            // Replaces the default list item with the stored one, rebuilt using the user-defined
            // information.
            model.ListItem = IListItemModelerFromDTO.FromDTO(dto_V1.ListItem, userDef);

            model.TargetVisible = dto_V1.TargetVisible;
            // The single stored flag drives both the upper and lower tolerance lines; they start
            // equal and can be changed separately afterwards.
            model.ToleranceUpperVisible = dto_V1.ToleranceVisible;
            model.ToleranceLowerVisible = dto_V1.ToleranceVisible;
            model.JudgementResultVisible = dto_V1.JudgementResultVisible;

            model.GridColor = dto_V1.GridColor;
            // These setters write into ScaleX and ScaleY, so they must run after the scale copies
            // above to be the last values applied to the grid flags.
            model.GridVisible = dto_V1.GridVisible;
            // Order matters: GridVisible above ran while SubScaleYVisible was still false, leaving
            // the Y sub grid off; this line sets it to the stored flag AND GridVisible. With both
            // stored true, the sub grid goes false at the line above, then true here.
            model.SubScaleYVisible = dto_V1.SubScaleYVisible;

            // The judgement axes and scale keep their constructor defaults until this point.
            model.JudgementAxisX.CopyFrom(HtAxis.FromDTO(dto_V1.JudgementAxisX));
            model.JudgementAxisY.CopyFrom(HtAxis.FromDTO(dto_V1.JudgementAxisY));

            model.JudgementScaleX.CopyFrom(HtScale.FromDTO(dto_V1.JudgementScaleX));
            model.JudgementAxisX2.CopyFrom(HtAxis.FromDTO(dto_V1.JudgementAxisX2));

            #region Marker Style

            // サンプルマーカー
            model.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.SampleMarkerStyleInfoKey,
                                                                             dto_V1.SampleMarkerStyleInfoValue)));

            // ターゲットマーカー
            model.TargetMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V1.TargetMarkerStyleInfoKey,
                                                                             dto_V1.TargetMarkerStyleInfoValue)));
            // トレランス
            model.ToleranceMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V1.ToleranceMarkerStyleInfoKey,
                                                                             dto_V1.ToleranceMarkerStyleInfoValue)));

            // 警告
            model.WarningMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V1.WarningMarkerStyleInfoKey,
                                                                             dto_V1.WarningMarkerStyleInfoValue)));

            // ジャッジメント
            model.JudgementMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V1.JudgementMarkerStyleInfoKey,
                                                                             dto_V1.JudgementMarkerStyleInfoValue)));
            #endregion

            // The loaded title text goes through the same TheGlobalization translation that
            // InitializeTitleData applies to the default title.
            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            #endregion

            return model;
        }

        /// <summary>
        /// Same steps as the version 1 reader, except that upper and lower tolerance visibility are
        /// read as separate flags.
        /// </summary>
        private static MultiChannelGraphModel FromDTO_V2(IMultiChannelGraphModelDTO dto, UserDefinedInformationList userDef)
        {
            MultiChannelGraphModelDTO_V2 dto_V2 = dto as MultiChannelGraphModelDTO_V2;
            if (dto_V2 == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.E6038, "");
            }

            var model = new MultiChannelGraphModel();

            #region CanvasItemInfo
            model.SetCanvasItemInfoProperties(dto_V2.ZOrder, dto_V2.PositionX_Px,
                dto_V2.PositionY_Px, dto_V2.Height_Px, dto_V2.Width_Px);
            #endregion

            #region GraphModel
            model.Title.CopyFrom(HtGraphTitle.FromDTO(dto_V2.Title));

            model.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dto_V2.AxisTitleX));
            model.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dto_V2.AxisTitleY));

            model.AxisX.CopyFrom(HtAxis.FromDTO(dto_V2.AxisX));
            model.AxisY.CopyFrom(HtAxis.FromDTO(dto_V2.AxisY));

            model.ScaleX.CopyFrom(HtScale.FromDTO(dto_V2.ScaleX));
            model.ScaleY.CopyFrom(HtScale.FromDTO(dto_V2.ScaleY));

            model.BackGround.CopyFrom(HtBackGround.FromDTO(dto_V2.BackGround));
            model.Pane.CopyFrom(HtPane.FromDTO(dto_V2.Pane));

            model.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dto_V2.LegendLabel));

            Dictionary<GroupTrait, bool> dictionary = new Dictionary<GroupTrait, bool>();
            for (int i = 0; i < dto_V2.GroupSettingItemsKey.Count; i++)
            {
                GroupTrait groupTrait = GroupTrait.FromDTO(dto_V2.GroupSettingItemsKey[i]);

                dictionary.Add(groupTrait, dto_V2.GroupSettingItemsValue[i]);
            }
            model.GroupSetting = dictionary;

            model.ListItem = IListItemModelerFromDTO.FromDTO(dto_V2.ListItem, userDef);

            model.TargetVisible = dto_V2.TargetVisible;
            model.ToleranceUpperVisible = dto_V2.ToleranceUpperVisible;
            model.ToleranceLowerVisible = dto_V2.ToleranceLowerVisible;
            model.JudgementResultVisible = dto_V2.JudgementResultVisible;

            // As in the version 1 reader, the grid setters follow the scale copies, and
            // SubScaleYVisible follows GridVisible so the Y sub grid shows only when both are
            // true.
            model.GridColor = dto_V2.GridColor;
            model.GridVisible = dto_V2.GridVisible;
            model.SubScaleYVisible = dto_V2.SubScaleYVisible;

            model.JudgementAxisX.CopyFrom(HtAxis.FromDTO(dto_V2.JudgementAxisX));
            model.JudgementAxisY.CopyFrom(HtAxis.FromDTO(dto_V2.JudgementAxisY));

            model.JudgementScaleX.CopyFrom(HtScale.FromDTO(dto_V2.JudgementScaleX));
            model.JudgementAxisX2.CopyFrom(HtAxis.FromDTO(dto_V2.JudgementAxisX2));

            #region Marker Style

            // サンプルマーカー
            model.SampleMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V2.SampleMarkerStyleInfoKey,
                                                                             dto_V2.SampleMarkerStyleInfoValue)));

            // ターゲットマーカー
            model.TargetMarkerStyleInfo.CopyFrom(MarkerLineSeriesStyleInfoCollection.FromDTO(
                MarkerLineSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dto_V2.TargetMarkerStyleInfoKey,
                                                                             dto_V2.TargetMarkerStyleInfoValue)));
            // トレランス
            model.ToleranceMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V2.ToleranceMarkerStyleInfoKey,
                                                                             dto_V2.ToleranceMarkerStyleInfoValue)));

            // 警告
            model.WarningMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V2.WarningMarkerStyleInfoKey,
                                                                             dto_V2.WarningMarkerStyleInfoValue)));

            // ジャッジメント
            model.JudgementMarkerStyleInfo.CopyFrom(LineSeriesStyleInfoCollection.FromDTO(
                LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dto_V2.JudgementMarkerStyleInfoKey,
                                                                             dto_V2.JudgementMarkerStyleInfoValue)));
            #endregion

            model.Title.Label.Text = TheGlobalization.Default.T(model.Title.Label.Text);
            #endregion

            return model;
        }

        /// <summary>
        /// Saving always produces the version 2 DTO, whatever version was loaded.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new MultiChannelGraphModelDTO_V2(this);
        }

        /// <summary>
        /// Same DTO as ToICanvasItemModelDTO, returned as the graph-specific interface.
        /// </summary>
        public IMultiChannelGraphModelDTO ToDTO()
        {
            return new MultiChannelGraphModelDTO_V2(this);
        }

        /// <summary>
        /// Wraps the single ListItem; a new collection is built on each call.
        /// </summary>
        public ListItemCollection GetListItem()
        {
            return new ListItemCollection(new[] { ListItem });
        }

        #endregion

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
        {            
            return GroupSetting;
        }

        /// <summary>
        /// Takes the first item of the collection as the plotted item; an empty collection or a
        /// null first item returns before anything changes and without raising CallUpdateGraph.
        /// </summary>
        public void UpdateData(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo)
        {
            if (0 >= listItemCollection.Items.Count()) { return; }
            if (null == listItemCollection.Items[0]) { return; }

            // After the guards above the collection holds a non-null first item, so the branch
            // below always runs and displayText becomes that item's selected display string.
            IListItem listItem = null;
            string displayText = string.Empty;
            if (0 < listItemCollection.Items.Count)
            {
                listItem = listItemCollection.Items[0];
                displayText = listItem.DispString_Selected();
            }

            // The core UpdateData sets the Y axis title again from this same item.
            ListItem = listItem;
            AxisTitleY.Label.Text = displayText;

            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Merges a new group setting into the current one; when the current setting is empty, the
        /// new one is wrapped and used as is.
        /// </summary>
        public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
        {
            if (0 >= this.GroupSetting.Count) 
            {
                // The cast requires the passed object to be an IDictionary; ReadOnlyDictionary
                // wraps rather than copies it, so later changes to that dictionary show through
                // GroupSetting but not through GroupList.
                this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)newGroupSetting);
                return; 
            }
            // The merged result is assigned through the setter, which refreshes GroupList.
            this.GroupSetting = GroupTraitSettingModel.UpdateGroupList(this.GroupSetting, newGroupSetting, false);
        }

        #region UpdateData
        /// <summary>
        /// Replaces the group setting wholesale before refreshing; the same cast and wrap rules as
        /// in UpdateGroupList apply.
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
        {
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// Sets both group and judgement settings, then refreshes; the judgement settings land in
        /// the static field shared by all instances.
        /// </summary>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
            JudgementSettings = judgementSettings;
            UpdateData(dataTree, sessionInfo);
        }

        public void UpdateData(DataTree dataTree, JudgementSettings judgementSettings, SessionInfo sessionInfo)
        {
            JudgementSettings = judgementSettings;
            UpdateData(dataTree, sessionInfo);
        }

        /// <summary>
        /// The core refresh that the other overloads end in. Series are cleared, data is extracted
        /// with the current GroupList and ListItem, series are built, axes are scaled from the new
        /// series, and then the event is raised.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            // Clearing first means the early return below leaves the graph empty rather than
            // showing the previous data.
            ClearGraphSeries();
            var colorListItem = ListItem as ColorListItem;
            // For a color item with illuminant C, the graph is left empty unless sessionInfo
            // reports the checked feature available; the null-conditional chain lets non-color
            // items and items without observation conditions skip this check.
            if (colorListItem?.ObservationConditionItem?.Illuminant == IlluminantEnum.C
             && !sessionInfo.IsFeatureAvailable(10322))
            {
                CallUpdateGraph(this, new EventArgs());
                return;
            }

            // Throws if ListItem is null.
            AxisTitleY.Label.Text = ListItem.DispString_Selected();

            IList<GraphLineData.LineData> targetDataList;
            IList<GraphLineData.LineData> nodeDataList;
            IList<MultiChannelData.MultiChannelToleranceData> toleranceDataList;
            IList<MultiChannelData.MultiChannelJudgementData> judgementDataList;
            bool isAllTargetData;
            // isAllTargetData comes back from the extraction and switches how the sample node data
            // is styled in CreateGraphData.
            MultiChannelData.ExtractNodeData(dataTree, GroupList, ListItem, out targetDataList, out nodeDataList, out toleranceDataList, out judgementDataList, out isAllTargetData);

            CreateGraphData(targetDataList, nodeDataList, isAllTargetData);
            CreateToleranceGraphData(toleranceDataList);
            // Judgement bars take colors and text from JudgementSettings, which must be set before
            // an update that has OK, NG or Warning entries.
            CreateJudgementLineData(JudgementMarkerStyleInfo, judgementDataList, JudgementResultVisible);

            // Runs after every series list is rebuilt, because the ranges are read from those
            // lists.
            AutoScaling();

            CallUpdateGraph(this, new EventArgs());
        }
        #endregion

        #region UpdateEvaluations
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }
        #endregion

        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// Only raises CallUpdateGraph; series and scales are left unchanged.
        /// </summary>
        public void DpiChangedUpdate()
        {
            CallUpdateGraph(this, new EventArgs());
        }

        #region Graph

        private void ClearGraphSeries()
        {
            LineSeries.Clear();
            ToleranceLineSeries.Clear();
            BarSeries.Clear();
        }

        /// <summary>
        /// Targets always use the target style and TargetVisible. Sample nodes use the sample style
        /// and are always shown, unless isAllTargetData is true; then they take the target style
        /// and follow TargetVisible too.
        /// </summary>
        private void CreateGraphData(IList<GraphLineData.LineData> targetDataList, IList<GraphLineData.LineData> nodeDataList, bool isAllTargetData)
        {            
            // ターゲット
            this.CreateMakerLineData(this.TargetMarkerStyleInfo, targetDataList, this.TargetVisible);

            // サンプル
            this.CreateMakerLineData(isAllTargetData ? this.TargetMarkerStyleInfo : this.SampleMarkerStyleInfo, nodeDataList, isAllTargetData ? this.TargetVisible : true);
        }

        /// <summary>
        /// Merges every point of every data entry into one line series, so each call adds at most
        /// one series to LineSeries; for example, three entries of six points each give one series
        /// of eighteen marker points.
        /// </summary>
        private void CreateMakerLineData(MarkerLineSeriesStyleInfoCollection styleInfo, IList<GraphLineData.LineData> dataList, bool visible = true)
        {
            // Hidden or empty input adds nothing.
            if (!visible || !dataList.Any()) { return; }

            IList<HtMarkerPoint> markerPointList = new List<HtMarkerPoint>();
            foreach (var data in dataList)
            {
                if (data.PointDataList.Count <= 0) { continue; }

                // The lookup always uses GroupTrait.NoTrait, so every entry gets the same style;
                // if that style is hidden, every entry is skipped and the count check below
                // returns without adding a series.
                var markerStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(GroupTrait.NoTrait, styleInfo);
                if (!markerStyleInfo.Visible) { continue; }

                foreach (var pointData in data.PointDataList)
                {
                    var markerPoint = new HtMarkerPoint(pointData.Point, markerStyleInfo.MarkerStyle, markerStyleInfo.Size, markerStyleInfo.Color, markerStyleInfo.Color);
                    markerPointList.Add(markerPoint);
                }
            }
            if (0 >= markerPointList.Count) { return; }

            HtDataLabel htDataLabel = new HtDataLabel();

            // Looked up again for the series-wide line style, color, width and legend string.
            MarkerLineSeriesStyleInfo markerLineSeriesStyleInfo = GraphDataUtil.GetMarkerLineSeriesStyleInfo(GroupTrait.NoTrait, styleInfo);
            HtMarkerStyle markerStyle = markerLineSeriesStyleInfo.MarkerStyle;
            // Markers are drawn unless the style's marker is None.
            var markerVisible = (HtMarkerStyle.None != markerStyle);

            HtLineOptions lineOptions = new HtLineOptions(markerLineSeriesStyleInfo.LineStyle, markerLineSeriesStyleInfo.Color, markerLineSeriesStyleInfo.LineWidth);
            HtLineSeries item = new HtLineSeries(markerLineSeriesStyleInfo.LegendString, markerPointList, true, markerVisible, lineOptions, htDataLabel, new HtSeriesLegendLabel());
            LineSeries.Add(item);
        }

        /// <summary>
        /// Splits each tolerance entry into lower and upper limit and warning values; a side whose
        /// visibility flag is off collects nothing.
        /// </summary>
        private void CreateToleranceGraphData(IList<MultiChannelData.MultiChannelToleranceData> toleranceDataList)
        {
            if (!toleranceDataList.Any()) { return; }

            var tLowerDataList = new List<MultiChannelData.MultiChannelGroupedItemValue>();
            var tUpperDataList = new List<MultiChannelData.MultiChannelGroupedItemValue>();
            var wLowerDataList = new List<MultiChannelData.MultiChannelGroupedItemValue>();
            var wUpperDataList = new List<MultiChannelData.MultiChannelGroupedItemValue>();
            foreach (var data in toleranceDataList)
            {
                if (ToleranceLowerVisible)
                {
                    tLowerDataList.Add(new MultiChannelData.MultiChannelGroupedItemValue(data.ToleranceData.GroupTrait, data.ToleranceData.ToleranceData.LowerLimit, data.AxisX));
                    wLowerDataList.Add(new MultiChannelData.MultiChannelGroupedItemValue(data.ToleranceData.GroupTrait, data.ToleranceData.ToleranceData.LowerWarning, data.AxisX));
                }
                if (ToleranceUpperVisible)
                {
                    tUpperDataList.Add(new MultiChannelData.MultiChannelGroupedItemValue(data.ToleranceData.GroupTrait, data.ToleranceData.ToleranceData.UpperLimit, data.AxisX));
                    wUpperDataList.Add(new MultiChannelData.MultiChannelGroupedItemValue(data.ToleranceData.GroupTrait, data.ToleranceData.ToleranceData.UpperWarning, data.AxisX));
                }
            }
            // Series are added in this order: lower warning, upper warning, lower tolerance, upper
            // tolerance.
            this.CreateToleranceLineData(WarningMarkerStyleInfo, wLowerDataList, ToleranceLowerVisible);
            this.CreateToleranceLineData(WarningMarkerStyleInfo, wUpperDataList, ToleranceUpperVisible);
            this.CreateToleranceLineData(ToleranceMarkerStyleInfo, tLowerDataList, ToleranceLowerVisible);
            this.CreateToleranceLineData(ToleranceMarkerStyleInfo, tUpperDataList, ToleranceUpperVisible);
        }

        /// <summary>
        /// Adds one separate two-point series per value: a flat stub one X unit wide at the value's
        /// height, so values are never joined to each other.
        /// </summary>
        private void CreateToleranceLineData(LineSeriesStyleInfoCollection styleInfo, IList<MultiChannelData.MultiChannelGroupedItemValue> dataList, bool visible = true)
        {
            if (!visible || !dataList.Any()) { return; }

            foreach (var data in dataList)
            {
                // NaN values produce no stub.
                if (double.IsNaN(data.Value)) { continue; }

                // Styles are looked up by the entry's own group trait, so groups can differ in
                // color or be hidden one by one.
                var lineStyleInfo = GraphDataUtil.GetLineSeriesStyleInfo(data.GroupTrait, styleInfo);
                if (!lineStyleInfo.Visible) { continue; }
                
                // 左側のマーカー
                IList<HtMarkerPoint> lineNodes = new List<HtMarkerPoint>();
                // Example: AxisX 2 and value 5.0 give points (2, 5) and (3, 5); both markers are
                // None, so only the line shows.
                var markerLeftPoint = new HtMarkerPoint(new HtPoint(data.AxisX, data.Value), HtMarkerStyle.None, lineStyleInfo.LineWidth, lineStyleInfo.Color, lineStyleInfo.Color);
                lineNodes.Add(markerLeftPoint);

                // 右側のマーカー
                var markerRightPoint = new HtMarkerPoint(new HtPoint(data.AxisX + 1, data.Value), HtMarkerStyle.None, lineStyleInfo.LineWidth, lineStyleInfo.Color, lineStyleInfo.Color);
                lineNodes.Add(markerRightPoint);
                
                var lineOptions = new HtLineOptions(lineStyleInfo.LineStyle, lineStyleInfo.Color, lineStyleInfo.LineWidth);
                // Marker visibility is passed as false for these stubs.
                HtLineSeries htLineSeries = new HtLineSeries(lineStyleInfo.LegendString, lineNodes, true, false, lineOptions, new HtDataLabel(), new HtSeriesLegendLabel());
                ToleranceLineSeries.Add(htLineSeries);
            }
        }

        /// <summary>
        /// One bar series is made per judgement entry, colored by its result. No bars are made when
        /// visible is false, and the per-group style's Visible flag can also hide a bar.
        /// </summary>
        private void CreateJudgementLineData(LineSeriesStyleInfoCollection styleInfo, IList<MultiChannelData.MultiChannelJudgementData> dataList, bool visible = true)
        {
            // Also returns when there are no entries.
            if (!visible || !dataList.Any()) { return; }

            foreach (var data in dataList)
            {
                var lineStyleInfo = GraphDataUtil.GetLineSeriesStyleInfo(data.GroupTrait, styleInfo);
                if (!lineStyleInfo.Visible) { continue; }

                // Defaults for any judgement not handled below, such as NotApplicable: light gray
                // fill, black text and the judgement's own display string.
                Color bgColor = Color.LightGray;
                Color fgColor = Color.Black;
                string text = data.Judgement.DispString();
                switch (data.Judgement)
                {
                    case Judgement.OK:
                        // Colors are parsed from HTML color strings in the shared
                        // JudgementSettings; a null JudgementSettings throws here for OK, NG and
                        // Warning entries.
                        bgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundNumericalJudgementOK);
                        fgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundNumericalJudgementOK);
                        text = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementOK;
                        break;
                    case Judgement.NG:
                        bgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundNumericalJudgementNG);
                        fgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundNumericalJudgementNG);
                        text = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementNG;
                        break;
                    case Judgement.Warning:
                        bgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeBackGroundNumericalJudgementWN);
                        fgColor = ColorTranslator.FromHtml(JudgementSettings.JudgementColorRule.ColorCodeForeGroundNumericalJudgementWN);
                        text = JudgementSettings.JudgementColorRule.DisplayTextTotalJudgementWN;
                        break;
                }
                
                List<HtBar> barNodes = new List<HtBar>();
                // The bar sits at the entry's AxisX with Y value 1, the top of JudgementAxisY's
                // fixed 0 to 1 range; fill and border get the same color.
                barNodes.Add(new HtBar(new HtPoint(data.AxisX, 1), 1, bgColor, bgColor));
                
                // NotApplicable entries get the M34298 resource as legend text, the same resource
                // the default judgement style uses as its legend; other entries get the text
                // chosen above, in the foreground color.
                var legendLabel = new HtSeriesLegendLabel(false, data.Judgement == Judgement.NotApplicable ? Properties.Resources.M34298 : text , fgColor);
                // The series name is the group's display string.
                HtBarSeries item = new HtBarSeries(GroupTraitSettingModel.GetGroupDispString(data.GroupTrait), barNodes, true, new HtDataLabel(), legendLabel);
                BarSeries.Add(item);
            }
        }

        #region AutoScaling

        /// <summary>
        /// 自動スケーリング
        /// </summary>
        private void AutoScaling()
        {
            // Bounds start as NaN and are passed by ref to the two extraction calls below.
            var xMin = double.NaN;
            var xMax = double.NaN;
            var yMin = double.NaN;
            var yMax = double.NaN;

            GraphDataUtil.ExtractLineMinMaxValue(LineSeries, ref xMin, ref xMax, ref yMin, ref yMax);
            // Tolerance stubs feed only the Y bounds, so a stub's point at AxisX + 1 does not
            // widen the X axis.
            GraphDataUtil.ExtractLineMinMaxValue(ToleranceLineSeries, ref yMin, ref yMax);
            
            // Without a list item no scaling call runs, and both axes keep their previous
            // settings.
            if (null == ListItem) { return; }

            // X always uses the plain auto scaling; Y depends on whether the item is a difference
            // evaluation.
            GraphScaling.CalculateAutoScaling(xMin, xMax, AxisX, ScaleX);
            if (GraphDataUtil.IsDiffEvaluation(ListItem))
            {
                AutoScalingDiff(yMin, yMax);
            }
            else
            {
                GraphScaling.CalculateAutoScaling(yMin, yMax, AxisY, ScaleY);
            }
        }

        /// <summary>
        /// For difference items, equations get a Y range whose minimum is fixed at zero; others use
        /// the difference scaling.
        /// </summary>
        private void AutoScalingDiff(double min, double max)
        {
            if (GraphDataUtil.IsDiffEquation(ListItem))
            {
                GraphScaling.CalculateAutoScalingMinFixedToZero(min, max, AxisY, ScaleY);
            }
            else
            {
                GraphScaling.CalculateAutoScalingDiff(min, max, AxisY, ScaleY);
            }
        }
        #endregion
        #endregion

        #region private method
        /// <summary>
        /// Writes through the public properties, without clamping to the minimum size.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px,
            double positionY_Px, double height_Px, double width_Px)
        {
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }

        #region AbstractCanvasItemActionService
        /// <summary>
        /// Called from the GridVisible setter; covers both main grids and the Y sub grid, while the
        /// X sub grid keeps its initial off state.
        /// </summary>
        private void SetGridVisible(bool gridVisible)
        {
            ScaleX.MainScale.GridVisible = gridVisible;
            ScaleY.MainScale.GridVisible = gridVisible;
            // Example: grid on and sub-scale off give main grids on and the Y sub grid off.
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
        /// Called from the SubScaleYVisible setter.
        /// </summary>
        private void SetSubScaleY(bool subScaleVisible)
        {
            ScaleY.SubScale.TickMarkVisible = subScaleVisible;
            ScaleY.SubScale.GridVisible = subScaleVisible && GridVisible;
        }

        /// <summary>
        /// Keeps keys whose value is true, in the dictionary's enumeration order.
        /// </summary>
        private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
        {
            var groupList =
            (from kvp in groupSetting where kvp.Value select kvp.Key);

            GroupList = groupList.ToList();
        }

        #endregion

        /// <summary>
        /// Order matters: GroupSetting comes first so GroupList exists, ListItem precedes the Y
        /// axis because its title reads the item, and the axes precede the background and display
        /// steps because GridColor and GridVisible write into ScaleX and ScaleY.
        /// </summary>
        private void InitializePropertyData()
        {
            GroupSetting = new Dictionary<GroupTrait, bool>();

            // The default plotted item, replaced by FromDTO or by the collection overload of
            // UpdateData.
            ListItem = new ColorListItem(1101, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.Data, "", "E00", 2, null, "");

            #region Axis

            InitializeAxisXData();
            InitializeAxisYData();

            #endregion

            #region Title

            InitializeTitleData();

            #endregion

            #region BackGroundPane
            InitializeBackGroundPaneData();
            #endregion

            InitializeMarkerStyleInfo();

            InitializeDisplayData();

            InitializeJudgementAxisXData();
            InitializeJudgementAxisYData();
            InitializeJudgementAxisX2Data();
        }

        #region InitData

        /// <summary>
        /// The X axis starts with a fixed minimum of 0, an automatic maximum defaulting to 6,
        /// whole-number labels and a main grid step of 1; its sub-scale ticks and grid are off.
        /// </summary>
        private void InitializeAxisXData()
        {
            AxisX = new HtAxis();
            AxisTitleX = new HtAxisTitle();
            ScaleX = new HtScale();

            AxisX.DecimalPlace = 0;
            AxisX.Min.Auto = false;
            AxisX.Min.AutoValue = 0.0;
            AxisX.Min.ManualValue = 0.0;

            AxisX.Max.Auto = true;
            AxisX.Max.AutoValue = 6d;
            AxisX.Max.ManualValue = 6d;

            AxisX.AxisLabel.Visible = true;

            ScaleX.MainScale.GridSpacing.Auto = false;
            ScaleX.MainScale.GridSpacing.AutoValue = 1.0;
            ScaleX.MainScale.GridSpacing.ManualValue = 1.0;

            ScaleX.SubScale.GridSpacing.Auto = false;
            ScaleX.SubScale.GridSpacing.AutoValue = 10;
            ScaleX.SubScale.GridSpacing.ManualValue = 10;

            ScaleX.SubScale.TickMarkVisible = false;
            ScaleX.SubScale.GridVisible = false;

            AxisTitleX.Label.Visible = false;
            AxisTitleX.Label.Color = Color.Black;
            AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
        }

        /// <summary>
        /// The Y axis starts fully automatic between defaults 0 and 100 with grid step 25; its
        /// title is shown and reads the current ListItem.
        /// </summary>
        private void InitializeAxisYData()
        {
            AxisY = new HtAxis();
            AxisTitleY = new HtAxisTitle();
            ScaleY = new HtScale();

            AxisY.DecimalPlace = 0;
            AxisY.Min.Auto = true;
            AxisY.Min.AutoValue = 0.0;
            AxisY.Min.ManualValue = 0.0;

            AxisY.Max.Auto = true;
            AxisY.Max.AutoValue = 100.0;
            AxisY.Max.ManualValue = 100.0;

            ScaleY.MainScale.GridSpacing.Auto = true;
            ScaleY.MainScale.GridSpacing.AutoValue = 25;
            ScaleY.MainScale.GridSpacing.ManualValue = 25;

            ScaleY.SubScale.GridSpacing.Auto = true;
            ScaleY.SubScale.GridSpacing.AutoValue = 25;
            ScaleY.SubScale.GridSpacing.ManualValue = 25;

            // Runs through the setter while _gridVisible is still false, so the Y sub ticks and
            // sub grid both start off; GridVisible is set later in InitializeDisplayData.
            SubScaleYVisible = false;

            AxisTitleY.Label.Visible = true;

            AxisTitleY.Label.Text = ListItem.DispString_Selected();
            AxisTitleY.Label.Color = Color.Black;
            AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
            AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        /// <summary>
        /// The judgement X axis has a fixed 0 to 6 range, the same as AxisX's defaults, with its
        /// labels, ticks and grids hidden.
        /// </summary>
        private void InitializeJudgementAxisXData()
        {
            JudgementAxisX = new HtAxis();
            JudgementScaleX = new HtScale();

            JudgementAxisX.DecimalPlace = 0;
            JudgementAxisX.Min.Auto = false;
            JudgementAxisX.Min.AutoValue = 0.0;
            JudgementAxisX.Min.ManualValue = 0.0;

            JudgementAxisX.Max.Auto = false;
            JudgementAxisX.Max.AutoValue = 6d;
            JudgementAxisX.Max.ManualValue = 6d;

            JudgementAxisX.AxisLabel.Visible = false;

            JudgementScaleX.MainScale.GridSpacing.Auto = false;
            JudgementScaleX.MainScale.GridSpacing.AutoValue = 0.0;
            JudgementScaleX.MainScale.GridSpacing.ManualValue = 0.5;
            JudgementScaleX.MainScale.TickMarkVisible = false;
            JudgementScaleX.MainScale.GridVisible = false;

            JudgementScaleX.SubScale.GridSpacing.Auto = false;
            JudgementScaleX.SubScale.GridSpacing.AutoValue = 0.0;
            JudgementScaleX.SubScale.GridSpacing.ManualValue = 0;
            JudgementScaleX.SubScale.TickMarkVisible = false;
            JudgementScaleX.SubScale.GridVisible = false;
        }

        /// <summary>
        /// The judgement Y axis has a fixed 0 to 1 range with labels hidden.
        /// </summary>
        private void InitializeJudgementAxisYData()
        {
            JudgementAxisY = new HtAxis();

            JudgementAxisY.DecimalPlace = 0;
            JudgementAxisY.Min.Auto = false;
            JudgementAxisY.Min.AutoValue = 0.0;
            JudgementAxisY.Min.ManualValue = 0.0;

            JudgementAxisY.Max.Auto = false;
            JudgementAxisY.Max.AutoValue = 1.0;
            JudgementAxisY.Max.ManualValue = 1.0;

            JudgementAxisY.AxisLabel.Visible = false;
        }

        /// <summary>
        /// Left with the HtAxis defaults.
        /// </summary>
        private void InitializeJudgementAxisX2Data()
        {
            JudgementAxisX2 = new HtAxis();
        }

        /// <summary>
        /// The title starts hidden, with its text translated from a resource string.
        /// </summary>
        private void InitializeTitleData()
        {
            Title = new HtGraphTitle();

            Title.Label.Visible = false;
            Title.Label.Text = TheGlobalization.Default.T(Properties.Resources.M64126);
            Title.Label.Color = Color.Black;
            Title.Label.Font.Font = GraphDataUtil.Font;
            Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
        }

        private void InitializeBackGroundPaneData()
        {
            BackGround = new HtBackGround();
            Pane = new HtPane();
            
            BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;

            Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
            Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;

            // Through the setter this also colors all four scale grids, which is why the axes are
            // built before this step.
            GridColor = GraphDataUtil.GridDefaultColor;
        }

        private void InitializeDisplayData()
        {
            // With SubScaleYVisible already false, this turns on both main grids and leaves the Y
            // sub grid off.
            GridVisible = true;

            DataNoVisible = false;

            TargetVisible = true;
            ToleranceUpperVisible = true;
            ToleranceLowerVisible = true;
            JudgementResultVisible = true;

            LegendLabel = new HtLegendLabel();
            LegendLabel.Label.Visible = true;
            LegendLabel.Label.Font.Font = GraphDataUtil.Font;
            LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

            DataLabel = new HtDataLabel();
        }

        /// <summary>
        /// Each collection receives exactly one entry keyed by GroupTrait.NoTrait; tolerance lines
        /// default to red, warning lines to yellow, and every entry is visible.
        /// </summary>
        private void InitializeMarkerStyleInfo()
        {
            SampleMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            TargetMarkerStyleInfo = new MarkerLineSeriesStyleInfoCollection();
            ToleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            WarningMarkerStyleInfo = new LineSeriesStyleInfoCollection();
            JudgementMarkerStyleInfo = new LineSeriesStyleInfoCollection();

            Color tColor = Color.Red;
            Color wColor = Color.Yellow;
            Color sColor = DefaultSampleColor;
            Color sFillColor = DefaultSampleColor;
            Color tgtColor = DefaultTargetColor;
            Color tgtFillColor = DefaultTargetColor;

            // Sample style: circle markers in the default sample color, marker size taken from the
            // entry at index 2 of the size list, and a translated legend text.
            var smsi = new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.Circle, MarkerSize.MarkerSizeConvertList[2].MarkerSize, LineSize, sColor, sFillColor, true, TheGlobalization.Default.T(Properties.Resources.M61442));
            SampleMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(GroupTrait.NoTrait, smsi));

            // The target style differs from the sample style only in its square markers, its color
            // and its legend text.
            var tgtmsi = new MarkerLineSeriesStyleInfo(HtLineStyle.Line, HtMarkerStyle.Square, MarkerSize.MarkerSizeConvertList[2].MarkerSize, LineSize, tgtColor, tgtFillColor, true, TheGlobalization.Default.T(Properties.Resources.M61494));
            TargetMarkerStyleInfo.Add(new MarkerLineSeriesStyleInfoItem(GroupTrait.NoTrait, tgtmsi));

            // Tolerance and warning widths come from the entry at index 0 of the width list, and
            // both have empty legend strings.
            var lsi = new LineSeriesStyleInfo(HtLineStyle.Line, LineWidth.LineWidthConvertList[0].LineWidth, tColor, true, string.Empty);
            ToleranceMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(GroupTrait.NoTrait, lsi));

            var wlsi = new LineSeriesStyleInfo(HtLineStyle.Line, LineWidth.LineWidthConvertList[0].LineWidth, wColor, true, string.Empty);
            WarningMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(GroupTrait.NoTrait, wlsi));

            // The judgement style defaults to light gray at width LineSize, with the M34298
            // resource as its legend.
            var jlsi = new LineSeriesStyleInfo(HtLineStyle.Line, LineSize, Color.LightGray, true, Properties.Resources.M34298);
            JudgementMarkerStyleInfo.Add(new LineSeriesStyleInfoItem(GroupTrait.NoTrait, jlsi));
        }

        #endregion
        #endregion
    }
}
