/*
 * Builds the property-editor model for an ItaGraphModel and writes edits back into that model. The
 * constructor first creates three marker-style child editors for each group in the graph's
 * GroupList. It then fills the display, X-axis, Y-axis and others sections, where each
 * ApplicableProperty starts from the graph's current value and carries a lambda that assigns the
 * edited value back into the same graph. Two axis validators read the live auto flags and manual
 * values at validation time. Resume re-feeds the stored data tree and session into the model, and
 * Suspend does nothing.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.Property
{
    public partial class ItaGraphProperty : ApplicableBase
    {
        /// <summary>
        /// The same object the constructor receives as graph, so every write-back lambda and Resume
        /// act on one model instance.
        /// </summary>
        private ItaGraphModel _itaGraphModel;
        /// <summary>
        /// Stored only so Resume can pass it to UpdateData; nothing else in this class reads it.
        /// </summary>
        private DataTree _dataTree;
        /// <summary>
        /// Held for the same single purpose as _dataTree: it is the second argument to UpdateData
        /// in Resume.
        /// </summary>
        private SessionInfo _sessionInfo;
        /// <summary>
        /// Intentionally empty, so suspending leaves the model and every editor value as they are.
        /// </summary>
        public override void Suspend()
        {            
        }

        /// <summary>
        /// Resume needs no Suspend counterpart because Suspend saved nothing; it only recomputes
        /// the model's data.
        /// </summary>
        public override void Resume()
        {
            // Uses the data tree and session captured at construction, so every Resume refreshes
            // against those same two references.
            _itaGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// The construction order matters: properties must exist before the validators registered
        /// at the end can read them, and the main-scale ranges read the min and max manual
        /// properties built just before them.
        /// </summary>
        public ItaGraphProperty(ItaGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            _itaGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Each group yields three children in a fixed order: target, sample, then unselected
            // sample. Two groups give six children, T1 S1 U1 T2 S2 U2. An empty GroupList adds no
            // marker children, but every section below is still built.
            foreach (var group in graph.GroupList)
            {
                Children.Add(new SeriesTargetProperty(group, graph));
                Children.Add(new SeriesSampleProperty(group, graph));
                Children.Add(new SeriesUnselectedSampleProperty(group, graph));
            }

            // These four calls assign every public ApplicableProperty, and their private setters
            // mean nothing else here assigns them. Within the axis methods, min and max come
            // before the main scale, which reads both.
            CreateDisplayProperty(graph);
            CreateAxisXProperty(graph);
            CreateAxisYProperty(graph);
            CreateOthersProperty(graph);

            // Runs after the loop, so the call sees all marker children; a child added after this
            // line would not be part of this call.
            AddChildrenProperty(Children);

            // The resource string labels the axis being validated. The delegate reads the editors'
            // current values each time it is called, not the values present at construction.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_X, ValidateAxisXProperty));
            // Same registration for the Y axis; the two entries are added in X then Y order.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_Y, ValidateAxisYProperty));
        }

        /// <summary>
        /// The obj argument is not used. The three auto flags and three manual edit values of the X
        /// axis go to GraphDataUtil, which decides the message placed in errmsg.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {
            // The manual values are passed as raw EditValue objects, not as converted doubles, so
            // any conversion happens inside GraphDataUtil.
            GraphDataUtil.ValidateAxisProperty(AxisScaleXMinAuto.Value, AxisScaleXMaxAuto.Value, AxisScaleXMainScaleAuto.Value,
                AxisScaleXMinManualValue.Value.EditValue, AxisScaleXMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
        }

        /// <summary>
        /// Mirror of ValidateAxisXProperty that reads the Y-axis editors; obj is likewise unused.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(AxisScaleYMinAuto.Value, AxisScaleYMaxAuto.Value, AxisScaleYMainScaleAuto.Value,
                AxisScaleYMinManualValue.Value.EditValue, AxisScaleYMaxManualValue.Value.EditValue, AxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);
        }

        /// <summary>
        /// In each WelrevelCategory the first key is shared by everything one Create method builds,
        /// the second by related items, and the third names the single item. The private setter
        /// leaves assignment to the Create methods.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }
        /// <summary>
        /// Bound to graph.GridVisible. The grid colour is a separate property in the others
        /// section.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }
        /// <summary>
        /// Edits graph.LegendLabel.Label.Visible, the only legend setting exposed here.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }
        /// <summary>
        /// The X-axis section splits into a LABEL group, holding title visibility, text, font and
        /// colour, and an AXIS group, holding scale and number format.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }
        /// <summary>
        /// Each scale bound pairs an Auto flag with a manual value. The validators receive both, so
        /// the manual value is kept even while Auto is set.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMinAuto { get; private set; }
        /// <summary>
        /// Constrained to -20000..20000 in CreateAxisXProperty; this value is also an operand of
        /// the main-scale maximum.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMaxAuto { get; private set; }
        /// <summary>
        /// Shares the -20000..20000 range with the min value; the main-scale maximum subtracts the
        /// min value from it.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }
        /// <summary>
        /// Its allowed maximum is derived from the manual max minus the manual min when the editor
        /// is created.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }
        /// <summary>
        /// Whole number from 0 to 4, stored into graph.AxisX.DecimalPlace as an int.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }
        /// <summary>
        /// Y-axis properties repeat the X layout one for one and bind to the AxisTitleY, AxisY and
        /// ScaleY members instead.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }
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
        /// <summary>
        /// Its allowed maximum is derived from the Y manual max and min, as on the X axis.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace { get; private set; }
        /// <summary>
        /// Others groups the graph title, the outer background, the pane colours and the grid
        /// colour.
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
        /// Created with the two extra WelrevelColor flags described in CreateOthersProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }
        /// <summary>
        /// Labelled under the GRID group but bound to graph.GridColor, not to a Pane member.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        /// <summary>
        /// Three booleans, each read from and written back to the same graph member. The legend
        /// flag reaches one level deeper, into LegendLabel.Label.
        /// </summary>
        private void CreateDisplayProperty(ItaGraphModel graph)
        {
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b => graph.AllSampleVisible = b));
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => graph.GridVisible = b));
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b => graph.LegendLabel.Label.Visible = b));
        }

        /// <summary>
        /// Local limits are declared per method; CreateAxisYProperty declares identical values.
        /// </summary>
        private void CreateAxisXProperty(ItaGraphModel graph)
        {
            // Despite the Min in their names, these two limits bound both the min and the max
            // manual values.
            int axisMinManualMinValue = -20000;
            int axisMinManualMaxValue = 20000;
            // Upper bound for the decimal-place spin editor; the lower bound is 0.
            int decimalPlaceMaxValue = 4;

            // Each title property is assigned inside AddProperty so the public property and the
            // registered instance are the same object.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible,
                b => graph.AxisTitleX.Label.Visible = b));
            // The text editor is limited by GraphDataUtil.TextMaxLength and sized by TextWidth.
            // The lambda copies only s.Value back into the label text.
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.AxisTitleX.Label.Text = s.Value));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color,
                c => graph.AxisTitleX.Label.Color = c));
            // Converts the stored family name, the Ht style and weight, and the double size into
            // one System.Drawing-based font. new FontFamily(name) throws ArgumentException when no
            // installed family has that name.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new System.Drawing.FontFamily(graph.AxisTitleX.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight),
                (float)graph.AxisTitleX.Label.Font.SizeInPoints), f =>
                {
                    // The write-back reverses the read: the family name is stored as a plain
                    // string, and the FontStyle is split back into separate style and weight
                    // values.
                    graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    // These defaults are overwritten by the out parameters of
                    // ConvertFontStyleToHtFontStyle; they exist only to declare the locals.
                    HtFontStyle htFontStyle = default;
                    HtFontweight htFontWeight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(
                        f.FontStyle, out htFontStyle, out htFontWeight);
                    // Style and weight are stored separately because the conversion produces both
                    // from a single FontStyle.
                    graph.AxisTitleX.Label.Font.Style = htFontStyle;
                    graph.AxisTitleX.Label.Font.Weight = htFontWeight;
                    // The read side casts SizeInPoints to float, and this assigns the float
                    // FontSize back.
                    graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));
            // Auto flag for the lower bound, written directly to graph.AxisX.Min.Auto.
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(graph.AxisX.Min.Auto,
                b => graph.AxisX.Min.Auto = b));
            var axisScaleXMinManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisX.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = axisMinManualMinValue,
                MaxValue = axisMinManualMaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, d => graph.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue));
            // Built in a local first, then assigned, so AxisScaleXMinManualValue is set before the
            // main-scale block reads its value.
            AddProperty(AxisScaleXMinManualValue = axisScaleXMinManualValueProperty);
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(graph.AxisX.Max.Auto,
                b => graph.AxisX.Max.Auto = b));
            // Same limits and format as the min editor; only the bound model member differs.
            var axisScaleXMaxManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisX.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = axisMinManualMinValue,
                MaxValue = axisMinManualMaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, d => graph.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue));
            // Must be assigned before the main-scale block, which dereferences
            // AxisScaleXMaxManualValue.Value.
            AddProperty(AxisScaleXMaxManualValue = axisScaleXMaxManualValueProperty);
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto,
                b => graph.ScaleX.MainScale.GridSpacing.Auto = b));
            // MaxValue is the manual max minus the manual min at construction, converted through
            // double to decimal: min 0 and max 100 give 100; min -50 and max 50 also give 100.
            // This is computed once, so later edits to min or max do not change it here. If max is
            // not above min, the result is zero or negative, below the 0.0001 minimum.
            var axisScaleXMainScaleManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = 0.0001m,
                MaxValue = (decimal)(Convert.ToDouble(AxisScaleXMaxManualValue.Value.EditValue) -
                    Convert.ToDouble(AxisScaleXMinManualValue.Value.EditValue)),
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            },
            d => graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue));
            // Assigned last in the scale chain; ValidateAxisXProperty reads this editor's
            // EditValue as the third manual value.
            AddProperty(AxisScaleXMainScaleManualValue = axisScaleXMainScaleManualValueProperty);
            // Sub-scale visibility has no manual counterpart and is not passed to the validator.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleXVisible,
                b => graph.SubScaleXVisible = b));
            // Uses the decimal-place increment and mask but borrows the numeric field width. Range
            // 0..4. Convert.ToInt32 rounds a fractional edit value to the nearest integer, with
            // ties going to the even one.
            var axisXDecimalPlaceProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
            {
                MinValue = 0,
                MaxValue = decimalPlaceMaxValue,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, i => graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue));
            AddProperty(AxisXDecimalPlace = axisXDecimalPlaceProperty);
        }

        /// <summary>
        /// Same construction as CreateAxisXProperty, with the same limits, order and derived
        /// main-scale maximum, bound to the Y-axis members.
        /// </summary>
        private void CreateAxisYProperty(ItaGraphModel graph)
        {
            // Here too the Min-named limits apply to both the min and the max manual values.
            int axisMinManualMinValue = -20000;
            int axisMinManualMaxValue = 20000;
            int decimalPlaceMaxValue = 4;

            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible,
                b => graph.AxisTitleY.Label.Visible = b));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.AxisTitleY.Label.Text = s.Value));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color,
                c => graph.AxisTitleY.Label.Color = c));
            // Same font round trip as the X title, including the ArgumentException when the stored
            // family name is not installed.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new System.Drawing.FontFamily(graph.AxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight),
                (float)graph.AxisTitleY.Label.Font.SizeInPoints), f =>
                {
                    graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle htFontStyle = default;
                    HtFontweight htFontWeight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(
                        f.FontStyle, out htFontStyle, out htFontWeight);
                    graph.AxisTitleY.Label.Font.Style = htFontStyle;
                    graph.AxisTitleY.Label.Font.Weight = htFontWeight;
                    graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));
            AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto,
                b => graph.AxisY.Min.Auto = b));
            // The min editor must be assigned before the main-scale block below reads it.
            var axisScaleYMinManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = axisMinManualMinValue,
                MaxValue = axisMinManualMaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, d => graph.AxisY.Min.ManualValue = Convert.ToDouble(d.EditValue));
            AddProperty(AxisScaleYMinManualValue = axisScaleYMinManualValueProperty);
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto,
                b => graph.AxisY.Max.Auto = b));
            var axisScaleYMaxManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = axisMinManualMinValue,
                MaxValue = axisMinManualMaxValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, d => graph.AxisY.Max.ManualValue = Convert.ToDouble(d.EditValue));
            AddProperty(AxisScaleYMaxManualValue = axisScaleYMaxManualValueProperty);
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto,
                b => graph.ScaleY.MainScale.GridSpacing.Auto = b));
            // The maximum step is the Y manual max minus the Y manual min, taken once: min -10 and
            // max 30 give 40.
            var axisScaleYMainScaleManualValueProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                graph.ScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = 0.0001m,
                MaxValue = (decimal)(Convert.ToDouble(AxisScaleYMaxManualValue.Value.EditValue) -
                    Convert.ToDouble(AxisScaleYMinManualValue.Value.EditValue)),
                Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            },
            d => graph.ScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue));
            AddProperty(AxisScaleYMainScaleManualValue = axisScaleYMainScaleManualValueProperty);
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible,
                b => graph.SubScaleYVisible = b));
            // Stores Convert.ToInt32(EditValue) into graph.AxisY.DecimalPlace, limited to 0..4.
            var axisYDecimalPlaceProperty = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(
                graph.AxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
            {
                MinValue = 0,
                MaxValue = decimalPlaceMaxValue,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
            }, i => graph.AxisY.DecimalPlace = Convert.ToInt32(i.EditValue));
            AddProperty(AxisYDecimalPlace = axisYDecimalPlaceProperty);
        }

        /// <summary>
        /// Builds the title editors with the same text and font pattern as the axis titles, then
        /// four colour editors.
        /// </summary>
        private void CreateOthersProperty(ItaGraphModel graph)
        {
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible,
                b => graph.Title.Label.Visible = b));
            // Uses the same length and width limits as the axis titles.
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color,
                c => graph.Title.Label.Color = c));
            // The title font follows the same conversion as the axis titles in both directions.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new System.Drawing.FontFamily(graph.Title.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                (float)graph.Title.Label.Font.SizeInPoints), f =>
                {
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle htFontStyle = default;
                    HtFontweight htFontWeight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(
                        f.FontStyle, out htFontStyle, out htFontWeight);
                    graph.Title.Label.Font.Style = htFontStyle;
                    graph.Title.Label.Font.Weight = htFontWeight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The background and pane colours are wrapped in WelrevelColor with two extra true
            // flags. The border, grid and title colours are passed straight through.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true),
                c => graph.BackGround.BackColor = c));
            // Wrapped with the same two true flags as the outer background.
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true),
                c => graph.Pane.BackColor = c));
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor,
                c => graph.Pane.BorderColor = c));
            // Reads and writes graph.GridColor at the top level of the model.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor,
                c => graph.GridColor = c));
        }

        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// One group's target-marker editors. The constructor passes the group's display string
            /// to the base class and adds three editors to Properties.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get => _targetColor; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get => _targetMarkerType; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get => _targetMarkerSize; }

            /// <summary>
            /// Readonly backing fields; the getter-only properties above return these same
            /// instances, so the category attributes describe the registered editors.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(Core.GroupTrait groupTrait, ItaGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looks up this group's entry in TargetMarkerStyleInfo. All three lambdas below
                // assign to the info object obtained here.
                var info = graph.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The colour is wrapped in a new WelrevelColor, whereas the title colours pass the
                // model value straight through.
                _targetColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The choices come from GraphPointData.MarkerStyleList1; the chosen style is
                // assigned directly to info.MarkerStyle.
                _targetMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The stored double size is mapped to a MarkerSizeData entry for the combo box,
                // and the write-back takes its MarkerSize double.
                _targetMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in the same order as the attributed properties: colour, type, size.
                Properties.Add(_targetColor);
                Properties.Add(_targetMarkerType);
                Properties.Add(_targetMarkerSize);
            }

            /// <summary>
            /// Empty: a child holds no state that needs pausing.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Same three editors as SeriesTargetProperty, bound to SampleMarkerStyleInfo for one
            /// group.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get => _sampleColor; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get => _sampleMarkerType; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get => _sampleMarkerSize; }

            private readonly ApplicableProperty<WelrevelColor> _sampleColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(Core.GroupTrait groupTrait, ItaGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Indexed by the same groupTrait; the sample and target lookups use separate
                // dictionaries on the graph.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _sampleColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _sampleMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Uses the same size list and conversion as the target marker, so both offer the
                // same size choices.
                _sampleMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_sampleColor);
                Properties.Add(_sampleMarkerType);
                Properties.Add(_sampleMarkerSize);
            }

            /// <summary>
            /// Empty override, matching the other marker children.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for markers drawn when a sample is not selected, bound to
            /// UnselectedSampleMarkerStyleInfo.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get => _unselectedSampleColor; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get => _unselectedSampleMarkerType; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get => _unselectedSampleMarkerSize; }

            private readonly ApplicableProperty<WelrevelColor> _unselectedSampleColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _unselectedSampleMarkerType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(Core.GroupTrait groupTrait, ItaGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Uses the third per-group style table; writes through info affect only this
                // group's unselected markers.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _unselectedSampleColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _unselectedSampleMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Shares MarkerStyleList1 and MarkerSizeComboBoxList with the other two marker
                // kinds.
                _unselectedSampleMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_unselectedSampleColor);
                Properties.Add(_unselectedSampleMarkerType);
                Properties.Add(_unselectedSampleMarkerSize);
            }

            /// <summary>
            /// Empty, so suspending this child changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
        }
    }
}
