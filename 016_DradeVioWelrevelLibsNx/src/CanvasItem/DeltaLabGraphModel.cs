using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DeltaLabPlotItem;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Represents graph view for display DeltaLab value for communication with UI.
    /// </summary>
    public class DeltaLabGraphModel : ICanvasItemModel, ICanvasItemPerMonitorDpiAware, ICanvasItemGroupSettings, ICanvasItemMultiObservationConditionSettings, IListItemUserCanvasItem
    {
        #region static memeber

        /// <summary>
        /// Line series max count.
        /// </summary>
        private static readonly int MAX_PLOT = 500;

        /// <summary>
        ///  Language neutral title.
        /// </summary>
        private static readonly string GraphTitle = "Delta LAB Graph";

        /// <summary>
        /// Set L value in absolute value item.
        /// </summary>
        private static readonly ListItemCode ListItem_L = ListItemCode.Lab_L;   // L
        
        /// <summary>
        /// Set DIFF L value in absolute value item.
        /// </summary>
        private static readonly ListItemCode ListItem_DIFF_L = ListItemCode.Diff_Lab_DL;   // DIFF L

        /// <summary>
        /// Item minimum height.
        /// </summary>
        private static readonly int MinHeight = 230;

        /// <summary>
        /// Item minimum width.
        /// </summary>
        private static readonly int MinWidth = 440;

        /// <summary>
        /// Axis thickness when displayed in hue color.
        /// </summary>
        private static readonly int HueColorWidth = 3;

        /// <summary>
        /// Hue color of the b+ axis side.
        /// </summary>
        private static readonly Color HueColorYellow = Color.Yellow;

        /// <summary>
        /// Hue color of the b- axis side.
        /// </summary>
        private static readonly Color HueColorBlue = Color.Blue;

        /// <summary>
        /// Hue color of the a- axis side.
        /// </summary>
        private static readonly Color HueColorGreen = Color.Green;

        /// <summary>
        /// Hue color of the a+ axis side.
        /// </summary>
        private static readonly Color HueColorRed = Color.Red;

        /// <summary>
        /// Color of the constant chroma locus line.
        /// </summary>
        private static readonly string ConstantChromaLocusColorString = string.Empty;

        #endregion

        #region Property Fields
        private bool _gridVisible;
        private bool _subScaleABVisible;
        private bool _subScaleLVisible;
        private bool _hueColorVisible;
        private Color _gridColor;
        private PlotTypeEnum _plotType;
        private IReadOnlyDictionary<GroupTrait, bool> _groupSetting;
        private IReadOnlyList<MultiObservationConditionItem> _observationConditionList;
        #endregion

		#region Private Field
		/// <summary>
		/// Identification code
		/// </summary>
		private readonly CanvasItemCode itemType = CanvasItemCode.DeltaLab;

		/// <summary>
		/// Object type
		/// </summary>
		private readonly CanvasObjectType objectType = CanvasObjectType.Graph;

		/// <summary>
		/// Z-Order
		/// </summary>
		private int _zOrder;

		/// <summary>
		/// Item horizontal position
		/// </summary>
		private double _positionX_px;

		/// <summary>
		/// Item vertical position
		/// </summary>
		private double _positionY_px;

		/// <summary>
		/// Item minimum height
		/// </summary>
		private readonly double _minHeight_px;

		/// <summary>
		/// Item minimum width
		/// </summary>
		private readonly double _minWidth_px;

		/// <summary>
		/// Item vertical size
		/// </summary>
		private double _height_px;

		/// <summary>
		/// Item horizontal size
		/// </summary>
		private double _width_px;

		/// <summary>
		/// Call graph redraw event handler.
		/// </summary>
		private EventHandler callUpdateGraph;
		#endregion

		#region Public Property
		/// <summary>
		/// Gets the type of the item.
		/// </summary>
		/// <value>
		/// The type of the item.
		/// </value>
		public CanvasItemCode ItemType
		{
			get { return this.itemType; }
		}

		/// <summary>
		///  Gets the type of the object.
		/// </summary>
		/// <value>
		/// The type of the object.
		/// </value>
		public CanvasObjectType ObjectType
		{
			get { return this.objectType; }
		}

		/// <summary>
		///  Gets or sets the Z-order.
		/// </summary>
		/// <value>
		/// The z-order.
		/// </value>
		public int ZOrder
		{
			get { return this._zOrder; }
			set { this._zOrder = value; }
		}

		/// <summary>
		/// Gets or sets the position x coordinate in pixels.
		/// </summary>
		public double PositionX_Px
		{
			get { return this._positionX_px; }
			set { this._positionX_px = value; }
		}

		/// <summary>
		/// Gets or sets the position y coordinate in pixels.
		/// </summary>
		public double PositionY_Px
		{
			get { return this._positionY_px; }
			set { this._positionY_px = value; }
		}

		  /// <summary>
		///  Gets the minimum height in pixels.
		/// </summary>
		public double MinHeight_Px
		{
			get { return this._minHeight_px; }
		}

		  /// <summary>
		///  Gets the minimum width in pixels.
		/// </summary>
		public double MinWidth_Px
		{
			get { return this._minWidth_px; }
		}

		  /// <summary>
		///  Gets or sets the height in pixels.
		/// </summary>
		public double Height_Px
		{
			get { return this._height_px; }
			set { this._height_px = value; }
		}

		  /// <summary>
		///  Gets or sets the width in pixels.
		/// </summary>
		public double Width_Px
		{
			get { return this._width_px; }
			set { this._width_px = value; }
		}

		/// <summary>
		/// Occurs when [call update graph].
		/// </summary>
		public event EventHandler CallUpdateGraph
		{
			add { this.callUpdateGraph += value; }
			remove { this.callUpdateGraph -= value; }
		}

        /// <summary>
        /// Gets or sets the point series.
        /// </summary>
        /// <value> The point series.</value>
        public List<HtPointSeries> PointSeries { get; private set; }

        /// <summary>
        /// Gets or sets the lChart point series.
        /// </summary>
        /// <value> The LChart point series.</value>
        public List<HtPointSeries> LChartPointSeries { get; private set; }

        /// <summary>
        /// Gets or sets the HueLocus series line.
        /// </summary>
        /// <value> The HueLocusLine series.</value>
        public List<HtLineSeries> HueLocusLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the ChromaLocus series line.
        /// </summary>
        /// <value> The ChromaLocusLine series.</value>
        public List<HtLineSeries> ChromaLocusLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the tolerance line series
        /// </summary>
        /// <value> The tolerance line series.</value>
        public List<HtLineSeries> ToleranceLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the warning line series.
        /// </summary>
        /// <value> The warning line series.</value>
        public List<HtLineSeries> WarningLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the LTolerance line series
        /// </summary>
        /// <value> The tolerance line series.</value>
        public List<HtLineSeries> LToleranceLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the LWarning line series.
        /// </summary>
        /// <value> The warning line series.</value>
        public List<HtLineSeries> LWarningLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the equationTolerance line series
        /// </summary>
        /// <value> The equationTolerance line series.</value>
        public List<HtLineSeries> EquationToleranceLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the equationWarning line series.
        /// </summary>
        /// <value> The equationWarning line series.</value>
        public List<HtLineSeries> EquationWarningLineSeries { get; private set; }

        /// <summary>
        /// Gets or sets the projectionTolerance line series
        /// </summary>
        /// <value> The projectionTolerance line series.</value>
        public List<HtLineSeries> ProjectionToleranceLineSeries { get; private set; }

        /// <summary>
        /// Gets the list of legend data.
        /// </summary>
        /// <value> The legend data list.</value>
        public List<HtLegendData> LegendDataList { get; } = new List<HtLegendData>();

        /// <summary>
        /// Gets or sets the graph display group list.
        /// </summary>
        /// <value> The group list.</value>
        public IList<GroupTrait> GroupList { get; private set; }

        /// <summary>
        /// Gets or sets <c>true</c> if lChart is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if lChart is displayed; otherwise <c>false</c></value>
        public bool LChartVisible { get; private set; }

        /// <summary>
        /// Gets or sets <c>true</c> if hue color is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if hueColor is displayed; otherwise <c>false</c></value>
        public bool HueColorVisible
        {
            get { return this._hueColorVisible; }
            private set
            {
                this._hueColorVisible = value;
                this.DisplayTickMark(value);
            }
        }

        /// <summary>
        /// Gets or sets whether the Auto Adjust settings dialog is open.
        /// </summary>
        /// <value><c>true</c> The Auto Adjust settings dialog is open; otherwise <c>false</c></value>
        public bool IsAutoToleranceSettingView { get; set; } = false;
        #region fields for master target data offset
        /// <summary>
        /// Gets or sets the master target data offset.
        /// </summary>
        /// <value> The master offset x.</value>
        public double MasterOffsetX { get; set; }

        /// <summary>
        /// Gets or sets the master target data offsetY.
        /// </summary>
        /// <value> The master offset y.</value>
        public double MasterOffsetY { get; set; }

        /// <summary>
        /// Gets or sets the master target LChart data offsetY.
        /// </summary>
        /// <value> The master offset y.</value>
        public double MasterOffsetLChartY { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is master offset].
        /// </summary>
        /// <value> <c>true</c> if [is master offset]; otherwise, <c>false</c>.</value>
        public bool IsMasterOffset { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets the observation condition list items of graph.
        /// </summary>
        /// <value> The observation condition list items.</value>
        public IList<ObservationListItem> ObservationListItems { get; private set; }

        /// <summary>
        /// Gets or sets the observation condition area style information list of graph.
        /// </summary>
        /// <value> The observation condition area style information list.</value>
        public IList<ObservationConditionStyleInfo> ObservationConditionStyleInfoList { get; private set; }

        /// <summary>
        /// Gets or sets the axisX.
        /// </summary>
        /// <value> The axisX.</value>
        public HtAxis AxisX { get; private set; }

        /// <summary>
        /// Gets or sets the axisX title.
        /// </summary>
        /// <value> The axisX title.</value>
        public HtAxisTitle AxisTitleX { get; private set; }

        /// <summary>
        /// Gets or sets the scaleX.
        /// </summary>
        /// <value> The scaleX.</value>
        public HtScale ScaleX { get; private set; }

        /// <summary>
        /// Gets or sets the axisY.
        /// </summary>
        /// <value> The axisY.</value>
        public HtAxis AxisY { get; private set; }

        /// <summary>
        /// Gets or sets the axisY title.
        /// </summary>
        /// <value> The axisY title.</value>
        public HtAxisTitle AxisTitleY { get; private set; }

        /// <summary>
        /// Gets or sets the scaleY.
        /// </summary>
        /// <value> The scaleY.</value>
        public HtScale ScaleY { get; private set; }

        /// <summary>
        /// Gets or sets the axisX2.
        /// </summary>
        /// <value> The axisX2.</value>
        public HtAxis AxisX2 { get; private set; }

        /// <summary>
        /// Gets or sets the axisY2.
        /// </summary>
        /// <value> The axisY2.</value>
        public HtAxis AxisY2 { get; private set; }

        /// <summary>
        /// Gets or sets the max width data.
        /// </summary>
        /// <value> The max width data.</value>
        public HtAutoOrManual<double> MaxWidthData { get; private set; }

        /// <summary>
        /// Gets or sets the center point data.
        /// </summary>
        /// <value> The center point data.</value>
        public HtAutoOrManual<GraphCenterData> CenterPointData { get; private set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value> The title.</value>
        public HtGraphTitle Title { get; private set; }

        /// <summary>
        /// Gets or sets the back ground.
        /// </summary>
        /// <value> The back ground.</value>
        public HtBackGround BackGround { get; private set; }

        /// <summary>
        /// Gets or sets the pane.
        /// </summary>
        /// <value> The pane.</value>
        public HtPane Pane { get; private set; }

        /// <summary>
        /// Gets or sets the legend.
        /// </summary>
        /// <value> The legend.</value>
        public HtLegendLabel LegendLabel { get; private set; }

        /// <summary>
        /// Gets or sets the lChart axisX.
        /// </summary>
        /// <value> The LChart axisX.</value>
        public HtAxis LAxisX { get; private set; }

        /// <summary>
        /// Gets or sets the lChart axisY.
        /// </summary>
        /// <value> The LChart axisY.</value>
        public HtAxis LAxisY { get; private set; }

        /// <summary>
        /// Gets or sets the lChart axisY title.
        /// </summary>
        /// <value> The LChart axisY title.</value>
        public HtAxisTitle LAxisTitleY { get; private set; }

        /// <summary>
        /// Gets or sets the lChart scaleY.
        /// </summary>
        /// <value> The LChart scaleY.</value>
        public HtScale LScaleY { get; private set; }

        /// <summary>
        /// Gets or sets the data label.
        /// </summary>
        /// <value> The data label.</value>
        public HtDataLabel DataLabel { get; private set; }

        /// <summary>
        /// Gets or sets all sample data no.
        /// </summary>
        /// <value><c>true</c> if this instance all sample no is displayed; otherwise, <c>false</c>.</value>
        public bool AllSampleVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tolerance is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if tolerance is displayed; otherwise <c>false</c></value>
        public bool ToleranceVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether master tolerance is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if master tolerance is displayed; otherwise <c>false</c></value>
        public bool MasterToleranceVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether projection tolerance is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if projection tolerance is displayed; otherwise <c>false</c></value>
        public bool ProjectionToleranceVisible { get; set; }

        /// <summary>
        /// Gets or sets <c>true</c> if sample data no is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if sample data no is displayed; otherwise <c>false</c></value>
        public bool SampleDataNoVisible { get; set; }

        /// <summary>
        /// Gets or sets <c>true</c> if grid is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if grid is displayed; otherwise <c>false</c></value>
        public bool GridVisible
        {
            get { return this._gridVisible; }
            set
            {
                this._gridVisible = value;
                this.SetGridVisible(value);
            }
        }

        /// <summary>
        /// Gets or sets the grid color.
        /// </summary>
        /// <value>The grid color .</value>
        public Color GridColor
        {
            get { return this._gridColor; }
            set
            {
                this._gridColor = value;
                this.SetGridColor(value);
            }
        }

        /// <summary>
        /// Gets or sets <c>true</c> if AB sub scale is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if sub scale is displayed; otherwise <c>false</c></value>
        public bool SubScaleABVisible
        {
            get { return this._subScaleABVisible; }
            set
            {
                this._subScaleABVisible = value;
                this.SetSubScaleAB(value);
            }
        }

        /// <summary>
        /// Gets or sets <c>true</c> if L sub scale is displayed,
        /// otherwise <c>false</c>.
        /// </summary>
        /// <value><c>true</c> if sub scale is displayed; otherwise <c>false</c></value>
        public bool SubScaleLVisible
        {
            get { return this._subScaleLVisible; }
            set
            {
                this._subScaleLVisible = value;
                this.SetSubScaleL(value);
            }
        }

        /// <summary>
        /// Gets or sets the plot type.
        /// </summary>
        /// <value> The plot type.</value>
        public PlotTypeEnum PlotType
        {
            get { return this._plotType; }
            set
            {
                this._plotType = value;
                this.UpdatePlotType(value);
            }
        }

        /// <summary>
        /// Sets and gets group setting.
        /// </summary>
        /// <value> <c>The group setting.</c></value>
        public IReadOnlyDictionary<GroupTrait, bool> GroupSetting
        {
            get { return this._groupSetting; }
            set
            {
                this._groupSetting = value;
                this.SetGroupTraitList(this._groupSetting);
            }
        }

        /// <summary>
        /// Sets and gets the observation condition list.
        /// </summary>
        /// <value> The observation condition list.</value>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditionList
        {
            get { return this._observationConditionList; }
            set
            {
                this._observationConditionList = value;
                this.SetObservationListItems(this._observationConditionList);
            }
        }

        /// <summary>
        /// Gets the list items.
        /// </summary>
        /// <value> The list items.</value>
        public IEnumerable<IListItem> ListItems
        {
            get
            {
                List<IListItem> list = new List<IListItem>();
                foreach (ObservationListItem item in this.ObservationListItems)
                {
                    // Only active conditions contribute items, because inactive ones have null
                    // list items.
                    if (item.ObservationCondition.IsObservationCondition == true)
                    {
                        list.Add(item.ListItem_Lab_A);
                        list.Add(item.ListItem_Lab_B);
                        list.Add(item.ListItem_Lab_L);
                        list.Add(item.ListItem_Delta_Lab_A);
                        list.Add(item.ListItem_Delta_Lab_B);
                        list.Add(item.ListItem_Delta_Lab_L);
                        list.Add(item.ListItem_Delta_E94);
                        list.Add(item.ListItem_Delta_E1976);
                        list.Add(item.ListItem_Delta_E00);
                        list.Add(item.ListItem_Delta_CMC);
                        list.Add(item.ListItem_Auto_Adjust);
                    }
                }
                return list;
            }
        }
        #endregion

        /// <summary>
        /// Represents the plot type.
        /// </summary>
        public enum PlotTypeEnum
        {
            /// <summary>
			///  Plot AB with L chart
            /// </summary>
            DeltaLAB = 0,

            /// <summary>
            ///  Plot AB 
            /// </summary>
            DeltaAB = 1,

            /// <summary>
            /// Plot AL 
            /// </summary>
            DeltaAL = 2,

            /// <summary>
            /// Plot BL
            /// </summary>
            DeltaBL = 3
        }

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaLabGraphModel"/> class.
        /// </summary>
        public DeltaLabGraphModel()
        {
            // Event subscription is necessary to suppress errors.
            this.callUpdateGraph += (sender, e) =>
            {
                // this event handler intensionally left blank
            };

			this.PointSeries = new List<HtPointSeries>();
			this.LChartPointSeries = new List<HtPointSeries>();
			this.HueLocusLineSeries = new List<HtLineSeries>();
			this.ChromaLocusLineSeries = new List<HtLineSeries>();
			this.ToleranceLineSeries = new List<HtLineSeries>();
			this.WarningLineSeries = new List<HtLineSeries>();
			this.LToleranceLineSeries = new List<HtLineSeries>();
			this.LWarningLineSeries = new List<HtLineSeries>();
			this.EquationToleranceLineSeries = new List<HtLineSeries>();
			this.EquationWarningLineSeries = new List<HtLineSeries>();
			this.ProjectionToleranceLineSeries = new List<HtLineSeries>();

			this._minHeight_px = DeltaLabGraphModel.MinHeight;
			this._minWidth_px = DeltaLabGraphModel.MinWidth;
			// The constructor runs InitializePropertyData last, after the series lists and minimum
			// sizes are set.
			this.IsAutoToleranceSettingView = false;
			this.InitializePropertyData();
		}
		#endregion

		#region Functions

		public static DeltaLabGraphModel FromDTO(IDeltaLabGraphModelDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(nameof(dto), string.Empty);
			}

			// Only versions 1 to 4 load. Any other version throws.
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
		/// Convert from DTO Version 1 to Model.
		/// </summary>
		/// <param name="dto"></param>
		/// <returns></returns>
		private static DeltaLabGraphModel FromDTO_V1(IDeltaLabGraphModelDTO dto)
		{
			DeltaLabGraphModelDTO_V1 dtoV1 = dto as DeltaLabGraphModelDTO_V1;
			if (dtoV1 == null)
			{
				throw new InvalidReadDataApplicationException(nameof(dtoV1), string.Empty);
			}

			DeltaLabGraphModel from = new DeltaLabGraphModel();

			// set the properities for canvas object
			from.SetCanvasItemInfoProperties(dtoV1.ZOrder, dtoV1.PositionX_Px, dtoV1.PositionY_Px, dtoV1.Height_Px, dtoV1.Width_Px);

			// set paramater
			from.Title.CopyFrom(HtGraphTitle.FromDTO(dtoV1.Title));
			from.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoV1.AxisTitleX));
			from.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV1.AxisTitleY));
			from.AxisX.CopyFrom(HtAxis.FromDTO(dtoV1.AxisX));
			from.AxisY.CopyFrom(HtAxis.FromDTO(dtoV1.AxisY));
			from.ScaleX.CopyFrom(HtScale.FromDTO(dtoV1.ScaleX));
			from.ScaleY.CopyFrom(HtScale.FromDTO(dtoV1.ScaleY));
			from.AxisX2.CopyFrom(HtAxis.FromDTO(dtoV1.AxisX2));
			from.AxisY2.CopyFrom(HtAxis.FromDTO(dtoV1.AxisY2));
			from.CenterPointData.CopyFrom(CenterPointDataFromDTO(dtoV1.CenterPointData));
			from.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(dtoV1.MaxWidthData));
			from.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV1.BackGround));
			from.Pane.CopyFrom(HtPane.FromDTO(dtoV1.Pane));
			from.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoV1.LegendLabel));
			from.LAxisX.CopyFrom(HtAxis.FromDTO(dtoV1.LAxisX));
			from.LAxisY.CopyFrom(HtAxis.FromDTO(dtoV1.LAxisY));
			from.LScaleY.CopyFrom(HtScale.FromDTO(dtoV1.LScaleY));
			from.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV1.LAxisTitleY));

			// if all is true => intial UI display all sample checkbox change event.
			from.AllSampleVisible = dtoV1.AllSampleVisible;

			// Show/hide each line series according to the preference.
			from.ToleranceVisible = dtoV1.ToleranceVisible;
			from.MasterToleranceVisible = dtoV1.MasterToleranceVisible;
			from.ProjectionToleranceVisible = dtoV1.ProjectionToleranceVisible;

			Dictionary<GroupTrait, bool> dicGroupSetting = new Dictionary<GroupTrait, bool>();
			for (int i = 0; i < dtoV1.GroupSettingItemsKey.Count; i++)
			{
				GroupTrait key = GroupTrait.FromDTO(dtoV1.GroupSettingItemsKey[i]);
				dicGroupSetting.Add(key, dtoV1.GroupSettingItemsValue[i]);
			}
			// Setting GroupSetting also rebuilds GroupList from the entries set to true.
			from.GroupSetting = dicGroupSetting;

			// Version 1 always has three condition slots. The stored conditions fill them from
			// index 0, and the rest stay undefined.
			List<MultiObservationConditionItem> observationConditions = new List<MultiObservationConditionItem>
				{
					MultiObservationConditionItem.DefaultObservationConditionItem,
					GraphDataUtil.UndefinedMultiObservationConditionItem,
					GraphDataUtil.UndefinedMultiObservationConditionItem
				};

			for (int i = 0; i < dtoV1.ObservationConditionList.Count; i++)
			{
				ObservationConditionItem conditionItem = ObservationConditionItem.FromDTO(dtoV1.ObservationConditionList[i]);
				// A condition stored with no illuminant is loaded as inactive. Its illuminant is
				// set to D50 so that the item still has a usable value.
				bool isCondition = conditionItem.Illuminant != IlluminantEnum.NONE;
				if (!isCondition)
				{
					// When the IlluminantNone is set, it is converted to D50
					// (Since it is always set for observation condition, it is for failure operation measures).
					conditionItem.Illuminant = IlluminantEnum.D50;
				}
				observationConditions[i].ObservationConditionItem = conditionItem;
				observationConditions[i].IsObservationCondition = isCondition;
			}

			// Setting this also rebuilds ObservationListItems, one entry per condition.
			from.ObservationConditionList = observationConditions;

			List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
			// Version 1 stores one style set. It is rebuilt from the DTO for each of the three
			// slots, so every condition starts with the same styles in separate collections.
			for (int i = 0; i < observationConditions.Count; i++)
			{
				MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.TargetMarkerStyleInfoKey, dtoV1.TargetMarkerStyleInfoValue));
				MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.SampleMarkerStyleInfoKey, dtoV1.SampleMarkerStyleInfoValue));
				MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.UnselectedSampleMarkerStyleInfoKey, dtoV1.UnselectedSampleMarkerStyleInfoValue));
				LineSeriesStyleInfoCollection toleranceMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ToleranceMarkerStyleInfoKey, dtoV1.ToleranceMarkerStyleInfoValue));
				LineSeriesStyleInfoCollection warningMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.WarningMarkerStyleInfoKey, dtoV1.WarningMarkerStyleInfoValue));
				LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ConstantHueLocusLineStyleInfoKey, dtoV1.ConstantHueLocusLineStyleInfoValue));
				LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ConstantChromaLocusLineStyleInfoKey, dtoV1.ConstantChromaLocusLineStyleInfoValue));
				MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.MasterTargetMarkerStyleInfoKey, dtoV1.MasterTargetMarkerStyleInfoValue));
				LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.MasterToleranceMarkerStyleInfoKey, dtoV1.MasterToleranceMarkerStyleInfoValue));
				LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.MasterWarningMarkerStyleInfoKey, dtoV1.MasterWarningMarkerStyleInfoValue));
				int groupIndex = 0;

				foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
				{
					// At the time of data display, it is NoTrait,
					// Do not set as GroupSettingItem if the value of multi anglg 6-angle is not the booth angle
					// Image will display images with while background and black background
					if (group.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
					{
						continue;
					}

					// Defaults are added only for groups missing from the target marker styles.
					// groupIndex counts only those added groups and selects the default colour by
					// that count.
					if (!group.IsNoTrait
						&& !targetMarkerStyleInfo.Any(a => (!a.GroupTrait.IsNoTrait) && a.GroupTrait.Property == group.Property))
					{
						DeltaLabGraphModel.SetDefaultSeriesStyleInfo(
							targetMarkerStyleInfo,
							sampleMarkerStyleInfo,
							unselectedSampleMarkerStyleInfo,
							toleranceMarkerStyleInfo,
							warningMarkerStyleInfo,
							constantHueLocusLineStyleInfo,
							constantChromaLocusLineStyleInfo,
							masterTargetMarkerStyleInfo,
							masterToleranceMarkerStyleInfo,
							masterWarningMarkerStyleInfo,
							groupIndex,
							group);
						groupIndex++;
					}
				}

				observationConditionStyleInfoList.Add(
					new ObservationConditionStyleInfo(
						targetMarkerStyleInfo,
						sampleMarkerStyleInfo,
						unselectedSampleMarkerStyleInfo,
						toleranceMarkerStyleInfo,
						warningMarkerStyleInfo,
						constantHueLocusLineStyleInfo,
						constantChromaLocusLineStyleInfo,
						masterTargetMarkerStyleInfo,
						masterToleranceMarkerStyleInfo,
						masterWarningMarkerStyleInfo));
			}

			from.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

			from.GridVisible = dtoV1.GridVisible;
			from.GridColor = dtoV1.GridColor;
			from.SubScaleABVisible = dtoV1.SubScaleABVisible;
			from.SubScaleLVisible = dtoV1.SubScaleLVisible;
			from.PlotType = dtoV1.PlotType;
			// The titles are translated after loading, so stored text is passed through the
			// current language.
			from.Title.Label.Text = TheGlobalization.Default.T(from.Title.Label.Text);
			from.AxisTitleX.Label.Text = TheGlobalization.Default.T(from.AxisTitleX.Label.Text);
			from.AxisTitleY.Label.Text = TheGlobalization.Default.T(from.AxisTitleY.Label.Text);
			from.LAxisTitleY.Label.Text = TheGlobalization.Default.T(from.LAxisTitleY.Label.Text);

			return from;
		}

		/// <summary>
		/// Convert from DTO Version 2 to Model.
		/// </summary>
		/// <param name="dto"></param>
		/// <returns></returns>
		private static DeltaLabGraphModel FromDTO_V2(IDeltaLabGraphModelDTO dto)
		{
			DeltaLabGraphModelDTO_V2 dtoV2 = dto as DeltaLabGraphModelDTO_V2;
			if (dtoV2 == null)
			{
				throw new InvalidReadDataApplicationException(nameof(dtoV2), string.Empty);
			}

			DeltaLabGraphModel from = new DeltaLabGraphModel();

			// set the properities for canvas object
			from.SetCanvasItemInfoProperties(dtoV2.ZOrder, dtoV2.PositionX_Px, dtoV2.PositionY_Px, dtoV2.Height_Px, dtoV2.Width_Px);

			// set paramater
			from.Title.CopyFrom(HtGraphTitle.FromDTO(dtoV2.Title));
			from.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoV2.AxisTitleX));
			from.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV2.AxisTitleY));
			from.AxisX.CopyFrom(HtAxis.FromDTO(dtoV2.AxisX));
			from.AxisY.CopyFrom(HtAxis.FromDTO(dtoV2.AxisY));
			from.ScaleX.CopyFrom(HtScale.FromDTO(dtoV2.ScaleX));
			from.ScaleY.CopyFrom(HtScale.FromDTO(dtoV2.ScaleY));
			from.AxisX2.CopyFrom(HtAxis.FromDTO(dtoV2.AxisX2));
			from.AxisY2.CopyFrom(HtAxis.FromDTO(dtoV2.AxisY2));
			from.CenterPointData.CopyFrom(CenterPointDataFromDTO(dtoV2.CenterPointData));
			from.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(dtoV2.MaxWidthData));
			from.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV2.BackGround));
			from.Pane.CopyFrom(HtPane.FromDTO(dtoV2.Pane));
			from.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoV2.LegendLabel));
			from.LAxisX.CopyFrom(HtAxis.FromDTO(dtoV2.LAxisX));
			from.LAxisY.CopyFrom(HtAxis.FromDTO(dtoV2.LAxisY));
			from.LScaleY.CopyFrom(HtScale.FromDTO(dtoV2.LScaleY));
			from.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV2.LAxisTitleY));

			// if all is true => intial UI display all sample checkbox change event.
			from.AllSampleVisible = dtoV2.AllSampleVisible;

			// Show/hide each line series according to the preference.
			from.ToleranceVisible = dtoV2.ToleranceVisible;
			from.MasterToleranceVisible = dtoV2.MasterToleranceVisible;
			from.ProjectionToleranceVisible = dtoV2.ProjectionToleranceVisible;

			Dictionary<GroupTrait, bool> dicGroupSetting = new Dictionary<GroupTrait, bool>();
			for (int i = 0; i < dtoV2.GroupSettingItemsKey.Count; i++)
			{
				GroupTrait key = GroupTrait.FromDTO(dtoV2.GroupSettingItemsKey[i]);
				dicGroupSetting.Add(key, dtoV2.GroupSettingItemsValue[i]);
			}
			from.GroupSetting = dicGroupSetting;

			List<MultiObservationConditionItem> observationConditions = new List<MultiObservationConditionItem>();
			foreach (var dtoObservationCondition in dtoV2.ObservationConditionList)
			{
				ObservationConditionItem conditionItem = ObservationConditionItem.FromDTO(dtoObservationCondition);
				bool isCondition = conditionItem.Illuminant != IlluminantEnum.NONE;
				if (!isCondition)
				{
					// When the IlluminantNone is set, it is converted to D50
					// (Since it is always set for observation condition, it is for failure operation measures).
					conditionItem.Illuminant = IlluminantEnum.D50;
				}

				observationConditions.Add(
					new MultiObservationConditionItem()
					{
						ObservationConditionItem = conditionItem,
						IsObservationCondition = isCondition
					});
			}

			from.ObservationConditionList = observationConditions;

			List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
			foreach (var item in dtoV2.ObservationConditionStyleInfoList)
			{
				ObservationConditionStyleInfo itemStyleInfo = ObservationConditionStyleInfo.FromDTO(item);
				int groupIndex = 0;
				foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
				{
					// At the time of data display, it is NoTrait,
					// Do not set as GroupSettingItem if the value of multi anglg 6-angle is not the booth angle
					// Image will display images with while background and black background
					if (group.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
					{
						continue;
					}

					if (!group.IsNoTrait
						&& !itemStyleInfo.TargetMarkerStyleInfo.Any(a => (!a.GroupTrait.IsNoTrait) && a.GroupTrait.Property == group.Property))
					{
						DeltaLabGraphModel.SetDefaultSeriesStyleInfo(
							itemStyleInfo.TargetMarkerStyleInfo,
							itemStyleInfo.SampleMarkerStyleInfo,
							itemStyleInfo.UnselectedSampleMarkerStyleInfo,
							itemStyleInfo.ToleranceMarkerStyleInfo,
							itemStyleInfo.WarningMarkerStyleInfo,
							itemStyleInfo.ConstantHueLocusLineStyleInfo,
							itemStyleInfo.ConstantChromaLocusLineStyleInfo,
							itemStyleInfo.MasterTargetMarkerStyleInfo,
							itemStyleInfo.MasterToleranceMarkerStyleInfo,
							itemStyleInfo.MasterWarningMarkerStyleInfo,
							groupIndex,
							group);
						groupIndex++;
					}
				}

				observationConditionStyleInfoList.Add(
					new ObservationConditionStyleInfo(
						itemStyleInfo.TargetMarkerStyleInfo,
						itemStyleInfo.SampleMarkerStyleInfo,
						itemStyleInfo.UnselectedSampleMarkerStyleInfo,
						itemStyleInfo.ToleranceMarkerStyleInfo,
						itemStyleInfo.WarningMarkerStyleInfo,
						itemStyleInfo.ConstantHueLocusLineStyleInfo,
						itemStyleInfo.ConstantChromaLocusLineStyleInfo,
						itemStyleInfo.MasterTargetMarkerStyleInfo,
						itemStyleInfo.MasterToleranceMarkerStyleInfo,
						itemStyleInfo.MasterWarningMarkerStyleInfo));
			}

			from.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

			from.GridVisible = dtoV2.GridVisible;
			from.GridColor = dtoV2.GridColor;
			from.SubScaleABVisible = dtoV2.SubScaleABVisible;
			from.SubScaleLVisible = dtoV2.SubScaleLVisible;
			from.PlotType = dtoV2.PlotType;
			from.Title.Label.Text = TheGlobalization.Default.T(from.Title.Label.Text);
			from.AxisTitleX.Label.Text = TheGlobalization.Default.T(from.AxisTitleX.Label.Text);
			from.AxisTitleY.Label.Text = TheGlobalization.Default.T(from.AxisTitleY.Label.Text);
			from.LAxisTitleY.Label.Text = TheGlobalization.Default.T(from.LAxisTitleY.Label.Text);

			return from;
		}

		private static DeltaLabGraphModel FromDTO_V3(IDeltaLabGraphModelDTO dto)
		{
			DeltaLabGraphModelDTO_V3 dtoV3 = dto as DeltaLabGraphModelDTO_V3;
			if (dtoV3 == null)
			{
				throw new InvalidReadDataApplicationException(nameof(dtoV3), string.Empty);
			}

			DeltaLabGraphModel from = new DeltaLabGraphModel();

			// set the properities for canvas object
			from.SetCanvasItemInfoProperties(dtoV3.ZOrder, dtoV3.PositionX_Px, dtoV3.PositionY_Px, dtoV3.Height_Px, dtoV3.Width_Px);

			// set paramater
			from.Title.CopyFrom(HtGraphTitle.FromDTO(dtoV3.Title));
			from.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoV3.AxisTitleX));
			from.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV3.AxisTitleY));
			from.AxisX.CopyFrom(HtAxis.FromDTO(dtoV3.AxisX));
			from.AxisY.CopyFrom(HtAxis.FromDTO(dtoV3.AxisY));
			from.ScaleX.CopyFrom(HtScale.FromDTO(dtoV3.ScaleX));
			from.ScaleY.CopyFrom(HtScale.FromDTO(dtoV3.ScaleY));
			from.AxisX2.CopyFrom(HtAxis.FromDTO(dtoV3.AxisX2));
			from.AxisY2.CopyFrom(HtAxis.FromDTO(dtoV3.AxisY2));
			from.CenterPointData.CopyFrom(CenterPointDataFromDTO(dtoV3.CenterPointData));
			from.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(dtoV3.MaxWidthData));
			from.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV3.BackGround));
			from.Pane.CopyFrom(HtPane.FromDTO(dtoV3.Pane));
			from.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoV3.LegendLabel));
			from.LAxisX.CopyFrom(HtAxis.FromDTO(dtoV3.LAxisX));
			from.LAxisY.CopyFrom(HtAxis.FromDTO(dtoV3.LAxisY));
			from.LScaleY.CopyFrom(HtScale.FromDTO(dtoV3.LScaleY));
			from.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV3.LAxisTitleY));

			// if all is true => intial UI display all sample checkbox change event.
			from.AllSampleVisible = dtoV3.AllSampleVisible;

			// Show/hide each line series according to the preference.
			from.ToleranceVisible = dtoV3.ToleranceVisible;
			from.MasterToleranceVisible = dtoV3.MasterToleranceVisible;
			from.ProjectionToleranceVisible = dtoV3.ProjectionToleranceVisible;

			Dictionary<GroupTrait, bool> dicGroupSetting = new Dictionary<GroupTrait, bool>();
			for (int i = 0; i < dtoV3.GroupSettingItemsKey.Count; i++)
			{
				GroupTrait key = GroupTrait.FromDTO(dtoV3.GroupSettingItemsKey[i]);
				dicGroupSetting.Add(key, dtoV3.GroupSettingItemsValue[i]);
			}
			from.GroupSetting = dicGroupSetting;

			List<MultiObservationConditionItem> observationConditions = new List<MultiObservationConditionItem>();
			foreach (var dtoObservationCondition in dtoV3.ObservationConditionList)
			{
				// From version 3 on, conditions are stored with their active flag, so no
				// IlluminantNone conversion is done.
				observationConditions.Add(MultiObservationConditionItem.FromDTO(dtoObservationCondition));
			}

			from.ObservationConditionList = observationConditions;

			List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
			foreach (var item in dtoV3.ObservationConditionStyleInfoList)
			{
				ObservationConditionStyleInfo itemStyleInfo = ObservationConditionStyleInfo.FromDTO(item);
				int groupIndex = 0;
				foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
				{
					// At the time of data display, it is NoTrait,
					// Do not set as GroupSettingItem if the value of multi anglg 6-angle is not the booth angle
					// Image will display images with while background and black background
					if (group.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
					{
						continue;
					}

					if (!group.IsNoTrait
						&& !itemStyleInfo.TargetMarkerStyleInfo.Any(a => (!a.GroupTrait.IsNoTrait) && a.GroupTrait.Property == group.Property))
					{
						DeltaLabGraphModel.SetDefaultSeriesStyleInfo(
							itemStyleInfo.TargetMarkerStyleInfo,
							itemStyleInfo.SampleMarkerStyleInfo,
							itemStyleInfo.UnselectedSampleMarkerStyleInfo,
							itemStyleInfo.ToleranceMarkerStyleInfo,
							itemStyleInfo.WarningMarkerStyleInfo,
							itemStyleInfo.ConstantHueLocusLineStyleInfo,
							itemStyleInfo.ConstantChromaLocusLineStyleInfo,
							itemStyleInfo.MasterTargetMarkerStyleInfo,
							itemStyleInfo.MasterToleranceMarkerStyleInfo,
							itemStyleInfo.MasterWarningMarkerStyleInfo,
							groupIndex,
							group);
						groupIndex++;
					}
				}

				observationConditionStyleInfoList.Add(
					new ObservationConditionStyleInfo(
						itemStyleInfo.TargetMarkerStyleInfo,
						itemStyleInfo.SampleMarkerStyleInfo,
						itemStyleInfo.UnselectedSampleMarkerStyleInfo,
						itemStyleInfo.ToleranceMarkerStyleInfo,
						itemStyleInfo.WarningMarkerStyleInfo,
						itemStyleInfo.ConstantHueLocusLineStyleInfo,
						itemStyleInfo.ConstantChromaLocusLineStyleInfo,
						itemStyleInfo.MasterTargetMarkerStyleInfo,
						itemStyleInfo.MasterToleranceMarkerStyleInfo,
						itemStyleInfo.MasterWarningMarkerStyleInfo));
			}

			from.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

			from.GridVisible = dtoV3.GridVisible;
			from.GridColor = dtoV3.GridColor;
			from.SubScaleABVisible = dtoV3.SubScaleABVisible;
			from.SubScaleLVisible = dtoV3.SubScaleLVisible;
			from.PlotType = dtoV3.PlotType;
			from.Title.Label.Text = TheGlobalization.Default.T(from.Title.Label.Text);
			from.AxisTitleX.Label.Text = TheGlobalization.Default.T(from.AxisTitleX.Label.Text);
			from.AxisTitleY.Label.Text = TheGlobalization.Default.T(from.AxisTitleY.Label.Text);
			from.LAxisTitleY.Label.Text = TheGlobalization.Default.T(from.LAxisTitleY.Label.Text);

			return from;
		}

		private static DeltaLabGraphModel FromDTO_V4(IDeltaLabGraphModelDTO dto)
		{
			DeltaLabGraphModelDTO_V4 dtoV4 = dto as DeltaLabGraphModelDTO_V4;
			if (dtoV4 == null)
			{
				throw new InvalidReadDataApplicationException(nameof(dtoV4), string.Empty);
			}

			DeltaLabGraphModel from = new DeltaLabGraphModel();

			// set the properities for canvas object
			from.SetCanvasItemInfoProperties(dtoV4.ZOrder, dtoV4.PositionX_Px, dtoV4.PositionY_Px, dtoV4.Height_Px, dtoV4.Width_Px);

			// set paramater
			from.Title.CopyFrom(HtGraphTitle.FromDTO(dtoV4.Title));
			from.AxisTitleX.CopyFrom(HtAxisTitle.FromDTO(dtoV4.AxisTitleX));
			from.AxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV4.AxisTitleY));
			from.AxisX.CopyFrom(HtAxis.FromDTO(dtoV4.AxisX));
			from.AxisY.CopyFrom(HtAxis.FromDTO(dtoV4.AxisY));
			from.ScaleX.CopyFrom(HtScale.FromDTO(dtoV4.ScaleX));
			from.ScaleY.CopyFrom(HtScale.FromDTO(dtoV4.ScaleY));
			from.AxisX2.CopyFrom(HtAxis.FromDTO(dtoV4.AxisX2));
			from.AxisY2.CopyFrom(HtAxis.FromDTO(dtoV4.AxisY2));
			from.CenterPointData.CopyFrom(CenterPointDataFromDTO(dtoV4.CenterPointData));
			from.MaxWidthData.CopyFrom(HtAutoOrManual<double>.FromDTO(dtoV4.MaxWidthData));
			from.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV4.BackGround));
			from.Pane.CopyFrom(HtPane.FromDTO(dtoV4.Pane));
			from.LegendLabel.CopyFrom(HtLegendLabel.FromDTO(dtoV4.LegendLabel));
			from.LAxisX.CopyFrom(HtAxis.FromDTO(dtoV4.LAxisX));
			from.LAxisY.CopyFrom(HtAxis.FromDTO(dtoV4.LAxisY));
			from.LScaleY.CopyFrom(HtScale.FromDTO(dtoV4.LScaleY));
			from.LAxisTitleY.CopyFrom(HtAxisTitle.FromDTO(dtoV4.LAxisTitleY));

			// if all is true => intial UI display all sample checkbox change event.
			from.AllSampleVisible = dtoV4.AllSampleVisible;

			// Show/hide each line series according to the preference.
			from.ToleranceVisible = dtoV4.ToleranceVisible;
			from.MasterToleranceVisible = dtoV4.MasterToleranceVisible;
			from.ProjectionToleranceVisible = dtoV4.ProjectionToleranceVisible;

            // Sets whether to display the data number.
            from.SampleDataNoVisible = dtoV4.SampleDataNoVisible;

			Dictionary<GroupTrait, bool> dicGroupSetting = new Dictionary<GroupTrait, bool>();
			for (int i = 0; i < dtoV4.GroupSettingItemsKey.Count; i++)
			{
				GroupTrait key = GroupTrait.FromDTO(dtoV4.GroupSettingItemsKey[i]);
				dicGroupSetting.Add(key, dtoV4.GroupSettingItemsValue[i]);
			}
			from.GroupSetting = dicGroupSetting;

			List<MultiObservationConditionItem> observationConditions = new List<MultiObservationConditionItem>();
			foreach (var dtoObservationCondition in dtoV4.ObservationConditionList)
			{
				observationConditions.Add(MultiObservationConditionItem.FromDTO(dtoObservationCondition));
			}

			from.ObservationConditionList = observationConditions;

			List<ObservationConditionStyleInfo> observationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
			foreach (var item in dtoV4.ObservationConditionStyleInfoList)
			{
				ObservationConditionStyleInfo itemStyleInfo = ObservationConditionStyleInfo.FromDTO(item);
				int groupIndex = 0;
				foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
				{
					// At the time of data display, it is NoTrait,
					// Do not set as GroupSettingItem if the value of multi anglg 6-angle is not the booth angle
					// Image will display images with while background and black background
					if (group.IsNoTrait || GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
					{
						continue;
					}

					if (!group.IsNoTrait
						&& !itemStyleInfo.TargetMarkerStyleInfo.Any(a => (!a.GroupTrait.IsNoTrait) && a.GroupTrait.Property == group.Property))
					{
						DeltaLabGraphModel.SetDefaultSeriesStyleInfo(
							itemStyleInfo.TargetMarkerStyleInfo,
							itemStyleInfo.SampleMarkerStyleInfo,
							itemStyleInfo.UnselectedSampleMarkerStyleInfo,
							itemStyleInfo.ToleranceMarkerStyleInfo,
							itemStyleInfo.WarningMarkerStyleInfo,
							itemStyleInfo.ConstantHueLocusLineStyleInfo,
							itemStyleInfo.ConstantChromaLocusLineStyleInfo,
							itemStyleInfo.MasterTargetMarkerStyleInfo,
							itemStyleInfo.MasterToleranceMarkerStyleInfo,
							itemStyleInfo.MasterWarningMarkerStyleInfo,
							groupIndex,
							group);
						groupIndex++;
					}
				}

				observationConditionStyleInfoList.Add(
					new ObservationConditionStyleInfo(
						itemStyleInfo.TargetMarkerStyleInfo,
						itemStyleInfo.SampleMarkerStyleInfo,
						itemStyleInfo.UnselectedSampleMarkerStyleInfo,
						itemStyleInfo.ToleranceMarkerStyleInfo,
						itemStyleInfo.WarningMarkerStyleInfo,
						itemStyleInfo.ConstantHueLocusLineStyleInfo,
						itemStyleInfo.ConstantChromaLocusLineStyleInfo,
						itemStyleInfo.MasterTargetMarkerStyleInfo,
						itemStyleInfo.MasterToleranceMarkerStyleInfo,
						itemStyleInfo.MasterWarningMarkerStyleInfo));
			}

			from.ObservationConditionStyleInfoList = observationConditionStyleInfoList;

			from.GridVisible = dtoV4.GridVisible;
			from.GridColor = dtoV4.GridColor;
			from.SubScaleABVisible = dtoV4.SubScaleABVisible;
			from.SubScaleLVisible = dtoV4.SubScaleLVisible;
			from.PlotType = dtoV4.PlotType;
			from.Title.Label.Text = TheGlobalization.Default.T(from.Title.Label.Text);
			from.AxisTitleX.Label.Text = TheGlobalization.Default.T(from.AxisTitleX.Label.Text);
			from.AxisTitleY.Label.Text = TheGlobalization.Default.T(from.AxisTitleY.Label.Text);
			from.LAxisTitleY.Label.Text = TheGlobalization.Default.T(from.LAxisTitleY.Label.Text);

			return from;
		}
		
		/// <summary>
		/// Convert from dto to model
		/// </summary>
		/// <param name="actualDTO"></param>
		/// <returns></returns>
		private static HtAutoOrManual<GraphCenterData> CenterPointDataFromDTO(IHtAutoOrManualDTO<IGraphCenterDataDTO> actualDTO)
		{
			var dto = HtAutoOrManual<IGraphCenterDataDTO>.FromDTO(actualDTO);
			// The constructor takes the manual value before the auto value.
			return new HtAutoOrManual<GraphCenterData>(
				dto.Auto, GraphCenterData.FromDTO(dto.ManualValue), GraphCenterData.FromDTO(dto.AutoValue));
		}

		#region SetDefaultValues
		/// <summary>
		/// Sets default series style information.
		/// </summary>
		/// <param name="targetMarkerStyleInfo"> target marker (symbol) color information.</param>
		/// <param name="sampleMarkerStyleInfo"> sample marker (symbol) color information.</param>
		/// <param name="unselectedSampleMarkerStyleInfo"> unselected sample marker (symbol) color information.</param>
		/// <param name="toleranceMarkerStyleInfo"> tolerance color information.</param>
		/// <param name="warningMarkerStyleInfo"> warning (caution zone) color information.</param>
		/// <param name="constantHueLocusLineStyleInfo"> constant hue locus graph color information.</param>
		/// <param name="constantChromaLocusLineStyleInfo"> constant chroma locus graph color information.</param>
		/// <param name="masterTargetMarkerStyleInfo"> master target marker (symbol) color information.</param>
		/// <param name="masterToleranceMarkerStyleInfo"> master tolerance color information.</param>
		/// <param name="masterWarningMarkerStyleInfo"> master warning (caution zone) color information.</param>
		/// <param name="groupIndex"> group index.</param>
		/// <param name="group"> grouptrait info.</param>
		private static void SetDefaultSeriesStyleInfo(
			MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
			MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
			MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
			LineSeriesStyleInfoCollection toleranceMarkerStyleInfo,
			LineSeriesStyleInfoCollection warningMarkerStyleInfo,
			LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo,
			LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo,
			MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo,
			LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo,
			LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo,
			int groupIndex,
			GroupTrait group)
		{
			// The colour tables below are indexed by groupIndex. There must be at least as many
			// colours as styled groups.
			const string colorText = ""; // Composition color text does not exist for group.
			Color constantChromaLocusColor = ColorTranslator.FromHtml(DeltaLabGraphModel.ConstantChromaLocusColorString);
			Color constantHueLocusColor = Color.Black;

			targetMarkerStyleInfo.Add(
				new MarkerSeriesStyleInfoItem(
					group,
					new MarkerSeriesStyleInfo(
						HtMarkerStyle.Square,
						MarkerSize.MarkerSizeConvertList[2].MarkerSize,
						CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex],
						Color.Transparent,
						true,
						colorText)));
			sampleMarkerStyleInfo.Add(
				new MarkerSeriesStyleInfoItem(
					group,
					new MarkerSeriesStyleInfo(
						HtMarkerStyle.Circle,
						MarkerSize.MarkerSizeConvertList[2].MarkerSize,
						CanvasItemDefaultValues.SampleLineColorOfGraph_RGB[groupIndex],
						Color.Transparent,
						true,
						colorText)));
			unselectedSampleMarkerStyleInfo.Add(
				new MarkerSeriesStyleInfoItem(
					group,
					new MarkerSeriesStyleInfo(
						HtMarkerStyle.Circle,
						MarkerSize.MarkerSizeConvertList[2].MarkerSize,
						GraphDataUtil.UnselectedSampleColor,
						Color.Transparent,
						true,
						"")));
			toleranceMarkerStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Line,
						LineWidth.LineWidthConvertList[0].LineWidth,
						GraphDataUtil.ToleranceColor,
						true,
						"")));
			warningMarkerStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Line,
						LineWidth.LineWidthConvertList[0].LineWidth,
						GraphDataUtil.WarningColor,
						true,
						"")));
			constantHueLocusLineStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Line,
						LineWidth.LineWidthConvertList[0].LineWidth,
						constantHueLocusColor,
						true,
						"")));
			constantChromaLocusLineStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Line,
						LineWidth.LineWidthConvertList[0].LineWidth,
						constantChromaLocusColor,
						true,
						"")));
			masterTargetMarkerStyleInfo.Add(
				new MarkerSeriesStyleInfoItem(
					group,
					new MarkerSeriesStyleInfo(
						HtMarkerStyle.Square,
						MarkerSize.MarkerSizeConvertList[2].MarkerSize,
						CanvasItemDefaultValues.TargetLineColorOfGraph_RGB[groupIndex],
						Color.Transparent,
						true,
						colorText)));
			masterToleranceMarkerStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Dash,
						LineWidth.LineWidthConvertList[0].LineWidth,
						GraphDataUtil.ToleranceColor,
						true,
						"")));
			masterWarningMarkerStyleInfo.Add(
				new LineSeriesStyleInfoItem(
					group,
					new LineSeriesStyleInfo(
						HtLineStyle.Dash,
						LineWidth.LineWidthConvertList[0].LineWidth,
						GraphDataUtil.WarningColor,
						true,
						"")));
		}
		#endregion
		#endregion

		#region ICanvasItemModel
		/// <summary>
		/// Gets the group setting.
		/// </summary>
		/// <returns> The group setting.</returns>
		public IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting()
		{
			return this.GroupSetting;
		}

		/// <summary>
		/// Gets the observation condition list.
		/// </summary>
		/// <returns> The observation condition list.</returns>
		public IReadOnlyList<MultiObservationConditionItem> GetObservationCondition()
		{
			return this.ObservationConditionList;
		}

		/// <summary>
		/// Updates and flushes the data.
		/// </summary>
		/// <param name="dataTree"> The Data tree.</param>
		/// <param name="groupSetting"> The group setting.</param>
		/// <param name="sessionInfo">The session information</param>
		public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, SessionInfo sessionInfo)
		{
			// The cast requires that the caller's object also implements IDictionary; otherwise it
			// throws InvalidCastException.
			this.GroupSetting = new ReadOnlyDictionary<GroupTrait, bool>((IDictionary<GroupTrait, bool>)groupSetting);
			this.UpdateData(dataTree, sessionInfo);
		}

		/// <summary>
        /// Updates and flushes the data.
        /// </summary>
        /// <param name="dataTree"> The Data tree.</param>
        /// <param name="groupSetting"> The group setting.</param>
        /// <param name="judgementSettings"> The judgement setting value.</param>
        /// <param name="sessionInfo">The session information</param>
        public void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, SessionInfo sessionInfo)
		{
			// This canvas item Not using [Auto Adjust Judgement Settings] 
		}

		/// <summary>
        /// Updates and flushes the data.
        /// </summary>
        /// <param name="dataTree"> The Data tree.</param>
        /// <param name="observationCondition"> The observation condition.</param>
        /// <param name="sessionInfo">The session information</param>
        public void UpdateData(DataTree dataTree, IReadOnlyList<ObservationConditionItem> observationCondition, SessionInfo sessionInfo)
		{
			// Intentionally left blank.
		}

		/// <summary>
		/// Updates and flushes the data.
		/// </summary>
		/// <param name="dataTree">The Data tree.</param>
		/// <param name="observationCondition">The observation condition.</param>
		/// <param name="sessionInfo">The session information</param>
		public void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition, SessionInfo sessionInfo)
		{
			this.ObservationConditionList = new List<MultiObservationConditionItem>(observationCondition);
			this.UpdateData(dataTree, sessionInfo);
		}

		/// <summary>
		/// Updates this instance.
		/// </summary>
		/// <param name="dataTree">The Data tree.</param>
		/// <param name="sessionInfo">The session information</param>
		public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
		{
			this.ClearAllLineSeries();

			this.UpdateLineSeries(dataTree, sessionInfo);

			// The handler is never null, because the constructor subscribes a no-op delegate.
			this.callUpdateGraph(this, new EventArgs());
		}

		/// <summary>
		/// Updates evaluation
		/// </summary>
		/// <param name="checkedMeasData"> Collection of measurement data in the selected group.</param>
		/// <param name="selectedMeasData"> Collection of selected measurement data.</param>
		/// <param name="averageData"> Average data.</param>
		public void UpdateEvaluations(
			List<Evaluation> checkedMeasData,
			List<Evaluation> selectedMeasData,
			Evaluation averageData)
		{
		}

		/// <summary>
		///  Switches the center point position of the graph according to the selected measurement data
		/// </summary>
		/// <param name="selectedMeasData"> selected measurement data.</param>
		public void SetCenterValue(Evaluation selectedMeasData)
		{
		}

		/// <summary>
		/// Monitor DPI changed.
		/// </summary>
		public void DpiChangedUpdate()
		{
			this.callUpdateGraph(this, new EventArgs());
		}

		/// <summary>
		/// Called when the group setting information has been modified.
		/// Update Group list.
		/// </summary>
		/// <param name="newGroupSetting">The new group setting.</param>
		public void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> newGroupSetting)
		{
			// An empty setting takes the new one as it is. Otherwise the new setting is merged
			// into the existing one through GroupTraitSettingModel.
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
		/// Convert ICanvasItemModelDTO
		/// </summary>
		/// <returns>ICanvasItemModelDTO</returns>
		public ICanvasItemModelDTO ToICanvasItemModelDTO()
		{
			// Saving always writes version 4, whatever version was loaded.
			return new DeltaLabGraphModelDTO_V4(this);
		}

		/// <summary>
		/// Convert ICanvasItemModelDTO
		/// </summary>
		/// <returns>ICanvasItemModelDTO</returns>
		public IDeltaLabGraphModelDTO ToDTO()
		{
			return new DeltaLabGraphModelDTO_V4(this); 
		}
		#endregion

		#region Private Functions

		/// <summary>
		/// Clears the line series.
		/// </summary>
		private void ClearAllLineSeries()
		{
			this.PointSeries.Clear();
			this.LChartPointSeries.Clear();
			this.HueLocusLineSeries.Clear();
			this.ChromaLocusLineSeries.Clear();
			this.ToleranceLineSeries.Clear();
			this.WarningLineSeries.Clear();
			this.LToleranceLineSeries.Clear();
			this.LWarningLineSeries.Clear();
			this.EquationToleranceLineSeries.Clear();
			this.EquationWarningLineSeries.Clear();
			this.ProjectionToleranceLineSeries.Clear();
			this.LegendDataList.Clear();
		}

		/// <summary>
		/// Updates the line series.
		/// </summary>
		/// <param name="dataTree"> Data Tree.</param>
		/// <param name="sessionInfo">The session information</param>
		private void UpdateLineSeries(DataTree dataTree, SessionInfo sessionInfo)
		{
			const int targetMainLineConditionNo = 0;

			// When the Target Evaluation Node is not selected, don't display a calculation result.
			if (!(dataTree.CurrentParentNode is TargetClassificationFolderNode)
				&& !(dataTree.CurrentParentNode is TargetEvaluationNode)
				&& !(dataTree.CurrentParentNode is MasterTargetEvaluationNode)
				&& !(dataTree.CurrentParentNode is WorkingTargetEvaluationNode)
				&& !(dataTree.CurrentParentNode is GroupFolderNode))
			{
				// When no target-type node is selected, the series are already cleared, so this
				// only resets the scales for an empty graph.
				this.AutoScalingABGraphAndLChart();
				return;
			}

			IDataTreeNode target, masterTarget;
			if (!GraphDataUtil.TryGetParentTarget(dataTree, out target, out masterTarget))
			{
				this.AutoScalingABGraphAndLChart();
				return;
			}

			IEnumerable<IDataTreeNode> checkedNodes = DisplayNodesSelector.GetDisplayNodes(dataTree).Where(item => item.IsSelected);

			// A single sample is used only when exactly one node is checked. With zero or several
			// checked nodes, sampleListItemValues stays empty, and the ΔE00 outline, which needs
			// sample values, is never drawn.
			IDataTreeNode firstSelectedDatum = checkedNodes.Count() == 1 ? checkedNodes.First() : null;

			// A list of values to offset Observation conditions1 from Observation condition2.
			IList<GraphDataUtil.GroupedListItemData> firstTargetListItemValues = new List<GraphDataUtil.GroupedListItemData>();

			int obsCount = 0;
			// This is a manual loop, so every early `continue` below must increment obsCount
			// itself. The same index selects the entry in ObservationListItems and in
			// ObservationConditionStyleInfoList, so both lists must stay the same length and
			// order.
			while (obsCount < this.ObservationListItems.Count)
			{
				// When there are condition settings and conditions, it is a graph creation target.
				if (this.ObservationListItems[obsCount].ObservationCondition.IsObservationCondition == false)
				{
					obsCount++;
					continue;
				}

				// 10322: user illuminant feature
				if (this.ObservationListItems.Any(x => x.ObservationCondition.HasUserIlluminant())
					&& !sessionInfo.IsFeatureAvailable(10322))
				{
					obsCount++;
					continue;
				}

				// Skip the condition when the target has colors but none for this observer and illuminant.
				ObservationConditionItem currentCondition = this.ObservationListItems[obsCount].ObservationCondition.ObservationConditionItem;
				// A target with no colors at all is not skipped here. Only a target whose colors
				// all lack this observer/illuminant pair is skipped.
				if (target.Evaluation.Sample.Data.Colors.Any()
					&& !target.Evaluation.Sample.Data.Colors.Any(colorBank => colorBank.HasObserverAndIlluminant(currentCondition.Observer, currentCondition.Illuminant, string.Empty)))
				{
					obsCount++;
					continue;
				}

				ObservationListItem observationData = this.ObservationListItems[obsCount];

				IListItem listItemX = this.GetListItemX(this.PlotType, observationData);
				IListItem listItemY = this.GetListItemY(this.PlotType, observationData);
				List<IListItem> masterTargetlistItems = new List<IListItem>
				{
					observationData.ListItem_Lab_L,
					observationData.ListItem_Lab_A,
					observationData.ListItem_Lab_B
				};

				List<IListItem> toleranceListItems = new List<IListItem>
				{
					observationData.ListItem_Delta_Lab_L,
					observationData.ListItem_Delta_Lab_A,
					observationData.ListItem_Delta_Lab_B,
					observationData.ListItem_Delta_E1976,
					observationData.ListItem_Delta_E94,
					observationData.ListItem_Delta_CMC,
					observationData.ListItem_Delta_E00,
					observationData.ListItem_Auto_Adjust,
				};

				IList<GraphDataUtil.GroupedListItemData> targetListItemValues, masterOffsetListItemValues;
				// On condition 0, firstTargetListItemValues is still empty because it is filled
				// only after this iteration. Later conditions are offset against the first
				// condition's target values.
				DeltaLabDraw.GetAbsoluteOffset(
					target, this.GroupList, masterTargetlistItems, firstTargetListItemValues, out targetListItemValues, out masterOffsetListItemValues);

				IList<GraphDataUtil.GroupedListItemData> sampleListItemValues = (firstSelectedDatum != null) ? GraphDataUtil.GetGroupedListItemData(firstSelectedDatum, this.GroupList, masterTargetlistItems, 0.0) : new List<GraphDataUtil.GroupedListItemData>();

				this.UpdateMasterTargetData(
					dataTree,
					masterTarget,
					obsCount,
					observationData,
					listItemX,
					listItemY,
					masterTargetlistItems,
					toleranceListItems,
					targetListItemValues,
					firstTargetListItemValues,
					sampleListItemValues);

				this.CreateABGraphData(
					dataTree,
					masterOffsetListItemValues,
					obsCount,
					observationData,
					listItemX,
					listItemY);

				// MovePointSeries rewrites the whole PointSeries list, so series added for earlier
				// conditions are shifted again on each pass of the loop.
				if (this.IsMasterOffset == true
					&& this.PointSeries.Count > 0)
				{
					if (this.MasterOffsetX != 0 || this.MasterOffsetY != 0)
					{
						this.MovePointSeries(this.PointSeries, this.MasterOffsetX, this.MasterOffsetY);
					}
				}

				IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList;
				this.CreateABToleranceData(
					dataTree,
					masterTargetlistItems,
					target,
					targetListItemValues,
					masterOffsetListItemValues,
					sampleListItemValues,
					toleranceListItems,
					obsCount,
					observationData,
					listItemX,
					listItemY,
					out groupedToleranceDataList);

				this.UpdateLChartData(
					dataTree,
					obsCount,
					observationData,
					masterOffsetListItemValues,
					groupedToleranceDataList);

				if (this.IsMasterOffset == true
					&& this.LChartPointSeries.Count > 0
					&& this.MasterOffsetLChartY != 0)
				{
					this.MovePointSeries(this.LChartPointSeries, 0, this.MasterOffsetLChartY);
				}

				// First Target Data
				if (obsCount == targetMainLineConditionNo)
				{
					// This assignment comes after all uses in the iteration. Moving it earlier
					// would make condition 0 offset against its own values.
					firstTargetListItemValues = targetListItemValues;
				}

				obsCount++;
			}

			// Auto scaling
			this.AutoScalingABGraphAndLChart();

			DeltaLabDraw.AdjustToleranceArea(this.AxisX, this.AxisY, this.ToleranceLineSeries, this.WarningLineSeries);

			// The loci are computed from the first condition's target only, and only after the
			// axes have their final range.
			this.UpdateConstantLocus(firstTargetListItemValues);
			this.CreateLegendData();
		}

		/// <summary>
		/// Moves the first marker point of each point series by the offset.
		/// </summary>
		/// <param name="pointSeries">The point series.</param>
		/// <param name="offsetX">The offset x.</param>
		/// <param name="offsetY">The offset y.</param>
		private void MovePointSeries(List<HtPointSeries> pointSeries, double offsetX, double offsetY)
		{
			// Each rebuilt series keeps only its first marker. Any further markers in a series are
			// dropped, and a series with no markers cannot be moved.
			List<HtPointSeries> pSeries = new List<HtPointSeries>();

			foreach (HtPointSeries item in pointSeries)
			{
				List<HtMarkerPoint> marker = new List<HtMarkerPoint>();
				var p = item.MarkerPoints.FirstOrDefault().Point;

				// Example: a marker at (2, 3) with offset (-2, -3) ends at (0, 0).
				marker.Add(new HtMarkerPoint(new HtPoint(p.X + offsetX, p.Y + offsetY),
					item.MarkerPoints.First().MarkerStyle,
					item.MarkerPoints.First().Size,
					item.MarkerPoints.First().Color,
					item.MarkerPoints.First().OuterColor));

				List<HtMarkerPoint> markerList = marker;
				HtPointSeries point = new HtPointSeries(item.Name, markerList, item.Visible, item.DataLabel, item.SeriesLegendLabel);

				pSeries.Add(point);
			}

			// Replace the point series.
			pointSeries.Clear();
			// The list is cleared and refilled in place, so callers holding this list reference
			// see the moved series.
			pointSeries.AddRange(pSeries);
		}

		/// <summary>
		/// Creates the a b graph data.
		/// </summary>
		/// <param name="dataTree"> The data tree.</param>
		/// <param name="offsetListItemValues"> The offset distance of plot.</param>
		/// <param name="observationConditionNo"> The observation condition no.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <param name="listItemX"> The list item x.</param>
		/// <param name="listItemY"> The list item y.</param>
		private void CreateABGraphData(
		  DataTree dataTree,
		  IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
		  int observationConditionNo,
		  ObservationListItem observationData,
		  IListItem listItemX,
		  IListItem listItemY)
		{
			IList<GraphPointData.MeasuredPointDataUnit> targetDataList, sampleDataList, unselectedSampleDataList;
			GraphPointData.ExtractNodeData(dataTree, this.GroupList, listItemX, listItemY, this.AllSampleVisible, out targetDataList, out sampleDataList, out unselectedSampleDataList, true, true);

			// Offsets exist only when a reference target was found. Without them, points stay as
			// measured.
			if (offsetListItemValues.Any())
			{
				ListItemCode absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
				ListItemCode absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY, ref targetDataList);
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY, ref sampleDataList);
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemX, absoluteListItemY, ref unselectedSampleDataList);
			}

			// The legend text and maximum count depend on how many conditions are active, not on
			// this condition's index.
			int availableConditionCount = GraphDataUtil.GetAvailableObservationConditionListCount(this.ObservationConditionList);
			this.CreateGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo, GraphDataUtil.GetObservationLegendString(availableConditionCount, observationData.ObservationCondition.ObservationConditionItem), GraphDataUtil.GetAvailabLelegendMaxCount(availableConditionCount));
		}

		/// <summary>
		/// Creates the graph data.
		/// </summary>
		/// <param name="targetDataList">The target data list.</param>
		/// <param name="sampleDataList">The sample data list.</param>
		/// <param name="unselectedSampleDataList">The unselected sample data list.</param>
		/// <param name="observationConditionNo">The observation condition no.</param>
		/// <param name="observationConditionString">The observation condition string.</param>
		/// <param name="legendMaxCount">The legend max count.</param>
		private void CreateGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo, string observationConditionString, int legendMaxCount)
		{
			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			int selectionNameNo;
			int availableNum;
			GraphPointData.CalculateNumOfPoints(sampleDataList, out selectionNameNo, out availableNum, DeltaLabGraphModel.MAX_PLOT);
			// Unselected samples are capped by availableNum. Targets are capped at MAX_PLOT, and
			// selected samples at selectionNameNo.
			this.PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, availableNum, false, 0)); // Do not plot all no; compute all selection name as none.
			this.PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, this.LegendLabel.Label.Visible, observationConditionString, DeltaLabGraphModel.MAX_PLOT, legendMaxCount));
			this.PointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.SampleMarkerStyleInfo, sampleDataList, this.LegendLabel.Label.Visible, observationConditionString, selectionNameNo, legendMaxCount));
		}

		/// <summary>
		/// Creates the a b tolerance data.
		/// </summary>
		/// <param name="dataTree"> Data tree.</param>
		/// <param name="absoluteLlistItems"> The absolute list item.</param>
		/// <param name="target"> Target node.</param>
		/// <param name="targetListItemValues"> Target data value.</param>
		/// <param name="offsetListItemValues"> Offset data value.</param>
		/// <param name="sampleListItemValues"> Sample data value.</param>
		/// <param name="toleranceLlistItems"> Tolerance list item.</param>
		/// <param name="observationConditionNo"> The observation condition no.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <param name="listItemX"> The list item x.</param>
		/// <param name="listItemY"> The list item y.</param>
		/// <param name="groupedToleranceDataList"> tolerance data.</param>
		private void CreateABToleranceData(DataTree dataTree,
			List<IListItem> absoluteLlistItems,
			IDataTreeNode target,
			IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> sampleListItemValues,
			IList<IListItem> toleranceLlistItems,
			int observationConditionNo,
			ObservationListItem observationData,
			IListItem listItemX,
			IListItem listItemY,
			out IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList)
		{
			groupedToleranceDataList = new List<GraphDataUtil.GroupedToleranceListItemData>();

			// When hidden, an empty list is returned so that UpdateLChartData draws no L tolerance
			// lines.
			if (this.ToleranceVisible == false)
			{
				return;
			}

			groupedToleranceDataList = DeltaLabDraw.GetGroupedToleranceDataList(target, this.GroupList, toleranceLlistItems, this.IsAutoToleranceSettingView);
			// When the target has no tolerance for any shown group, no AB tolerance lines are
			// drawn.
			if (!groupedToleranceDataList.Any())
			{
				return;
			}

			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			// tolerance line
			ListItemCode absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
			ListItemCode absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
			DeltaLabDraw.CreateToleranceStraightLineData(
				offsetListItemValues,
				listItemX,
				listItemY,
				absoluteListItemX,
				absoluteListItemY,
				groupedToleranceDataList,
				styleInfo.ToleranceMarkerStyleInfo,
				styleInfo.WarningMarkerStyleInfo,
				this.ToleranceLineSeries,
				this.WarningLineSeries);

			// parameter equation tolerance ,projection (sample point)
			this.CreateEquationTolerance(
				targetListItemValues,
				offsetListItemValues,
				sampleListItemValues,
				observationData,
				listItemX,
				listItemY,
				groupedToleranceDataList,
				styleInfo.ToleranceMarkerStyleInfo,
				styleInfo.WarningMarkerStyleInfo,
				this.EquationToleranceLineSeries,
				this.EquationWarningLineSeries,
				this.ProjectionToleranceLineSeries,
				target);
		}

		/// <summary>
		/// Creates the DeltaE1976,DeltaE94,DeltaCMC,DeltaE00 tolerance.
		/// </summary>
		/// <param name="targetListItemValues">Target data value.</param>
		/// <param name="offsetListItemValues"> Offset data value.</param>
		/// <param name="sampleListItemValues"> Sample data value.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <param name="listItemX"> The list item x.</param>
		/// <param name="listItemY"> The list item y.</param>
		/// <param name="groupedToleranceDataList"> tolerance value.</param>
		/// <param name="toleranceStyleInfo"> tolerance line information.</param>
		/// <param name="warningStyleInfo"> warning line information.</param>
		/// <param name="equationToleranceLineSeries"> tolerance line series.</param>
		/// <param name="equationWarningLineSeries"> warning line series.</param>
		/// <param name="projectionToleranceLineSeries">The projection tolerance line series.</param>
		/// <param name="target"> Target node.</param>
		private void CreateEquationTolerance(
			IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> sampleListItemValues,
			ObservationListItem observationData,
			IListItem listItemX,
			IListItem listItemY,
			IList<GraphDataUtil.GroupedToleranceListItemData> groupedToleranceDataList,
			LineSeriesStyleInfoCollection toleranceStyleInfo,
			LineSeriesStyleInfoCollection warningStyleInfo,
			List<HtLineSeries> equationToleranceLineSeries,
			List<HtLineSeries> equationWarningLineSeries,
			List<HtLineSeries> projectionToleranceLineSeries,
			IDataTreeNode target)
		{
			List<GraphLineData.LineData> toleranceList = new List<GraphLineData.LineData>();
			List<GraphLineData.LineData> warningList = new List<GraphLineData.LineData>();
			List<GraphLineData.LineData> projectionList = new List<GraphLineData.LineData>();

			foreach (GraphDataUtil.GroupedToleranceListItemData toleranceData in groupedToleranceDataList)
			{
				double offsetX = 0;
				double offsetY = 0;

				// tolerace symbol point offset
				if (offsetListItemValues.Any())
				{
					// Offsets are matched per group trait. A group with no offset entry is drawn
					// at offset 0.
					GraphDataUtil.GroupedListItemData data = offsetListItemValues.Where(o => o.GroupTrait.Equals(toleranceData.GroupTrait)).FirstOrDefault();
					if (data != null)
					{
						offsetX = data.Values[(int)ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id)];
						offsetY = data.Values[(int)ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id)];
					}
				}

				// DeltaEab TO
				GraphDataUtil.ToleranceData item;
				if (DeltaLabDraw.TryGetListItemToleranceData(toleranceData.ToleranceValues,
					observationData.ListItem_Delta_E1976,
					out item))
				{
					IList<GraphLineData.LinePointData> toleranceLinePoints;
					IList<GraphLineData.LinePointData> warningLinePoints;
					DeltaEabTolerance.CreateDeltaEabToleranceLineData(
						item.UpperLimit,
						item.UpperWarning,
						offsetX,
						offsetY,
						out toleranceLinePoints,
						out warningLinePoints);
					GraphLineData.AddLineData(toleranceList, toleranceData.GroupTrait, toleranceLinePoints);
					GraphLineData.AddLineData(warningList, toleranceData.GroupTrait, warningLinePoints);
				}

				this.CreateParmeterEquationTolerance(
					targetListItemValues,
					sampleListItemValues,
					observationData,
					toleranceData,
					offsetX,
					offsetY,
					toleranceList,
					warningList,
					projectionList,
					target);
			}

			// All groups' outlines are collected first, then converted to series in one pass per
			// style.
			equationToleranceLineSeries.AddRange(GraphLineData.CreateLineData(toleranceStyleInfo, toleranceList));
			equationWarningLineSeries.AddRange(GraphLineData.CreateLineData(warningStyleInfo, warningList));
			projectionToleranceLineSeries.AddRange(GraphLineData.CreateLineData(toleranceStyleInfo, projectionList));
		}

		/// <summary>
		/// Creates parmeter equation tolerance.
		/// </summary>
		/// <param name="targetListItemValues">Target data value.</param>
		/// <param name="sampleListItemValues"> Sample data value.</param>
		/// <param name="observationData">The observation data.</param>
		/// <param name="toleranceData">Tolerance data.</param>
		/// <param name="offsetX">Offset X.</param>
		/// <param name="offsetY">Offset Y.</param>
		/// <param name="toleranceList">Tolerance list.</param>
		/// <param name="warningList">Warning list.</param>
		/// <param name="projectionList">Projection list.</param>
		/// <param name="targetNode">Target node.</param>
		private void CreateParmeterEquationTolerance(
			IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> sampleListItemValues,
			ObservationListItem observationData,
			GraphDataUtil.GroupedToleranceListItemData toleranceData,
			double offsetX,
			double offsetY,
			List<GraphLineData.LineData> toleranceList,
			List<GraphLineData.LineData> warningList,
			List<GraphLineData.LineData> projectionList,
			IDataTreeNode targetNode)
		{
			double valueL;
			double valueA;
			double valueB;
			this.GetLabValues(targetListItemValues, observationData, toleranceData.GroupTrait, out valueL, out valueA, out valueB);

			CalcColorParameterCollection deltaE94Parameters;
			double deltaE94KAL = 0, deltaE94KAC = 0, deltaE94KAH = 0;
			double deltaCMCL = 0, deltaCMCC = 0;
			CalcColorParameterCollection deltaE00Paramaters;
			double deltaE00KAL = 0, deltaE00KAC = 0, deltaE00KAH = 0;
			double observationAC = 0, observationAH = 0, observationBC = 0, observationBH = 0;

			foreach (var item in toleranceData.ToleranceValues)
			{
				// DeltaE94 TO/W
				if (item.Key.Equals(observationData.ListItem_Delta_E94)
					&& this.TryGetListItemToleranceParameters(item.Key, out deltaE94Parameters)
					&& deltaE94Parameters.TryGetValue(CalcColorParameterEnum.L, out deltaE94KAL)
					&& deltaE94Parameters.TryGetValue(CalcColorParameterEnum.C, out deltaE94KAC)
					&& deltaE94Parameters.TryGetValue(CalcColorParameterEnum.H, out deltaE94KAH))
				{
					IList<GraphLineData.LinePointData> toleranceLinePoints;
					IList<GraphLineData.LinePointData> warningLinePoints;
					IList<GraphLineData.LinePointData> projectionLinePoints;
					DeltaE94Tolerance.CreateDeltaE94ToleranceLineData(
						item.Value.UpperLimit,
						item.Value.UpperWarning,
						valueL,
						valueA,
						valueB,
						deltaE94KAL,
						deltaE94KAC,
						deltaE94KAH,
						this.PlotType,
						offsetX,
						offsetY,
						out toleranceLinePoints,
						out warningLinePoints,
						out projectionLinePoints);
					GraphLineData.AddLineData(toleranceList, toleranceData.GroupTrait, toleranceLinePoints);
					GraphLineData.AddLineData(warningList, toleranceData.GroupTrait, warningLinePoints);
					// Projection points are always computed, but they are kept only while the
					// projection option is on.
					if (this.ProjectionToleranceVisible == true)
					{
						GraphLineData.AddLineData(projectionList, toleranceData.GroupTrait, projectionLinePoints);
					}
				}

				// DeltaCMC TO/W
				if (item.Key.Equals(observationData.ListItem_Delta_CMC)
					&& this.TryGetListItemToleranceParameters(item.Key, out deltaE94Parameters)
					&& deltaE94Parameters.TryGetValue(CalcColorParameterEnum.L, out deltaCMCL)
					&& deltaE94Parameters.TryGetValue(CalcColorParameterEnum.C, out deltaCMCC))
				{
					IList<GraphLineData.LinePointData> toleranceLinePoints;
					IList<GraphLineData.LinePointData> warningLinePoints;
					IList<GraphLineData.LinePointData> projectionLinePoints;
					DeltaCMCTolerance.CreateDeltaCMCToleranceLineData(
						item.Value.UpperLimit,
						item.Value.UpperWarning,
						valueL,
						valueA,
						valueB,
						deltaCMCL,
						deltaCMCC,
						this.PlotType,
						offsetX,
						offsetY,
						out toleranceLinePoints,
						out warningLinePoints,
						out projectionLinePoints);
					GraphLineData.AddLineData(toleranceList, toleranceData.GroupTrait, toleranceLinePoints);
					GraphLineData.AddLineData(warningList, toleranceData.GroupTrait, warningLinePoints);
					if (this.ProjectionToleranceVisible == true)
					{
						GraphLineData.AddLineData(projectionList, toleranceData.GroupTrait, projectionLinePoints);
					}
				}

				// DeltaE00 TO/W
				if (sampleListItemValues.Any()
					&& item.Key.Equals(observationData.ListItem_Delta_E00)
					&& this.TryGetListItemToleranceParameters(item.Key, out deltaE00Paramaters))
				{
					// The sample's L, a and b go, in that order, into observationAC, observationAH
					// and observationBC.
					this.GetLabValues(sampleListItemValues, observationData, toleranceData.GroupTrait, out observationAC, out observationAH, out observationBC);

					if (deltaE00Paramaters.TryGetValue(CalcColorParameterEnum.L, out deltaE00KAL)
						&& deltaE00Paramaters.TryGetValue(CalcColorParameterEnum.C, out deltaE00KAC)
						&& deltaE00Paramaters.TryGetValue(CalcColorParameterEnum.H, out deltaE00KAH))
					{
						IList<GraphLineData.LinePointData> toleranceLinePoints;
						IList<GraphLineData.LinePointData> warningLinePoints;
						IList<GraphLineData.LinePointData> projectionLinePoints;
						DeltaE00Tolerance.CreateDeltaE00ToleranceLineData(
							item.Value.UpperLimit,
							item.Value.UpperWarning,
							item.Value.UpperWarningLevel,
							valueL,
							valueA,
							valueB,
							deltaE00KAL,
							deltaE00KAC,
							deltaE00KAH,
							observationAC,
							observationAH,
							observationBC,
							this.PlotType,
							offsetX,
							offsetY,
							out toleranceLinePoints,
							out warningLinePoints,
							out projectionLinePoints);
						GraphLineData.AddLineData(toleranceList, toleranceData.GroupTrait, toleranceLinePoints);
						GraphLineData.AddLineData(warningList, toleranceData.GroupTrait, warningLinePoints);
						if (this.ProjectionToleranceVisible == true)
						{
							GraphLineData.AddLineData(projectionList, toleranceData.GroupTrait, projectionLinePoints);
						}
					}
				}

				// Auto Adjust judgement TO/W
				if (item.Key.Equals(observationData.ListItem_Auto_Adjust)
					&& GraphDataUtil.TryGetTarget(targetNode, out Target target))
				{
					GroupTrait groupKey = toleranceData.GroupTrait;
					// When the target has no tolerance under this exact group, a related group key
					// is used instead: white or black backing, then UV cut variants in the order
					// below, then UV adjust variants, and otherwise the 6-angle left value
					// converted by ConvertMultiAngle6LeftToDP.
					if (!target.Tolerances.ContainsKey(toleranceData.GroupTrait))
					{
						if (toleranceData.GroupTrait.Property != null
							&& GroupTraitSettingModel.IsWhiteBacking(toleranceData.GroupTrait.Property))
						{
							groupKey = new GroupTrait(HazeBacking.WhiteBack);
						}
						else if (toleranceData.GroupTrait.Property != null
							&& GroupTraitSettingModel.IsBlackBacking(toleranceData.GroupTrait.Property))
						{
							groupKey = new GroupTrait(HazeBacking.BlackBack);
						}
						else if (toleranceData.GroupTrait.Property != null
							&& GroupTraitSettingModel.IsUvConditionCut(toleranceData.GroupTrait.Property))
						{
							// The first UV cut key present wins, so this order sets the priority.
							// The plain Cut key is used last, without checking that it exists.
							if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut400)))
							{
								groupKey = new GroupTrait(UvCondition.Cut400);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut420)))
							{
								groupKey = new GroupTrait(UvCondition.Cut420);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut400Normal)))
							{
								groupKey = new GroupTrait(UvCondition.Cut400Normal);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut420Normal)))
							{
								groupKey = new GroupTrait(UvCondition.Cut420Normal);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut400Low)))
							{
								groupKey = new GroupTrait(UvCondition.Cut400Low);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut420Low)))
							{
								groupKey = new GroupTrait(UvCondition.Cut420Low);
							}
							else
							{
								groupKey = new GroupTrait(UvCondition.Cut);
							}
						}
						else if (toleranceData.GroupTrait.Property != null
							&& GroupTraitSettingModel.IsUvConditionAdjust(toleranceData.GroupTrait.Property))
						{
							if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut400N)))
							{
								groupKey = new GroupTrait(UvCondition.Cut400N);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut420N)))
							{
								groupKey = new GroupTrait(UvCondition.Cut420N);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut400L)))
							{
								groupKey = new GroupTrait(UvCondition.Cut400L);
							}
							else if (target.Tolerances.ContainsKey(new GroupTrait(UvCondition.Cut420L)))
							{
								groupKey = new GroupTrait(UvCondition.Cut420L);
							}
							else
							{
								groupKey = new GroupTrait(UvCondition.Adjust);
							}
						}
						else
						{
							groupKey = new GroupTrait(GroupTraitSettingModel.ConvertMultiAngle6LeftToDP(toleranceData.GroupTrait.Property));
						}
					}

					// This indexer needs groupKey to exist in target.Tolerances.
					ITolerance toleranceValue = target.Tolerances[groupKey].TryGetTolerance(observationData.ListItem_Auto_Adjust);

					// Only ellipse tolerances produce an outline. Other tolerance kinds are
					// skipped without a line.
					if (toleranceValue is EllipseTolerance tolerance)
					{
						var item2 = (tolerance.EllipseItem as ToleranceEllipseItem);
						IList<GraphLineData.LinePointData> toleranceLinePoints;
						IList<GraphLineData.LinePointData> warningLinePoints;
						IList<GraphLineData.LinePointData> projectionLinePoints;
						AutoAdjustTolerance.CreateAutoAdjustToleranceLineData(
							item.Value.UpperWarningLevel, // number point of an ellipse
							item2.ConvertToToleranceFreeEllipsoidParameter(),
							this.PlotType,
							out toleranceLinePoints,
							out warningLinePoints,
							out projectionLinePoints);
						GraphLineData.AddLineData(toleranceList, toleranceData.GroupTrait, toleranceLinePoints);
						GraphLineData.AddLineData(warningList, toleranceData.GroupTrait, warningLinePoints);
						
						if (this.ProjectionToleranceVisible == true)
						{
							GraphLineData.AddLineData(projectionList, toleranceData.GroupTrait, projectionLinePoints);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the L value.
		/// </summary>
		/// <param name="listItemValues">data values.</param>
		/// <param name="observationData">The observation data.</param>
		/// <param name="groupTrait">group trait.</param>
		/// <param name="value_L">value_L.</param>
		/// <param name="value_a">value_a.</param>
		/// <param name="value_b">value_b.</param>
		private void GetLabValues(
			IList<GraphDataUtil.GroupedListItemData> listItemValues,
			ObservationListItem observationData,
			GroupTrait groupTrait,
			out double value_L,
			out double value_a,
			out double value_b)
		{
			value_L = 0;
			value_a = 0;
			value_b = 0;

			if (listItemValues.Any())
			{
				GraphDataUtil.GroupedListItemData data = listItemValues.Where(o => o.GroupTrait.Equals(groupTrait)).FirstOrDefault();
				if (data != null)
				{
					value_L = data.Values[observationData.ListItem_Lab_L.Id];
					value_a = data.Values[observationData.ListItem_Lab_A.Id];
					value_b = data.Values[observationData.ListItem_Lab_B.Id];
				}
			}
		}

		/// <summary>
		/// Try Get List Item Tolerance's Parameters.
		/// </summary>
		/// <param name="listItem"> List item.</param>
		/// <param name="parameters"> Parameters.</param>
		/// <returns> <c>true</c> if the tolerance parameters are available; else, <c>false</c>.</returns>
		private bool TryGetListItemToleranceParameters(
			IListItem listItem,
			out CalcColorParameterCollection parameters)
		{
			parameters = null;

			if (!(listItem is ColorListItem))
			{
				return false;
			}

			parameters = (listItem as ColorListItem).CalcColorParameters;
			if (parameters == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sets the canvas item information properties.
		/// </summary>
		/// <param name="zOrder"> The z order.</param>
		/// <param name="positionX_Px"> The position x 'px'.</param>
		/// <param name="positionY_Px"> The position y 'px'.</param>
		/// <param name="height_Px"> The height 'px'.</param>
		/// <param name="width_Px"> The width 'px'.</param>
		private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
		{
			this.ZOrder = zOrder;
			this.PositionX_Px = positionX_Px;
			this.PositionY_Px = positionY_Px;
			this.Height_Px = height_Px;
			this.Width_Px = width_Px;
		}

		/// <summary>
		/// Create legend data.
		/// </summary>
		private void CreateLegendData()
		{
			GraphDataUtil.LegendDataListAdd(this.PointSeries, this.LegendDataList);
		}

		/// <summary>
		/// Calculates scale values.
		/// </summary>
		private void AutoScaling()
		{
			// The Y scale is copied from X first, so both axes of the a/b plane share the same
			// grid settings.
			GraphDataUtil.CopyScaleYFromScaleX(this.AxisX, this.ScaleX, this.AxisY, this.ScaleY);

			// Maximum and minimum values are initialized because the minimum and maximum values are calculated by repeatedly calling this source.
			double minX = double.NaN;
			double minY = double.NaN;
			double maxX = double.NaN;
			double maxY = double.NaN;

			GraphDataUtil.ExtractLineMinMaxValue(this.PointSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.ToleranceLineSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.WarningLineSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.EquationToleranceLineSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.EquationWarningLineSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.ProjectionToleranceLineSeries, ref minX, ref minY, ref maxX, ref maxY);

			GraphScaling.CalculateAutoScalingDeltaLab(minX, minY, maxX, maxY, this.AxisX, this.ScaleX, this.AxisY, this.ScaleY, this.CenterPointData, this.MaxWidthData);
		}

		/// <summary>
		/// Calculates scale values.
		/// </summary>
		private void AutoScalingABGraphAndLChart()
		{
			// AB Graph
			this.AutoScaling();

			// L Chart
			this.AutoLChartScaling();
		}

		/// <summary>
		/// Update L Chart Paramater
		/// </summary>
		/// <param name="dataTree"> Data Tree.</param>
		/// <param name="observationConditionNo"> Observation condition.</param>
		/// <param name="observationData"> observation data.</param>
		/// <param name="offsetListItemValues">The offset list item values.</param>
		/// <param name="toleranceDataList">The tolerance data list.</param>
		private void UpdateLChartData(
			DataTree dataTree,
			int observationConditionNo,
			ObservationListItem observationData,
			IList<GraphDataUtil.GroupedListItemData> offsetListItemValues,
			IList<GraphDataUtil.GroupedToleranceListItemData> toleranceDataList)
		{
			if (this.LChartVisible == false)
			{
				return;
			}

			IList<GraphPointData.MeasuredPointDataUnit> targetDataList, sampleDataList, unselectedSampleDataList;
			GraphPointData.ExtractNodeData(dataTree, this.GroupList, null, observationData.ListItem_Delta_Lab_L, this.AllSampleVisible, out targetDataList, out sampleDataList, out unselectedSampleDataList, true, true);
 
			// ItemCode_DIFF_L maps to Lab_L, the key used in the offset values.
			ListItemCode absoluteListItemL = ObservationListItem.GetAbsoluteListItem(ListItem_DIFF_L);
			// Only conditions after the first are offset on the L chart. Condition 0 is the
			// reference.
			if (observationConditionNo > 0)
			{
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref targetDataList);
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref sampleDataList);
				DeltaLabDraw.AdjustLineSeries(offsetListItemValues, absoluteListItemL, ref unselectedSampleDataList);
			}

			this.CreateLChartGraphData(targetDataList, sampleDataList, unselectedSampleDataList, observationConditionNo);

			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			// target L tolerance
			DeltaLabDraw.CreateToleranceStraightLineData(
				offsetListItemValues,
				observationData.ListItem_Delta_Lab_L,
				absoluteListItemL,
				toleranceDataList,
				styleInfo.ToleranceMarkerStyleInfo,
				styleInfo.WarningMarkerStyleInfo,
				this.LAxisX,
				this.LToleranceLineSeries,
				this.LWarningLineSeries);
		}
		
		/// <summary>
		/// Creates the graph data.
		/// </summary>
		/// <param name="targetDataList">The target data list.</param>
		/// <param name="sampleDataList">The sample data list.</param>
		/// <param name="unselectedSampleDataList">The unselected sample data list.</param>
		/// <param name="observationConditionNo">The observation condition no.</param>
		private void CreateLChartGraphData(IList<GraphPointData.MeasuredPointDataUnit> targetDataList, IList<GraphPointData.MeasuredPointDataUnit> sampleDataList, IList<GraphPointData.MeasuredPointDataUnit> unselectedSampleDataList, int observationConditionNo)
		{
			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			int selectionNameNo;
			int availableNum;
			GraphPointData.CalculateNumOfPoints(sampleDataList, out selectionNameNo, out availableNum, DeltaLabGraphModel.MAX_PLOT);
			// L chart series get no legend entries. The legend is built from PointSeries only.
			this.LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.UnselectedSampleMarkerStyleInfo, unselectedSampleDataList, availableNum, false, 0)); // Do not plot all no; compute all selection name as none.
			this.LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.TargetMarkerStyleInfo, targetDataList, DeltaLabGraphModel.MAX_PLOT, false, 0));
			this.LChartPointSeries.AddRange(GraphPointData.CreatePointSeries(styleInfo.SampleMarkerStyleInfo, sampleDataList, selectionNameNo, false, 0));
		}

		/// <summary>
		/// Calculates L scale values.
		/// </summary>
		private void AutoLChartScaling()
		{
			// Maximum and minimum values are initialized because the minimum and maximum values are calculated by repeatedly calling this source.
			double minX = double.NaN;
			double minY = double.NaN;
			double maxX = double.NaN;
			double maxY = double.NaN;

			GraphDataUtil.ExtractLineMinMaxValue(this.LChartPointSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.LToleranceLineSeries, ref minX, ref minY, ref maxX, ref maxY);
			GraphDataUtil.ExtractToleranceLineMinMaxValue(this.LWarningLineSeries, ref minX, ref minY, ref maxX, ref maxY);

			// Only the maxima are passed in, so the L scale depends on the largest extents alone.
			GraphScaling.CalculateAutoScalingDiff(maxX, maxY, this.LAxisY, this.LScaleY);
		}

		/// <summary>
		/// Update master target date
		/// </summary>
		/// <param name="dataTree">The data tree.</param>
		/// <param name="masterTarget">The master target.</param>
		/// <param name="observationConditionNo"> The observation condition no.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <param name="listItemX"> The list item x.</param>
		/// <param name="listItemY"> The list item y.</param>
		/// <param name="absoluteLlistItems">The absolute list item.</param>
		/// <param name="toleranceLlistItems"> Tolerance list item.</param>
		/// <param name="targetListItemValues">Target data value.</param>
		/// <param name="firstTargetListItemValues"> Target data value of the first observation condition.</param>
		/// <param name="sampleListItemValues"> Sample data value.</param>
		private void UpdateMasterTargetData(
			DataTree dataTree,
			IDataTreeNode masterTarget,
			int observationConditionNo,
			ObservationListItem observationData,
			IListItem listItemX,
			IListItem listItemY,
			List<IListItem> absoluteLlistItems,
			IList<IListItem> toleranceLlistItems,
			IList<GraphDataUtil.GroupedListItemData> targetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> firstTargetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> sampleListItemValues)
		{
			// Without a master target, the offsets are reset so that no stale shift from a
			// previous update is applied.
			if (masterTarget == null)
			{
				this.MasterOffsetX = 0;
				this.MasterOffsetY = 0;
				this.MasterOffsetLChartY = 0;
				return;
			}

			// With the offset switched off, the offsets are zeroed but the master target and its
			// tolerances are still drawn below.
			if (this.IsMasterOffset == false)
			{
				this.MasterOffsetX = 0;
				this.MasterOffsetY = 0;
				this.MasterOffsetLChartY = 0;
			}

			IList<GraphDataUtil.GroupedListItemData> listItemValues, absoluteListItemValues;
			// The first condition's target values are the reference once they exist. Condition 0
			// falls back to its own target values.
			DeltaLabDraw.GetAbsoluteOffset(masterTarget, this.GroupList, absoluteLlistItems, firstTargetListItemValues.Any() ? firstTargetListItemValues : targetListItemValues, out absoluteListItemValues, out listItemValues);

			int availableConditionCount = GraphDataUtil.GetAvailableObservationConditionListCount(this.ObservationConditionList);
			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			DeltaLabDraw.CreateMasterABGraphData(
				ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id),
				ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id),
				listItemValues,
				styleInfo.MasterTargetMarkerStyleInfo,
				this.LegendLabel.Label.Visible,
				GraphDataUtil.GetObservationLegendString(availableConditionCount, observationData.ObservationCondition.ObservationConditionItem),
				GraphDataUtil.GetAvailabLelegendMaxCount(availableConditionCount),
				this.PointSeries);

			if (this.IsMasterOffset == true && this.PointSeries.Count > 0)
			{
				var ps = this.PointSeries.FirstOrDefault();
				// The offset is the negation of the first marker of the first point series. With
				// the master marker at (1.5, -0.5), the offset is (-1.5, 0.5), which moves the
				// master target to the origin. This relies on the master series being first in
				// PointSeries.
				this.MasterOffsetX = ps.MarkerPoints.FirstOrDefault().Point.X * -1;
				this.MasterOffsetY = ps.MarkerPoints.FirstOrDefault().Point.Y * -1;
			}

			if (this.LChartVisible == true)
			{
				DeltaLabDraw.CreateMasterLChartGraphData(
				  DeltaLabGraphModel.ListItem_L,
				  listItemValues,
				  styleInfo.MasterTargetMarkerStyleInfo,
				  false,
				  this.LChartPointSeries);

				if (this.IsMasterOffset == true && this.LChartPointSeries.Count > 0)
				{
					var ps = this.LChartPointSeries.FirstOrDefault();
					// Only Y is offset on the L chart, because its X axis is a fixed -1..1 strip.
					this.MasterOffsetLChartY = ps.MarkerPoints.FirstOrDefault().Point.Y * -1;
				}
			}

			this.UpdateMasterTargetTolerance(
				dataTree,
				absoluteLlistItems,
				masterTarget,
				observationConditionNo,
				observationData,
				listItemX,
				listItemY,
				toleranceLlistItems,
				absoluteListItemValues,
				listItemValues,
				sampleListItemValues);
		}

		/// <summary>
		/// Update master target tolerance data.
		/// </summary>
		/// <param name="dataTree">The data tree.</param>
		/// <param name="absoluteLlistItems">The absolute list item.</param>
		/// <param name="masterTarget">The master target.</param>
		/// <param name="observationConditionNo"> The observation condition no.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <param name="listItemX"> The list item x.</param>
		/// <param name="listItemY"> The list item y.</param>
		/// <param name="toleranceLlistItems"> Tolerance list item.</param>
		/// <param name="masterTargetListItemValues">Master target data value.</param>
		/// <param name="masterOffsetListItemValues"> Calculation offset.</param>
		/// <param name="sampleListItemValues"> Sample data value.</param>
		private void UpdateMasterTargetTolerance(
			DataTree dataTree,
			List<IListItem> absoluteLlistItems,
			IDataTreeNode masterTarget,
			int observationConditionNo,
			ObservationListItem observationData,
			IListItem listItemX,
			IListItem listItemY,
			IList<IListItem> toleranceLlistItems,
			IList<GraphDataUtil.GroupedListItemData> masterTargetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> masterOffsetListItemValues,
			IList<GraphDataUtil.GroupedListItemData> sampleListItemValues)
		{
			// Master tolerances need both switches on. MasterToleranceVisible alone draws nothing.
			if (this.ToleranceVisible == false || this.MasterToleranceVisible == false)
			{
				return;
			}

			IList<GraphDataUtil.GroupedToleranceListItemData> groupedMasterToleranceDataList = DeltaLabDraw.GetGroupedToleranceDataList(masterTarget, this.GroupList, toleranceLlistItems, this.IsAutoToleranceSettingView);
			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(observationConditionNo);

			// master target tolerance
			ListItemCode absoluteListItemX = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemX.Id);
			ListItemCode absoluteListItemY = ObservationListItem.GetAbsoluteListItem((ListItemCode)listItemY.Id);
			DeltaLabDraw.CreateToleranceStraightLineData(
				masterOffsetListItemValues,
				listItemX,
				listItemY,
				absoluteListItemX,
				absoluteListItemY,
				groupedMasterToleranceDataList,
				styleInfo.MasterToleranceMarkerStyleInfo,
				styleInfo.MasterWarningMarkerStyleInfo,
				this.ToleranceLineSeries,
				this.WarningLineSeries);

			if (this.LChartVisible == true)
			{
				// master target L tolerance
				ListItemCode absoluteDiffListItemL = ObservationListItem.GetAbsoluteListItem(ListItem_DIFF_L);
				DeltaLabDraw.CreateToleranceStraightLineData(
					masterOffsetListItemValues,
					observationData.ListItem_Delta_Lab_L,
					absoluteDiffListItemL,
					groupedMasterToleranceDataList,
					styleInfo.MasterToleranceMarkerStyleInfo,
					styleInfo.MasterWarningMarkerStyleInfo,
					this.LAxisX,
					this.LToleranceLineSeries,
					this.LWarningLineSeries);
			}

			// parameter equation tolerance ,projection (sample point)
			this.CreateEquationTolerance(
				masterTargetListItemValues,
				masterOffsetListItemValues,
				sampleListItemValues,
				observationData,
				listItemX,
				listItemY,
				groupedMasterToleranceDataList,
				styleInfo.MasterToleranceMarkerStyleInfo,
				styleInfo.MasterWarningMarkerStyleInfo,
				this.EquationToleranceLineSeries,
				this.EquationWarningLineSeries,
				this.ProjectionToleranceLineSeries,
				masterTarget);
		}

		/// <summary>
		/// Update  constant hue locus and chroma locus.
		/// </summary>
		/// <param name="listItemValues">Master data value.</param>
		private void UpdateConstantLocus(IList<GraphDataUtil.GroupedListItemData> listItemValues)
		{
			// The hue and chroma loci have meaning only on the a/b plane, so the a/L and b/L plots
			// get none.
			if (this.PlotType != PlotTypeEnum.DeltaLAB && this.PlotType != PlotTypeEnum.DeltaAB)
			{
				return;
			}

			if (!listItemValues.Any())
			{
				return;
			}

			// Display HueLocus and ChromaLocus only for parameter of the first GroupTrait
			// Because The colors drawn are all the same for each GroupTrait.
			// Hue locus line
			List<GraphLineData.StraightLineData> hueLocus = this.CalculateHueLocusLine(listItemValues);

			// Chroma locus line
			List<GraphLineData.LineData> chromaLocus = this.CalculateChromaLocusLine(listItemValues);

			// The loci always use condition 0's styles, whatever condition the values came from.
			ObservationConditionStyleInfo styleInfo = this.GetObservationConditionStyleInfo(0);
			this.HueLocusLineSeries.AddRange(GraphLineData.CreateStraightLineData(styleInfo.ConstantHueLocusLineStyleInfo, hueLocus));
			this.ChromaLocusLineSeries.AddRange(GraphLineData.CreateLineData(styleInfo.ConstantChromaLocusLineStyleInfo, chromaLocus));
		}

		/// <summary>
		/// Calculate constant hue locus.
		/// </summary>
		/// <param name="listItemValues">Master data value.</param>
		/// <returns> GraphLineData.StraightLineData.</returns>
		private List<GraphLineData.StraightLineData> CalculateHueLocusLine(IList<GraphDataUtil.GroupedListItemData> listItemValues)
		{
			List<GraphLineData.StraightLineData> hueLocus = new List<GraphLineData.StraightLineData>();

			foreach (GraphDataUtil.GroupedListItemData masterListitemValue in listItemValues)
			{
				double masterDataValueA;
				double masterDataValueB;
				if (masterListitemValue.Values.TryGetValue((int)ListItemCode.Lab_a, out masterDataValueA) &&
					masterListitemValue.Values.TryGetValue((int)ListItemCode.Lab_b, out masterDataValueB))
				{
					// Get HueLocus Line Value.
					(double hueStartPointX,
					 double hueStartPointY,
					 double hueEndPointX,
					 double hueEndPointY) hueLineValue = ConstantHueLocus.CalculateHueLineValue(
						this.AxisX.Max.Value,
						this.AxisX.Min.Value,
						this.AxisY.Max.Value,
						this.AxisY.Min.Value,
						this.MasterOffsetX,
						this.MasterOffsetY,
						masterDataValueA,
						masterDataValueB);

					HtPoint startPoint = new HtPoint(hueLineValue.hueStartPointX, hueLineValue.hueStartPointY);
					HtPoint endPoint = new HtPoint(hueLineValue.hueEndPointX, hueLineValue.hueEndPointY);

					// Graphs outside the Graph area are not displayed
					if (startPoint.X != 0 || startPoint.Y != 0 || endPoint.X != 0 || endPoint.Y != 0)
					{
						List<Tuple<HtPoint, HtPoint>> listLinePoints = new List<Tuple<HtPoint, HtPoint>>
					    {
						    new Tuple<HtPoint, HtPoint>(startPoint, endPoint)
					    };

						HtPoint arrowPoint1, arrowPoint2;
						// The arrow head is built from the same end point, so it always sits at
						// the end of the hue line.
						GetConstHueLineArrowPoint(startPoint, endPoint, this.MaxWidthData.Value, out arrowPoint1, out arrowPoint2);
						listLinePoints.Add(new Tuple<HtPoint, HtPoint>(arrowPoint1, arrowPoint2));
						listLinePoints.Add(new Tuple<HtPoint, HtPoint>(arrowPoint1, endPoint));
						listLinePoints.Add(new Tuple<HtPoint, HtPoint>(arrowPoint2, endPoint));

						hueLocus.Add(new GraphLineData.StraightLineData(masterListitemValue.GroupTrait, listLinePoints));
					}
				}
			}
			return hueLocus;
		}

		/// <summary>
		/// Calculate constant chroma locus.
		/// </summary>
		/// <param name="listItemValues">Master data value.</param>
		/// <returns> GraphLineData.LineData.</returns>
		private List<GraphLineData.LineData> CalculateChromaLocusLine(IList<GraphDataUtil.GroupedListItemData> listItemValues)
		{
			List<GraphLineData.LineData> chromaLocus = new List<GraphLineData.LineData>();

			foreach (GraphDataUtil.GroupedListItemData masterListitemValue in listItemValues)
			{
				double masterDataValueA;
				double masterDataValueB;
				if (masterListitemValue.Values.TryGetValue((int)ListItemCode.Lab_a, out masterDataValueA) &&
					masterListitemValue.Values.TryGetValue((int)ListItemCode.Lab_b, out masterDataValueB))
				{
					// Get ChromalLocus Line Value.
					(double masterA, double masterB, double masterOriginPoint, double origin_0, double chroma) chromaValue = ConstantChromaLocus.CalculateChromaLocusValue(
						this.MasterOffsetX,
						this.MasterOffsetY,
						masterDataValueA,
						masterDataValueB);
					// The circle centre is the midpoint of (masterA, masterB) and
					// (masterOriginPoint, origin_0), and its radius is chroma.
					double chromaCenterX = ((chromaValue.masterA) + (chromaValue.masterOriginPoint)) / 2;
					double chromaCenterY = ((chromaValue.masterB) + (chromaValue.origin_0)) / 2;

					List<GraphLineData.LinePointData> linePoints = new List<GraphLineData.LinePointData>();

					// Create straight line formulae use Allow Circular
					for (double i = 0; i <= 360.0; i += 0.1)
					{
						double x = ((chromaValue.chroma * Math.Cos(i * Math.PI / 180)) + chromaCenterX);
						double y = ((chromaValue.chroma * Math.Sin(i * Math.PI / 180)) + chromaCenterY);

						linePoints.Add(new GraphLineData.LinePointData(new HtPoint(x, y)));
					}

					GraphLineData.AddLineData(chromaLocus, masterListitemValue.GroupTrait, linePoints);
				}
			}

			return chromaLocus;
		}

		/// <summary>
		/// Gets the const hue line arrow point.
		/// </summary>
		/// <param name="arrowStartPoint">The arrow start point.</param>
		/// <param name="arrowEndPoint">The arrow end point.</param>
		/// <param name="graphWidth">The graph width.</param>
		/// <param name="arrowPoint1">The arrow point1.</param>
		/// <param name="arrowPoint2">The arrow point2.</param>
		private void GetConstHueLineArrowPoint(HtPoint arrowStartPoint, HtPoint arrowEndPoint, double graphWidth, out HtPoint arrowPoint1, out HtPoint arrowPoint2)
		{
			// The arrow head length is 10% of the graph width, and each barb opens 20° from the
			// line. Example: with width 20, d = 2. For a line along +x ending at (10, 0), the
			// barbs end near (8.12, -0.68) and (8.12, 0.68).
			double d = graphWidth * 0.1;
			double angle = 20;
			double angleRad = (Math.PI * angle / 180);
			// Atan2 keeps the correct quadrant for lines pointing left or down.
			double arrowStartAngle = Math.Atan2(arrowEndPoint.Y - arrowStartPoint.Y, arrowEndPoint.X - arrowStartPoint.X);

			double arrowPoint01X = arrowEndPoint.X - (d * Math.Cos(arrowStartAngle + angleRad));
			double arrowPoint01Y = arrowEndPoint.Y - (d * Math.Sin(arrowStartAngle + angleRad));
			double arrowPoint02X = arrowEndPoint.X - (d * Math.Cos(arrowStartAngle - angleRad));
			double arrowPoint02Y = arrowEndPoint.Y - (d * Math.Sin(arrowStartAngle - angleRad));

			arrowPoint1 = new HtPoint(arrowPoint01X, arrowPoint01Y);
			arrowPoint2 = new HtPoint(arrowPoint02X, arrowPoint02Y);
		}

		/// <summary>
		/// Initializes the property data.
		/// </summary>
		private void InitializePropertyData()
		{
			// This order is required. GroupSetting builds GroupList, and the condition list builds
			// ObservationListItems, which InitializeMarkerStyleInfo counts and
			// InitializeDisplayData reads.
			this.GroupSetting = new Dictionary<GroupTrait, bool>();

			this.ObservationConditionList = new List<MultiObservationConditionItem>
				{
					MultiObservationConditionItem.DefaultObservationConditionItem,
					GraphDataUtil.UndefinedMultiObservationConditionItem,
					GraphDataUtil.UndefinedMultiObservationConditionItem
				};

			// Initialize the plot parameter.
			this.InitializeAxisXData();
			this.InitializeAxisYData();
			this.InitializeAxisX2Data();
			this.InitializeAxisY2Data();
			this.InitializeTitleData();
			// This must run before InitializeDisplayData. Setting PlotType there calls
			// DisplayHueColor, which reads Pane.BorderColor for non-hue axes.
			this.InitializeBackGroundPaneData();
			this.InitializeMarkerStyleInfo();
			this.InitializeLAxisXData();
			this.InitializeLAxisYData();
			this.InitializeDisplayData();
		}

		/// <summary>
        /// Initialize axis X values and Scale X values.
        /// </summary>
        private void InitializeAxisXData()
		{
			this.AxisX = new HtAxis();
			this.ScaleX = new HtScale();
			this.AxisTitleX = new HtAxisTitle();

			// Initialize CenterPointData.
			this.CenterPointData = new HtAutoOrManual<GraphCenterData>(() => new GraphCenterData(0.0, 0.0));
			this.CenterPointData.Auto = true;
			this.CenterPointData.AutoValue = new GraphCenterData(0, 0); // auto
			this.CenterPointData.ManualValue = new GraphCenterData(0, 0);

			// Initialize MaxWidthData.
			this.MaxWidthData = new HtAutoOrManual<double>(() => 0.0);
			this.MaxWidthData.Auto = true;
			this.MaxWidthData.AutoValue = 20; // auto
			this.MaxWidthData.ManualValue = 20;

			// Initialize AxisXInitialData.
			this.AxisX.Min.Auto = true;
			this.AxisX.Min.AutoValue = -20;
			this.AxisX.Min.ManualValue = -20;
			this.AxisX.Max.Auto = true;
			this.AxisX.Max.AutoValue = 20;
			this.AxisX.Max.ManualValue = 20;
			this.AxisX.DecimalPlace = 2;

			// Initialize ScaleXInitialData.
			this.ScaleX.MainScale.GridSpacing.Auto = true;
			this.ScaleX.MainScale.GridSpacing.AutoValue = 10;
			this.ScaleX.MainScale.GridSpacing.ManualValue = 10;
			this.ScaleX.SubScale.GridSpacing.Auto = true;
			this.ScaleX.SubScale.GridSpacing.AutoValue = 10;
			this.ScaleX.SubScale.GridSpacing.ManualValue = 10;

			// Initialize AxisTitleXInitialData.
			this.AxisTitleX.Label.Visible = true;
			this.AxisTitleX.Label.Color = Color.Black;

			// Initialize Display a - axis of the graph in the hue color.
			this.DisplayHueColor(this.AxisX, HueColorBlue);

			// Initialize TitleTextFont.
			this.AxisTitleX.Label.Font.Font = GraphDataUtil.Font;
			this.AxisTitleX.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
		}

		/// <summary>
		/// Initialize axis Y values and Scale Y values.
		/// </summary>
		private void InitializeAxisYData()
		{
			this.AxisY = new HtAxis();
			this.ScaleY = new HtScale();
			this.AxisTitleY = new HtAxisTitle();

			// Initialize AxisYInitialData.
			this.AxisY.Min.Auto = true;
			this.AxisY.Min.AutoValue = -20;
			this.AxisY.Min.ManualValue = -20;
			this.AxisY.Max.Auto = true;
			this.AxisY.Max.AutoValue = 20;
			this.AxisY.Max.ManualValue = 20;

			// Copy AxisY Value to ScaleY.
			GraphDataUtil.CopyScaleYFromScaleX(this.AxisX, this.ScaleX, this.AxisY, this.ScaleY);

			// HueColorVisible is still false here. The tick marks are recomputed once PlotType is
			// set in InitializeDisplayData.
			this.SubScaleABVisible = false;

			// Initialize AxisTitleYInitialData.
			this.AxisTitleY.Label.Visible = true;
			this.AxisTitleY.Label.Color = Color.Black;

			// Initialize Display b + axis of the graph in the hue color.
			this.DisplayHueColor(this.AxisY, HueColorGreen);

			// Initialize TitleTextFont.
			this.AxisTitleY.Label.Font.Font = GraphDataUtil.Font;
			this.AxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
		}

		/// <summary>
		/// Initialize axis X2 values.
		/// </summary>
		private void InitializeAxisX2Data()
		{
			this.AxisX2 = new HtAxis();

			// Initialize Display an - axis of the graph in the hue color.
			this.DisplayHueColor(this.AxisX2, HueColorYellow);
		}

		/// <summary>
		/// Initialize axis Y2 values.
		/// </summary>
		private void InitializeAxisY2Data()
		{
			this.AxisY2 = new HtAxis();

			// Initialize Display b - axis of the graph in the hue color.
			this.DisplayHueColor(this.AxisY2, HueColorRed);
		}

		/// <summary>
		/// Initialize title values.
		/// </summary>
		private void InitializeTitleData()
		{
			this.Title = new HtGraphTitle();

			// Initialize TitleInitialData.
			this.Title.Label.Visible = false;
			this.Title.Label.Text = TheGlobalization.Default.T(DeltaLabGraphModel.GraphTitle);
			this.Title.Label.Color = Color.Black;

			// Initialize TitleTextFontData.
			this.Title.Label.Font.Font = GraphDataUtil.Font;
			this.Title.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
		}

		/// <summary>
		///  Initialize background and pane values.
		/// </summary>
		private void InitializeBackGroundPaneData()
		{
			this.BackGround = new HtBackGround();
			this.Pane = new HtPane();

			// Initialize BackGroundColor.
			this.BackGround.BackColor = GraphDataUtil.BackGroundDefaultColor;

			// Initialize PaneColorInitialData.
			this.Pane.BackColor = GraphDataUtil.PaneBackDefaultColor;
			this.Pane.BorderColor = GraphDataUtil.PaneBorderDefaultColor;

			// Initialize GridData.
			this.GridColor = GraphDataUtil.GridDefaultColor;
		}

		/// <summary>
		/// Initialize LChart AxisX values.
		/// </summary>
		private void InitializeLAxisXData()
		{
			this.LAxisX = new HtAxis();

			// Initialize LAxisXInitialData.
			this.LAxisX.ScaleVisible = false;
			// The L chart X range is fixed at -1..1 and not auto scaled. Points are laid out along
			// the Y axis only.
			this.LAxisX.Min.Auto = false;
			this.LAxisX.Min.AutoValue = -1;
			this.LAxisX.Min.ManualValue = -1;
			this.LAxisX.Max.Auto = false;
			this.LAxisX.Max.AutoValue = 1;
			this.LAxisX.Max.ManualValue = 1;
		}

		/// <summary>
		/// Initialize LChart AxisY values and LChart ScaleY values.
		/// </summary>
		private void InitializeLAxisYData()
		{
			this.LAxisY = new HtAxis();
			this.LScaleY = new HtScale();
			this.LAxisTitleY = new HtAxisTitle();

			// Initialize LAxisYInitialData.
			this.LAxisY.DecimalPlace = 2;
			this.LAxisY.Min.Auto = true;
			this.LAxisY.Min.AutoValue = -20;
			this.LAxisY.Min.ManualValue = -20;
			this.LAxisY.Max.Auto = true;
			this.LAxisY.Max.AutoValue = 20;
			this.LAxisY.Max.ManualValue = 20;

			// Initialize LScaleYInitialData.
			this.LScaleY.MainScale.GridSpacing.Auto = true;
			this.LScaleY.MainScale.GridSpacing.AutoValue = 10;
			this.LScaleY.MainScale.GridSpacing.ManualValue = 10;
			this.LScaleY.SubScale.GridSpacing.Auto = true;
			this.LScaleY.SubScale.GridSpacing.AutoValue = 10;
			this.LScaleY.SubScale.GridSpacing.ManualValue = 10;
			this.LScaleY.MainScale.GridVisible = false;
			this.LScaleY.SubScale.GridVisible = false;

			this.SubScaleLVisible = false;

			// Initialize LAxisYTitleInitialData.
			this.LAxisTitleY.Label.Visible = true;
			this.LAxisTitleY.Label.Color = Color.Black;

			// Initialize TitleTextFont.
			this.LAxisTitleY.Label.Font.Font = GraphDataUtil.Font;
			this.LAxisTitleY.Label.Font.SizeInPoints = GraphDataUtil.FontSizeInPoints;
		}

		/// <summary>
		/// Initialize marker style information values.
		/// </summary>
		private void InitializeMarkerStyleInfo()
		{
			this.ObservationConditionStyleInfoList = new List<ObservationConditionStyleInfo>();
			for (int observationConditionNo = 0; observationConditionNo < this.ObservationConditionList.Count; observationConditionNo++)
			{
				var targetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
				var sampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
				var unselectedSampleMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();

				var toleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
				var warningMarkerStyleInfo = new LineSeriesStyleInfoCollection();
				var constantHueLocusLineStyleInfo = new LineSeriesStyleInfoCollection();
				var constantChromaLocusLineStyleInfo = new LineSeriesStyleInfoCollection();

				var masterTargetMarkerStyleInfo = new MarkerSeriesStyleInfoCollection();
				var masterToleranceMarkerStyleInfo = new LineSeriesStyleInfoCollection();
				var masterWarningMarkerStyleInfo = new LineSeriesStyleInfoCollection();

				int groupIndex = 0;
				foreach (GroupTrait group in GroupTraitCollection.AllGroupTrait())
				{
					// Do not set as GroupSettingItem if the value of multi angle 6-angle is not the both angle
					if (!group.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesDP(group.Property))
					{
						continue;
					}

					DeltaLabGraphModel.SetDefaultSeriesStyleInfo(
						targetMarkerStyleInfo,
						sampleMarkerStyleInfo,
						unselectedSampleMarkerStyleInfo,
						toleranceMarkerStyleInfo,
						warningMarkerStyleInfo,
						constantHueLocusLineStyleInfo,
						constantChromaLocusLineStyleInfo,
						masterTargetMarkerStyleInfo,
						masterToleranceMarkerStyleInfo,
						masterWarningMarkerStyleInfo,
						groupIndex,
						group);

					groupIndex++;
				}

				this.ObservationConditionStyleInfoList.Add(
					new ObservationConditionStyleInfo(
						targetMarkerStyleInfo,
						sampleMarkerStyleInfo,
						unselectedSampleMarkerStyleInfo,
						toleranceMarkerStyleInfo,
						warningMarkerStyleInfo,
						constantHueLocusLineStyleInfo,
						constantChromaLocusLineStyleInfo,
						masterTargetMarkerStyleInfo,
						masterToleranceMarkerStyleInfo,
						masterWarningMarkerStyleInfo));
			}
		}

		/// <summary>
		/// Initialize display formats.
		/// </summary>
		private void InitializeDisplayData()
		{
			// Setting PlotType also sets LChartVisible, HueColorVisible, the tick marks and the
			// axis colours.
			this.PlotType = PlotTypeEnum.DeltaLAB;

			// Initialize AllSampleVisible.
			this.AllSampleVisible = false;

			this.GridVisible = true;

            // Set whether to display the data number.
            this.SampleDataNoVisible = false;

			this.LegendLabel = new HtLegendLabel();

            this.LegendLabel.Label.Visible = true;

			this.LegendLabel.Label.Font.Font = GraphDataUtil.Font;
			this.LegendLabel.Label.Font.SizeInPoints = GraphDataUtil.LegendFontSizeInPoints;

			this.DataLabel = new HtDataLabel();

			this.ToleranceVisible = true;
			this.MasterToleranceVisible = false;
			this.ProjectionToleranceVisible = false;

			// This relies on slot 0 being active. ObservationListItem leaves its list items null
			// for an inactive condition.
			this.AxisTitleX.Label.Text = this.ObservationListItems[0].ListItem_Delta_Lab_A.DispString();
			this.AxisTitleY.Label.Text = this.ObservationListItems[0].ListItem_Delta_Lab_B.DispString();
			this.LAxisTitleY.Label.Text = this.ObservationListItems[0].ListItem_Delta_Lab_L.DispString();
		}

		/// <summary>
		/// Sets grid visible.
		/// </summary>
		/// <param name="gridVisible"> <c>true</c> if grid is displayed; otherwise <c>false</c>.</param>
		private void SetGridVisible(bool gridVisible)
		{
			this.ScaleX.MainScale.GridVisible = gridVisible;
			// A sub grid line shows only when both the grid and the sub scale are on.
			this.ScaleX.SubScale.GridVisible = gridVisible && this.SubScaleABVisible;
			this.ScaleY.MainScale.GridVisible = gridVisible;
			this.ScaleY.SubScale.GridVisible = gridVisible && this.SubScaleABVisible;
		}

		/// <summary>
		/// Sets grid color.
		/// </summary>
		/// <param name="color"> The color.</param>
		private void SetGridColor(Color color)
		{
			this.ScaleX.MainScale.GridColor = color;
			this.ScaleX.SubScale.GridColor = color;
			this.ScaleY.MainScale.GridColor = color;
			this.ScaleY.SubScale.GridColor = color;
		}

		/// <summary>
		/// Sets sub scale visible.
		/// </summary>
		/// <param name="subScaleVisible"> <c>true</c> if sub scale is displayed; otherwise <c>false</c>.</param>
		private void SetSubScaleAB(bool subScaleVisible)
		{
			// Sub ticks stay hidden while the axes are drawn in hue colour.
			this.ScaleX.SubScale.TickMarkVisible = subScaleVisible && !this.HueColorVisible;
			this.ScaleX.SubScale.GridVisible = subScaleVisible && this.GridVisible;
			this.ScaleY.SubScale.TickMarkVisible = subScaleVisible && !this.HueColorVisible;
			this.ScaleY.SubScale.GridVisible = subScaleVisible && this.GridVisible;
		}

		/// <summary>
		/// Sets LChar sub scale visible.
		/// </summary>
		/// <param name="subScaleVisible"> <c>true</c> if LChart sub scale is displayed; otherwise <c>false</c>.</param>
		private void SetSubScaleL(bool subScaleVisible)
		{
			this.LScaleY.SubScale.TickMarkVisible = subScaleVisible;
		}

		/// <summary>
		/// Displays the hue color.
		/// </summary>
		/// <param name="hueColorVisible"> <c>true</c> if hue color display is enabled; otherwise <c>false</c>.</param>
		private void DisplayTickMark(bool hueColorVisible)
		{
			// Hue-coloured axes replace the tick marks, so the ticks are hidden whenever hue
			// colour is shown.
			this.ScaleX.MainScale.TickMarkVisible = !hueColorVisible;
			this.ScaleX.SubScale.TickMarkVisible = this.SubScaleABVisible && !hueColorVisible;
			this.ScaleY.MainScale.TickMarkVisible = !hueColorVisible;
			this.ScaleY.SubScale.TickMarkVisible = this.SubScaleABVisible && !hueColorVisible;
		}

		/// <summary>
		/// Displays the hue color of axis.
		/// </summary>
		private void DisplayHueColor()
		{
			bool visible = true;
			// Hue colour is shown only for the a/b plots. Other plots get thin axes in the pane
			// border colour.
			if (this.PlotType != PlotTypeEnum.DeltaLAB && this.PlotType != PlotTypeEnum.DeltaAB)
			{
				visible = false;
			}

			this.DisplayHueColor(this.AxisX, HueColorBlue, visible);
			this.DisplayHueColor(this.AxisY, HueColorGreen, visible);
			this.DisplayHueColor(this.AxisX2, HueColorYellow, visible);
			this.DisplayHueColor(this.AxisY2, HueColorRed, visible);
		}

		/// <summary>
		/// Displays the hue color.
		/// </summary>
		/// <param name="axis"> Axis.</param>
		/// <param name="hueColor"> The hue color.</param>
		/// <param name="visible"> <c>true</c> if hue color display is enabled; otherwise <c>false</c>.</param>
		private void DisplayHueColor(HtAxis axis, Color hueColor, bool visible = true)
		{
			if (visible)
			{
				axis.Color = hueColor;
				axis.Thickness = DeltaLabGraphModel.HueColorWidth;
				return;
			}

			// The axis colour here comes from the pane, so Pane must be set before this runs.
			axis.Color = this.Pane.BorderColor;
			axis.Thickness = 1;
		}

		/// <summary>
		/// Initialize the plot type.
		/// </summary>
		/// <param name="plotType"> Plot type.</param>
		private void UpdatePlotType(PlotTypeEnum plotType)
		{
			switch (plotType)
			{
				case PlotTypeEnum.DeltaLAB:
					// Only DeltaLAB shows the L chart. UpdateMasterTargetData and UpdateLChartData
					// check this flag.
					this.LChartVisible = true;
					this.HueColorVisible = true;
					break;
				case PlotTypeEnum.DeltaAB:
					this.LChartVisible = false;
					this.HueColorVisible = true;
					break;
				case PlotTypeEnum.DeltaAL:
					this.LChartVisible = false;
					this.HueColorVisible = false;
					break;
				case PlotTypeEnum.DeltaBL:
					this.LChartVisible = false;
					this.HueColorVisible = false;
					break;
				default:
					WelrevelAssert.Assert(false, nameof(DeltaLabGraphModel), MethodBase.GetCurrentMethod().Name, 3218);
					break;
			}

			this.DisplayHueColor();
		}

		/// <summary>
		/// Gets the list item of x.
		/// </summary>
		/// <param name="plotType"> Plot type.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <returns> The List Item x.</returns>
		private IListItem GetListItemX(PlotTypeEnum plotType, ObservationListItem observationData)
		{
			switch (plotType)
			{
				case PlotTypeEnum.DeltaLAB:
					return observationData.ListItem_Delta_Lab_A;
				case PlotTypeEnum.DeltaAB:
					return observationData.ListItem_Delta_Lab_A;
				case PlotTypeEnum.DeltaAL:
					return observationData.ListItem_Delta_Lab_A;
				case PlotTypeEnum.DeltaBL:
					// DeltaBL puts Δb on X. Every other plot puts Δa on X.
					return observationData.ListItem_Delta_Lab_B;
			}

			WelrevelAssert.Assert(false, nameof(DeltaLabGraphModel), MethodBase.GetCurrentMethod().Name, 3237);
			// An unknown plot type asserts and falls back to absolute a.
			return observationData.ListItem_Lab_A;
		}

		/// <summary>
		/// Gets the list item of Y.
		/// </summary>
		/// <param name="plotType"> Plot type.</param>
		/// <param name="observationData"> The observation data.</param>
		/// <returns> The List Item Y.</returns>
		private IListItem GetListItemY(PlotTypeEnum plotType, ObservationListItem observationData)
		{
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
			}

			WelrevelAssert.Assert(false, nameof(DeltaLabGraphModel), MethodBase.GetCurrentMethod().Name, 3254);
			return observationData.ListItem_Lab_B;
		}

		/// <summary>
		/// Sets graph group trait.
		/// </summary>
		/// <param name="groupSetting"> Group setting.</param>
		private void SetGroupTraitList(IReadOnlyDictionary<GroupTrait, bool> groupSetting)
		{
			// Only groups set to true are plotted.
			this.GroupList = groupSetting.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
		}

		/// <summary>
		/// Sets observation item.
		/// </summary>
		/// <param name="observationConditionList"> The observation condition list.</param>
		private void SetObservationListItems(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
		{
			this.ObservationListItems = new List<ObservationListItem>();
			foreach (MultiObservationConditionItem conditionItem in observationConditionList)
			{
				this.ObservationListItems.Add(new ObservationListItem(conditionItem));
			}
		}

		/// <summary>
		/// Gets the observation style information.
		/// </summary>
		/// <param name="observationConditionNo"> Observation condition.</param>
		/// <returns> Observation condition style information.</returns>
		private ObservationConditionStyleInfo GetObservationConditionStyleInfo(int observationConditionNo)
		{
			if (this.ObservationConditionStyleInfoList.Count < observationConditionNo)
			{
				WelrevelAssert.Assert(false, "ObservationConditionNo", MethodBase.GetCurrentMethod().Name, 3279);
				return null;
			}

			return this.ObservationConditionStyleInfoList[observationConditionNo];
		}
		#endregion

		#region internal class
		/// <summary>
		/// List items of one observation condition.
		/// </summary>
		public class ObservationListItem
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="ObservationListItem"/> class.
			/// </summary>
			/// <param name="observationCondition"> The observation condition.</param>
			public ObservationListItem(MultiObservationConditionItem observationCondition)
			{
				this.ObservationCondition = observationCondition;

				// create List Item of the currently selected condition
				if (!observationCondition.IsObservationCondition)
				{
					return;
				}

				this.ListItem_Delta_Lab_L = this.CreateListItemCode(ListItemCode.Diff_Lab_DL, this.ObservationCondition.ObservationConditionItem, Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Properties.Resources.WS3Y_865)));
				this.ListItem_Delta_Lab_A = this.CreateListItemCode(ListItemCode.Diff_Lab_Da, this.ObservationCondition.ObservationConditionItem, Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Properties.Resources.JKFT_Y1FV)));
				this.ListItem_Delta_Lab_B = this.CreateListItemCode(ListItemCode.Diff_Lab_Db, this.ObservationCondition.ObservationConditionItem, Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(Properties.Resources.WRXB_1R1R)));

				this.ListItem_Lab_L = this.CreateListItemCode(ListItemCode.Lab_L, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Lab_A = this.CreateListItemCode(ListItemCode.Lab_a, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Lab_B = this.CreateListItemCode(ListItemCode.Lab_b, this.ObservationCondition.ObservationConditionItem);

				this.ListItem_Delta_E1976 = this.CreateListItemCode(ListItemCode.Delta_E1976, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Delta_E94 = this.CreateListItemCode(ListItemCode.Delta_E94, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Delta_CMC = this.CreateListItemCode(ListItemCode.CMC_lc, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Delta_E00 = this.CreateListItemCode(ListItemCode.Delta_E00, this.ObservationCondition.ObservationConditionItem);
				this.ListItem_Auto_Adjust = this.CreateAutoAdjustListitem(observationCondition);
			}

			/// <summary>
			/// Gets the observation conditions.
			/// </summary>
			/// <value> The observation condition.</value>
			public MultiObservationConditionItem ObservationCondition { get; private set; }

			/// <summary>
			/// Gets the list item of ColorBank value.
			/// </summary>
			/// <value> The list item_ lab_ l.</value>
			public IListItem ListItem_Lab_L { get; private set; }

			/// <summary>
			/// Gets the list item of ColorBank value.
			/// </summary>
			/// <value> The list item_ lab_ a.</value>
			public IListItem ListItem_Lab_A { get; private set; }

			/// <summary>
			/// Gets the list item of ColorBank value.
			/// </summary>
			/// <value> The list item_ lab_ b.</value>
			public IListItem ListItem_Lab_B { get; private set; }

			/// <summary>
			/// Gets the list item of DeltaLab value.
			/// </summary>
			/// <value> The list item delta lab l.</value>
			public IListItem ListItem_Delta_Lab_L { get; private set; }

			/// <summary>
			/// Gets the list item of DeltaLab value.
			/// </summary>
			/// <value> The list item delta lab a.</value>
			public IListItem ListItem_Delta_Lab_A { get; private set; }

			/// <summary>
			/// Gets the list item of DeltaLab value.
			/// </summary>
			/// <value> The list item delta lab b.</value>
			public IListItem ListItem_Delta_Lab_B { get; private set; }

			/// <summary>
			/// Gets the list item of tolerance value.
			/// </summary>
			/// <value> The list item delta eab.</value>
			public IListItem ListItem_Delta_E1976 { get; private set; }

			/// <summary>
			/// Gets the list item of tolerance value.
			/// </summary>
			/// <value> The list item delta e94.</value>
			public IListItem ListItem_Delta_E94 { get; private set; }

			/// <summary>
			/// Gets the list item of tolerance value.
			/// </summary>
			/// <value> The list item delta cmc.</value>
			public IListItem ListItem_Delta_CMC { get; private set; }

			/// <summary>
			/// Gets the list item of tolerance value.
			/// </summary>
			/// <value> The list item delta E00.</value>
			public IListItem ListItem_Delta_E00 { get; private set; }

			/// <summary>
			/// Gets the list item of tolerance value.
			/// </summary>
			/// <value> The list item AutoAdjust.</value>
			public IListItem ListItem_Auto_Adjust { get; private set; }

			/// <summary>
			/// Get ListItem_AbsoluteValue.
			/// </summary>
			/// <param name="diffListItemID">diffListItemID.</param>
			/// <returns> Get absolute value's ListItemCode.</returns>
			public static ListItemCode GetAbsoluteListItem(ListItemCode diffListItemID)
			{
				switch ((int)diffListItemID)
				{
					case (int)ListItemCode.Diff_Lab_DL:
						return ListItemCode.Lab_L;
					case (int)ListItemCode.Diff_Lab_Da:
						return ListItemCode.Lab_a;
					case (int)ListItemCode.Diff_Lab_Db:
						return ListItemCode.Lab_b;
				}

				// Any code other than the three difference codes asserts and falls back to Lab_A.
				WelrevelAssert.Assert(false, nameof(DeltaLabGraphModel), MethodBase.GetCurrentMethod().Name, 346);
				return ListItemCode.Lab_a;
			}

			/// <summary>
			/// Gets the list item of Color value.
			/// </summary>
			/// <param name="color"> Color Scale type.</param>
			/// <param name="observationConditionItem"> The observation condition reference this list item.</param>
			/// <param name="dispstr"> disp text value.</param>
			/// <returns> The List Item Color.</returns>
			private ColorListItem CreateListItemCode(ListItemCode color, ObservationConditionItem observationConditionItem, string dispstr)
			{
				return new ColorListItem(
							(int)color,
							observationConditionItem,
							true,
							ListItemScope.Data,
							dispstr,
							string.Empty,
							2,
							null,
							string.Empty);
			}

			/// <summary>
			/// Gets the list item of Color value.
			/// </summary>
			/// <param name="color"> Color Scale type.</param>
			/// <param name="observationConditionItem"> The observation condition reference this list item.</param>
			/// <returns> The List Item Color.</returns>
			private ColorListItem CreateListItemCode(ListItemCode color, ObservationConditionItem observationConditionItem)
			{
				return new ColorListItem(
							(int)color,
							observationConditionItem,
							true,
							ListItemScope.Data,
							string.Empty,
							string.Empty,
							2,
							null,
							string.Empty);
			}
			
			/// <summary>
			/// Creates the auto adjust list item.
			/// </summary>
			/// <param name="observationConditionItem">The observation condition item.</param>
			/// <returns>The auto adjust list item.</returns>
			private AutoAdjustListItem CreateAutoAdjustListitem(MultiObservationConditionItem observationConditionItem)
			{
				return new AutoAdjustListItem(
					(int)ListItemCode.Auto_Adjust, // itemcode
					this.ObservationCondition.ObservationConditionItem,
					ListItemScope.Data,
					true,
					null);
			}
		}

		/// <summary>
		/// Store style information of each observation condition.
		/// </summary>
		public class ObservationConditionStyleInfo
		{
			#region Fields
			/// <summary>
			/// Marker symbol indicating the color of the target.
			/// </summary>
			private readonly MarkerSeriesStyleInfoCollection targetMarkerStyleInfo;

			/// <summary>
			/// Marker symbol indicating the color of the color sample.
			/// </summary>
			private MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo;

			/// <summary>
			/// Marker symbol indicating the color of UnselectedSample.
			/// </summary>
			private MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo;

			/// <summary>
			/// Tolerance item color.
			/// </summary>
			private LineSeriesStyleInfoCollection toleranceMarkerStyleInfo;

			/// <summary>
			/// Warning item color.
			/// </summary>
			private LineSeriesStyleInfoCollection warningMarkerStyleInfo;

			/// <summary>
			/// Constant Hue Locus item color.
			/// </summary>
			private LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo;

			/// <summary>
			/// Constant Chroma Locus item color.
			/// </summary>
			private LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo;

			/// <summary>
			/// Marker symbol indicating the color of the master target.
			/// </summary>
			private MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo;

			/// <summary>
			/// Tolerance color item of the master target.
			/// </summary>
			private LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo;

			/// <summary>
			/// Warning item of the master target.
			/// </summary>
			private LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo;
			#endregion

			#region constructor
			/// <summary>
			/// Initializes a new instance of the <see cref="ObservationConditionStyleInfo"/> class.
			/// </summary>
			/// <param name="targetMarkerStyleInfo"> Target symbol color.</param>
			/// <param name="sampleMarkerStyleInfo"> Symbol color of sample.</param>
			/// <param name="unselectedSampleMarkerStyleInfo"> Unselected sample symbol color.</param>
			/// <param name="toleranceMarkerStyleInfo"> Tolerance color.</param>
			/// <param name="warningMarkerStyleInfo"> Warning color.</param>
			/// <param name="constantHueLocusLineStyleInfo"> Const hue locus color.</param>
			/// <param name="constantChromaLocusLineStyleInfo"> Const chroma locus color.</param>
			/// <param name="masterTargetMarkerStyleInfo"> Master target symbol color.</param>
			/// <param name="masterToleranceMarkerStyleInfo"> Master tolerance color.</param>
			/// <param name="masterWarningMarkerStyleInfo"> Master warning color.</param>
			public ObservationConditionStyleInfo(
				MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
				MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
				MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
				LineSeriesStyleInfoCollection toleranceMarkerStyleInfo,
				LineSeriesStyleInfoCollection warningMarkerStyleInfo,
				LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo,
				LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo,
				MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo,
				LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo,
				LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo)
			{
				this.targetMarkerStyleInfo = targetMarkerStyleInfo;
				this.SampleMarkerStyleInfo = sampleMarkerStyleInfo;
				this.UnselectedSampleMarkerStyleInfo = unselectedSampleMarkerStyleInfo;
				this.ToleranceMarkerStyleInfo = toleranceMarkerStyleInfo;
				this.WarningMarkerStyleInfo = warningMarkerStyleInfo;
				this.ConstantHueLocusLineStyleInfo = constantHueLocusLineStyleInfo;
				this.ConstantChromaLocusLineStyleInfo = constantChromaLocusLineStyleInfo;
				this.MasterTargetMarkerStyleInfo = masterTargetMarkerStyleInfo;
				this.MasterToleranceMarkerStyleInfo = masterToleranceMarkerStyleInfo;
				this.MasterWarningMarkerStyleInfo = masterWarningMarkerStyleInfo;
			}
			#endregion

			#region Property
			/// <summary>
			/// Gets the marker symbol indicating the color of the target.
			/// </summary>
			public MarkerSeriesStyleInfoCollection TargetMarkerStyleInfo
			{
				get { return this.targetMarkerStyleInfo; }
			}

			/// <summary>
			/// Gets the marker symbol indicating the color of the color sample.
			/// </summary>
			public MarkerSeriesStyleInfoCollection SampleMarkerStyleInfo
			{
				get { return this.sampleMarkerStyleInfo; }
				private set { this.sampleMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets the marker symbol indicating the color of UnselectedSample.
			/// </summary>
			public MarkerSeriesStyleInfoCollection UnselectedSampleMarkerStyleInfo
			{
				get { return this.unselectedSampleMarkerStyleInfo; }
				private set { this.unselectedSampleMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets Tolerance item color.
			/// </summary>
			public LineSeriesStyleInfoCollection ToleranceMarkerStyleInfo
			{
				get { return this.toleranceMarkerStyleInfo; }
				private set { this.toleranceMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets Warning item color.
			/// </summary>
			public LineSeriesStyleInfoCollection WarningMarkerStyleInfo
			{
				get { return this.warningMarkerStyleInfo; }
				private set { this.warningMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets Constant Hue Locus item color.
			/// </summary>
			public LineSeriesStyleInfoCollection ConstantHueLocusLineStyleInfo
			{
				get { return this.constantHueLocusLineStyleInfo; }
				private set { this.constantHueLocusLineStyleInfo = value; }
			}

			/// <summary>
			/// Gets Constant Chroma Locus item color.
			/// </summary>
			public LineSeriesStyleInfoCollection ConstantChromaLocusLineStyleInfo
			{
				get { return this.constantChromaLocusLineStyleInfo; }
				private set { this.constantChromaLocusLineStyleInfo = value; }
			}

			/// <summary>
			/// Gets the marker symbol indicating the color of the master target.
			/// </summary>
			public MarkerSeriesStyleInfoCollection MasterTargetMarkerStyleInfo
			{
				get { return this.masterTargetMarkerStyleInfo; }
				private set { this.masterTargetMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets Tolerance color item of the master target.
			/// </summary>
			public LineSeriesStyleInfoCollection MasterToleranceMarkerStyleInfo
			{
				get { return this.masterToleranceMarkerStyleInfo; }
				private set { this.masterToleranceMarkerStyleInfo = value; }
			}

			/// <summary>
			/// Gets Warning item of the master target.
			/// </summary>
			public LineSeriesStyleInfoCollection MasterWarningMarkerStyleInfo
			{
				get { return this.masterWarningMarkerStyleInfo; }
				private set { this.masterWarningMarkerStyleInfo = value; }
			}
			#endregion

			public static ObservationConditionStyleInfo FromDTO(IObservationConditionStyleInfoDTO dto)
			{
				if (dto == null)
				{
					throw new ArgumentNullException(nameof(dto));
				}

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
				return new ObservationConditionStyleInfoDTO_V1(
				 this.TargetMarkerStyleInfo,
				 this.SampleMarkerStyleInfo,
				 this.UnselectedSampleMarkerStyleInfo,
				 this.ToleranceMarkerStyleInfo,
				 this.WarningMarkerStyleInfo,
				 this.ConstantHueLocusLineStyleInfo,
				 this.ConstantChromaLocusLineStyleInfo,
				 this.MasterTargetMarkerStyleInfo,
				 this.MasterToleranceMarkerStyleInfo,
				 this.MasterWarningMarkerStyleInfo);
			}

			private static ObservationConditionStyleInfo FromDTO_V1(IObservationConditionStyleInfoDTO dto)
			{
				ObservationConditionStyleInfoDTO_V1 dtoV1 = dto as ObservationConditionStyleInfoDTO_V1;
				if (dtoV1 == null)
				{
					// A version 1 DTO of the wrong type throws InvalidCastException, unlike the
					// model loaders, which throw InvalidReadDataApplicationException.
					throw new InvalidCastException(nameof(dtoV1));
				}

				var targetMarkerStyleInfoList = MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.TargetMarkerStyleInfoKey, dtoV1.TargetMarkerStyleInfoValue);
				MarkerSeriesStyleInfoCollection targetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(targetMarkerStyleInfoList);

				var sampleMarkerStyleInfoList = MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.SampleMarkerStyleInfoKey, dtoV1.SampleMarkerStyleInfoValue);
				MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(sampleMarkerStyleInfoList);

				var unselectedSampleMarkerStyleInfoList = MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.UnselectedSampleMarkerStyleInfoKey, dtoV1.UnselectedSampleMarkerStyleInfoValue);
				MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(unselectedSampleMarkerStyleInfoList);

				var toleranceMarkerStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ToleranceMarkerStyleInfoKey, dtoV1.ToleranceMarkerStyleInfoValue);
				LineSeriesStyleInfoCollection toleranceMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(toleranceMarkerStyleInfoList);

				var warningMarkerStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.WarningMarkerStyleInfoKey, dtoV1.WarningMarkerStyleInfoValue);
				LineSeriesStyleInfoCollection warningMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(warningMarkerStyleInfoList);

				var constantHueLocusLineStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ConstantHueLocusLineStyleInfoKey, dtoV1.ConstantHueLocusLineStyleInfoValue);
				LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo = LineSeriesStyleInfoCollection.FromDTO(constantHueLocusLineStyleInfoList);

				var constantChromaLocusLineStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.ConstantChromaLocusLineStyleInfoKey, dtoV1.ConstantChromaLocusLineStyleInfoValue);
				LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo = LineSeriesStyleInfoCollection.FromDTO(constantChromaLocusLineStyleInfoList);

				var masterTargetMarkerStyleInfoList = MarkerSeriesStyleInfoCollection.CreateMarkerStyleInfoDTO(dtoV1.MasterTargetMarkerStyleInfoKey, dtoV1.MasterTargetMarkerStyleInfoValue);
				MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo = MarkerSeriesStyleInfoCollection.FromDTO(masterTargetMarkerStyleInfoList);

				var masterToleranceMarkerStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.MasterToleranceMarkerStyleInfoKey, dtoV1.MasterToleranceMarkerStyleInfoValue);
				LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(masterToleranceMarkerStyleInfoList);

				var masterWarningMarkerStyleInfoList = LineSeriesStyleInfoCollection.CreateLineStyleInfoDTO(dtoV1.MasterWarningMarkerStyleInfoKey, dtoV1.MasterWarningMarkerStyleInfoValue);
				LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo = LineSeriesStyleInfoCollection.FromDTO(masterWarningMarkerStyleInfoList);

				return new ObservationConditionStyleInfo(
					targetMarkerStyleInfo,
					sampleMarkerStyleInfo,
					unselectedSampleMarkerStyleInfo,
					toleranceMarkerStyleInfo,
					warningMarkerStyleInfo,
					constantHueLocusLineStyleInfo,
					constantChromaLocusLineStyleInfo,
					masterTargetMarkerStyleInfo,
					masterToleranceMarkerStyleInfo,
					masterWarningMarkerStyleInfo);
			}
		}
		#endregion
    }
}
