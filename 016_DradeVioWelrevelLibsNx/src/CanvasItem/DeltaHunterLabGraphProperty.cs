/*
 * Exposes the settings of a DeltaHunterLabGraphModel as editable properties. Each editor starts
 * from the model's current value and holds a setter lambda that writes the edited value back into
 * the model or into one of its per-series style objects. The constructor first builds eight style
 * children for every enabled observation condition and every group. It then creates the display,
 * L-axis, a/b-axis and remaining editors through AddProperty, registers the children, and finally
 * attaches two validators that each read several axis editors together. Resume asks the model to
 * reload using the DataTree and SessionInfo kept from construction, and Suspend does nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// This 色差グラフプロパティ モデル for a single instance.
    /// </summary>
    public class DeltaHunterLabGraphProperty : ApplicableBase
    {
        /// <summary>
        /// グラフ値
        /// </summary>
        private DeltaHunterLabGraphModel _deltaLabGraphModel;

        /// <summary>
        /// DataTree for the instance.
        /// </summary>
        private DataTree _dataTree;

        /// <summary>
        /// Session Information for the instance.
        /// </summary>
        private SessionInfo _sessionInfo;

        /// <summary>
        /// Combo box over the plot types in PlotTypeList, seeded from graph.PlotType in
        /// CreateDisplayProperty. Its three category strings, like those of every editor in this
        /// class, are IDS_ keys of the same form that TheGlobalization.Default.T resolves in
        /// PlotTypeList.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_DELTA_LAB_DISPLAY_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<DeltaHunterLabGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }

        /// <summary>
        /// Bound to graph.ToleranceVisible. It shares its first two category keys with
        /// DisplayMasterTolerance, so the two tolerance flags are grouped under the same keys.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TOLERANCE")]
        public ApplicableProperty<bool> DisplayTolerance { get; private set; }

        /// <summary>
        /// Bound to graph.MasterToleranceVisible, a separate model flag from ToleranceVisible, so
        /// master and regular tolerance display are switched independently.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_MASTER_TOLERANCE")]
        public ApplicableProperty<bool> DisplayMasterTolerance { get; private set; }

        /// <summary>
        /// Bound to graph.AllSampleVisible. This flag and the next three share the DISPLAY_OPTION
        /// group key.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }

        /// <summary>
        /// Bound to graph.GridVisible. The grid's color is a separate editor, PaneGridColor, built
        /// in CreateOthersProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        /// <summary>
        /// Unlike its neighbours this flag is not a direct property of the model: it reads and
        /// writes graph.LegendLabel.Label.Visible.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }

        /// <summary>
        /// Bound to graph.SampleDataNoVisible and applied like the other display flags.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE_DATA_NO")]
        public ApplicableProperty<bool> SampleDataNoVisible { get; private set; }

        /// <summary>
        /// Editors from here through LAxisYDecimalPlace configure the model's L axis, namely
        /// graph.LAxisTitleY, graph.LAxisY and graph.LScaleY. All of them are created in
        /// CreateLAxisYProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> LAxisTitleYVisible { get; private set; }

        /// <summary>
        /// Wraps graph.LAxisTitleY.Label.Text in a WelrevelEditableText limited by
        /// GraphDataUtil.TextMaxLength. On apply only the edited string, s.Value, is written back.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> LAxisTitleY { get; private set; }

        /// <summary>
        /// Built from the label's stored font name, style, weight and point size. On apply the
        /// chosen font is split back into those four model fields.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> LAxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> LAxisTitleYColor { get; private set; }

        /// <summary>
        /// Its name is the key under which the constructor registers ValidateLAxisYProperty.
        /// Because nameof is used there, renaming this property keeps the two linked.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMinAuto { get; private set; }

        /// <summary>
        /// Manual lower bound of the L axis: a spin limited to -200 through 200 with a four-decimal
        /// mask. ValidateLAxisYProperty reads it together with its auto flag.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMaxAuto { get; private set; }

        /// <summary>
        /// Same -200 through 200 range as the minimum. The spin does not compare the two values
        /// itself; both are handed to ValidateLAxisYProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMainScaleAuto { get; private set; }

        /// <summary>
        /// Manual main-scale spacing for the L axis, held between 0.0001 and 400. It is written to
        /// graph.LScaleY.MainScale.GridSpacing.ManualValue.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMainScaleManualValue { get; private set; }

        /// <summary>
        /// Writes graph.SubScaleLVisible, a flag held on the model itself rather than on
        /// graph.LScaleY.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> LAxisScaleYSubScaleVisible { get; private set; }

        /// <summary>
        /// Number of decimal places on the L axis, limited to 0 through 4 and converted to int on
        /// apply.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisYDecimalPlace { get; private set; }

        /// <summary>
        /// First of the a/b-axis editors built in CreateHorizontalVerticalAxesProperty. Its name is
        /// also the key under which ValidateHorizontalVerticalAxesProperty is registered.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        /// <summary>
        /// Title text of graph.AxisTitleX, placed under the DELTA_A label key.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        /// <summary>
        /// Title text of graph.AxisTitleY, placed under the DELTA_B label key. This is a different
        /// model object from graph.LAxisTitleY, despite the similar names.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        /// <summary>
        /// Bound to graph.CenterPointData.Auto. The two manual center coordinates below are
        /// separate editors.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_AUTO")]
        public ApplicableProperty<bool> CenterPositionAuto { get; private set; }

        /// <summary>
        /// Manual X coordinate of the center, limited to -200 through 200 and stored in
        /// graph.CenterPointData.ManualValue.CenterX.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_X_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionXManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_Y_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionYManualValue { get; private set; }

        /// <summary>
        /// Bound to graph.MaxWidthData.Auto. ValidateHorizontalVerticalAxesProperty reads it
        /// together with the main-scale auto flag.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_AUTO")]
        public ApplicableProperty<bool> AxisWidthMaxAuto { get; private set; }

        /// <summary>
        /// Manual maximum width, limited to 1 through 100. Its value at construction also fixes the
        /// bounds of AxisScaleXMainScaleManualValue.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisWidthMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }

        /// <summary>
        /// Bounds are 2% and 200% of the width when this object is built (twice the width divided
        /// by 100, and twice the width). For a width of 10 that gives 0.2 through 20.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        /// <summary>
        /// Writes graph.SubScaleABVisible, the a/b counterpart of SubScaleLVisible.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }

        /// <summary>
        /// Writes graph.AxisX.DecimalPlace, limited to 0 through 4 like the L-axis decimal places.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }

        /// <summary>
        /// The title editors and the four color editors below are built in CreateOthersProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        /// <summary>
        /// Created with two extra true flags passed to WelrevelColor, as is PaneBackGroundColor.
        /// The border and grid colors are passed without them.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// Bound to graph.GridColor, the color used with the GridVisible flag.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        /// <summary>
        /// Editors for the target marker of one observation condition and group: color, marker
        /// shape and size. All three are read from styleInfo.TargetMarkerStyleInfo for that group.
        /// </summary>
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Readonly because the editor is created once in the constructor, and its setter
            /// lambda stays bound to that group's style object for the child's lifetime.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;

            /// <summary>
            /// Marker shape chosen from GraphPointData.MarkerStyleList1 and shown with icons.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;

            /// <summary>
            /// The size is a double in the style but is edited as a MarkerSizeData item from
            /// MarkerSize.MarkerSizeComboBoxList.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;

            /// <summary>
            /// Gets the target マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColorProperty; } }

            /// <summary>
            /// Gets the target マーカー type 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerTypeProperty; } }

            /// <summary>
            /// Gets the target size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMarkerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Looked up by group trait. The style collection must hold an entry for every
                // trait that the parent passes in from graph.GroupList.
                var info = styleInfo.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The setter lambda captures info, so applying the color writes it into this
                // group's marker series style.
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Every marker child in this class offers the same shape list,
                // GraphPointData.MarkerStyleList1.
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // ConvertDoubleToMarkerSizeData maps the stored double to a combo item, and on
                // apply the item's MarkerSize double is stored back. The round trip therefore goes
                // double to item to double.
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Only editors added to Properties belong to this child's list. They are added in
                // color, type, size order.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Same three marker editors as SeriesTargetProperty, but bound to
        /// styleInfo.SampleMarkerStyleInfo for the group.
        /// </summary>
        public class SeriesSampleProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerTypeProperty;

            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSizeProperty;

            /// <summary>
            /// Gets the サンプル マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get { return _sampleMarkerColorProperty; } }

            /// <summary>
            /// Gets the サンプル マーカー type 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get { return _sampleMarkerTypeProperty; } }

            /// <summary>
            /// Gets the サンプル size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get { return _sampleMarkerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The trait must also be present in SampleMarkerStyleInfo, or this lookup fails
                // while the parent is being constructed.
                var info = styleInfo.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // Writes the color into the captured sample series style of this group.
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _sampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Uses the same double to MarkerSizeData round trip as the target marker.
                _sampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in the color, type, size order shared by all marker children.
                Properties.Add(_sampleMarkerColorProperty);
                Properties.Add(_sampleMarkerTypeProperty);
                Properties.Add(_sampleMarkerSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Marker editors for unselected samples, bound to
        /// styleInfo.UnselectedSampleMarkerStyleInfo. They offer the same shape and size lists as
        /// the selected-sample editors.
        /// </summary>
        public class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _unselectedSampleMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _unselectedSampleMarkerTypeProperty;

            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMarkerSizeProperty;

            /// <summary>
            /// Gets the 選択していないサンプル マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get { return _unselectedSampleMarkerColorProperty; } }

            /// <summary>
            /// Gets the マーカー type 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get { return _unselectedSampleMarkerTypeProperty; } }

            /// <summary>
            /// Gets the size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get { return _unselectedSampleMarkerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The group trait selects the unselected-sample style, and its
                // MarkerSeriesStyleInfo is captured by all three setters below.
                var info = styleInfo.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _unselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _unselectedSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // On apply the size item's MarkerSize double replaces info.Size.
                _unselectedSampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_unselectedSampleMarkerColorProperty);
                Properties.Add(_unselectedSampleMarkerTypeProperty);
                Properties.Add(_unselectedSampleMarkerSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Line editors rather than marker editors: color, line style and line width of the
        /// tolerance series. All three come from the LineSeriesStyleInfo of
        /// ToleranceMarkerStyleInfo.
        /// </summary>
        public class SeriesToleranceProperty : ChildPropertyBase
        {
            /// <summary>
            /// Although named as a marker color, this editor is applied to the line style's Color.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;

            /// <summary>
            /// Line style chosen from GraphLineData.LineStyleList.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;

            /// <summary>
            /// The width is a double in the style and is edited as a LineWidthData item from
            /// LineWidth.LineWidthComboBoxList.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _toleranceLineSizeProperty;

            /// <summary>
            /// Gets the 許容差 マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty { get { return _toleranceMarkerColorProperty; } }

            /// <summary>
            /// Gets the 許容差 マーカー style 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty { get { return _toleranceLineStyleProperty; } }

            /// <summary>
            /// Gets the size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ToleranceLineSizeProperty { get { return _toleranceLineSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesToleranceProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Takes LineSeriesStyleInfo, not MarkerSeriesStyleInfo, even though the
                // collection's name says MarkerStyleInfo.
                var info = styleInfo.ToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // ConvertDoubleToLineWidthData turns the stored double into a combo item, and on
                // apply the item's LineWidth is written back.
                _toleranceLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                // Added in color, style, width order. The warning and master line children follow
                // the same order.
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceLineStyleProperty);
                Properties.Add(_toleranceLineSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Same three line editors as SeriesToleranceProperty, but bound to the group's entry in
        /// styleInfo.WarningMarkerStyleInfo.
        /// </summary>
        public class SeriesWarningProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;

            private readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _warningLineSizeProperty;

            /// <summary>
            /// Gets the 警告 マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty { get { return _warningMarkerColorProperty; } }

            /// <summary>
            /// Gets the 警告 マーカー style 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty { get { return _warningLineStyleProperty; } }

            /// <summary>
            /// Gets the size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> WarningLineSizeProperty { get { return _warningLineSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesWarningProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The warning style for this group. Its LineSeriesStyleInfo is captured by all
                // three setters.
                var info = styleInfo.WarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Uses the same width round trip as the tolerance line.
                _warningLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningLineStyleProperty);
                Properties.Add(_warningLineSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Target marker editors for the master series. The category keys are the same as in
        /// SeriesTargetProperty; only the style source, MasterTargetMarkerStyleInfo, differs.
        /// </summary>
        public class SeriesMasterTargetProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;

            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;

            /// <summary>
            /// Gets the target マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColorProperty; } }

            /// <summary>
            /// Gets the target マーカー type 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerTypeProperty; } }

            /// <summary>
            /// Gets the target size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMarkerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterTargetProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The master target style must hold an entry for every group trait, just like the
                // regular target style.
                var info = styleInfo.MasterTargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // Writes the color into the master target series style, leaving the regular target
                // style untouched.
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Tolerance line editors for the master series, bound to MasterToleranceMarkerStyleInfo,
        /// with the same categories as SeriesToleranceProperty.
        /// </summary>
        public class SeriesMasterToleranceProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;

            private readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _toleranceLineSizeProperty;

            /// <summary>
            /// Gets the 許容差 マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty { get { return _toleranceMarkerColorProperty; } }

            /// <summary>
            /// Gets the 許容差 マーカー style 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty { get { return _toleranceLineStyleProperty; } }

            /// <summary>
            /// Gets the size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ToleranceLineSizeProperty { get { return _toleranceLineSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterToleranceProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The master tolerance line style for this group, captured by the three setters.
                var info = styleInfo.MasterToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _toleranceLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceLineStyleProperty);
                Properties.Add(_toleranceLineSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Warning line editors for the master series, bound to MasterWarningMarkerStyleInfo.
        /// </summary>
        public class SeriesMasterWarningProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;

            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;

            private readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _warningLineSizeProperty;

            /// <summary>
            /// Gets the 警告 マーカー 色 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty { get { return _warningMarkerColorProperty; } }

            /// <summary>
            /// Gets the 警告 マーカー style 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty { get { return _warningLineStyleProperty; } }

            /// <summary>
            /// Gets the size 工程プロパティ.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> WarningLineSizeProperty { get { return _warningLineSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterWarningProperty(string observationTitle, string groupDispString, DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The master warning line style for this group, captured by the three setters.
                var info = styleInfo.MasterWarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _warningLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningLineStyleProperty);
                Properties.Add(_warningLineSizeProperty);
            }

            /// <inheritdoc />
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Plot-type choices in display order. Each label is looked up once through
        /// TheGlobalization.Default.T when this static field is initialized, and the collection is
        /// shared by every instance.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>> PlotTypeList =
            new ObservableCollection<WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>>()
            {
                new WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>(DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_DELTA_E_PLOT_TYPE_DELTALAB")),
                new WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>(DeltaHunterLabGraphModel.PlotTypeEnum.DeltaAB, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_DELTA_E_PLOT_TYPE_DELTAAB")),
                new WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>(DeltaHunterLabGraphModel.PlotTypeEnum.DeltaAL, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_DELTA_E_PLOT_TYPE_DELTAAL")),
                new WelrevelComboBoxItem<DeltaHunterLabGraphModel.PlotTypeEnum>(DeltaHunterLabGraphModel.PlotTypeEnum.DeltaBL, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_DELTA_E_PLOT_TYPE_DELTABL"))
            };

        /// <inheritdoc />
        public override void Suspend()
        {
        }

        /// <inheritdoc />
        public override void Resume()
        {
            // Suspend keeps no state, so each Resume calls UpdateData again with the DataTree and
            // SessionInfo stored by the constructor.
            this._deltaLabGraphModel.UpdateData(this._dataTree, _sessionInfo);
        }

        /// <summary>
        /// Every editor is bound to the given model object, while the DataTree and SessionInfo are
        /// kept only for Resume. The order of steps matters: children first, then the top-level
        /// editors, then AddChildrenProperty, and last the validators, which read editors that must
        /// already exist.
        /// </summary>
        public DeltaHunterLabGraphProperty(DeltaHunterLabGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            // The model is stored so Resume can ask it to reload. The editors reach the model
            // through their own captured lambdas.
            this._deltaLabGraphModel = graph;
            this._dataTree = dataTree;
            this._sessionInfo = sessionInfo;

            // Iterates by index rather than foreach, because the same index selects the matching
            // style entry and is also passed to GetObservationTitleString.
            for (int i = 0; i < graph.ObservationConditionList.Count; i++)
            {
                // Disabled conditions get no children. For example, with three conditions of which
                // only the first and third are enabled, and two groups, the loop creates 2 × 2 × 8
                // = 32 children.
                if (!graph.ObservationConditionList[i].IsObservationCondition)
                {
                    continue;
                }

                // The style list is parallel to the condition list, so it must have an entry at
                // every index whose condition is enabled.
                DeltaHunterLabGraphModel.ObservationConditionStyleInfo styleInfo = graph.ObservationConditionStyleInfoList[i];

                // Built from the index together with the condition. It is shared by the children
                // of every group under this condition.
                string observationConditionTitle = GraphDataUtil.GetObservationTitleString(i, graph.ObservationConditionList[i]);

                // Children are added condition by condition, then group by group in
                // graph.GroupList order, then in the fixed order of the eight kinds below.
                foreach (GroupTrait groupTrait in graph.GroupList)
                {
                    // The group's display string is appended to the condition title after a space
                    // to form each child's name. All eight children of one condition and group
                    // receive the same name.
                    string group = GroupTraitSettingModel.GetGroupDispString(groupTrait);
                    // The target, sample and unselected-sample children edit marker series; the
                    // tolerance and warning children edit line series.
                    Children.Add(new SeriesTargetProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesSampleProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesUnselectedSampleProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesToleranceProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesWarningProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    // The three master children repeat target, tolerance and warning against the
                    // master style collections. No master sample child is created.
                    Children.Add(new SeriesMasterTargetProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesMasterToleranceProperty(observationConditionTitle, group, styleInfo, groupTrait));

                    Children.Add(new SeriesMasterWarningProperty(observationConditionTitle, group, styleInfo, groupTrait));
                }
            }

            // Top-level editors are created after the children. Each Create method assigns the
            // public properties it owns and registers them through AddProperty.
            CreateDisplayProperty(graph);
            CreateLAxisYProperty(graph);
            CreateHorizontalVerticalAxesProperty(graph);

            // Title, background, pane and grid editors are created last among the top-level
            // groups.
            CreateOthersProperty(graph);

            // Registers the children only after all of them exist. Each child filled its own
            // Properties list in its constructor.
            AddChildrenProperty(Children);

            // Pairs the L-axis validator with the LAxisScaleYMinAuto name. nameof keeps the key in
            // step with the property name.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(nameof(LAxisScaleYMinAuto), ValidateLAxisYProperty));
            // The a/b-axis validator is keyed on AxisTitleXVisible, the first editor built in
            // CreateHorizontalVerticalAxesProperty.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(nameof(AxisTitleXVisible), ValidateHorizontalVerticalAxesProperty));
        }

        /// <summary>
        /// Validate Y-Axis Property.
        /// </summary>
        /// <param name="obj">Input object that checks validate.</param>
        /// <param name="errmsg">Error message if validation check fails otherwise empty string.</param>
        public void ValidateLAxisYProperty(object obj, out string errmsg)
        {
            // Ignores obj and reads the current editor values, so the check covers the combination
            // of three auto flags and three manual numbers rather than only the editor just
            // changed. The message comes back through errmsg.
            GraphDataUtil.ValidateAxisProperty(
                this.LAxisScaleYMinAuto.Value,
                this.LAxisScaleYMaxAuto.Value,
                this.LAxisScaleYMainScaleAuto.Value,
                this.LAxisScaleYMinManualValue.Value.EditValue,
                this.LAxisScaleYMaxManualValue.Value.EditValue,
                this.LAxisScaleYMainScaleManualValue.Value.EditValue,
                out errmsg);
        }

        /// <summary>
        /// Validate Horizontal,Vertical Axes Property.
        /// </summary>
        /// <param name="obj">Input object that checks validate.</param>
        /// <param name="errmsg">Error message if validation check fails otherwise empty string.</param>
        public void ValidateHorizontalVerticalAxesProperty(object obj, out string errmsg)
        {
            // Like the L-axis check, reads only editor state. The width and main-scale auto flags
            // and their two manual values are passed together to
            // GraphDataUtil.ValidateAxisMainScaleProperty.
            GraphDataUtil.ValidateAxisMainScaleProperty(
                this.AxisWidthMaxAuto.Value,
                this.AxisScaleXMainScaleAuto.Value,
                this.AxisWidthMaxManualValue.Value.EditValue,
                this.AxisScaleXMainScaleManualValue.Value.EditValue,
                out errmsg);
        }

        /// <summary>
        /// Create Display property.
        /// </summary>
        /// <param name="graph">DeltaHunterLabGraphModel</param>
        private void CreateDisplayProperty(DeltaHunterLabGraphModel graph)
        {
            // The trailing 120 is passed to the combo property as given. The setter writes the
            // chosen enum value directly to graph.PlotType.
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<DeltaHunterLabGraphModel.PlotTypeEnum>(
                graph.PlotType, PlotTypeList, m => { graph.PlotType = m; }, 120));

            // Each flag below follows one pattern: the initial value is read from the model now,
            // and the lambda writes it back when the property is applied.
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b => { graph.AllSampleVisible = b; }));
            
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => { graph.GridVisible = b; }));

            // The legend flag lives on graph.LegendLabel.Label, not on the model itself.
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b => { graph.LegendLabel.Label.Visible = b; }));

            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, b => { graph.SampleDataNoVisible = b; }));

            // The regular and master tolerance flags are separate editors bound to separate model
            // flags.
            AddProperty(DisplayTolerance = new ApplicableProperty<bool>(graph.ToleranceVisible, b => { graph.ToleranceVisible = b; }));

            AddProperty(DisplayMasterTolerance = new ApplicableProperty<bool>(graph.MasterToleranceVisible, b => { graph.MasterToleranceVisible = b; }));
        }

        /// <summary>
        /// Create Y-Axis Property.
        /// </summary>
        /// <param name="graph">DeltaHunterLabGraphModel</param>
        private void CreateLAxisYProperty(DeltaHunterLabGraphModel graph)
        {
            // Shared range for the manual minimum and maximum of the L axis: -200 through 200. The
            // main-scale bound below is also derived from these two values.
            int minValue = -200;
            int maxValue = 200;
            // Upper limit of the decimal-place spin.
            int decimalPlace = 4;

            // Title visibility, text, color and font all edit graph.LAxisTitleY.Label.
            AddProperty(LAxisTitleYVisible = new ApplicableProperty<bool>(graph.LAxisTitleY.Label.Visible, b => { graph.LAxisTitleY.Label.Visible = b; }));
            AddProperty(LAxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.LAxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => { graph.LAxisTitleY.Label.Text = s.Value; }));
            // The label color is passed directly, without the two extra flags used for the
            // background colors.
            AddProperty(LAxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.LAxisTitleY.Label.Color, c => { graph.LAxisTitleY.Label.Color = c; }));
            // new FontFamily(name) from System.Drawing throws ArgumentException when the stored
            // name is not an installed family, so an unknown font name in the model fails here
            // during construction. The model's size is cast to float.
            AddProperty(LAxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.LAxisTitleY.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.LAxisTitleY.Label.Font.Style, graph.LAxisTitleY.Label.Font.Weight), (float)graph.LAxisTitleY.Label.Font.SizeInPoints), f =>
            {
                // On apply, the family name, the style and weight pair, and the size are written
                // to the label's font separately.
                graph.LAxisTitleY.Label.Font.Font = f.FontFamily.Name;
                HtFontStyle fontStyle = default(HtFontStyle);
                HtFontweight fontWeight = default(HtFontweight);
                // Splits one FontStyle into the model's separate style and weight, which are
                // filled through the out parameters.
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                graph.LAxisTitleY.Label.Font.Style = fontStyle;
                graph.LAxisTitleY.Label.Font.Weight = fontWeight;
                // The point size comes straight from the chosen WelrevelFont.
                graph.LAxisTitleY.Label.Font.SizeInPoints = f.FontSize;
            }));
            // Minimum auto flag, which is also the key of the L-axis validator.
            AddProperty(LAxisScaleYMinAuto = new ApplicableProperty<bool>(graph.LAxisY.Min.Auto, b => { graph.LAxisY.Min.Auto = b; }));
            // Manual minimum: steps by SpinEditFourDecimalPointIncrement, is bounded to -200
            // through 200, and is converted to double on apply.
            LAxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LAxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = minValue,
                MaxValue = maxValue,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, num => { graph.LAxisY.Min.ManualValue = Convert.ToDouble(num.EditValue); });

            // Registers the instance assigned above, which is the same object that
            // LAxisScaleYMinManualValue returns.
            AddProperty(LAxisScaleYMinManualValue);
            // Maximum auto flag, read by ValidateLAxisYProperty alongside the minimum.
            AddProperty(LAxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.LAxisY.Max.Auto, b => { graph.LAxisY.Max.Auto = b; }));
            // Manual maximum with the same bounds, mask and width as the manual minimum.
            LAxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LAxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = minValue,
                MaxValue = maxValue,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, num => { graph.LAxisY.Max.ManualValue = Convert.ToDouble(num.EditValue); });
            AddProperty(LAxisScaleYMaxManualValue);
            // Main-scale auto flag, stored on graph.LScaleY.MainScale.GridSpacing.
            AddProperty(LAxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.LScaleY.MainScale.GridSpacing.Auto, b => { graph.LScaleY.MainScale.GridSpacing.Auto = b; }));
            // The main-scale spin's lower bound is the decimal 0.0001, built from scale 4, and its
            // upper bound is the widest span the min and max spins allow, so it stays right when
            // min or max is edited later; the current span is checked by the axis validator.
            LAxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = new decimal(1, 0, 0, false, 4),
                MaxValue = maxValue - minValue,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, num => { graph.LScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(num.EditValue); });
            // With minValue -200 and maxValue 200, the spacing spin accepts 0.0001 through 400.
            AddProperty(LAxisScaleYMainScaleManualValue);
            // The sub-scale flag is stored on the model as SubScaleLVisible.
            AddProperty(LAxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleLVisible, b => { graph.SubScaleLVisible = b; }));

            // Decimal places from 0 through 4, using the increment and mask meant for decimal
            // places. Convert.ToInt32 turns the spin value into the model's int.
            AddProperty(LAxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.LAxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
                {
                    MinValue = 0,
                    MaxValue = decimalPlace,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalFourDecimalPointWidth
                }, i => { graph.LAxisY.DecimalPlace = Convert.ToInt32(i.EditValue); }));
        }

        /// <summary>
        /// Create 水平軸、垂直軸 Property.
        /// </summary>
        /// <param name="graph">DeltaHunterLabGraphModel</param>
        private void CreateHorizontalVerticalAxesProperty(DeltaHunterLabGraphModel graph)
        {
            // Center coordinates use the same -200 through 200 range as the L axis.
            int minValue = -200;
            int maxValue = 200;
            // Bounds of the manual maximum width, 1 through 100. They also determine the range of
            // the main-scale spacing built further down.
            int minValueCenterPositionWidth = 1;
            int maxValueCenterPositionWidth = 100;
            // Upper limit of the decimal-place spin.
            int decimalPlace = 4;

            // The a-axis title editors follow the same visibility, text, color, font pattern as
            // the L-axis title.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, b => { graph.AxisTitleX.Label.Visible = b; }));
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => { graph.AxisTitleX.Label.Text = s.Value; }));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color, c => { graph.AxisTitleX.Label.Color = c; }));
            // FontFamily construction here has the same behavior as for the L-axis title: an
            // unknown stored name throws during construction.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight), (float)graph.AxisTitleX.Label.Font.SizeInPoints), f =>
            {
                graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                HtFontStyle fontStyle = default(HtFontStyle);
                HtFontweight fontWeight = default(HtFontweight);
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                graph.AxisTitleX.Label.Font.Style = fontStyle;
                graph.AxisTitleX.Label.Font.Weight = fontWeight;
                graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
            }));

            // The b-axis title editors bind to graph.AxisTitleY, which is separate from
            // graph.LAxisTitleY.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, b => { graph.AxisTitleY.Label.Visible = b; }));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => { graph.AxisTitleY.Label.Text = s.Value; }));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color, c => { graph.AxisTitleY.Label.Color = c; }));
            // Same font round trip as the other titles: build from name, style, weight and size,
            // then split back on apply.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight), (float)graph.AxisTitleY.Label.Font.SizeInPoints), f =>
            {
                graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                HtFontStyle fontStyle = default(HtFontStyle);
                HtFontweight fontWeight = default(HtFontweight);
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                graph.AxisTitleY.Label.Font.Style = fontStyle;
                graph.AxisTitleY.Label.Font.Weight = fontWeight;
                graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
            }));

            // Center auto flag, stored on graph.CenterPointData.
            AddProperty(CenterPositionAuto = new ApplicableProperty<bool>(graph.CenterPointData.Auto, b => { graph.CenterPointData.Auto = b; }));
            // Manual center X, bounded to -200 through 200 and converted to double on apply.
            CenterPositionXManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterX, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = minValue,
                MaxValue = maxValue,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, d => { graph.CenterPointData.ManualValue.CenterX = Convert.ToDouble(d.EditValue); });

            AddProperty(CenterPositionXManualValue);
            // Manual center Y, with the same bounds and conversion as center X.
            CenterPositionYManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterY, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = minValue,
                MaxValue = maxValue,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, d => { graph.CenterPointData.ManualValue.CenterY = Convert.ToDouble(d.EditValue); });

            AddProperty(CenterPositionYManualValue);
            // Maximum-width auto flag, one of the four values passed to
            // ValidateHorizontalVerticalAxesProperty.
            AddProperty(AxisWidthMaxAuto = new ApplicableProperty<bool>(graph.MaxWidthData.Auto, b => { graph.MaxWidthData.Auto = b; }));
            // Must be created before AxisScaleXMainScaleManualValue, whose bounds read this
            // editor's EditValue. Building it later would leave the property null at that point
            // and throw.
            AxisWidthMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.MaxWidthData.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = minValueCenterPositionWidth,
                MaxValue = maxValueCenterPositionWidth,
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, d => { graph.MaxWidthData.ManualValue = Convert.ToDouble(d.EditValue); });

            // Registered before the spacing editor, whose bounds depend on its current value.
            AddProperty(AxisWidthMaxManualValue);
            // Main-scale auto flag of graph.ScaleX.
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto, b => { graph.ScaleX.MainScale.GridSpacing.Auto = b; }));
            // Bounds come from the width's value at this point. For a width of 1 the spacing spin
            // allows 0.02 through 2, and for a width of 100 it allows 2 through 200. They are not
            // recomputed when the width is edited later, and both values are passed together to
            // ValidateHorizontalVerticalAxesProperty.
            AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = Convert.ToDecimal(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2 / 100),
                MaxValue = Convert.ToDecimal(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2),
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, d => { graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue); });
            // Registered after its bounds were fixed from the width editor above.
            AddProperty(AxisScaleXMainScaleManualValue);
            // The a/b sub-scale flag is stored on the model as SubScaleABVisible.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleABVisible, b => { graph.SubScaleABVisible = b; }));
            // Decimal places of graph.AxisX, 0 through 4, converted to int on apply.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
                {
                    MinValue = 0,
                    MaxValue = decimalPlace,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalFourDecimalPointWidth
                }, i => { graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue); }));
        }

        /// <summary>
        /// Create その他 Property.
        /// </summary>
        /// <param name="graph">DeltaHunterLabGraphModel</param>
        private void CreateOthersProperty(DeltaHunterLabGraphModel graph)
        {
            // Title visibility, text, color and font all edit graph.Title.Label.
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b => { graph.Title.Label.Visible = b; }));
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => { graph.Title.Label.Text = s.Value; }));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color, c => { graph.Title.Label.Color = c; }));
            // Same font round trip as the axis titles. An uninstalled family name in the model
            // throws here.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight), (float)graph.Title.Label.Font.SizeInPoints), f =>
            {
                graph.Title.Label.Font.Font = f.FontFamily.Name;
                HtFontStyle fontStyle = default(HtFontStyle);
                HtFontweight fontWeight = default(HtFontweight);
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                graph.Title.Label.Font.Style = fontStyle;
                graph.Title.Label.Font.Weight = fontWeight;
                graph.Title.Label.Font.SizeInPoints = f.FontSize;
            }));

            // The background color is built with the two extra flags set to true, like the pane
            // background below.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c => { graph.BackGround.BackColor = c; }));
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), c => { graph.Pane.BackColor = c; }));
            // The border color is passed directly, without the extra flags.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor, c => { graph.Pane.BorderColor = c; }));
            // The grid color pairs with the GridVisible display flag but is stored separately on
            // graph.GridColor.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor, c => { graph.GridColor = c; }));
        }
    }
}
