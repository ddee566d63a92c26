/*
 * Declares the settings holder for a trend graph and the per-group style editors it uses.
 * TrendGraphProperty derives from ApplicableBase and exposes each top-level editor as a property
 * with a private setter, assigned by the creation methods of the other partial part. Each nested
 * Series class takes one group and the graph, looks up that group's entry in one of the graph's
 * style dictionaries, and builds editors whose callbacks write into that entry. Every editor
 * property carries three resource keys through WelrevelCategory. Each nested class adds its
 * editors to Properties in a fixed order.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using System.Collections.ObjectModel;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Runtime;
    using static DradeVio.Welrevel.Libs.Nx.CanvasItem.GraphDataUtil;

    public partial class TrendGraphProperty :
        ApplicableBase
    {
        /// <summary>
        /// One static list shared by every instance, offering Line and Bar. It is built once when
        /// the class is first used, so the two display texts are computed a single time and reused
        /// afterwards.
        /// </summary>
        static readonly ObservableCollection<WelrevelComboBoxItem<TrendGraphModel.PlotTypeEnum>> PlotTypeList
            = new ObservableCollection<WelrevelComboBoxItem<TrendGraphModel.PlotTypeEnum>>
        { new WelrevelComboBoxItem<TrendGraphModel.PlotTypeEnum>(TrendGraphModel.PlotTypeEnum.Line,
                                   "IDS_LIBS_NX_LINE_PLOT".T()),
            new WelrevelComboBoxItem<TrendGraphModel.PlotTypeEnum>(TrendGraphModel.PlotTypeEnum.Bar,
                                   "IDS_LIBS_NX_BAR_GRAPH".T()) };
    }

    public partial class TrendGraphProperty
    {
        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Both editors are created in the constructor and are reachable from outside only
            /// through the read-only properties below.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _colorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _lineStyle;

            /// <summary>
            /// The two editors of this class share the first two category keys and differ only in
            /// the third.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty => _colorProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> TargetLineStyleProperty => _lineStyle;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(GroupTrait groupTrait, TrendGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Indexes the target style dictionary by the group and takes its line style info.
                // The callbacks below capture this info object, so applied values go into it
                // directly, not through a fresh lookup on the graph.
                var info = graph.TargetMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                // The color is wrapped in a new WelrevelColor for the editor. The callback assigns
                // the edited value straight back to info.Color.
                _colorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _lineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Color is added before line style, so Properties holds them in that order.
                Properties.Add(_colorProperty);
                Properties.Add(_lineStyle);
            }

            /// <summary>
            /// Overridden with an empty body, so suspending this child does no work.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Sample markers take four editors (color, marker type, size, line style), against two
            /// for the line-only children.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _colorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _markerStyleProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _markerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _lineStyle;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty => _colorProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty => _markerStyleProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty => _markerSizeProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> SampleLineStyleProperty => _lineStyle;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(GroupTrait groupTrait, TrendGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Reads the sample style dictionary entry for the group. Only this class and the
                // unselected sample class use MarkerSeriesStyleInfo; the other three use
                // LineSeriesStyleInfo.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _colorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Marker types use the combo box with icons over MarkerStyleList1, the same list
                // the unselected sample child uses.
                _markerStyleProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The model stores size as a double, but the combo box works on MarkerSizeData.
                // The stored double is converted for the initial selection, and the callback
                // writes back the selected item's MarkerSize.
                _markerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _lineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Added in the order color, marker type, marker size, line style.
                Properties.Add(_colorProperty);
                Properties.Add(_markerStyleProperty);
                Properties.Add(_markerSizeProperty);
                Properties.Add(_lineStyle);
            }

            /// <summary>
            /// Empty, like every Series child, so suspending the parent leaves these editors
            /// untouched.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Same marker editors as the sample child but without a line style editor.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _colorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _markerStyleProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _markerSizeProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty => _colorProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty => _markerStyleProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty => _markerSizeProperty;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(GroupTrait groupTrait, TrendGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Uses the separate unselected sample dictionary, so these colors and sizes are
                // stored apart from those of the selected samples.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _colorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _markerStyleProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double to MarkerSizeData conversion as the sample child, written back
                // through MarkerSize on apply.
                _markerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_colorProperty);
                Properties.Add(_markerStyleProperty);
                Properties.Add(_markerSizeProperty);
            }

            public override void Suspend()
            {
            }
        }

        public partial class SeriesToleranceProperty : ChildPropertyBase
        {
            /// <summary>
            /// Tolerance and warning children have the same shape as the target child: a color and
            /// a line style read from a LineSeriesStyleInfo.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _colorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _lineStyle;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty => _colorProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty => _lineStyle;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesToleranceProperty(GroupTrait groupTrait, TrendGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // The tolerance style comes from one dictionary entry per group. The visibility of
                // the upper and lower tolerance is set separately, by flags on the parent.
                var info = graph.ToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _colorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _lineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                Properties.Add(_colorProperty);
                Properties.Add(_lineStyle);
            }

            public override void Suspend()
            {
            }
        }

        public partial class SeriesWarningProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _colorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _lineStyle;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty => _colorProperty;

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty => _lineStyle;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesWarningProperty(GroupTrait groupTrait, TrendGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Warning styles come from their own dictionary, so a group's warning and
                // tolerance styles are held in separate entries.
                var info = graph.WarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _colorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _lineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                Properties.Add(_colorProperty);
                Properties.Add(_lineStyle);
            }

            public override void Suspend()
            {
            }
        }
    }

    public partial class TrendGraphProperty
    {
        /// <summary>
        /// Each editor property below has a private setter and stays null until the matching
        /// creation method assigns it during construction.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_TREND_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<TrendGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TARGET")]
        public ApplicableProperty<bool> TargetVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE")]
        public ApplicableProperty<bool> ToleranceUpperVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE")]
        public ApplicableProperty<bool> ToleranceLowerVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }

        /// <summary>
        /// X axis editors carry the AXIS_SERIES key and Y axis editors AXIS_DATA, with matching
        /// second and third keys, so the two axes differ only in the first key.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleX { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMinAuto { get; private set; }

        /// <summary>
        /// Read by the X axis validator and by the X grid-spacing bound, so it has to be assigned
        /// before either of them runs.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }

        /// <summary>
        /// Its upper bound is set once from the minimum and maximum editors when it is built.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_SERIES", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMinAuto { get; private set; }

        /// <summary>
        /// The Y minimum and maximum allow values down to -20000, unlike the X axis, which starts
        /// at 0.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMainScaleAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible { get; private set; }

        /// <summary>
        /// Holds a count from 0 to 2, which the callback stores on the axis as an int through
        /// Convert.ToInt32.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        /// <summary>
        /// The title uses WelrevelEditableText, which carries a length limit, while the axis titles
        /// use WelrevelBindableTextPanel.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        /// <summary>
        /// The background and pane colors are built with new WelrevelColor(color, true, true),
        /// while the border and grid colors pass the model color directly.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// The callback writes to graph.GridColor rather than to a field of Pane, even though the
        /// keys place it under the pane group.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }
    }
}
