/*
 * Builds the editable settings for one DeltaLabGraphModel. The constructor first creates style
 * nodes for each enabled observation condition and each group, then creates the display, L axis,
 * horizontal and vertical axis and other editors. Each editor starts from the model's current
 * value and holds a setter lambda that writes an applied value back into that same model. Two axis
 * validators are registered last, and they read editors that the create methods must already have
 * assigned. Resume has the model reload its data from the data tree and session info kept at
 * construction, while Suspend does nothing.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Runtime;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Root settings node for one graph model: its own editors go through AddProperty, and the
    /// per-series style nodes are collected in Children and handed over once at the end of the
    /// constructor.
    /// </summary>
    public class DeltaLabGraphProperty : ApplicableBase
    {
        /// <summary>
        /// The model that every setter lambda in this class writes into; Resume also calls
        /// UpdateData on it.
        /// </summary>
        DeltaLabGraphModel _deltaLabGraphModel;
        /// <summary>
        /// Kept only so that Resume can pass the same data tree back to the model's UpdateData.
        /// </summary>
        DataTree _dataTree;
        /// <summary>
        /// Kept only so that Resume can pass the same session info back to the model's UpdateData.
        /// </summary>
        SessionInfo _sessionInfo;
        /// <summary>
        /// The body is empty, so suspending changes neither the model nor any editor.
        /// </summary>
        public override void Suspend()
        {
        }
        /// <summary>
        /// Reloads the model's data from the data tree and session info stored by the constructor.
        /// The child style nodes are not rebuilt here, so a change in which observation conditions
        /// are enabled, or in the group list, only shows up in a newly constructed instance.
        /// </summary>
        public override void Resume()
        {
            _deltaLabGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// Order matters: the three fields are stored first, the series nodes are added to
        /// Children, the four create methods assign every editor property, and only then are the
        /// validators registered that read those properties.
        /// </summary>
        public DeltaLabGraphProperty(DeltaLabGraphModel graph, DataTree dataTree,SessionInfo sessionInfo)
        {
            _deltaLabGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            #region SeriesProperty

            // Walks the condition list by index, because the same index selects the matching style
            // entry and the observation title. Example: with conditions 0 and 2 enabled and three
            // groups, index 0 yields 10 nodes per group and index 2 yields 8, so 30 + 24 = 54
            // children in all.
            for (int observationIndex = 0; observationIndex < graph.ObservationConditionList.Count; observationIndex++)
            {
                // Disabled conditions get no nodes at all, and their style entries are never read.
                if (graph.ObservationConditionList[observationIndex].IsObservationCondition)
                {
                    // ObservationConditionStyleInfoList is read at the same index as
                    // ObservationConditionList, so the two lists must line up for every enabled
                    // index.
                    var styleInfo = graph.ObservationConditionStyleInfoList[observationIndex];
                    // The title depends on both the index and the condition, and each node built
                    // below prefixes its display name with it.
                    string observationStr = GraphDataUtil.GetObservationTitleString(observationIndex, graph.ObservationConditionList[observationIndex]);
                    // Every group gets its own set of nodes under each enabled condition, so the
                    // node count grows with conditions times groups.
                    foreach (var groupTrait in graph.GroupList)
                    {
                        // The group's display string becomes the second half of each node's name,
                        // after the observation title and a space.
                        var groupStr = GroupTraitSettingModel.GetGroupDispString(groupTrait);
                        // The five nodes from here to the warning node are created for every
                        // enabled condition and every group.
                        Children.Add(new SeriesTargetProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesSampleProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesUnselectedSampleProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesToleranceProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesWarningProperty(observationStr, groupStr, styleInfo, groupTrait));
                        // Checks the list position, not the first enabled condition: if condition
                        // 0 is disabled, no hue or chroma locus node is created for any group.
                        if (observationIndex == 0)
                        {
                            // Locus nodes come between the warning node and the master nodes, so
                            // the order of Children differs between index 0 and every other index.
                            Children.Add(new SeriesConstantHueLocusProperty(observationStr, groupStr, styleInfo, groupTrait));
                            Children.Add(new SeriesConstantChromaLocusProperty(observationStr, groupStr, styleInfo, groupTrait));
                        }
                        // The three master nodes close each group's set; they read the Master*
                        // entries of the same style info.
                        Children.Add(new SeriesMasterTargetProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesMasterToleranceProperty(observationStr, groupStr, styleInfo, groupTrait));
                        Children.Add(new SeriesMasterWarningProperty(observationStr, groupStr, styleInfo, groupTrait));
                    }
                }
            }

            #endregion

            // Display editors, including the plot type combo box.
            CreateDisplayProperty(graph);

            // Must run before the L axis validator is registered, because ValidateLAxisYProperty
            // reads the six min, max and main-scale editors assigned here.
            CreateLAxisYProperty(graph);

            // Must run before the second validator is registered; it also assigns
            // AxisWidthMaxManualValue before the X main-scale editor that reads it.
            CreateHorizontalVerticalAxesProperty(graph);

            // Title, background, pane and grid editors; no validator reads them.
            CreateOthersProperty(graph);

            // Runs after the loop, so all series nodes are already in Children when the collection
            // is handed over.
            AddChildrenProperty(Children);

            // Pairs a string from the call in the first argument with the L axis check. The method
            // group is only invoked later, so it sees whatever values the editors hold at that
            // time.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(65684), this.ValidateLAxisYProperty));
            // Same pattern for the horizontal and vertical axis check; both entries stay in
            // ValidationInfoList in this order.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(65756), this.ValidateHorizontalVerticalAxesProperty));
        }

        /// <summary>
        /// The obj argument is ignored. The three auto flags and the three manual values go to
        /// GraphDataUtil.ValidateAxisProperty in min, max, main-scale order, and errmsg comes
        /// straight from that call.
        /// </summary>
        public void ValidateLAxisYProperty(Object obj, out string errmsg)
        {
            // Manual values are passed even when their auto flag is set, so it is up to the helper
            // to decide which ones count.
            GraphDataUtil.ValidateAxisProperty(LAxisScaleYMinAuto.Value, LAxisScaleYMaxAuto.Value, LAxisScaleYMainScaleAuto.Value, LAxisScaleYMinManualValue.Value.EditValue,
                  LAxisScaleYMaxManualValue.Value.EditValue, LAxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);
        }
        /// <summary>
        /// The obj argument is ignored; errmsg comes straight from
        /// GraphDataUtil.ValidateAxisMainScaleProperty.
        /// </summary>
        public void ValidateHorizontalVerticalAxesProperty(Object obj, out string errmsg)
        {
            // Only the width-max and X main-scale pairs are checked. The centre positions and
            // decimal places are not passed, so they are limited only by their own spin ranges.
            GraphDataUtil.ValidateAxisMainScaleProperty(AxisWidthMaxAuto.Value, AxisScaleXMainScaleAuto.Value, AxisWidthMaxManualValue.Value.EditValue,
                 AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
        }

        #region Display
        /// <summary>
        /// Static, so every instance shares the same four entries. The labels are translated once,
        /// when the field is initialized, and are not translated again afterwards.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>> PlotTypeList =
            new ObservableCollection<WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>>
       {
            new WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>(DeltaLabGraphModel.PlotTypeEnum.DeltaLAB, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(65830))),
            new WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>(DeltaLabGraphModel.PlotTypeEnum.DeltaAB, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(65920))),
            new WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>(DeltaLabGraphModel.PlotTypeEnum.DeltaAL, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(66008))),
            new WelrevelComboBoxItem<DeltaLabGraphModel.PlotTypeEnum>(DeltaLabGraphModel.PlotTypeEnum.DeltaBL, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(66096))),
        };
        /// <summary>
        /// The three keys of each WelrevelCategory attribute in this class are passed as they
        /// stand; all editors in this region share the first key.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_DELTA_LAB_DISPLAY_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<DeltaLabGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }
        /// <summary>
        /// The three tolerance flags share the first two keys and differ only in the third; each
        /// one writes a separate flag on the model.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TOLERANCE")]
        public ApplicableProperty<bool> DisplayTolerance { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_MASTER_TOLERANCE")]
        public ApplicableProperty<bool> DisplayMasterTolerance { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_PROJECTION_TOLERANCE")]
        public ApplicableProperty<bool> DisplayProjectionTolerance { get; private set; }

        /// <summary>
        /// The option flags share their own second key, apart from the tolerance flags above.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE_DATA_NO")]
        public ApplicableProperty<bool> SampleDataNoVisible { get; private set; }

        /// <summary>
        /// Each editor is seeded with the model's current value and given a lambda that captures
        /// graph, so applying writes to the model passed to the constructor, not to a copy held
        /// here.
        /// </summary>
        private void CreateDisplayProperty(DeltaLabGraphModel graph)
        {
            // The combo box offers the shared PlotTypeList and writes the chosen enum to
            // graph.PlotType; the trailing 120 is passed on unchanged.
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<DeltaLabGraphModel.PlotTypeEnum>(graph.PlotType, PlotTypeList, m => graph.PlotType = m, 120));

            // The boolean editors all follow one pattern: read a model flag now, assign it back on
            // apply.
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b => graph.AllSampleVisible = b));
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => graph.GridVisible = b));
            // Legend visibility is not a flat flag on the graph; it reads and writes the Visible
            // flag of the legend label.
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b => graph.LegendLabel.Label.Visible = b));
            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, b => graph.SampleDataNoVisible = b));
            // The tolerance flags are added after the option flags, although they are declared
            // before them.
            AddProperty(DisplayTolerance = new ApplicableProperty<bool>(graph.ToleranceVisible, b => graph.ToleranceVisible = b));
            AddProperty(DisplayMasterTolerance = new ApplicableProperty<bool>(graph.MasterToleranceVisible, b => graph.MasterToleranceVisible = b));
            AddProperty(DisplayProjectionTolerance = new ApplicableProperty<bool>(graph.ProjectionToleranceVisible, b => graph.ProjectionToleranceVisible = b));
        }
        #endregion
        #region L*Axis
        /// <summary>
        /// The L axis tab holds a label group (title visibility, text, font, colour) and an axis
        /// group (scale, sub-scale, decimal places).
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> LAxisTitleYVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> LAxisTitleY { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> LAxisTitleYFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> LAxisTitleYColor { get; private set; }

        /// <summary>
        /// These six min, max and main-scale editors are the ones ValidateLAxisYProperty passes to
        /// GraphDataUtil.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMinAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMinManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMaxAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMaxManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMainScaleAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMainScaleManualValue { get; private set; }
        /// <summary>
        /// Writes graph.SubScaleLVisible, a flag on the graph itself rather than on the L axis or
        /// scale objects.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> LAxisScaleYSubScaleVisible { get; private set; }
        /// <summary>
        /// Writes graph.LAxisY.DecimalPlace as an integer between 0 and 4.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisYDecimalPlace { get; private set; }
        /// <summary>
        /// Builds the L axis editors; the values here are bound to three model objects: LAxisTitleY
        /// for the label, LAxisY for min, max and decimals, and LScaleY for the main scale.
        /// </summary>
        private void CreateLAxisYProperty(DeltaLabGraphModel graph)
        {
            // The L axis min and max are both limited to -200 through 200; the main-scale maximum
            // below works out to 200 - (-200) = 400.
            int LAxisMinVal = -200;
            int LAxisMaxVal = 200;
            // Upper limit of the decimal-place spin editor, whose lower limit is 0.
            int DecimalMaxVal = 4;

            // Title visibility lives on the label of LAxisTitleY.
            AddProperty(LAxisTitleYVisible = new ApplicableProperty<bool>(graph.LAxisTitleY.Label.Visible, c => graph.LAxisTitleY.Label.Visible = c));
            // The text editor gets the shared GraphDataUtil length and width limits; the final
            // true is passed as it stands. On apply, only s.Value is written back to the label
            // text.
            AddProperty(LAxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.LAxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
                s => graph.LAxisTitleY.Label.Text = s.Value));
            // The model colour is turned into the editor type with a plain cast, not the two-flag
            // constructor used for the background colours.
            AddProperty(LAxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.LAxisTitleY.Label.Color, c => graph.LAxisTitleY.Label.Color = c));
            // The editor font is built from three model parts: the family name, the style and
            // weight pair merged into one FontStyle by HtFont, and the point size cast to float.
            AddProperty(LAxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.LAxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.LAxisTitleY.Label.Font.Style, graph.LAxisTitleY.Label.Font.Weight), (float)graph.LAxisTitleY.Label.Font.SizeInPoints),
                f =>
                {
                    // On apply, the editor font is split back into the model's separate family,
                    // style, weight and size fields.
                    graph.LAxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    // These defaults are overwritten by the out parameters of the next call; they
                    // are only there to give the locals a value.
                    HtFontStyle fontStyle = default(HtFontStyle);
                    HtFontweight fontWeight = default(HtFontweight);
                    // Reverses ConvertHtFontStyleToFontStyle: one FontStyle is split into the
                    // model's separate style and weight values.
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                    graph.LAxisTitleY.Label.Font.Style = fontStyle;
                    graph.LAxisTitleY.Label.Font.Weight = fontWeight;
                    // The size is written from the editor's float FontSize back to the model's
                    // SizeInPoints.
                    graph.LAxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));
            // Min auto flag of LAxisY; the manual value below is kept and edited whatever this
            // flag says.
            AddProperty(LAxisScaleYMinAuto = new ApplicableProperty<bool>(graph.LAxisY.Min.Auto, b => graph.LAxisY.Min.Auto = b));
            AddProperty(LAxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.LAxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                { MinValue = LAxisMinVal, MaxValue = LAxisMaxVal, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.LAxisY.Min.ManualValue = Convert.ToDouble(d.EditValue)));
            // Max auto flag of LAxisY, the counterpart of the min flag above.
            AddProperty(LAxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.LAxisY.Max.Auto, b => graph.LAxisY.Max.Auto = b));
            // Same range as min. The two spin ranges do not stop min from going above max: min 150
            // and max -50 each pass their own editor, so ordering can only be checked where both
            // values are seen together, as in ValidateLAxisYProperty.
            AddProperty(LAxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.LAxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                { MinValue = LAxisMinVal, MaxValue = LAxisMaxVal, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.LAxisY.Max.ManualValue = Convert.ToDouble(d.EditValue)));
            // The main-scale auto flag is on LScaleY, a separate object from LAxisY that holds min
            // and max.
            AddProperty(LAxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.LScaleY.MainScale.GridSpacing.Auto, b => graph.LScaleY.MainScale.GridSpacing.Auto = b));
            // The manual main-scale spacing is capped at the widest L axis span that the min and
            // max entries allow, so the cap stays right when min or max is edited later. The
            // cross-check against the current min and max is left to ValidateLAxisYProperty.
            AddProperty(LAxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.LScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = 0.0001m,
                    MaxValue = LAxisMaxVal - LAxisMinVal,
                    Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFourDecimalPointWidth
                }, d => graph.LScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            // Sub-scale visibility is a graph-level flag, apart from both LAxisY and LScaleY.
            AddProperty(LAxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleLVisible, b => graph.SubScaleLVisible = b));
            // Limited to 0 through 4 with the decimal-place increment and mask. Convert.ToInt32
            // rounds a fractional number to the nearest integer and sends halves to the even one,
            // so 2.5 becomes 2.
            AddProperty(LAxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.LAxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                { MinValue = 0, MaxValue = DecimalMaxVal, Mask = GraphDataUtil.DecimalPlaceSpinEditMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, i => graph.LAxisY.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }
        #endregion

        #region HorizontalVerticalAxes
        /// <summary>
        /// The ΔA/ΔB tab has a label group for each of the two titles, then one shared axis group
        /// for centre, width, main scale, sub-scale and decimals.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_LABEL_DELTA_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        /// <summary>
        /// One auto flag covers both the X and Y centre values below.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_AUTO")]
        public ApplicableProperty<bool> CenterPositionAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_X_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionXManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_Y_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionYManualValue { get; private set; }

        /// <summary>
        /// These four width-max and X main-scale editors are the ones
        /// ValidateHorizontalVerticalAxesProperty passes to GraphDataUtil.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_AUTO")]
        public ApplicableProperty<bool> AxisWidthMaxAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisWidthMaxManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }
        /// <summary>
        /// Writes graph.SubScaleABVisible, one flag for both the horizontal and vertical
        /// sub-scales.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }
        /// <summary>
        /// Writes graph.AxisX.DecimalPlace only; the vertical axis gets no decimal-place editor in
        /// this method.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DELTA_AB", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }
        /// <summary>
        /// Builds the ΔA/ΔB editors. Order matters inside: AxisWidthMaxManualValue is assigned
        /// before AxisScaleXMainScaleManualValue, because the latter reads it to set its own
        /// limits.
        /// </summary>
        private void CreateHorizontalVerticalAxesProperty(DeltaLabGraphModel graph)
        {
            // The X and Y centre values are both limited to -200 through 200.
            int centerMinVal = -200;
            int centerMaxVal = 200;
            // The manual maximum width is limited to 1 through 100, which in turn fixes the
            // main-scale limits worked out below.
            int maxWidthMinVal = 1;
            int maxWidthMaxVal = 100;
            // Upper limit of the decimal-place spin editor, whose lower limit is 0.
            int decimalMaxVal = 4;

            // The X title editors repeat the L axis title pattern, bound to graph.AxisTitleX.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, c => graph.AxisTitleX.Label.Visible = c));
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
               s => graph.AxisTitleX.Label.Text = s.Value));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleX.Label.Color, c => graph.AxisTitleX.Label.Color = c));
            // Same font round trip as the L axis title: HtFont merges style and weight into one
            // FontStyle on the way in and splits them again on apply.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight), (float)graph.AxisTitleX.Label.Font.SizeInPoints),
                f =>
                {
                    graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle fontStyle = default(HtFontStyle);
                    HtFontweight fontWeight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                    graph.AxisTitleX.Label.Font.Style = fontStyle;
                    graph.AxisTitleX.Label.Font.Weight = fontWeight;
                    graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The Y title editors repeat the same pattern, bound to graph.AxisTitleY.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, c => graph.AxisTitleY.Label.Visible = c));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
                s => graph.AxisTitleY.Label.Text = s.Value));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleY.Label.Color, c => graph.AxisTitleY.Label.Color = c));
            // Same font round trip, bound to graph.AxisTitleY's label font.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight), (float)graph.AxisTitleY.Label.Font.SizeInPoints),
                f =>
                {
                    graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle fontStyle = default(HtFontStyle);
                    HtFontweight fontWeight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                    graph.AxisTitleY.Label.Font.Style = fontStyle;
                    graph.AxisTitleY.Label.Font.Weight = fontWeight;
                    graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));
            // Auto flag on CenterPointData; it sits beside the manual values, which this code
            // edits separately.
            AddProperty(CenterPositionAuto = new ApplicableProperty<bool>(graph.CenterPointData.Auto, b => graph.CenterPointData.Auto = b));
            AddProperty(CenterPositionXManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterX, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            { MinValue = centerMinVal, MaxValue = centerMaxVal, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.CenterPointData.ManualValue.CenterX = Convert.ToDouble(d.EditValue)));
            // Writes CenterY the same way; nothing here ties it to CenterX.
            AddProperty(CenterPositionYManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterY, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            { MinValue = centerMinVal, MaxValue = centerMaxVal, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.CenterPointData.ManualValue.CenterY = Convert.ToDouble(d.EditValue)));
            // Auto flag of MaxWidthData; the validator receives it together with the manual width.
            AddProperty(AxisWidthMaxAuto = new ApplicableProperty<bool>(graph.MaxWidthData.Auto, b => graph.MaxWidthData.Auto = b));
            // Must be assigned before the next editor is built, since that editor reads this one's
            // EditValue; swapping the two statements would dereference an unassigned property.
            AddProperty(AxisWidthMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.MaxWidthData.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            { MinValue = maxWidthMinVal, MaxValue = maxWidthMaxVal, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.MaxWidthData.ManualValue = Convert.ToDouble(d.EditValue)));
            // The main-scale auto flag is on ScaleX's grid spacing; no main-scale editor is
            // created for a Y scale here.
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto, b => graph.ScaleX.MainScale.GridSpacing.Auto = b));
            // The limits are 2% and 200% of the manual width as it stood when the editor was
            // built: width 10 gives 0.2 to 20, and width 100 gives 2 to 200. They are worked out
            // once here and do not follow later edits to the width.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
            {
                MinValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2 / 100),
                MaxValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2),
                Mask = GraphDataUtil.SpinEditFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            }, d => graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            // One visibility flag for both horizontal and vertical sub-scales, written to the
            // graph.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleABVisible, b => graph.SubScaleABVisible = b));
            // Same limits and rounding as the L axis decimal places, written to
            // graph.AxisX.DecimalPlace.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                { MinValue = 0, MaxValue = decimalMaxVal, Mask = GraphDataUtil.DecimalPlaceSpinEditMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, i => graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        #endregion

        #region Others
        /// <summary>
        /// The others tab groups the title, background, pane and grid settings under one first key.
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
        /// The background colour has its own second key, separate from the pane colours.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }
        /// <summary>
        /// The grid colour is filed under its own grid key, although it is written to
        /// graph.GridColor rather than to the pane.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        /// <summary>
        /// Builds the title and colour editors; each lambda writes straight back into graph.Title,
        /// graph.BackGround, graph.Pane or graph.GridColor.
        /// </summary>
        private void CreateOthersProperty(DeltaLabGraphModel graph)
        {
            // Same visibility, text, colour and font pattern as the axis titles, bound to
            // graph.Title.
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b => graph.Title.Label.Visible = b));
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
                s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Title.Label.Color, c => graph.Title.Label.Color = c));
            // Title font goes through the same HtFont round trip, merging style and weight in and
            // splitting them on apply.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight), (float)graph.Title.Label.Font.SizeInPoints),
                f =>
                {
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle fontStyle = default(HtFontStyle);
                    HtFontweight fontWeight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out fontStyle, out fontWeight);
                    graph.Title.Label.Font.Style = fontStyle;
                    graph.Title.Label.Font.Weight = fontWeight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The background and pane colours are built with the WelrevelColor constructor using
            // both flags set. The border, grid and title colours use a plain cast instead, so the
            // two kinds of colour editor are not interchangeable.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c => graph.BackGround.BackColor = c));
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), c => graph.Pane.BackColor = c));
            // Pane border colour is set on graph.Pane next to the pane background, but uses the
            // plain cast.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Pane.BorderColor, c => graph.Pane.BorderColor = c));
            // Grid colour is a single value on the graph, shared by the grid that GridVisible
            // switches on and off.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.GridColor, c => graph.GridColor = c));
        }
        #endregion

        #region SeriesProperty

        /// <summary>
        /// Node for the target marker of one observation condition and group; its display name is
        /// the observation title, a space and the group string, for example "T" and "G" give "T G".
        /// </summary>
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks the marker style entry for this group. Every editor below captures info,
                // so applying writes into that style object, not into a copy held by this node.
                var info = styleInfo.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // Built with the single-argument WelrevelColor constructor, unlike the plain casts
                // used for axis title colours.
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The marker type combo box with icons offers GraphPointData.MarkerStyleList1 and
                // writes the chosen HtMarkerStyle back to info.
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The stored double size is mapped to a combo entry by
                // MarkerSize.ConvertDoubleToMarkerSizeData; on apply the entry's MarkerSize is
                // written back to info.Size.
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Colour, type and size are added to Properties in this order.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// The three category keys put these editors under the marker tab and the target group.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerTypeProperty; } }
            readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMarkerSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;
        }
        /// <summary>
        /// Node for the sample marker of one observation condition and group; it mirrors the target
        /// node but reads SampleMarkerStyleInfo.
        /// </summary>
        public class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's sample marker style; every lambda below captures info and
                // writes into it on apply.
                var info = styleInfo.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // Single-argument WelrevelColor constructor again, and the applied colour goes to
                // info.Color.
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _sampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double-to-combo size mapping as the target node; on apply MarkerSize is
                // written back.
                _sampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_sampleMarkerColorProperty);
                Properties.Add(_sampleMarkerTypeProperty);
                Properties.Add(_sampleMarkerSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// Category keys place these editors under the marker tab and the sample group.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get { return _sampleMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get { return _sampleMarkerTypeProperty; } }
            readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerTypeProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get { return _sampleMarkerSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSizeProperty;
        }
        /// <summary>
        /// Node for the unselected sample marker of one observation condition and group, reading
        /// UnselectedSampleMarkerStyleInfo.
        /// </summary>
        public class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Only a colour editor is created and added to Properties in this constructor.
                var info = styleInfo.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The captured info receives the applied colour, the same way as in the sample
                // node.
                _UnselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                Properties.Add(_UnselectedSampleMarkerColorProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get { return _UnselectedSampleMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _UnselectedSampleMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>
                UnselectedSampleMarkerTypeProperty { get { return _unselectedSampleMarkerTypeProperty; } }
            readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>
                _unselectedSampleMarkerTypeProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>
            UnselectedSampleMarkerSizeProperty
            { get { return _unselectedSampleMarkerSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMarkerSizeProperty;
        }
        /// <summary>
        /// Node for the tolerance line of one observation condition and group; it reads
        /// LineSeriesStyleInfo rather than marker style info.
        /// </summary>
        public class SeriesToleranceProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesToleranceProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's tolerance line style; the lambdas below capture info and
                // write colour, line style and width into it.
                var info = styleInfo.ToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The line style combo box offers GraphLineData.LineStyleList and writes the
                // chosen HtLineStyle back.
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // The stored double width is mapped to a combo entry by
                // LineWidth.ConvertDoubleToLineWidthData; on apply the entry's LineWidth is
                // written back to info.LineWidth.
                _toleranceLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceLineStyleProperty);
                Properties.Add(_toleranceLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// The first editor is named for a marker colour but is filed under the line-colour key
            /// and writes the line style's colour.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty { get { return _toleranceMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty { get { return _toleranceLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ToleranceLineSizeProperty { get { return _toleranceLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _toleranceLineSizeProperty;
        }
        /// <summary>
        /// Node for the warning line of one observation condition and group; it is built like the
        /// tolerance node but reads WarningMarkerStyleInfo.
        /// </summary>
        public class SeriesWarningProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesWarningProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's warning line style; applying writes colour, line style and
                // width into it.
                var info = styleInfo.WarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Same width mapping as the tolerance node, from double to combo entry and back.
                _warningLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningLineStyleProperty);
                Properties.Add(_warningLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty { get { return _warningMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty { get { return _warningLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> WarningLineSizeProperty { get { return _warningLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _warningLineSizeProperty;
        }
        /// <summary>
        /// Node for the constant-hue locus line; the constructor loop creates it only for condition
        /// index 0.
        /// </summary>
        public class SeriesConstantHueLocusProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesConstantHueLocusProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's hue locus line style; unlike the tolerance and warning nodes,
                // it also exposes the line's Visible flag.
                var info = styleInfo.ConstantHueLocusLineStyleInfo[groupTrait].LineSeriesStyleInfo;
                // Visibility is added first, ahead of colour, style and width.
                _constantHueLocusLineVisibilityProperty = new ApplicableProperty<bool>(info.Visible, v => info.Visible = v);
                _constantHueLocusLineColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _constantHueLocusLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _constantHueLocusLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_constantHueLocusLineVisibilityProperty);
                Properties.Add(_constantHueLocusLineColorProperty);
                Properties.Add(_constantHueLocusLineStyleProperty);
                Properties.Add(_constantHueLocusLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_HUE_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_VISIBILITY")]
            public ApplicableProperty<bool> ConstantHueLocusLineVisibilityProperty { get { return _constantHueLocusLineVisibilityProperty; } }
            readonly ApplicableProperty<bool> _constantHueLocusLineVisibilityProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_HUE_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ConstantHueLocusLineColorProperty { get { return _constantHueLocusLineColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _constantHueLocusLineColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_HUE_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ConstantHueLocusLineStyleProperty { get { return _constantHueLocusLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _constantHueLocusLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_HUE_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ConstantHueLocusLineSizeProperty { get { return _constantHueLocusLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _constantHueLocusLineSizeProperty;
        }
        /// <summary>
        /// Node for the constant-chroma locus line, also created only for condition index 0.
        /// </summary>
        public class SeriesConstantChromaLocusProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesConstantChromaLocusProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's chroma locus line style; the four editors mirror the hue
                // locus node.
                var info = styleInfo.ConstantChromaLocusLineStyleInfo[groupTrait].LineSeriesStyleInfo;
                // The visibility editor reads and writes info.Visible on the line style, as in the
                // hue locus node.
                _constantChromaLocusMarkerVisibilityProperty = new ApplicableProperty<bool>(info.Visible, v => info.Visible = v);
                _constantChromaLocusMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _constantChromaLocusLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _constantChromaLocusLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_constantChromaLocusMarkerVisibilityProperty);
                Properties.Add(_constantChromaLocusMarkerColorProperty);
                Properties.Add(_constantChromaLocusLineStyleProperty);
                Properties.Add(_constantChromaLocusLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_CHROMA_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_VISIBILITY")]
            public ApplicableProperty<bool> ConstantChromaLocusMarkerVisibilityProperty { get { return _constantChromaLocusMarkerVisibilityProperty; } }
            readonly ApplicableProperty<bool> _constantChromaLocusMarkerVisibilityProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_CHROMA_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ConstantChromaLocusMarkerColorProperty { get { return _constantChromaLocusMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _constantChromaLocusMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_CHROMA_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ConstantChromaLocusLineStyleProperty { get { return _constantChromaLocusLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _constantChromaLocusLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_CONSTANT_CHROMA_LOCUS", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ConstantChromaLocusLineSizeProperty { get { return _constantChromaLocusLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _constantChromaLocusLineSizeProperty;
        }
        /// <summary>
        /// Node for the master target marker; built like the target node but reading
        /// MasterTargetMarkerStyleInfo.
        /// </summary>
        public class SeriesMasterTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterTargetProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's master target marker style; the lambdas below write into it
                // on apply.
                var info = styleInfo.MasterTargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// Uses the same category keys as the non-master target node, so only the node itself
            /// tells the two apart.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerTypeProperty; } }
            readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMarkerSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;
        }
        /// <summary>
        /// Node for the master tolerance line; built like the tolerance node but reading
        /// MasterToleranceMarkerStyleInfo.
        /// </summary>
        public class SeriesMasterToleranceProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterToleranceProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's master tolerance line style; colour, line style and width are
                // written into it on apply.
                var info = styleInfo.MasterToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _toleranceLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceLineStyleProperty);
                Properties.Add(_toleranceLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// Same category keys as the non-master tolerance node.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty { get { return _toleranceMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty { get { return _toleranceLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> ToleranceLineSizeProperty { get { return _toleranceLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _toleranceLineSizeProperty;
        }
        /// <summary>
        /// Node for the master warning line; built like the warning node but reading
        /// MasterWarningMarkerStyleInfo.
        /// </summary>
        public class SeriesMasterWarningProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesMasterWarningProperty(string observationTitle, string groupDispString, DeltaLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Picks this group's master warning line style; colour, line style and width are
                // written into it on apply.
                var info = styleInfo.MasterWarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                _warningLineSizeProperty = new ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData>(LineWidth.ConvertDoubleToLineWidthData(info.LineWidth), LineWidth.LineWidthComboBoxList, w => info.LineWidth = w.LineWidth);
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningLineStyleProperty);
                Properties.Add(_warningLineSizeProperty);
            }

            /// <summary>
            /// Empty body, so suspending this node changes nothing.
            /// </summary>
            public override void Suspend()
            {
            }
            /// <summary>
            /// Same category keys as the non-master warning node.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_COLOR")]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty { get { return _warningMarkerColorProperty; } }
            readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE")]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty { get { return _warningLineStyleProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_SIZE")]
            public ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> WarningLineSizeProperty { get { return _warningLineSizeProperty; } }
            readonly ApplicableWelrevelComboBoxProperty<LineWidth.LineWidthData> _warningLineSizeProperty;
        }

        #endregion
    }
}
