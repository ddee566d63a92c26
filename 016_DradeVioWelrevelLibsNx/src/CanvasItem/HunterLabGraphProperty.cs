/*
 * Builds the property-panel model that edits a HunterLabGraphModel. Each editor is an applicable
 * property that starts from the current model value and holds a setter lambda, which writes the
 * edited value back into that same model object when applied. The constructor first adds a child
 * for each group's target, sample and unselected-sample markers, for every enabled observation
 * condition. It then builds the display, L-axis, a/b-axis and other editors and registers two axis
 * validators keyed by tab. Resume hands the stored data tree and session back to the model so it
 * can rebuild its data. Some editors take their allowed ranges from constants or from another
 * editor's value when they are created, so the order of creation matters.
 */
using System;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public partial class HunterLabGraphProperty : ApplicableBase
    {
        /// <summary>
        /// This is the model that every setter lambda in this class and in its nested children
        /// writes into. Resume also calls it to refresh its data.
        /// </summary>
        private HunterLabGraphModel _labGraphModel;
        /// <summary>
        /// The data tree and the session are set once in the constructor and are read only by
        /// Resume, which passes them to the model.
        /// </summary>
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;

        /// <summary>
        /// These are the choices for the plot-type combo box. Each entry pairs a model enum value
        /// with a label from the globalization service. The labels are looked up once, when this
        /// static field is initialized, and every instance shares them.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>> PlotTypeList = new ObservableCollection<WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>> {
            new WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>(HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_PLOTTYPE_ABSOLUTE_L*A*B*")),
            new WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>(HunterLabGraphModel.PlotTypeEnum.AbsoluteAB, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_PLOTTYPE_ABSOLUTE_A*B*")),
            new WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>(HunterLabGraphModel.PlotTypeEnum.AbsoluteAL, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_PLOTTYPE_ABSOLUTE_A*L*")),
            new WelrevelComboBoxItem<HunterLabGraphModel.PlotTypeEnum>(HunterLabGraphModel.PlotTypeEnum.AbsoluteBL, TheGlobalization.Default.T("IDS_LIBS_NX_GRAPH_PLOTTYPE_ABSOLUTE_B*L*"))
        };

        // Target Marker
        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// These are the editors for the target marker of one observation condition and one
            /// group. The constructor also adds each of them to Properties.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _markColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _markType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _markSize;

            /// <summary>
            /// The three category keys put this editor under marker, then target, then color. The
            /// sample and unselected-sample classes use the same first and last keys but their own
            /// middle key.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _markColor; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _markType; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _markSize; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(string observationTitle, string groupDispString, HunterLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The group trait picks this group's entry from the target-marker style map. Each
                // setter below captures this info object and assigns to its members on apply, so
                // the edits reach that entry's style.
                var info = styleInfo.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The editor shows a WelrevelColor built from the stored color. On apply, the
                // setter assigns the edited value straight back to info.Color.
                _markColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The marker-style choices come from the shared GraphPointData.MarkerStyleList1
                // list, so all three marker kinds offer the same shapes.
                _markType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The model stores size as a number. For display it is converted to a combo-box
                // entry, and on apply only the entry's MarkerSize number is written back.
                _markSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Properties lists this child's editors in the order color, type, size.
                Properties.Add(_markColor);
                Properties.Add(_markType);
                Properties.Add(_markSize);
            }

            /// <summary>
            /// Suspend has nothing to pause for a marker child.
            /// </summary>
            public override void Suspend() { }
        }

        // Sample Marker
        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// These are the editors for the sample marker of one observation condition and one
            /// group. They are wired the same way as the target marker editors.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _markColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _markType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _markSize;

            /// <summary>
            /// The middle category key separates the sample markers from the target and
            /// unselected-sample markers under the same marker heading.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get { return _markColor; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get { return _markType; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get { return _markSize; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(string observationTitle, string groupDispString, HunterLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // The only difference from the target child is the source: this reads the group's
                // entry from the sample-marker style map.
                var info = styleInfo.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _markColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _markType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // As for the target marker, the numeric size goes through the combo-box conversion
                // on the way in and goes back out as a plain number.
                _markSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_markColor);
                Properties.Add(_markType);
                Properties.Add(_markSize);
            }

            /// <summary>
            /// Suspend has nothing to pause for a marker child.
            /// </summary>
            public override void Suspend() { }
        }

        // Unselected Sample Marker
        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// These are the editors for the marker used for unselected samples, for one
            /// observation condition and one group.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _markColor;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _markType;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _markSize;

            /// <summary>
            /// The middle category key puts these editors under the unselected-sample heading.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get { return _markColor; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get { return _markType; } }

            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get { return _markSize; } }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(string observationTitle, string groupDispString, HunterLabGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // This reads the group's entry from the unselected-sample style map. Apart from
                // that, the wiring is the same as in the two children above.
                var info = styleInfo.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _markColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _markType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size is converted in for display and written back as info.Size on apply.
                _markSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                Properties.Add(_markColor);
                Properties.Add(_markType);
                Properties.Add(_markSize);
            }

            /// <summary>
            /// Suspend has nothing to pause for a marker child.
            /// </summary>
            public override void Suspend() { }
        }

        /// <summary>
        /// Suspend does nothing at the top level. The only work this class does on a lifecycle call
        /// happens in Resume.
        /// </summary>
        public override void Suspend() { }

        /// <summary>
        /// Resume rebuilds the model's data from the data tree and session captured at
        /// construction. The fields are never reassigned, so every Resume uses those same objects.
        /// </summary>
        public override void Resume()
        {
            _labGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// The constructor fills Children first, then the top-level editors, then passes Children
        /// to the base, and finally registers the validators. Those validators read editors created
        /// by the Create methods.
        /// </summary>
        public HunterLabGraphProperty(HunterLabGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            // The model reference is kept for Resume. Every setter lambda below captures the graph
            // parameter directly.
            _labGraphModel = graph;

            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Observation conditions and their style infos are read by the same index, so the two
            // lists must line up entry for entry. A condition whose IsObservationCondition is
            // false gets no marker editors, but it still uses up its index. For example, if
            // conditions 0 and 2 are enabled and there are three groups, that gives 2 × 3 × 3 = 18
            // children. They are ordered by condition, then by group, then target, sample and
            // unselected sample.
            for (int obsIndex = 0; obsIndex < graph.ObservationConditionList.Count; obsIndex++)
            {
                if (graph.ObservationConditionList[obsIndex].IsObservationCondition)
                {
                    var styleInfo = graph.ObservationConditionStyleInfoList[obsIndex];
                    // The title is built from the unfiltered index and the condition itself. Each
                    // of this condition's children gets the title followed by a space and the
                    // group's display string.
                    string observationConditionTitleString = GraphDataUtil.GetObservationTitleString(obsIndex, graph.ObservationConditionList[obsIndex]);
                    // GroupList sets the order of the children within one condition, and every
                    // enabled condition gets one set for each group.
                    foreach (var groupTrait in graph.GroupList)
                    {
                        // The group's display string becomes the second half of each child's
                        // caption.
                        string groupDispString = GroupTraitSettingModel.GetGroupDispString(groupTrait);
                        Children.Add(new SeriesTargetProperty(observationConditionTitleString, groupDispString, styleInfo, groupTrait));
                        Children.Add(new SeriesSampleProperty(observationConditionTitleString, groupDispString, styleInfo, groupTrait));
                        Children.Add(new SeriesUnselectedSampleProperty(observationConditionTitleString, groupDispString, styleInfo, groupTrait));
                    }
                }
            }

            // Each Create method builds one tab or section of top-level editors from the current
            // model values. CreateHorizontalVerticalAxesProperty reads its own width editor while
            // building, so calls inside it must keep their order.
            CreateDisplayProperty(graph);
            CreateLAxisYProperty(graph);
            CreateHorizontalVerticalAxesProperty(graph);
            CreateOthersProperty(graph);

            // Children goes to the base only after the loop above has finished adding to it.
            AddChildrenProperty(Children);

            // Each validator is tied to an axis tab resource key. The L-axis check covers min, max
            // and grid spacing. The a/b check covers maximum width against grid spacing.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", ValidateLAxisYProperty));
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", ValidateHorizontalVerticalAxesProperty));
        }

        /// <summary>
        /// The three auto flags and the current editor values are passed, not the model values, so
        /// an edit that hasn't been applied yet is checked. GraphDataUtil fills errmsg.
        /// </summary>
        public void ValidateLAxisYProperty(object obj, out string errmsg)
        {
            // The order is min auto, max auto, main-scale auto, then the min, max and main-scale
            // manual values, and it must match ValidateAxisProperty's parameter order.
            GraphDataUtil.ValidateAxisProperty(LAxisScaleYMinAuto.Value, LAxisScaleYMaxAuto.Value, LAxisScaleYMainScaleAuto.Value, LAxisScaleYMinManualValue.Value.EditValue, LAxisScaleYMaxManualValue.Value.EditValue, LAxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);
        }

        /// <summary>
        /// Only the width and grid-spacing pair on the a/b tab is checked. The center position and
        /// title editors on that tab go to no validator.
        /// </summary>
        public void ValidateHorizontalVerticalAxesProperty(object obj, out string errmsg)
        {
            // The X main-scale flag and value are checked against the shared maximum width. The
            // a/b tab has no separate Y main-scale editor.
            GraphDataUtil.ValidateAxisMainScaleProperty(AxisWidthMaxAuto.Value, AxisScaleXMainScaleAuto.Value, AxisWidthMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
        }

        // Display
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_LAB_DISPLAY_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<HunterLabGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }

        /// <summary>
        /// This is checked against graph.AllSampleVisible. The name of this property differs from
        /// the model member it edits.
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
        /// This builds the display-tab editors: the plot type and four visibility switches, each
        /// seeded from and written back to the model.
        /// </summary>
        private void CreateDisplayProperty(HunterLabGraphModel graph)
        {
            // Each AddProperty call receives the result of the assignment, so the public property
            // and the registered editor are the same object. The combo takes its choices from
            // PlotTypeList and writes the chosen enum to graph.PlotType.
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<HunterLabGraphModel.PlotTypeEnum>(graph.PlotType, PlotTypeList, m => graph.PlotType = m, 120));
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b => graph.AllSampleVisible = b));
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => graph.GridVisible = b));
            // Legend visibility is stored on the legend label's Visible flag, not on a graph-level
            // switch.
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b => graph.LegendLabel.Label.Visible = b));
            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, b => graph.SampleDataNoVisible = b));
        }

        // L color axis
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> LAxisTitleYVisible { get; private set; }

        /// <summary>
        /// The L-axis title text, font and color editors all target graph.LAxisTitleY.Label.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> LAxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> LAxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> LAxisTitleYColor { get; private set; }

        /// <summary>
        /// Each of the min, max and main-scale settings pairs an auto flag with its own manual
        /// value. The validator receives both parts.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMinAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMinManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMainScaleAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> LAxisScaleYSubScaleVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisYDecimalPlace { get; private set; }

        /// <summary>
        /// This builds the L-axis tab: the title label editors first, then the scale editors with
        /// fixed numeric ranges.
        /// </summary>
        private void CreateLAxisYProperty(HunterLabGraphModel graph)
        {
            // maxWidth caps the min, max and grid-spacing editors at 200. maxDecimalPlace caps the
            // decimal-place editor at 4.
            const int maxWidth = 200;
            const int maxDecimalPlace = 4;

            // The visibility, text, color and font of the title all live on
            // graph.LAxisTitleY.Label.
            AddProperty(LAxisTitleYVisible = new ApplicableProperty<bool>(graph.LAxisTitleY.Label.Visible, b => graph.LAxisTitleY.Label.Visible = b));
            // The text editor uses the shared length and width limits from GraphDataUtil, as every
            // title editor in this class does. On apply it writes only the string Value back.
            AddProperty(LAxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.LAxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.LAxisTitleY.Label.Text = s.Value));
            // The color is cast to WelrevelColor for the editor and cast back to
            // System.Drawing.Color on apply.
            AddProperty(LAxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.LAxisTitleY.Label.Color, c => graph.LAxisTitleY.Label.Color = (System.Drawing.Color)c));
            // The font editor is built from three model fields. The family name becomes a
            // System.Drawing.FontFamily, which throws ArgumentException if no installed font has
            // that name. The separate style and weight are merged into one FontStyle, and the
            // point size is cast to float.
            AddProperty(LAxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(
                    new System.Drawing.FontFamily(graph.LAxisTitleY.Label.Font.Font),
                    HtFont.ConvertHtFontStyleToFontStyle(graph.LAxisTitleY.Label.Font.Style, graph.LAxisTitleY.Label.Font.Weight),
                    (float)graph.LAxisTitleY.Label.Font.SizeInPoints),
                f => {
                    // Applying reverses the mapping. It writes the family name, splits the
                    // FontStyle back into style and weight, and then writes the size.
                    graph.LAxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    // The converter assigns both out parameters, so these default values are never
                    // observed.
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.LAxisTitleY.Label.Font.Style = style;
                    graph.LAxisTitleY.Label.Font.Weight = weight;
                    graph.LAxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));

            // The setter writes only the auto flag, and the manual value is kept in its own field
            // either way.
            AddProperty(LAxisScaleYMinAuto = new ApplicableProperty<bool>(graph.LAxisY.Min.Auto, b => graph.LAxisY.Min.Auto = b));
            AddProperty(LAxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LAxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0, MaxValue = maxWidth, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.LAxisY.Min.ManualValue = Convert.ToDouble(d.EditValue)));
            AddProperty(LAxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.LAxisY.Max.Auto, b => graph.LAxisY.Max.Auto = b));
            // The manual maximum has the same 0 to 200 range as the minimum. Nothing here orders
            // min against max, because both go to ValidateLAxisYProperty.
            AddProperty(LAxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LAxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0, MaxValue = maxWidth, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.LAxisY.Max.ManualValue = Convert.ToDouble(d.EditValue)));
            // The grid-spacing auto flag lives on LScaleY.MainScale, not on LAxisY like min and
            // max.
            AddProperty(LAxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.LScaleY.MainScale.GridSpacing.Auto, b => graph.LScaleY.MainScale.GridSpacing.Auto = b));
            // The manual grid-spacing ceiling is the widest span the min and max editors allow, so
            // it stays right when min or max is edited later; the floor stays 0.0001. The current
            // span is checked by the axis validator.
            AddProperty(LAxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0.0001M, MaxValue = maxWidth, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.LScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            // Sub-scale visibility for the L axis is a graph-level flag, SubScaleLVisible, not a
            // member of LScaleY.
            AddProperty(LAxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleLVisible, b => graph.SubScaleLVisible = b));
            // Decimal places range from 0 to 4 and are written back as an int. Convert.ToInt32
            // rounds any fraction, sending halves to the even neighbour, so 2.5 becomes 2.
            AddProperty(LAxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.LAxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0, MaxValue = maxDecimalPlace, Mask = GraphDataUtil.DecimalPlaceSpinEditMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, i => graph.LAxisY.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// On the a/b tab, the a-axis label editors target graph.AxisTitleX and the b-axis ones
        /// target graph.AxisTitleY.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_LABEL_HUNTER_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        /// <summary>
        /// A single auto flag covers both center coordinates, and each coordinate has its own
        /// manual value.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_AUTO")]
        public ApplicableProperty<bool> CenterPositionAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_X_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionXManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_Y_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionYManualValue { get; private set; }

        /// <summary>
        /// The maximum width is shared by both the a and b directions. The X grid-spacing editor
        /// takes its range from this editor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_AUTO")]
        public ApplicableProperty<bool> AxisWidthMaxAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisWidthMaxManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_HUNTER_AB", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }

        /// <summary>
        /// This builds the a/b tab: two title label groups, then the center, width, grid-spacing,
        /// sub-scale and decimal-place editors.
        /// </summary>
        private void CreateHorizontalVerticalAxesProperty(HunterLabGraphModel graph)
        {
            // The center editors accept -200 to 200, the width editor 1 to 200, and the
            // decimal-place editor 0 to 4.
            const int minMaxAutoValue = -200;
            const int maxMaxAutoValue = 200;
            const int minWidthValue = 1;
            const int maxDecimalPlace = 4;

            // These are the a-axis title editors. The wiring matches the L-axis title, but the
            // target is graph.AxisTitleX.Label.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, b => graph.AxisTitleX.Label.Visible = b));
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.AxisTitleX.Label.Text = s.Value));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleX.Label.Color, c => graph.AxisTitleX.Label.Color = (System.Drawing.Color)c));
            // As with the L axis, an unknown family name in the model makes the FontFamily
            // constructor throw while the editor is being built.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(
                    new System.Drawing.FontFamily(graph.AxisTitleX.Label.Font.Font),
                    HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight),
                    (float)graph.AxisTitleX.Label.Font.SizeInPoints),
                f => {
                    // On apply, the family, the style and weight split back out, and the size go
                    // to the a-axis title font.
                    graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.AxisTitleX.Label.Font.Style = style;
                    graph.AxisTitleX.Label.Font.Weight = weight;
                    graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));

            // These are the b-axis title editors, written to graph.AxisTitleY.Label.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, b => graph.AxisTitleY.Label.Visible = b));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.AxisTitleY.Label.Text = s.Value));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.AxisTitleY.Label.Color, c => graph.AxisTitleY.Label.Color = (System.Drawing.Color)c));
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>( 
                new WelrevelFont(
                    new System.Drawing.FontFamily(graph.AxisTitleY.Label.Font.Font),
                    HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight),
                    (float)graph.AxisTitleY.Label.Font.SizeInPoints),
                f => {
                    // On apply, the family, the style and weight split back out, and the size go
                    // to the b-axis title font.
                    graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.AxisTitleY.Label.Font.Style = style;
                    graph.AxisTitleY.Label.Font.Weight = weight;
                    graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));

            // The center auto flag is stored on graph.CenterPointData, next to the manual X and Y
            // values below.
            AddProperty(CenterPositionAuto = new ApplicableProperty<bool>(graph.CenterPointData.Auto, b => graph.CenterPointData.Auto = b));
            // The manual center X accepts -200 to 200 and is written back as a double. The Y
            // editor on the next line has the same range.
            AddProperty(CenterPositionXManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterX, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = minMaxAutoValue, MaxValue = maxMaxAutoValue, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.CenterPointData.ManualValue.CenterX = Convert.ToDouble(d.EditValue)));
            AddProperty(CenterPositionYManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterY, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = minMaxAutoValue, MaxValue = maxMaxAutoValue, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.CenterPointData.ManualValue.CenterY = Convert.ToDouble(d.EditValue)));
            // The width auto flag and the manual width below are both stored on
            // graph.MaxWidthData.
            AddProperty(AxisWidthMaxAuto = new ApplicableProperty<bool>(graph.MaxWidthData.Auto, b => graph.MaxWidthData.Auto = b));
            // This width editor must exist before the grid-spacing editor two lines down is built,
            // because that editor reads its value. Its minimum of 1 keeps the derived grid-spacing
            // range above zero.
            AddProperty(AxisWidthMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.MaxWidthData.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = minWidthValue, MaxValue = maxMaxAutoValue, Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.MaxWidthData.ManualValue = Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto, b => graph.ScaleX.MainScale.GridSpacing.Auto = b));
            // The grid-spacing range is derived from the width editor's value at the moment this
            // line runs: the minimum is 2% of twice the width, and the maximum is twice the width.
            // For example, a width of 100 gives a range of 2 to 200, and a width of 1 gives 0.02
            // to 2. Later width edits don't change these bounds, but the a/b validator still
            // receives both values.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2 / 100), MaxValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2), Mask = GraphDataUtil.SpinEditFourDecimalPointMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, d => graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            // One graph-level flag, SubScaleABVisible, controls sub-scale visibility for the a/b
            // axes.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleABVisible, b => graph.SubScaleABVisible = b));

            // The single decimal-place setting on this tab is written to AxisX only. Nothing in
            // this class sets a decimal place on AxisY.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue) { MinValue = 0, MaxValue = maxDecimalPlace, Mask = GraphDataUtil.DecimalPlaceSpinEditMask, Width = GraphDataUtil.NumericalFourDecimalPointWidth }, i => graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// The others tab holds the chart title editors and the background, pane and grid colors.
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
        /// This builds the others tab. The title editors are wired like the axis titles, followed
        /// by four color editors.
        /// </summary>
        private void CreateOthersProperty(HunterLabGraphModel graph)
        {
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b => graph.Title.Label.Visible = b));
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Title.Label.Color, c => graph.Title.Label.Color = (System.Drawing.Color)c));
            // As with the axis titles, the family name must match an installed font or the
            // FontFamily constructor throws.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(
                    new System.Drawing.FontFamily(graph.Title.Label.Font.Font),
                    HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                    (float)graph.Title.Label.Font.SizeInPoints),
                f => {
                    // On apply, the family, the style and weight split back out, and the size go
                    // to the chart title font.
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.Title.Label.Font.Style = style;
                    graph.Title.Label.Font.Weight = weight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The background and pane fill colors use the WelrevelColor constructor with two extra
            // true flags. The border and grid colors below use the plain cast instead. In both
            // cases the setter casts the value back to System.Drawing.Color.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c => graph.BackGround.BackColor = (System.Drawing.Color)c));
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), c => graph.Pane.BackColor = (System.Drawing.Color)c));
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.Pane.BorderColor, c => graph.Pane.BorderColor = (System.Drawing.Color)c));
            // The grid color is a single graph-level value shared by every grid the chart draws.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)graph.GridColor, c => graph.GridColor = (System.Drawing.Color)c));
        }
    }
}
