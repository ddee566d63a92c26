/*
 * Builds the editable property set for a multi-channel graph model and binds each entry back to
 * that model. The constructor runs four creation methods. Each one seeds a property wrapper with
 * the model's current value, gives it a lambda that writes an edited value back into the same
 * model, and registers it with AddProperty. Once the properties exist, the constructor registers a
 * Y-axis validator that reads six of them. The data tree and session info kept from construction
 * are used only by Resume, which asks the model to reload its data; Suspend does nothing.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Nx.Properties;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{    
    /// <summary>
    /// Splits the properties into four regions (data, display, Y axis, others) and relies on
    /// ApplicableBase for AddProperty and the ValidationInfoList that the constructor fills.
    /// </summary>
    public class MultiChannelGraphProperty : ApplicableBase
    {
        /// <summary>
        /// Holds the same model object that the setter lambdas capture through the graph parameter;
        /// only Resume reads this field.
        /// </summary>
        private MultiChannelGraphModel _multiChannelGraphModel = null;
        /// <summary>
        /// Together with _sessionInfo, stored only to be handed to UpdateData in Resume; nothing
        /// else here reads either field.
        /// </summary>
        private DataTree _dataTree = null;
        private SessionInfo _sessionInfo = null;

        /// <summary>
        /// The three arguments are stored before any property is built, and every Create method
        /// receives the same graph instance, so all setter lambdas write into the model this
        /// property set was built from.
        /// </summary>
        public MultiChannelGraphProperty(MultiChannelGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            _multiChannelGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            // All four Create calls must finish before the validator can be used, because
            // ValidateAxisYProperty dereferences properties that CreateAxisYProperty assigns;
            // calling it while they are still null would throw a NullReferenceException.
            CreateDataProperty(graph);
            CreateDisplayProperty(graph);
            CreateAxisYProperty(graph);
            CreateOthersProperty(graph);
            // The validator is added last, after the six Y-axis properties it reads are assigned,
            // and is paired with the IDS_LIBS_NX_GRAPH_SCALE_SETTING resource string inside a
            // GraphDataUtil.ValidationInfo.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_SCALE_SETTING,
                new Validate(ValidateAxisYProperty)));
        }

        /// <summary>
        /// Does nothing; no state is paused or released when this property set is suspended.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Asks the model to rebuild its data from the data tree and session info captured at
        /// construction; no property wrapper is touched.
        /// </summary>
        public override void Resume()
        {
            _multiChannelGraphModel.UpdateData(_dataTree, _sessionInfo);
        }
        
        /// <summary>
        /// Collects the three Auto flags and the three manual EditValues and leaves the decision to
        /// GraphDataUtil.ValidateAxisProperty, whose message comes back through errmsg. It reads
        /// the values held by the property wrappers, not the model's AxisY and ScaleY fields.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(AxisScaleYMinAuto.Value, AxisScaleYMaxAuto.Value,
                AxisScaleYMainScaleAuto.Value, AxisScaleYMinManualValue.Value.EditValue,
                AxisScaleYMaxManualValue.Value.EditValue, AxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);
        }

        #region Data Property

        /// <summary>
        /// Each WelrevelCategory attribute carries three resource keys. In this region, all
        /// fourteen data properties share the first key, and the second key is shared by the
        /// properties of one series (target, sample, tolerance or warning), so the keys group the
        /// properties.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
        public ApplicableWelrevelComboBoxProperty<HtLineStyle> TargetLineStyle { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
        public ApplicableProperty<WelrevelColor> TargetColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
        public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerType { get; private set; }

        /// <summary>
        /// Marker size is exposed as a MarkerSize.MarkerSizeData combo entry rather than a raw
        /// double; CreateDataProperty converts in both directions.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
        public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSize { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
        public ApplicableWelrevelComboBoxProperty<HtLineStyle> SampleLineStyle { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
        public ApplicableProperty<WelrevelColor> SampleColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
        public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerType { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
        public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSize { get; private set; }

        /// <summary>
        /// The tolerance and warning series offer a line size instead of a marker type and size,
        /// matching the LineSeriesStyleInfo they are bound to.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
        public ApplicableProperty<WelrevelColor> ToleranceColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
        public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyle { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
        public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ToleranceLineSize { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
        public ApplicableProperty<WelrevelColor> WarningColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
        public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyle { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DATA", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
        public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> WarningLineSize { get; private set; }

        /// <summary>
        /// Every getter and setter here goes through element 0 of the matching style-info list, so
        /// each list needs at least one entry when this runs, and edits reach only that first
        /// entry. Target and sample bind to MarkerSeriesStyleInfo; tolerance and warning bind to
        /// LineSeriesStyleInfo. The setter lambdas index the list again when they run, so they
        /// write into whatever object sits at index 0 at that moment, not necessarily the one read
        /// here.
        /// </summary>
        public void CreateDataProperty(MultiChannelGraphModel graph)
        {
            // The line-style and size combos receive 120d as a final argument; the colour and
            // marker-type properties are built without it. All four line-style properties draw
            // their options from GraphLineData.LineStyleList.
            TargetLineStyle =new ApplicableWelrevelComboBoxProperty<HtLineStyle>(graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.LineStyle, GraphLineData.LineStyleList, m => graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.LineStyle = m, 120d);
            AddProperty(TargetLineStyle);
            TargetColor = new ApplicableProperty<WelrevelColor>(graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.Color, c => graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.Color = c);
            AddProperty(TargetColor);
            // Both marker-type properties offer GraphPointData.MarkerStyleList1 through an
            // icon-capable combo box.
            TargetMarkerType =new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.MarkerStyle, GraphPointData.MarkerStyleList1, m => graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.MarkerStyle = m);
            AddProperty(TargetMarkerType);
            // The model stores a double. ConvertDoubleToMarkerSizeData maps it to an entry of
            // MarkerSizeComboBoxList, and the setter writes back d.MarkerSize, so after a round
            // trip the model holds the chosen entry's own size value.
            TargetMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.Size), MarkerSize.MarkerSizeComboBoxList, d => graph.TargetMarkerStyleInfo[0].MarkerSeriesStyleInfo.Size = d.MarkerSize, 120d);
            AddProperty(TargetMarkerSize);
            SampleLineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.LineStyle, GraphLineData.LineStyleList, m => graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.LineStyle = m, 120d);
            AddProperty(SampleLineStyle);
            SampleColor = new ApplicableProperty<WelrevelColor>(graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.Color, c => graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.Color = c);
            AddProperty(SampleColor);
            SampleMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.MarkerStyle, GraphPointData.MarkerStyleList1, m => graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.MarkerStyle = m);
            AddProperty(SampleMarkerType);
            SampleMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.Size), MarkerSize.MarkerSizeComboBoxList, d => graph.SampleMarkerStyleInfo[0].MarkerSeriesStyleInfo.Size = d.MarkerSize, 120d);
            AddProperty(SampleMarkerSize);
            ToleranceLineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.LineStyle, GraphLineData.LineStyleList, m => graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.LineStyle = m, 120d);
            AddProperty(ToleranceLineStyle);
            ToleranceColor = new ApplicableProperty<WelrevelColor>(graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.Color, c => graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.Color = c);
            AddProperty(ToleranceColor);
            // Uses the same double-to-entry mapping as marker size, here via
            // LineWidth.ConvertDoubleToLineWidthData, with d.LineWidth written back to
            // LineSeriesStyleInfo.LineWidth.
            ToleranceLineSize = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.LineWidth), LineWidth.LineWidthComboBoxList, d => graph.ToleranceMarkerStyleInfo[0].LineSeriesStyleInfo.LineWidth = d.LineWidth, 120d);
            AddProperty(ToleranceLineSize);
            WarningLineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.LineStyle, GraphLineData.LineStyleList, m => graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.LineStyle = m, 120d);
            AddProperty(WarningLineStyle);
            WarningColor = new ApplicableProperty<WelrevelColor>(graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.Color, c => graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.Color = c);
            AddProperty(WarningColor);
            WarningLineSize = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.LineWidth), LineWidth.LineWidthComboBoxList, d => graph.WarningMarkerStyleInfo[0].LineSeriesStyleInfo.LineWidth = d.LineWidth, 120d);
            AddProperty(WarningLineSize);
        }
        #endregion

        #region Display Property
        /// <summary>
        /// These visibility flags share the display-data key, and each maps one-to-one onto a bool
        /// of the same name on the model.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TARGET")]        
        public ApplicableProperty<bool> TargetVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE")]        
        public ApplicableProperty<bool> ToleranceUpperVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE")]        
        public ApplicableProperty<bool> ToleranceLowerVisible { get; private set; }
        
        /// <summary>
        /// The grid and judgement-result flags share the display-option key instead.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_JUDGEMENT")]
        public ApplicableProperty<bool> JudgementResultVisible { get; private set; }

        /// <summary>
        /// Each statement assigns the property and passes that same instance to AddProperty in one
        /// expression. Registration starts with GridVisible, which differs from the declaration
        /// order above. All five bind directly to model bools with no conversion.
        /// </summary>
        public void CreateDisplayProperty(MultiChannelGraphModel graph)
        {            
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => graph.GridVisible = b));
            AddProperty(TargetVisible = new ApplicableProperty<bool>(graph.TargetVisible, b => graph.TargetVisible = b));
            AddProperty(ToleranceUpperVisible = new ApplicableProperty<bool>(graph.ToleranceUpperVisible, b => graph.ToleranceUpperVisible = b));
            AddProperty(ToleranceLowerVisible = new ApplicableProperty<bool>(graph.ToleranceLowerVisible, b => graph.ToleranceLowerVisible = b));
            AddProperty(JudgementResultVisible = new ApplicableProperty<bool>(graph.JudgementResultVisible, b => graph.JudgementResultVisible = b));
        }
        #endregion

        #region Axis Y Property
        /// <summary>
        /// Covers the Y-axis title label, the scale bounds with their auto switches, main-scale
        /// spacing, sub-scale visibility and decimal places.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        /// <summary>
        /// Each Auto flag pairs with the manual value declared after it, and the validator reads
        /// both halves of every pair.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMinAuto { get; private set; }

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
        /// Decimal places are held as a WelrevelNumericalValue and converted to an int only when
        /// written back.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_DATA", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace { get; private set; }

        /// <summary>
        /// The bounds are fixed local constants: the manual minimum and maximum each range from
        /// -20000 to 20000, and decimal places from 0 to 2. Every numerical editor here uses
        /// WaitForValidValue as its invalid-input behaviour. All of them share the five-digit,
        /// four-decimal mask and width, except the decimal-place editor, which has its own
        /// increment and mask but the same width.
        /// </summary>
        private void CreateAxisYProperty(MultiChannelGraphModel graph)
        {
            const int AXIS_MIN_VALUE = -20000;
            const int AXIS_MAX_VALUE = 20000;
            const int DECIMAL_PLACE_MIN_VALUE = 0;
            const int DECIMAL_PLACE_MAX_VALUE = 2;

            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, b => graph.AxisTitleY.Label.Visible = b));
            // The title text is wrapped in a new WelrevelBindableTextPanel built from the current
            // label text, and the setter stores s.Value back, not the panel.
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(graph.AxisTitleY.Label.Text), s => graph.AxisTitleY.Label.Text = s.Value));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color, c => graph.AxisTitleY.Label.Color = c));
            // Converts the model's font (family name, style, weight, point size) to a WelrevelFont
            // and back. Reading combines style and weight into one FontStyle and casts the size to
            // float. Writing splits FontStyle into style and weight through
            // ConvertFontStyleToHtFontStyle and stores the family name and size separately. The
            // stored name must match an installed family, because new FontFamily throws
            // ArgumentException otherwise.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight), (float)graph.AxisTitleY.Label.Font.SizeInPoints), f => { graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name; HtFontStyle style = default; HtFontweight weight = default; HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight); graph.AxisTitleY.Label.Font.Style = style; graph.AxisTitleY.Label.Font.Weight = weight; graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize; }));
            AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto, b => graph.AxisY.Min.Auto = b));
            AddProperty(AxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = AXIS_MIN_VALUE, MaxValue = AXIS_MAX_VALUE, Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask, Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth }, d => graph.AxisY.Min.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto, b => graph.AxisY.Max.Auto = b));
            AddProperty(AxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = AXIS_MIN_VALUE, MaxValue = AXIS_MAX_VALUE, Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask, Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth }, d => graph.AxisY.Max.ManualValue = System.Convert.ToDouble(d.EditValue)));
            // The spacing Auto flag lives on ScaleY.MainScale.GridSpacing, not on AxisY like the
            // bounds. With the constants above, the spacing editor below accepts 0.0001 up to
            // 20000 - (-20000) = 40000.
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto, b => graph.ScaleY.MainScale.GridSpacing.Auto = b));
            // The main-scale spacing upper bound is the widest span the manual min and max allow,
            // so it stays right when those values are later edited; the axis validator is what
            // checks the final combination.
            AddProperty(AxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.ScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0.0001m, MaxValue = AXIS_MAX_VALUE - AXIS_MIN_VALUE, Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask, Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth }, d => graph.ScaleY.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue)));
            // Sub-scale visibility is a plain model bool, SubScaleYVisible, rather than a field
            // nested under ScaleY.
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible, b => graph.SubScaleYVisible = b));
            // The editor limits decimal places to 0, 1 or 2, and Convert.ToInt32 turns the edited
            // value into the int stored in AxisY.DecimalPlace; for example, an edit of 2 stores 2.
            AddProperty(AxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = DECIMAL_PLACE_MIN_VALUE, MaxValue = DECIMAL_PLACE_MAX_VALUE, Mask = GraphDataUtil.DecimalPlaceSpinEditMask, Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth }, i => graph.AxisY.DecimalPlace = System.Convert.ToInt32(i.EditValue)));
        }
        #endregion

        #region Others Property
        /// <summary>
        /// Covers the chart title label, the outer background, the plot pane and the grid colour.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        /// <summary>
        /// The title text uses WelrevelEditableText, limited by GraphDataUtil.TextMaxLength and
        /// TextWidth, unlike the Y-axis title's bindable text panel. Its font property repeats the
        /// conversion used for AxisTitleYFont, applied to graph.Title.Label.
        /// </summary>
        private void CreateOthersProperty(MultiChannelGraphModel graph)
        {            
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b => graph.Title.Label.Visible = b));
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight), (float)graph.Title.Label.Font.SizeInPoints), f => { graph.Title.Label.Font.Font = f.FontFamily.Name; HtFontStyle style = default; HtFontweight weight = default; HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight); graph.Title.Label.Font.Style = style; graph.Title.Label.Font.Weight = weight; graph.Title.Label.Font.SizeInPoints = f.FontSize; }));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color, c => graph.Title.Label.Color = c));
            // Background and pane colours are wrapped in a new WelrevelColor with two extra flags,
            // unlike the border and grid colours, which pass the model value directly.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c => graph.BackGround.BackColor = c));
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), c => graph.Pane.BackColor = c));
            // The border colour is passed straight from graph.Pane.BorderColor and written back
            // unchanged.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor, c => graph.Pane.BorderColor = c));
            // The grid colour is read from and written to graph.GridColor on the model itself,
            // while the grid's visibility is the separate GridVisible flag in the display region.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor, c => graph.GridColor = c));
        }
        #endregion
    }
}
