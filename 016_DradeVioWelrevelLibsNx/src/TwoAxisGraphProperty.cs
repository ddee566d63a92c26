/*
 * Builds the settings model that a property panel edits for a two-axis graph. Each editable
 * setting of a TwoAxisGraphModel is wrapped in an ApplicableProperty. That property starts from
 * the model's current value and carries a callback that writes an edited value back into the
 * model. The constructor first adds three marker-style children for every group in the graph, then
 * the display, X axis, Y axis and other settings, and last registers two validators that check
 * each axis's auto flags and manual values together. X and Y use the same bounds: manual limits
 * from -20000 to 20000, grid spacing from 0.0001 to 40000, and 0 to 4 decimal places.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using DradeVio.Welrevel.Libs.Core;
using System.Windows;
using System.Windows.Controls;
namespace DradeVio.Welrevel.Libs.Nx
 .CanvasItem
{
    /// <summary>
    /// Each WelrevelCategory attribute below carries three resource keys that run from a section,
    /// such as display or the X axis, through a group, such as label or axis, down to the single
    /// item. The public properties are assigned only inside the Create methods the constructor
    /// calls, so they are null until construction finishes.
    /// </summary>
    public class TwoAxisGraphProperty:ApplicableBase
    {
        /// <summary>
        /// Kept so that Resume can refresh this same model; the apply callbacks capture the
        /// constructor's graph parameter directly rather than reading this field.
        /// </summary>
        private TwoAxisGraphModel _twoAxisGraphModel;
        /// <summary>
        /// The data tree and the session are stored only so they can be passed back to UpdateData
        /// in Resume.
        /// </summary>
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;

        public override void Suspend()
        {
            
        }

        public override void Resume()
        {
            // Refreshes the graph's data from the data tree and session saved at construction, so
            // the graph reflects any changes made while this object was suspended.
            _twoAxisGraphModel.UpdateData(_dataTree, _sessionInfo);
        }


        // Display properties
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }

        /// <summary>
        /// Starts from graph.GridVisible, and the apply callback in CreateDisplayProperty writes
        /// the flag back to it.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        /// <summary>
        /// Bound to graph.LegendLabel.Label.Visible, a flag on the legend's label rather than on
        /// the graph itself.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE_DATA_NO")]
        public ApplicableProperty<bool> SampleDataNoVisible { get; private set; }

        // Axis X  properties
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        /// <summary>
        /// The text editor is built with the shared GraphDataUtil length and width limits, and only
        /// its Value string is written back to the label.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }


        /// <summary>
        /// Each scale limit is a pair made of an Auto flag and a manual value; the X validator
        /// reads both halves of all three pairs together.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMinAuto { get; private set; }

        /// <summary>
        /// Bounded to -20000 through 20000 by locals in CreateAxisXProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }

        /// <summary>
        /// Bounded to 0.0001 through 40000, the widest span the manual minimum and maximum allow.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }


        /// <summary>
        /// Bounded to 0 through 4 and written back to graph.AxisX.DecimalPlace as an int.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }


        // Axis Y  properties
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }


        /// <summary>
        /// The Y axis pairs mirror the X ones and use the same bounds, but they are set up
        /// separately in CreateAxisYProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMinAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMainScaleAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible { get; private set; }

        /// <summary>
        /// Bounded to 0 through 4, like the X axis setting.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace { get; private set; }


        // Other properties
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        /// <summary>
        /// Edits graph.Title.Label.Text under the same shared length and width limits as the axis
        /// titles.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        /// <summary>
        /// Unlike the title and border colours, the background and pane fill colours are built with
        /// the WelrevelColor constructor and two extra flags rather than by a cast.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// Bound to graph.GridColor, which holds the colour of the grid lines.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }


        
        /// <summary>
        /// The order of the steps below fixes the order of the entries. Children gets three entries
        /// per group, in target, sample and unselected order, so a graph with two groups starts
        /// with six. The scalar settings are then registered through AddProperty.
        /// </summary>
        public TwoAxisGraphProperty(TwoAxisGraphModel graph, DataTree dataTree,SessionInfo sessionInfo)
        {
            _twoAxisGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Series properties
            foreach (GroupTrait groupTrait in graph.GroupList)
            {
                // The graph and the group are both passed, so that each child can look up that
                // group's own marker style entry in the graph.
                Children.Add(new SeriesTargetProperty(groupTrait, graph));
                Children.Add(new SeriesSampleProperty(groupTrait, graph));
                Children.Add(new SeriesUnselectedSampleProperty(groupTrait, graph));
            }

            // Each Create method both assigns its public properties and registers them through
            // AddProperty. They run before the validators are registered, and the validators read
            // these properties whenever they run.
            CreateDisplayProperty(graph);
            CreateAxisXProperty(graph);
            CreateAxisYProperty(graph);
            CreateOthersProperty(graph);
            // Called after the loop so that it receives every series child of every group.
            AddChildrenProperty(Children);


            // validation list
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.ValidateAxisXProperty, ValidateAxisXProperty));
            // Each entry pairs a resource message with a check method that takes an object and
            // returns its error text through an out string; the X check is registered before the Y
            // check.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.ValidateAxisYProperty, ValidateAxisYProperty));

        }

        /// <summary>
        /// Reads the Value of each editor property rather than the graph model's own fields. It
        /// passes the three Auto flags and the three manual EditValues for the minimum, maximum and
        /// grid spacing, in that order. GraphDataUtil.ValidateAxisProperty decides what errmsg
        /// holds.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {

            GraphDataUtil.ValidateAxisProperty(AxisScaleXMinAuto.Value, AxisScaleXMaxAuto.Value, AxisScaleXMainScaleAuto.Value
                , AxisScaleXMinManualValue.Value.EditValue, AxisScaleXMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
           
        }

        /// <summary>
        /// The same check as ValidateAxisXProperty, run on the Y axis editors in the same argument
        /// order.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {

            GraphDataUtil.ValidateAxisProperty(AxisScaleYMinAuto.Value, AxisScaleYMaxAuto.Value, AxisScaleYMainScaleAuto.Value
                , AxisScaleYMinManualValue.Value.EditValue, AxisScaleYMaxManualValue.Value.EditValue, AxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);

        }


        /// <summary>
        /// Each display flag starts from the matching model value, and its callback sets that same
        /// value back on the graph.
        /// </summary>
        private void CreateDisplayProperty(TwoAxisGraphModel graph)
        {
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b =>
            {
                graph.AllSampleVisible = b;
            }));

            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b =>
            {
                graph.GridVisible = b;
            }));

            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b =>
            {
                graph.LegendLabel.Label.Visible = b;
            }));

            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, b =>
            {
                graph.SampleDataNoVisible = b;
            }));
        }

        /// <summary>
        /// MinValue and MaxValue are locals shared by the minimum, maximum and grid-spacing editors
        /// below, so changing them here moves all three bounds at once. CreateAxisYProperty keeps
        /// its own copies, so the Y axis does not follow such a change.
        /// </summary>
        private void CreateAxisXProperty(TwoAxisGraphModel graph)
        {
            int MinValue = -20000;
            int MaxValue = 20000;
            // Upper bound for the decimal-place editor, whose lower bound is 0.
            int DecimalPlaceMaxValue = 4;

            // Controls only whether the X axis title label is shown; the text, colour and font of
            // the title are edited separately.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, b =>
            {
                graph.AxisTitleX.Label.Visible = b;
            }));

            // The text editor is created with the model's current title text and the shared
            // GraphDataUtil limits; on apply, only the Value string goes back to the label.
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s =>
            {
                graph.AxisTitleX.Label.Text = s.Value;
            }));

            // The model colour is cast to WelrevelColor for the editor, and the chosen colour is
            // assigned straight back to the label.
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleX.Label.Color, c =>
            {
                graph.AxisTitleX.Label.Color = c;
            }));


            // A System.Drawing FontFamily is built from the stored family name. The label's style
            // and weight are merged into one FontStyle, and the point size is narrowed from double
            // to float for the editor.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font),
                                                                                        HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight),
                                                                                        (float)graph.AxisTitleX.Label.Font.SizeInPoints), f =>
                                                                                        {
                                                                                            // Only the family name goes back to the model, not
                                                                                            // the FontFamily object.
                                                                                            graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                                                                                            // WelrevelFont carries one FontStyle while the label
                                                                                            // stores style and weight separately, so the style
                                                                                            // is split into two out values before both are
                                                                                            // assigned.
                                                                                            HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle style, out HtFontweight weight);
                                                                                            graph.AxisTitleX.Label.Font.Style = style;
                                                                                            graph.AxisTitleX.Label.Font.Weight = weight;
                                                                                            // The size is widened from the editor's float back
                                                                                            // to double, so the model receives the float's
                                                                                            // value.
                                                                                            graph.AxisTitleX.Label.Font.SizeInPoints = (double)f.FontSize;
                                                                                        }));

            // Auto flag for the X minimum; the manual minimum editor below is still built and
            // applied whatever this flag holds.
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(graph.AxisX.Min.Auto, b =>
            {
                graph.AxisX.Min.Auto = b;
            }));

            IApplicableProperty axisScaleYMinManualValueProperty;
            // The manual minimum starts from the model value and steps by the four-decimal
            // increment. It is bounded to -20000 through 20000 and uses the
            // AutoCorrectByValidValue invalid-input behaviour.
            AddProperty(axisScaleYMinManualValueProperty = AxisScaleXMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                                        graph.AxisX.Min.ManualValue,
                                                                                                                        GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = MinValue,
                MaxValue = MaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // EditValue is converted to a double for the model. Nothing here compares the
                // minimum with the maximum; that pairing is left to ValidateAxisXProperty.
                graph.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue);
            }));


            // Auto flag for the X maximum, the partner of the manual value that follows.
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(graph.AxisX.Max.Auto, b =>
            {
                graph.AxisX.Max.Auto = b;
            }));

            IApplicableProperty axisScaleYMaxManualValueProperty;
            // Built the same way as the minimum editor, with the same -20000 through 20000 bounds,
            // increment, mask and width.
            AddProperty(axisScaleYMaxManualValueProperty = AxisScaleXMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                                        graph.AxisX.Max.ManualValue,
                                                                                                                        GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = MinValue,
                MaxValue = MaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // Written back as a double; whether it exceeds the minimum is checked only by the
                // validator.
                graph.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // Auto flag for the X main grid spacing, stored on graph.ScaleX rather than
            // graph.AxisX.
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto, b =>
            {
                graph.ScaleX.MainScale.GridSpacing.Auto = b;
            }));

            // The upper bound for grid spacing is the widest span the manual minimum and maximum
            // can have, so it stays correct when the minimum or maximum is edited later. The
            // spacing is checked against the current range by ValidateAxisXProperty.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                                        graph.ScaleX.MainScale.GridSpacing.ManualValue,
                                                                                                                        GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0.0001m,
                MaxValue = MaxValue - MinValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // The bounds set above work out to 0.0001 through 40000, that is 20000 minus
                // -20000. A spacing of 0 is excluded, and the value is stored as a double on the X
                // main scale's grid spacing.
                graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // Sub-scale visibility is kept as a flag on the graph itself, not on ScaleX.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleXVisible, b =>
            {
                graph.SubScaleXVisible = b;
            }));

            // Uses its own increment and mask from GraphDataUtil, but the same width as the
            // four-decimal editors above, with bounds 0 through 4.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisX.DecimalPlace,
                                                                                        GraphDataUtil.DecimalPlaceSpinEditIncrement,
                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = DecimalPlaceMaxValue,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, i =>
            {
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with halves
                // going to even, so 2.5 would become 2; the 0 to 4 bounds keep the result in
                // range.
                graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue);
            }));
        }


        /// <summary>
        /// Mirrors CreateAxisXProperty for the Y axis, reading and writing AxisTitleY, AxisY and
        /// ScaleY with the same bounds and editor settings.
        /// </summary>
        private void CreateAxisYProperty(TwoAxisGraphModel graph)
        {
            int MinValue = -20000;
            int MaxValue = 20000;
            int DecimalPlaceMaxValue = 4;

            // Controls whether the Y axis title label is shown.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, b =>
            {
                graph.AxisTitleY.Label.Visible = b;
            }));

            // Same text limits as the X title; only the Value string is applied.
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s =>
            {
                graph.AxisTitleY.Label.Text = s.Value;
            }));

            // The label colour is cast to WelrevelColor for the editor, and the chosen colour is
            // assigned straight back.
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleY.Label.Color, c =>
            {
                graph.AxisTitleY.Label.Color = c;
            }));

            // The family name, the merged style and the float size are built the same way as for
            // the X title font.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font),
                                                                                   HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight),
                                                                                   (float)graph.AxisTitleY.Label.Font.SizeInPoints), f =>
            {
                graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                // Splits the editor's single FontStyle into the separate style and weight the
                // label stores.
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle style, out HtFontweight weight);
                graph.AxisTitleY.Label.Font.Style = style;
                graph.AxisTitleY.Label.Font.Weight = weight;
                // The float size from the editor is widened back to double.
                graph.AxisTitleY.Label.Font.SizeInPoints = (double)f.FontSize;
            }));

            // Auto flag for the Y minimum.
            AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto, b =>
            {
                graph.AxisY.Min.Auto = b;
            }));

            IApplicableProperty axisScaleYMinManualValueProperty;
            // Bounded to -20000 through 20000, with the four-decimal increment, mask and width.
            AddProperty(axisScaleYMinManualValueProperty = AxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                                        graph.AxisY.Min.ManualValue,
                                                                                                                        GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = MinValue,
                MaxValue = MaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // Stored as a double; how it relates to the Y maximum is checked by
                // ValidateAxisYProperty.
                graph.AxisY.Min.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // Auto flag for the Y maximum.
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto, b =>
            {
                graph.AxisY.Max.Auto = b;
            }));


            IApplicableProperty axisScaleYMaxManualValueProperty;
            // Same bounds and editor settings as the Y minimum.
            AddProperty(axisScaleYMaxManualValueProperty = AxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                                        graph.AxisY.Max.ManualValue,
                                                                                                                        GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = MinValue,
                MaxValue = MaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // Stored as a double on AxisY.Max.
                graph.AxisY.Max.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // Auto flag for the Y main grid spacing on ScaleY.
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto, b =>
            {
                graph.ScaleY.MainScale.GridSpacing.Auto = b;
            }));

            // The bound here is worked out the same way as for X: the widest span the Y manual
            // minimum and maximum can have. The spacing is checked against the current range by
            // ValidateAxisYProperty.
            AddProperty(AxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                                                                                                            graph.ScaleY.MainScale.GridSpacing.ManualValue,
                                                                                                            GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                                            WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0.0001m,
                MaxValue = MaxValue - MinValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, d =>
            {
                // Bounded to 0.0001 through 40000, as on the X axis, and stored as a double.
                graph.ScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // Y sub-scale visibility is held on the graph, like the X one.
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible, b =>
            {
                graph.SubScaleYVisible = b;
            }));

            // Decimal places for the Y axis, bounded to 0 through 4.
            AddProperty(AxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.DecimalPlace,
                                                                                        GraphDataUtil.DecimalPlaceSpinEditIncrement,
                                                                                        WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = DecimalPlaceMaxValue,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth

            }, i =>
            {
                // Converted with the same halves-to-even rounding as the X axis value.
                graph.AxisY.DecimalPlace = Convert.ToInt32(i.EditValue);
            }));
        }

        /// <summary>
        /// Sets up the graph title and the colour settings that belong to neither axis.
        /// </summary>
        private void CreateOthersProperty(TwoAxisGraphModel graph)
        {
            // Shows or hides the graph title label.
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b =>
            {
                graph.Title.Label.Visible = b;
            }));

            // The graph title uses the same text length and width limits as the axis titles.
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s =>
            {
                graph.Title.Label.Text = s.Value;
            }));

            // Cast to WelrevelColor like the axis title colours.
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Title.Label.Color, c =>
            {
                graph.Title.Label.Color = c;
            }));

            // Built from the title label's family name, merged style and narrowed size, like the
            // axis title fonts.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font),
                                                                                   HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                                                                                   (float)graph.Title.Label.Font.SizeInPoints), f =>
                                                                                   {
                                                                                       graph.Title.Label.Font.Font = f.FontFamily.Name;
                                                                                       // Splits the FontStyle back into the separate style
                                                                                       // and weight that the title label stores.
                                                                                       HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle style, out HtFontweight weight);
                                                                                       graph.Title.Label.Font.Style = style;
                                                                                       graph.Title.Label.Font.Weight = weight;
                                                                                       // The float size is widened back to double.
                                                                                       graph.Title.Label.Font.SizeInPoints = (double)f.FontSize;
                                                                                   }));

            // The colour of the whole graph background, built with the WelrevelColor constructor
            // and two true flags rather than by a cast.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c =>
            {
                graph.BackGround.BackColor = c;
            }));

            // Pane fill colour, built the same way as the background colour.
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), c =>
            {
                graph.Pane.BackColor = c;
            }));

            // The pane border colour uses the cast, like the text colours.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Pane.BorderColor, c =>
            {
                graph.Pane.BorderColor = c;
            }));

            // The grid line colour is read from and written to graph.GridColor.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.GridColor, c =>
            {
                graph.GridColor = c;
            }));
        }


        // Marker properties
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Marker colour, type and size editors for one group's target series. The group's
            /// display string is the child's header, and the three editors are added to Properties
            /// in colour, type and size order.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerStyleProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMakerSizeProperty;


            /// <summary>
            /// Colour of the target marker for this group.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColorProperty; }  }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerStyleProperty; } }

            /// <summary>
            /// A combo box whose entries come from MarkerSize.MarkerSizeComboBoxList.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMakerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(GroupTrait groupTrait, TwoAxisGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // The group's entry is looked up once, and every apply callback below writes into
                // this same info object.
                var info = graph.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The marker type choices come from GraphPointData.MarkerStyleList1, the same list
                // all three series kinds use.
                _targetMarkerStyleProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The stored double size is converted to a MarkerSizeData so that it can be
                // selected in the combo box, and applying writes its MarkerSize back to info.Size.
                _targetMakerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // The order of the adds sets the order of the editors: colour, then type, then
                // size.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerStyleProperty);
                Properties.Add(_targetMakerSizeProperty);
            }

            public override void Suspend()
            {
               
            }
        }

        public class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the markers of one group's sample series, built from
            /// SampleMarkerStyleInfo in the same way as the target series.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerStyleProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMakerSizeProperty;


            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get { return _sampleMarkerColorProperty; } }

            /// <summary>
            /// The marker type choices come from GraphPointData.MarkerStyleList1, as for the target
            /// series.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get { return _sampleMarkerStyleProperty; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get { return _sampleMakerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(GroupTrait groupTrait, TwoAxisGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Uses the sample entry for this group rather than the target entry; the callbacks
                // write into this info.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _sampleMarkerStyleProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size goes through MarkerSizeData for the combo box and back to info.Size as
                // MarkerSize.
                _sampleMakerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Colour, type and size are added in the same order as in the target series.
                Properties.Add(_sampleMarkerColorProperty);
                Properties.Add(_sampleMarkerStyleProperty);
                Properties.Add(_sampleMakerSizeProperty);
            }

            public override void Suspend()
            {
              
            }
        }

        public class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the markers of one group's unselected samples, read from
            /// UnselectedSampleMarkerStyleInfo.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _unselectedSampleMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _unselectedSampleMarkerStyleProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMakerSizeProperty;


            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get { return _unselectedSampleMarkerColorProperty; } }

            /// <summary>
            /// The marker type choices come from the same MarkerStyleList1 as the other two series
            /// kinds.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get { return _unselectedSampleMarkerStyleProperty; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get { return _unselectedSampleMakerSizeProperty; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(GroupTrait groupTrait, TwoAxisGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looks up this group's unselected-sample entry once; every apply callback writes
                // into it.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _unselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _unselectedSampleMarkerStyleProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size round-trips through MarkerSizeData exactly as in the other two series
                // classes.
                _unselectedSampleMakerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // The editors are added in the same colour, type and size order as the other
                // series classes.
                Properties.Add(_unselectedSampleMarkerColorProperty);
                Properties.Add(_unselectedSampleMarkerStyleProperty);
                Properties.Add(_unselectedSampleMakerSizeProperty);
            }

            public override void Suspend()
            {
 
            }
        }
    }
}
