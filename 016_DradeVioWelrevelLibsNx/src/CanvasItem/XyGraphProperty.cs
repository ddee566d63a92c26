/*
 * Builds the property-editor view of an XY graph. Each setting of the XyGraphModel is wrapped in
 * an applicable editor property that starts from the model's current value and carries a lambda
 * that writes the edited value back into that same model. The constructor first creates three
 * marker-style child entries for every enabled observation condition and group. It then builds the
 * display, left Y axis, XY axes and other sections, registers the children, and adds two
 * validators that read the values currently in the editors. The X main-scale editor takes its
 * limits from the width-max editor, so that editor has to be built first. Resume refreshes the
 * model's data from the data tree and session stored at construction.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// XY グラフプロパティクラス
    /// </summary>
    public partial class XyGraphProperty : ApplicableBase
    {
        /// <summary>
        /// XY グラフモデル
        /// </summary>
        private XyGraphModel _xyGraphModel;

        /// <summary>
        /// データツリー
        /// </summary>
        private DataTree _dataTree;

        /// <summary>
        /// セッション情報
        /// </summary>
        private SessionInfo _sessionInfo;

        #region Displayのプロパティ

        /// <summary>
        /// PlotType
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_LAB_DISPLAY_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<XyGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }
        /// <summary>
        /// Item source for the PlotType combo, shared by every instance. It holds two entries,
        /// Plot_Y_xy and Plot_xy, each paired with text translated through
        /// TheGlobalization.Default.T. A static readonly initializer runs once, when the type is
        /// initialized, so the display strings are captured at that moment. Editors built later
        /// reuse those strings rather than translating again.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<XyGraphModel.PlotTypeEnum>> PlotTypeList = new ObservableCollection<WelrevelComboBoxItem<XyGraphModel.PlotTypeEnum>>()
        {
            new WelrevelComboBoxItem<XyGraphModel.PlotTypeEnum>(XyGraphModel.PlotTypeEnum.Plot_Y_xy, TheGlobalization.Default.T(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_TYPE_Y_xy)),
            new WelrevelComboBoxItem<XyGraphModel.PlotTypeEnum>(XyGraphModel.PlotTypeEnum.Plot_xy, TheGlobalization.Default.T(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_TYPE_xy))
        };

        /// <summary>
        /// DisplayAllSample
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }

        /// <summary>
        /// GridVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        /// <summary>
        /// LegendVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }

        /// <summary>
        /// ColorSpaceTemplateVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_COLOR_SPACE_TEMPLATE")]
        public ApplicableProperty<bool> ColorSpaceTemplateVisible { get; private set; }

        /// <summary>
        /// SampleDataNoVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE_DATA_NO")]
        public ApplicableProperty<bool> SampleDataNoVisible { get; private set; }

        #endregion

        #region Axis Yのプロパティ

        #region Labelのプロパティ

        /// <summary>
        /// LAxisTitleYVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> LAxisTitleYVisible { get; private set; }

        /// <summary>
        /// LAxisTitleYText
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> LAxisTitleY { get; private set; }

        /// <summary>
        /// LAxisTitleYFont
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> LAxisTitleYFont { get; private set; }

        /// <summary>
        /// LAxisTitleYColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> LAxisTitleYColor { get; private set; }

        #endregion

        #region Axisのプロパティ

        /// <summary>
        /// LAxisScaleYMinAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMinAuto { get; private set; }

        /// <summary>
        /// LAxisScaleYMinManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMinManualValue { get; private set; }

        /// <summary>
        /// LAxisScaleYMaxAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMaxAuto { get; private set; }

        /// <summary>
        /// LAxisScaleYMaxManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMaxManualValue { get; private set; }

        /// <summary>
        /// LAxisScaleYMainScaleAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMainScaleAuto { get; private set; }

        /// <summary>
        /// LAxisScaleYMainScaleManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMainScaleManualValue { get; private set; }

        /// <summary>
        /// LAxisScaleYSubScaleVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> LAxisScaleYSubScaleVisible { get; private set; }

        /// <summary>
        /// LAxisYDecimalPlace
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisYDecimalPlace { get; private set; }

        #endregion

        #endregion

        #region AxisXYのプロパティ

        #region X AxisのLabelのプロパティ

        /// <summary>
        /// AxisTitleXVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_X", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        /// <summary>
        /// AxisTitleXText
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_X", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        /// <summary>
        /// AxisTitleXFont
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_X", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        /// <summary>
        /// AxisTitleXColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_X", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        #endregion

        #region Y AxisのLabelのプロパティ

        /// <summary>
        /// AxisTitleYVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_Y", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        /// <summary>
        /// AxisTitleYText
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_Y", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }

        /// <summary>
        /// AxisTitleYFont
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_Y", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        /// <summary>
        /// AxisTitleYColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_LABEL_XY_Y", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        #endregion

        #region X, Y Axis共通のプロパティ

        /// <summary>
        /// VerticalHorizontalAxisCenterAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_AUTO")]
        public ApplicableProperty<bool> CenterPositionAuto { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisCenterXManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_X_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionXManualValue { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisCenterYManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_Y_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionYManualValue { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisWidthMaxAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_AUTO")]
        public ApplicableProperty<bool> AxisWidthMaxAuto { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisWidthMaxManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisWidthMaxManualValue { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisMainScaleAuto
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisMainScaleManualValue
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisSubScaleVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }

        /// <summary>
        /// VerticalHorizontalAxisDecimalPlace
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_XY", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }

        #endregion

        #endregion

        #region Othersのプロパティ

        #region Titleのプロパティ

        /// <summary>
        /// TitleVisible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        /// <summary>
        /// TitleText
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        /// <summary>
        /// TitleFont
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        /// <summary>
        /// TitleColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        #endregion

        #region Background Colorのプロパティ

        /// <summary>
        /// BackGroundColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        #endregion

        #region Paneのプロパティ

        /// <summary>
        /// PaneBackGroundColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        /// <summary>
        /// PaneBorderColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// PaneGridColor
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        #endregion

        #endregion

        /// <summary>
        /// Empty override. Nothing is paused on suspend, and the model keeps whatever values the
        /// apply lambdas have already written into it.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Unlike Suspend, this does real work. It depends on the model, data tree and session
        /// fields that the constructor assigns.
        /// </summary>
        public override void Resume()
        {
            // Recomputes the model's data from the data tree and session info captured by the
            // constructor. This is the only place in this class where those two fields are read.
            _xyGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// Every editor is seeded from the state of graph at this moment, so what the panel shows
        /// is a snapshot taken at construction. The lambdas close over the same graph instance and
        /// write into it when applied. The steps run in a fixed order: series children, the four
        /// section builders, child registration, then the validators.
        /// </summary>
        public XyGraphProperty(XyGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            // Kept so that Resume can pass the data tree and session back into this same model.
            _xyGraphModel = graph;
            // Stored only for the UpdateData call in Resume, together with the session info on the
            // next line.
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Observation Condition
            for (int i = 0; i < graph.ObservationConditionList.Count; i++)
            {
                // Only conditions flagged IsObservationCondition get series entries. A skipped
                // index still counts, so i stays aligned with ObservationConditionStyleInfoList
                // and with the title built from i. For that reason the style list needs an element
                // at every flagged index of the condition list.
                if (graph.ObservationConditionList[i].IsObservationCondition)
                {
                    // Observation Condition 1～3
                    var styleInfo = graph.ObservationConditionStyleInfoList[i];
                    // The title is built from the position i as well as from the condition itself.
                    // It becomes the first half of every child's display name for this condition.
                    string conditionString = GraphDataUtil.GetObservationTitleString(i, graph.ObservationConditionList[i]);

                    // Every group gets entries under each enabled condition, so the child count is
                    // enabled conditions times groups times 3. For example, 2 enabled conditions
                    // and 4 groups give 24 children. With no groups, or no flagged conditions, no
                    // series children are created at all.
                    foreach (var group in graph.GroupList)
                    {
                        // The group's display string is the second half of each child's name. The
                        // child base constructor joins it to the condition title with one space,
                        // so a title "A" and group "B" become "A B".
                        string groupString = GroupTraitSettingModel.GetGroupDispString(group);

                        // The target, sample and unselected-sample entries for one condition and
                        // group are added next to each other. Children is therefore ordered by
                        // condition, then group, then these three kinds. All three receive the
                        // same styleInfo and group key and differ only in which marker map they
                        // read.
                        Children.Add(new SeriesTargetProperty(conditionString, groupString, styleInfo, group));
                        Children.Add(new SeriesSampleProperty(conditionString, groupString, styleInfo, group));
                        Children.Add(new SeriesUnselectedSampleProperty(conditionString, groupString, styleInfo, group));
                    }
                }
            }

            // Displayのプロパティ
            CreateDisplayProperty(graph);

            // Axis Yのプロパティ
            CreateLAxisYProperty(graph);

            // AxisXYのプロパティ
            CreateHorizontalVerticalAxesProperty(graph);

            // Othersのプロパティ
            CreateOthersProperty(graph);

            // Passes the finished Children list in a single call, after every series entry and
            // section property exists. The loop above is the only code in this class that adds to
            // Children, so the list is complete at this point.
            AddChildrenProperty(Children);

            // 入力チェック
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TAB_AXIS_Y,
                                                                    ValidateLAxisYProperty));
            // This and the previous registration each tie a validator to the resource ID of the
            // tab its properties carry as their first WelrevelCategory argument. TAB_AXIS_Y covers
            // the left Y axis min, max and main-scale checks, and TAB_AXIS_XY covers the width and
            // X main-scale checks. Both validators are delegates that read the editor properties
            // when they are called.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TAB_AXIS_XY,
                                                                    ValidateHorizontalVerticalAxesProperty));
        }

        #region Displayプロパティ項目の作成

        /// <summary>
        /// Displayプロパティ項目の作成
        /// </summary>
        /// <param name="graph">XY グラフモデル</param>
        private void CreateDisplayProperty(XyGraphModel graph)
        {
            // PlotType
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<XyGraphModel.PlotTypeEnum>
                                                (graph.PlotType,
                                                 PlotTypeList,
                                                 m =>
                                                 {
                                                     // Writes the selected enum straight into
                                                     // graph.PlotType. The combo starts on the model's
                                                     // current plot type and offers only the two entries
                                                     // of the shared PlotTypeList.
                                                     graph.PlotType = m;
                                                 },
                                                 120));

            // DisplayAllSample
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b => {
                // The editor named DisplayAllSample is bound to the model's AllSampleVisible flag.
                // The names differ, but both refer to the same setting.
                graph.AllSampleVisible = b;
            }));

            // GridVisible
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => {
                // Grid visibility is a flat flag on the model. The grid colour is a separate
                // editor, set in the Others section through graph.GridColor.
                graph.GridVisible = b;
            }));

            // LegendVisible
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b =>
            {
                // Legend visibility is stored on the legend's label object. Toggling it changes
                // graph.LegendLabel.Label.Visible rather than a flag on the graph itself.
                graph.LegendLabel.Label.Visible = b;
            }));

            // ColorSpaceTemplateVisible
            AddProperty(ColorSpaceTemplateVisible = new ApplicableProperty<bool>(graph.ColorSpaceTemplateVisible, b =>
            {
                // Written back as a plain bool. No other editor in this class reads it.
                graph.ColorSpaceTemplateVisible = b;
            }));

            // SampleDataNoVisible
            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, b =>
            {
                // Same pattern as the other display flags: start from the model value, then assign
                // the edited bool when applied.
                graph.SampleDataNoVisible = b;
            }));
        }

        #endregion

        #region AxisYプロパティ項目の作成

        /// <summary>
        /// LAxisYプロパティ項目の作成
        /// </summary>
        /// <param name="graph">XY グラフモデル</param>
        private void CreateLAxisYProperty(XyGraphModel graph)
        {
            // Upper bound shared by the left Y axis min, max and main-scale editors, so each of
            // them accepts values up to 1000.
            const int ManualValueMax = 1000;
            // The left Y axis decimal-place editor accepts 0 to 4 digits.
            const int DecimalPlaceMax = 4;

            // LAxisTitleYVisible
            AddProperty(LAxisTitleYVisible = new ApplicableProperty<bool>(graph.LAxisTitleY.Label.Visible, b =>
            {
                // Left Y axis title visibility lives on the title label. The text, colour and font
                // below are edited on that same Label object.
                graph.LAxisTitleY.Label.Visible = b;
            }));

            // LAxisTitleY
            AddProperty(LAxisTitleY = new ApplicableProperty<WelrevelEditableText>(
                        new WelrevelEditableText(graph.LAxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth),
                        s =>
                        {
                            // Only the string in s.Value reaches the model. The text length limit
                            // and width passed to WelrevelEditableText come from GraphDataUtil and
                            // configure the editor only.
                            graph.LAxisTitleY.Label.Text = s.Value;
                        }));

            // LAxisTitleYColor
            AddProperty(LAxisTitleYColor = new ApplicableProperty<WelrevelColor>
                                                (graph.LAxisTitleY.Label.Color,
                                                c =>
                                                {
                                                    // The colour editor starts from the label colour and
                                                    // assigns the edited value back unchanged.
                                                    graph.LAxisTitleY.Label.Color = c;
                                                }));

            // LAxisTitleYFont
            AddProperty(LAxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                        new WelrevelFont(
                            new FontFamily(graph.LAxisTitleY.Label.Font.Font),
                            HtFont.ConvertHtFontStyleToFontStyle(graph.LAxisTitleY.Label.Font.Style, graph.LAxisTitleY.Label.Font.Weight),
                            Convert.ToSingle(graph.LAxisTitleY.Label.Font.SizeInPoints)),
                        f =>
                        {
                            // Only the family name is stored, so the round trip goes from a name
                            // to a FontFamily and back to a name. The new FontFamily call in the
                            // initializer above throws ArgumentException if the stored name is not
                            // an installed family, and that would abort the whole constructor.
                            graph.LAxisTitleY.Label.Font.Font = f.FontFamily.Name;

                            // Out targets for the conversion below. ConvertFontStyleToHtFontStyle
                            // fills both of them before they are read.
                            HtFontStyle style;
                            HtFontweight weight;
                            // A single FontStyle from System.Drawing is split into the separate
                            // style and weight fields that HtFont keeps. This is the reverse of
                            // the conversion used to build the initial WelrevelFont.
                            HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                            // Style and weight are written as a pair. For example, going from
                            // Regular to Bold Italic needs both the italic style and the bold
                            // weight updated; writing only one would leave half of the old style
                            // in place.
                            graph.LAxisTitleY.Label.Font.Style = style;
                            graph.LAxisTitleY.Label.Font.Weight = weight;

                            // The WelrevelFont size is saved as SizeInPoints, matching the
                            // Convert.ToSingle read used when the editor was built.
                            graph.LAxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                        }));

            // LAxisScaleYMinAuto
            AddProperty(LAxisScaleYMinAuto = new ApplicableProperty<bool>(graph.LAxisY.Min.Auto, b =>
            {
                // The minimum has its own Auto flag. The flag and the manual value are separate
                // editors, and the validator receives both.
                graph.LAxisY.Min.Auto = b;
            }));

            // LAxisScaleYMinManualValue
            var minManualValue = new WelrevelNumericalValue(graph.LAxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = ManualValueMax,
                Mask = GraphDataUtil.SpinEditFourDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Uses the same 0 to 1000 bounds as the maximum editor below, so each value can be set
            // anywhere in that range on its own. Any check that relates the two values happens in
            // ValidateLAxisYProperty, which receives both.
            AddProperty(LAxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(minManualValue, d =>
            {
                graph.LAxisY.Min.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // LAxisScaleYMaxAuto
            AddProperty(LAxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.LAxisY.Max.Auto, b =>
            {
                // Independent of the minimum's Auto flag. Either end of the axis can be automatic
                // while the other end is manual.
                graph.LAxisY.Max.Auto = b;
            }));

            // LAxisScaleYMaxManualValue
            var maxManualValue = new WelrevelNumericalValue(graph.LAxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = ManualValueMax,
                Mask = GraphDataUtil.SpinEditFourDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Registered after the maximum's Auto flag, mirroring the minimum pair.
            // ValidateLAxisYProperty reads the min and max through these two properties.
            AddProperty(LAxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(maxManualValue, d =>
            {
                // Same double conversion as for the minimum.
                graph.LAxisY.Max.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // LAxisScaleYMainScaleAuto
            AddProperty(LAxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.LScaleY.MainScale.GridSpacing.Auto,
                                                                                b =>
                                                                                {
                                                                                    // The main-scale Auto flag is stored under LScaleY's
                                                                                    // grid spacing, not under LAxisY with the min and
                                                                                    // max.
                                                                                    graph.LScaleY.MainScale.GridSpacing.Auto = b;
                                                                                }));

            // LAxisScaleYMainScaleManualValue
            var mainScaleManualValue = new WelrevelNumericalValue(
                graph.LScaleY.MainScale.GridSpacing.ManualValue,
                GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0.0001m,
                MaxValue = ManualValueMax,
                Mask = GraphDataUtil.SpinEditFourDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // The lower bound passed here is 0.0001 instead of 0, so the range given to this
            // editor, 0.0001 to 1000, excludes a zero spacing. The min and max editors, by
            // contrast, start at 0.
            AddProperty(LAxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                                (mainScaleManualValue,
                                                                m =>
                                                                {
                                                                    // The main-scale spacing is stored as a double. Its
                                                                    // range is the widest span the min and max allow.
                                                                    graph.LScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(m.EditValue);
                                                                }));

            // LAxisScaleYSubScaleVisible
            AddProperty(LAxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleLVisible,
                                                                                  b =>
                                                                                  {
                                                                                      // Left-axis sub-scale visibility is a flat flag on
                                                                                      // the graph, SubScaleLVisible. It is not part of
                                                                                      // LScaleY.
                                                                                      graph.SubScaleLVisible = b;
                                                                                  }));

            // LAxisYDecimalPlace
            var decimalPlace = new WelrevelNumericalValue(graph.LAxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = DecimalPlaceMax,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Shares the width setting of the four-decimal editors but uses the decimal-place
            // increment and mask, with a range of 0 to 4.
            AddProperty(LAxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(decimalPlace, i =>
            {
                // Convert.ToInt32 rounds a fractional double or decimal to the nearest integer,
                // with halves going to even, so 2.5 would become 2 and 3.5 would become 4. The 0
                // to 4 bounds keep the result small.
                graph.LAxisY.DecimalPlace = Convert.ToInt32(i.EditValue);
            }));
        }

        #endregion

        #region AxisXYプロパティ項目の作成

        /// <summary>
        /// HorizontalVerticalAxesプロパティ項目の作成
        /// </summary>
        /// <param name="graph">XY グラフモデル</param>
        private void CreateHorizontalVerticalAxesProperty(XyGraphModel graph)
        {
            // A single constant of 1 caps both the centre position and the maximum width. All of
            // these manual values therefore lie between 0 and 1, with the width starting at
            // 0.0001.
            const int VerticalHorizontalAxisCenterManualValueMax = 1;
            // Same 0 to 4 range as the left Y axis decimal places.
            const int AxisDecimalPlaceMax = 4;

            // AxisTitleXVisible
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, b =>
            {
                // X title visibility. The X and Y titles on the XY tab each have their own label
                // objects, separate from the left Y axis title.
                graph.AxisTitleX.Label.Visible = b;
            }));

            // AxisTitleX
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(
                        new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth),
                        s =>
                        {
                            // Stores only the edited string. The length and width limits are the
                            // shared GraphDataUtil text settings.
                            graph.AxisTitleX.Label.Text = s.Value;
                        }));

            // AxisTitleXColor
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>
                                                (graph.AxisTitleX.Label.Color,
                                                c =>
                                                {
                                                    // Assigned back unchanged, like the other title
                                                    // colours.
                                                    graph.AxisTitleX.Label.Color = c;
                                                }));

            // AxisTitleXFont
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                        new WelrevelFont(
                            new FontFamily(graph.AxisTitleX.Label.Font.Font),
                            HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight),
                            Convert.ToSingle(graph.AxisTitleX.Label.Font.SizeInPoints)),
                        f =>
                        {
                            // Same font round trip as the left Y title: the family name is stored
                            // as a string, style and weight are split apart, and the size is
                            // stored in points.
                            graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;

                            HtFontStyle style;
                            HtFontweight weight;
                            HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                            graph.AxisTitleX.Label.Font.Style = style;
                            // Both fields are written, so a change that only drops bold, for
                            // example, still clears the old weight.
                            graph.AxisTitleX.Label.Font.Weight = weight;

                            graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                        }));

            // AxisTitleYVisible
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, b =>
            {
                // The XY tab's Y title is a different label from the left Y axis title edited in
                // CreateLAxisYProperty.
                graph.AxisTitleY.Label.Visible = b;
            }));

            // AxisTitleY
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(
                        new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth),
                        s =>
                        {
                            // Text only. The limits are the same as for the X title.
                            graph.AxisTitleY.Label.Text = s.Value;
                        }));

            // AxisTitleYColor
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>
                                                (graph.AxisTitleY.Label.Color,
                                                c =>
                                                {
                                                    // Assigned back unchanged.
                                                    graph.AxisTitleY.Label.Color = c;
                                                }));

            // AxisTitleYFont
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                        new WelrevelFont(
                            new FontFamily(graph.AxisTitleY.Label.Font.Font),
                            HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight),
                            Convert.ToSingle(graph.AxisTitleY.Label.Font.SizeInPoints)),
                        f =>
                        {
                            // Same round trip as the X title font. A family name in the model that
                            // is not installed fails in the FontFamily constructor above, before
                            // this lambda can ever run.
                            graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;

                            HtFontStyle style;
                            HtFontweight weight;
                            HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                            graph.AxisTitleY.Label.Font.Style = style;
                            // Written together with the style on the line before, for the same
                            // reason as the X title.
                            graph.AxisTitleY.Label.Font.Weight = weight;

                            graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                        }));

            #region X, Y Axis共通のプロパティ

            // VerticalHorizontalAxisCenterAuto
            AddProperty(CenterPositionAuto = new ApplicableProperty<bool>(graph.CenterPointData.Auto, b =>
            {
                // One Auto flag covers both centre coordinates. The X and Y manual values are
                // separate editors below.
                graph.CenterPointData.Auto = b;
            }));

            // VerticalHorizontalAxisCenterXManualValue
            var verticalHorizontalAxisCenterXManualValue = new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterX,
                                                                                    GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                    WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = VerticalHorizontalAxisCenterManualValueMax,
                Mask = GraphDataUtil.SpinEditOneDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Centre X is a number from 0 to 1. It uses the one-digit, four-decimal mask rather
            // than the four-digit mask of the left Y axis editors.
            AddProperty(CenterPositionXManualValue = new ApplicableProperty<WelrevelNumericalValue>(verticalHorizontalAxisCenterXManualValue, d =>
            {
                // Stored into CenterPointData.ManualValue.CenterX as a double.
                graph.CenterPointData.ManualValue.CenterX = Convert.ToDouble(d.EditValue);
            }));

            // VerticalHorizontalAxisCenterYManualValue
            var verticalHorizontalAxisCenterYManualValue = new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterY,
                                                                                    GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                    WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = VerticalHorizontalAxisCenterManualValueMax,
                Mask = GraphDataUtil.SpinEditOneDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Same 0 to 1 bounds and mask as centre X.
            AddProperty(CenterPositionYManualValue = new ApplicableProperty<WelrevelNumericalValue>(verticalHorizontalAxisCenterYManualValue, d =>
            {
                // Stored into CenterY as a double, mirroring centre X.
                graph.CenterPointData.ManualValue.CenterY = Convert.ToDouble(d.EditValue);
            }));

            // VerticalHorizontalAxisWidthMaxAuto
            AddProperty(AxisWidthMaxAuto = new ApplicableProperty<bool>(graph.MaxWidthData.Auto, b =>
            {
                // Auto flag for the maximum width. ValidateHorizontalVerticalAxesProperty receives
                // it together with the manual width.
                graph.MaxWidthData.Auto = b;
            }));

            // VerticalHorizontalAxisWidthMaxManualValue
            var verticalHorizontalAxisWidthMaxManualValue = new WelrevelNumericalValue(graph.MaxWidthData.ManualValue,
                                                                                     GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                     WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0.0001m,
                MaxValue = VerticalHorizontalAxisCenterManualValueMax,
                Mask = GraphDataUtil.SpinEditOneDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // This property has to be assigned before the X main-scale editor below is built,
            // because that editor's bounds read AxisWidthMaxManualValue.Value. If this assignment
            // moved later, the property would still be null at that point and the constructor
            // would throw. Its own range is 0.0001 to 1.
            AddProperty(AxisWidthMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(verticalHorizontalAxisWidthMaxManualValue, d =>
            {
                // Converted to a double for the model, as with the centre values.
                graph.MaxWidthData.ManualValue = Convert.ToDouble(d.EditValue);
            }));

            // VerticalHorizontalAxisMainScaleAuto
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto,
                                                                               b =>
                                                                               {
                                                                                   // The X main-scale Auto flag is stored on ScaleX's
                                                                                   // grid spacing, the counterpart of LScaleY for the
                                                                                   // left axis.
                                                                                   graph.ScaleX.MainScale.GridSpacing.Auto = b;
                                                                               }));

            // VerticalHorizontalAxisMainScaleManualValue
            var axisScaleXMainScaleManualValue = new WelrevelNumericalValue(
                graph.ScaleX.MainScale.GridSpacing.ManualValue,
                GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2 / 100),
                MaxValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2),
                Mask = GraphDataUtil.SpinEditOneDigitsFourDecimalPointMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // The bounds set just above are computed once, from the width-max editor's value at
            // construction. The minimum is width × 2 / 100 and the maximum is width × 2. A width
            // of 0.5 gives 0.01 to 1, and the largest width, 1, gives 0.02 to 2. Nothing here
            // recomputes them when the width editor changes; the validator receives both current
            // values.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                                (axisScaleXMainScaleManualValue,
                                                                m =>
                                                                {
                                                                    // Stored as a double in
                                                                    // ScaleX.MainScale.GridSpacing.ManualValue.
                                                                    graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(m.EditValue);
                                                                }));

            // VerticalHorizontalAxisSubScaleVisible
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleABVisible,
                                                                                 b =>
                                                                                 {
                                                                                     // The X-axis sub-scale flag is SubScaleABVisible on
                                                                                     // the graph. It is separate from SubScaleLVisible,
                                                                                     // which is used for the left Y axis.
                                                                                     graph.SubScaleABVisible = b;
                                                                                 }));

            // VerticalHorizontalAxisDecimalPlace
            var xDecimalPlace = new WelrevelNumericalValue(graph.AxisX.DecimalPlace,
                                                         GraphDataUtil.DecimalPlaceSpinEditIncrement,
                                                         WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0,
                MaxValue = AxisDecimalPlaceMax,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFourDecimalPointWidth
            };
            // Decimal places on this tab are written only to AxisX. No separate Y decimal place is
            // edited here.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(xDecimalPlace, i =>
            {
                // Convert.ToInt32 rounds rather than truncates, as it does for the left Y axis
                // decimal places.
                graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue);
            }));

            #endregion
        }

        #endregion

        #region Othersプロパティ項目の作成

        /// <summary>
        /// Othersプロパティ項目の作成
        /// </summary>
        /// <param name="graph">XY グラフモデル</param>
        private void CreateOthersProperty(XyGraphModel graph)
        {
            // TitleVisible
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, b =>
            {
                // Title visibility, text, colour and font all act on the same graph.Title.Label
                // object.
                graph.Title.Label.Visible = b;
            }));

            // TitleText
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(
                        new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth),
                        s =>
                        {
                            // Only the string reaches the model, with the same GraphDataUtil
                            // limits as the axis titles.
                            graph.Title.Label.Text = s.Value;
                        }));

            // TitleColor
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>
                                            (graph.Title.Label.Color,
                                            c =>
                                            {
                                                // Assigned back unchanged.
                                                graph.Title.Label.Color = c;
                                            }));

            // TitleFont
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                        new WelrevelFont(
                            new FontFamily(graph.Title.Label.Font.Font),
                            HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                            Convert.ToSingle(graph.Title.Label.Font.SizeInPoints)),
                        f =>
                        {
                            // Same font round trip as the axis titles.
                            graph.Title.Label.Font.Font = f.FontFamily.Name;

                            HtFontStyle style;
                            HtFontweight weight;
                            HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                            graph.Title.Label.Font.Style = style;
                            // Weight is written with the style so that the two stay consistent.
                            graph.Title.Label.Font.Weight = weight;

                            graph.Title.Label.Font.SizeInPoints = f.FontSize;
                        }));

            // 背景色
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>
                                                (new WelrevelColor(graph.BackGround.BackColor, true, true),
                                                c =>
                                                {
                                                    // The background colour is wrapped in a new
                                                    // WelrevelColor built with two extra true arguments.
                                                    // The border and grid colours below pass the model
                                                    // value directly. In both cases the applied value is
                                                    // assigned straight back.
                                                    graph.BackGround.BackColor = c;
                                                }));

            // Pane 背景色
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>
                                                (new WelrevelColor(graph.Pane.BackColor, true, true),
                                                c =>
                                                {
                                                    // The pane background uses the same two-argument
                                                    // WelrevelColor construction as the overall
                                                    // background.
                                                    graph.Pane.BackColor = c;
                                                }));

            // Paneの枠色
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>
                                                (graph.Pane.BorderColor,
                                                c =>
                                                {
                                                    // The border colour is passed through without that
                                                    // wrapping.
                                                    graph.Pane.BorderColor = c;
                                                }));

            // Gridの色
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>
                                                (graph.GridColor,
                                                c =>
                                                {
                                                    // The grid colour is a flat field on the graph, not
                                                    // on Pane. It is shown under the Others tab's grid
                                                    // category.
                                                    graph.GridColor = c;
                                                }));
        }

        #endregion

        /// <summary>
        /// LAxisYのプロパティチェックを行う
        /// </summary>
        /// <param name="obj">入力元オブジェクト</param>
        /// <param name="errmsg">エラーメッセージ</param>
        public void ValidateLAxisYProperty(object obj, out string errmsg)
        {
            // Hands all six left Y axis inputs to GraphDataUtil.ValidateAxisProperty, which sets
            // errmsg: the three Auto flags and the min, max and main-scale manual values. The
            // values come from the editor properties, not from the model, so the check sees what
            // is in the editors, which can differ from the model until the apply lambdas run.
            GraphDataUtil.ValidateAxisProperty(
                                    LAxisScaleYMinAuto.Value,
                                    LAxisScaleYMaxAuto.Value,
                                    LAxisScaleYMainScaleAuto.Value,
                                    LAxisScaleYMinManualValue.Value.EditValue,
                                    LAxisScaleYMaxManualValue.Value.EditValue,
                                    LAxisScaleYMainScaleManualValue.Value.EditValue,
                                    out errmsg);
        }

        /// <summary>
        /// HorizontalVerticalAxesのプロパティチェックを行う
        /// </summary>
        /// <param name="obj">入力元オブジェクト</param>
        /// <param name="errmsg">エラーメッセージ</param>
        public void ValidateHorizontalVerticalAxesProperty(object obj, out string errmsg)
        {
            // Passes only the width-max pair and the X main-scale pair, and the centre-position
            // editors are not included. Because the main-scale bounds were fixed from the width at
            // construction, this call is where the current width and main-scale values are handed
            // over together.
            GraphDataUtil.ValidateAxisMainScaleProperty(
                                    AxisWidthMaxAuto.Value,
                                    AxisScaleXMainScaleAuto.Value,
                                    AxisWidthMaxManualValue.Value.EditValue,
                                    AxisScaleXMainScaleManualValue.Value.EditValue,
                                    out errmsg);
        }

        #region Seriesの子プロパティ（PanelBodyの中に出てくるプロパティ）

        /// <summary>
        /// Seriesターゲット行・列にあるマーカーのプロパティ
        /// </summary>
        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// TargetMarkerColor
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get { return _targetMarkerColor; } }
            /// <summary>
            /// Readonly backing field for TargetMarkerColorProperty. It is set once in the
            /// constructor, so the getter always returns the same editor.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColor;

            /// <summary>
            /// TargetMarkerType
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get { return _targetMarkerType; } }
            /// <summary>
            /// Icon combo over HtMarkerStyle that backs TargetMarkerTypeProperty.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerType;

            /// <summary>
            /// TargetMarkerSize
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get { return _targetMarkerSize; } }
            /// <summary>
            /// The size editor works on MarkerSizeData items, not on the raw double stored in the
            /// style.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(string observationTitle, string groupDispString, XyGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Looks up this group's entry in the target marker map of the condition's style
                // info. The lambdas below capture info itself, so applying writes into that shared
                // style object. styleInfo must already hold an entry for groupTrait.
                var info = styleInfo.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The model colour is wrapped in a new WelrevelColor for the editor, and the
                // applied colour is assigned back to info.Color.
                _targetMarkerColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Marker types come from GraphPointData.MarkerStyleList1, the same list the sample
                // and unselected-sample entries use.
                _targetMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The stored size is a double. ConvertDoubleToMarkerSizeData maps it to an item of
                // MarkerSizeComboBoxList, and applying stores the chosen item's MarkerSize back.
                // The only sizes that can be chosen are those in that list.
                _targetMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // The three editors are added in colour, type, size order, the same order as the
                // public properties above.
                Properties.Add(_targetMarkerColor);
                Properties.Add(_targetMarkerType);
                Properties.Add(_targetMarkerSize);
            }

            /// <summary>
            /// Empty override: a target entry has nothing to pause.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Seriesサンプル行・列にあるマーカーのプロパティ
        /// </summary>
        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// SampleMarkerColor
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get { return _sampleMarkerColor; } }
            /// <summary>
            /// Backing field for SampleMarkerColorProperty, set once in the constructor.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColor;

            /// <summary>
            /// SampleMarkerType
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get { return _sampleMarkerType; } }
            /// <summary>
            /// Backs SampleMarkerTypeProperty and uses the same icon combo type as the target
            /// entry.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerType;

            /// <summary>
            /// SampleMarkerSize
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get { return _sampleMarkerSize; } }
            /// <summary>
            /// Backs SampleMarkerSizeProperty and works on the MarkerSizeData items.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(string observationTitle, string groupDispString, XyGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Built the same way as SeriesTargetProperty but reads SampleMarkerStyleInfo.
                // Edits here change only the sample markers of this condition and group.
                var info = styleInfo.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The colour is written back into the sample style entry captured above.
                _sampleMarkerColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Uses the same marker style list as the target entry.
                _sampleMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double to MarkerSizeData mapping as the target entry.
                _sampleMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in the same colour, type, size order as the target entry.
                Properties.Add(_sampleMarkerColor);
                Properties.Add(_sampleMarkerType);
                Properties.Add(_sampleMarkerSize);
            }

            /// <summary>
            /// Empty override, as in the target entry.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Series非選択サンプル行・列にあるマーカーのプロパティ
        /// </summary>
        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// UnselectedSampleMarkerColor
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get { return _sampleMarkerColor; } }
            /// <summary>
            /// Backing field for UnselectedSampleMarkerColorProperty. The field keeps the _sample
            /// prefix used in the sample class.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColor;

            /// <summary>
            /// UnselectedSampleMarkerType
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get { return _sampleMarkerType; } }
            /// <summary>
            /// Backs UnselectedSampleMarkerTypeProperty.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerType;

            /// <summary>
            /// UnselectedSampleMarkerSize
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get { return _sampleMarkerSize; } }
            /// <summary>
            /// Backs UnselectedSampleMarkerSizeProperty.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSize;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(string observationTitle, string groupDispString, XyGraphModel.ObservationConditionStyleInfo styleInfo, Core.GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Reads UnselectedSampleMarkerStyleInfo and is otherwise built like the sample and
                // target entries. A change to this shared pattern has to be made in all three
                // classes.
                var info = styleInfo.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // Applying writes the colour into the unselected-sample style entry for this
                // group.
                _sampleMarkerColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Uses the same marker style list as the other two entries.
                _sampleMarkerType = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size goes through the same MarkerSizeData conversion in both directions.
                _sampleMarkerSize = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in colour, type, size order, matching the other series entries.
                Properties.Add(_sampleMarkerColor);
                Properties.Add(_sampleMarkerType);
                Properties.Add(_sampleMarkerSize);
            }

            /// <summary>
            /// Empty override, as in the other two series entries.
            /// </summary>
            public override void Suspend()
            {
            }
        }
        #endregion
    }
}
