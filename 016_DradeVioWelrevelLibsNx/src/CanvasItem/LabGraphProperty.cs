using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using static DradeVio.Welrevel.Libs.Nx.CanvasItem.GraphDataUtil;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Derives from ApplicableBase, whose AddProperty, Children, AddChildrenProperty and
    /// ValidationInfoList members it fills. Every public editor property below has a private setter
    /// and is assigned exactly once, inside the constructor or one of its Create helpers.
    /// </summary>
    public class LabGraphProperty : ApplicableBase
    {
        /// <summary>
        /// The model that every editor lambda writes into, and the object Resume asks to update;
        /// set once by the constructor.
        /// </summary>
        private LabGraphModel _labGraphModel;
        /// <summary>
        /// Read only by Resume, which passes it to UpdateData; nothing else in this class uses it.
        /// </summary>
        private DataTree _dataTree;
        /// <summary>
        /// Like the data tree, stored only for the UpdateData call in Resume.
        /// </summary>
        private SessionInfo _sessionInfo;

        #region 表示
        /// <summary>
        /// Each WelrevelCategory holds three resource IDs: the first is shared by every editor in a
        /// region, the second by a group of related editors, and the third names the single item.
        /// The plot-type editor is a combo box whose choices come from PlotTypeList.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_LAB_DISPLAY_PLOT_TYPE")]
        public ApplicableWelrevelComboBoxProperty<LabGraphModel.PlotTypeEnum> PlotTypeProperty { get; private set; }
        /// <summary>
        /// Bound to graph.AllSampleVisible by CreateDisplayProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }
        /// <summary>
        /// Unlike its neighbours, this flag is stored on the legend label
        /// (graph.LegendLabel.Label.Visible), not directly on the model.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }

        /// <summary>
        /// Bound to graph.ColorSpaceTemplateVisible.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_COLOR_SPACE_TEMPLATE")]
        public ApplicableProperty<bool> ColorSpaceTemplateVisible { get; private set; }

        /// <summary>
        /// Bound to graph.SampleDataNoVisible.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE_DATA_NO")]
        public ApplicableProperty<bool> SampleDataNoVisible { get; private set; }
        #endregion

        #region 軸タブ-L*軸
        /// <summary>
        /// Its first ID, IDS_LIBS_NX_GRAPH_TAB_AXIS_L, is also the key under which
        /// ValidateLAxisYProperty is registered, so the check and these editors share that ID.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> LAxisTitleYVisible { get; private set; }
        /// <summary>
        /// Text editor limited by the shared TextMaxLength and TextWidth values; the write-back
        /// copies its Value string into the label text.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> LAxisTitleY { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> LAxisTitleYFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> LAxisTitleYColor { get; private set; }
        /// <summary>
        /// Auto flags and manual values come in pairs; ValidateLAxisYProperty reads the three flags
        /// together with the three manual values.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMinAuto { get; private set; }
        /// <summary>
        /// Manual minimum, kept between 0 and maxYManualValue (200) by its spin editor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMinManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMaxAuto { get; private set; }
        /// <summary>
        /// Manual maximum, with the same 0 to 200 range as the minimum.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMaxManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> LAxisScaleYMainScaleAuto { get; private set; }
        /// <summary>
        /// Main grid spacing; its upper limit is the manual maximum minus the manual minimum, taken
        /// when the editor is built.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisScaleYMainScaleManualValue { get; private set; }
        /// <summary>
        /// Bound to graph.SubScaleLVisible.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> LAxisScaleYSubScaleVisible { get; private set; }
        /// <summary>
        /// Number of decimal places, limited to 0 to 4 and written back as an int.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> LAxisYDecimalPlace { get; private set; }
        #endregion

        #region 軸タブ-a,b*軸
        /// <summary>
        /// The X title editors sit under the LABEL_A group and the Y title editors under LABEL_B;
        /// both groups share the a*,b* tab ID used to register
        /// ValidateHorizontalVerticalAxesProperty.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_A", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        /// <summary>
        /// Same four editors as the X title (visible, text, font, color), bound to
        /// graph.AxisTitleY.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_LABEL_B", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

        /// <summary>
        /// One Auto flag covers the center position, while separate X and Y manual values are each
        /// limited to -200 to 200.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_AUTO")]
        public ApplicableProperty<bool> CenterPositionAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_X_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionXManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_HORIZONTAL_VERTICAL_AXIS_CENTER_Y_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> CenterPositionYManualValue { get; private set; }
        /// <summary>
        /// Maximum axis width; its manual value also sets the spin range of the main-scale spacing
        /// below.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_AUTO")]
        public ApplicableProperty<bool> AxisWidthMaxAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_WIDTH_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisWidthMaxManualValue { get; private set; }
        /// <summary>
        /// ValidateHorizontalVerticalAxesProperty reads this flag and the spacing together with the
        /// width pair; the center position is not checked.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }
        /// <summary>
        /// Decimal places for the a*,b* axes, 0 to 4; only graph.AxisX.DecimalPlace receives it.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_AB", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }
        #endregion


        #region その他表示

        /// <summary>
        /// Title group: visibility, text, font and color of graph.Title.Label, built by
        /// CreateOthersProperty.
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
        /// Graph background color, bound to graph.BackGround.BackColor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }
        /// <summary>
        /// Pane fill color, bound to graph.Pane.BackColor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }
        /// <summary>
        /// Pane border color, bound to graph.Pane.BorderColor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }
        /// <summary>
        /// Grid line color, bound to graph.GridColor.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }

        #endregion
        /// <summary>
        /// Shared by every instance: the four plot types in display order, each paired with
        /// localized text. Because the field is static readonly, T runs once when the type is
        /// initialized, so the text reflects the language active at that moment and does not change
        /// afterwards.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>> PlotTypeList = new ObservableCollection<WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>>()
        {
            new WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>(LabGraphModel.PlotTypeEnum.AbsoluteLAB, TheGlobalization.Default.T("IDS_LIBS_NX_LAB_DISPLAY_ABSOLUTE_L_PLOT_TYPE")),
            new WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>(LabGraphModel.PlotTypeEnum.AbsoluteAB, TheGlobalization.Default.T("IDS_LIBS_NX_LAB_DISPLAY_ABSOLUTE_PLOT_TYPE")),
            new WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>(LabGraphModel.PlotTypeEnum.AbsoluteAL, TheGlobalization.Default.T("IDS_LIBS_NX_LAB_DISPLAY_ABSOLUTE_A_L_PLOT_TYPE")),
            new WelrevelComboBoxItem<LabGraphModel.PlotTypeEnum>(LabGraphModel.PlotTypeEnum.AbsoluteBL, TheGlobalization.Default.T("IDS_LIBS_NX_LAB_DISPLAY_ABSOLUTE_B_L_PLOT_TYPE"))
        };

        /// <summary>
        /// Empty override, so suspending runs no code here; only Resume does work.
        /// </summary>
        public override void Suspend()
        {
        }
        /// <summary>
        /// Asks the model to update its data from the data tree and session captured by the
        /// constructor.
        /// </summary>
        public override void Resume()
        {
            _labGraphModel.UpdateData(_dataTree, _sessionInfo);
        }
        /// <summary>
        /// graph is dereferenced at once, so a null graph throws here. dataTree and sessionInfo are
        /// only stored and are not used until Resume.
        /// </summary>
        public LabGraphProperty(LabGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            // The fields are set before any editor is built; Resume depends on them.
            _labGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            //OCによるシリーズマーカープロパティ
            for (int obIndex = 0; obIndex < graph.ObservationConditionList.Count; obIndex++)
            {
                // ObservationConditionList and ObservationConditionStyleInfoList are read at the
                // same index, so the style list needs at least as many entries as the condition
                // list. Conditions whose IsObservationCondition is false get no marker editors.
                if (graph.ObservationConditionList[obIndex].IsObservationCondition)
                {
                    LabGraphModel.ObservationConditionStyleInfo styleInfo = graph.ObservationConditionStyleInfoList[obIndex];
                    // The title is built from the index and the condition, and it is shared by all
                    // children of this condition.
                    string titleString = GetObservationTitleString(obIndex, graph.ObservationConditionList[obIndex]);

                    // Each group adds three children, in the order target, sample and unselected
                    // sample. For example, two enabled conditions and three groups give 2 × 3 × 3
                    // = 18 children. With no enabled condition or no group, this loop adds
                    // nothing.
                    foreach (GroupTrait gTrait in graph.GroupList)
                    {
                        // The group's display string becomes the second half of each child's
                        // caption.
                        string groupDispString = GroupTraitSettingModel.GetGroupDispString(gTrait);
                        Children.Add(new SeriesTargetProperty(titleString, groupDispString, styleInfo, gTrait));
                        Children.Add(new SeriesSampleProperty(titleString, groupDispString, styleInfo, gTrait));
                        Children.Add(new SeriesUnselectedSampleProperty(titleString, groupDispString, styleInfo, gTrait));
                    }
                }
            }

            #region 表示タブ
            // Each Create helper calls AddProperty as it builds every editor, so the order of
            // these calls is the order in which top-level properties are added.
            CreateDisplayProperty(graph);
            #endregion

            #region 軸タブ-L*軸
            CreateLAxisYProperty(graph);
            #endregion

            #region 軸タブ-a,b*
            CreateHorizontalVerticalAxesProperty(graph);
            #endregion

            #region その他プロパティ
            CreateOthersProperty(graph);
            #endregion

            // Runs after the marker loop and after all Create calls, so Children holds every
            // series child by this point.
            AddChildrenProperty(Children);

            #region バリデート
            // Validators are registered only for the two axis tabs, keyed by the same first ID
            // their editors carry; the display and other regions have no check.
            ValidationInfoList.Add(new ValidationInfo("IDS_LIBS_NX_GRAPH_TAB_AXIS_L", ValidateLAxisYProperty));
            ValidationInfoList.Add(new ValidationInfo("IDS_LIBS_NX_GRAPH_TAB_AXIS_AB", ValidateHorizontalVerticalAxesProperty));
            #endregion

        }

        /// <summary>
        /// L*値グラフのフォームにあるL*軸のバリデーション
        /// </summary>
        public void ValidateLAxisYProperty(object obj, out string errmsg)
        {
            // Reads the editors' current values, not the model's, so it checks what has been
            // entered. It passes the three Auto flags first, then the min, max and main-scale
            // EditValues, and the outcome comes back through errmsg.
            ValidateAxisProperty(LAxisScaleYMinAuto.Value, LAxisScaleYMaxAuto.Value, LAxisScaleYMainScaleAuto.Value,
                                LAxisScaleYMinManualValue.Value.EditValue, LAxisScaleYMaxManualValue.Value.EditValue, LAxisScaleYMainScaleManualValue.Value.EditValue,
                                out errmsg);
        }
        /// <summary>
        /// L*値グラフのフォームにあるa*、b*軸のバリデーション
        /// </summary>
        public void ValidateHorizontalVerticalAxesProperty(object obj, out string errmsg)
        {
            // Checks only the maximum width and main-scale spacing; the center position and
            // decimal places are not passed.
            ValidateAxisMainScaleProperty(AxisWidthMaxAuto.Value, AxisScaleXMainScaleAuto.Value,
                                            AxisWidthMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue,
                                            out errmsg);
        }

        #region プロパティ生成
        /// <summary>
        /// Builds the display-region editors, each seeded from a model field and writing straight
        /// back to it.
        /// </summary>
        private void CreateDisplayProperty(LabGraphModel graph)
        {
            #region プロットタイプ
            // Seeds the combo with the model's PlotType and offers PlotTypeList as its choices;
            // the trailing argument is passed through unchanged.
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<LabGraphModel.PlotTypeEnum>(graph.PlotType, PlotTypeList, (m) => { graph.PlotType = m; }, 120));
            #endregion
            #region サンプルプロパティ
            //「全データをプロットする」
            AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, (b) => { graph.AllSampleVisible = b; }));
            #endregion
            #region その他表示プロパティ
            //「目盛線を表示」
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, (b) => { graph.GridVisible = b; }));
            //「凡例を表示」
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, (b) => { graph.LegendLabel.Label.Visible = b; }));
            //「色空間テンプレートを表示」
            AddProperty(ColorSpaceTemplateVisible = new ApplicableProperty<bool>(graph.ColorSpaceTemplateVisible, (b) => { graph.ColorSpaceTemplateVisible = b; }));
            //「データNo.を表示」
            AddProperty(SampleDataNoVisible = new ApplicableProperty<bool>(graph.SampleDataNoVisible, (b) => { graph.SampleDataNoVisible = b; }));
            #endregion
        }
        /// <summary>
        /// Builds the L*-axis editors. The min and max editors must come before the main-scale
        /// editor, because its range is computed from them.
        /// </summary>
        private void CreateLAxisYProperty(LabGraphModel graph)
        {
            // Upper bound for the manual minimum and maximum spin editors; 0 is their lower bound.
            const int maxYManualValue = 200;
            // Upper bound for the decimal-place editor; 0 is its lower bound.
            const int maximumDecimalPoint = 4;
            #region L*軸ラベルプロパティ
            AddProperty(LAxisTitleYVisible = new ApplicableProperty<bool>(graph.LAxisTitleY.Label.Visible, (b) => { graph.LAxisTitleY.Label.Visible = b; }));
            AddProperty(LAxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.LAxisTitleY.Label.Text, TextMaxLength, TextWidth, true), (s) => { graph.LAxisTitleY.Label.Text = s.Value; }));
            AddProperty(LAxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.LAxisTitleY.Label.Color, (c) => { graph.LAxisTitleY.Label.Color = c; }));
            // The font editor is seeded with a FontFamily made from the stored font name, a
            // FontStyle combined from the stored style and weight, and the point size cast to
            // float.
            AddProperty(LAxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(graph.LAxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.LAxisTitleY.Label.Font.Style, graph.LAxisTitleY.Label.Font.Weight),
                (float)graph.LAxisTitleY.Label.Font.SizeInPoints),
                (f) =>
                {
                    // The write-back reverses that conversion: it stores the family name, splits
                    // the single FontStyle into style and weight, then stores the size.
                    graph.LAxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    // Fills both out values from the one FontStyle, so style and weight are always
                    // written as a pair.
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.LAxisTitleY.Label.Font.Style = style;
                    graph.LAxisTitleY.Label.Font.Weight = weight;
                    graph.LAxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));
            #endregion
            #region L*軸設定プロパティ
            AddProperty(LAxisScaleYMinAuto = new ApplicableProperty<bool>(graph.LAxisY.Min.Auto, (b) => { graph.LAxisY.Min.Auto = b; }));
            // Manual minimum spin editor limited to 0 to maxYManualValue, with
            // AutoCorrectByValidValue as its invalid-input behavior; the write-back converts
            // EditValue to double.
            WelrevelNumericalValue numericalValue = new WelrevelNumericalValue(graph.LAxisY.Min.ManualValue, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = 0, MaxValue = maxYManualValue, Mask = SpinEditFourDecimalPointMask, Width = NumericalFourDecimalPointWidth };
            AddProperty(LAxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(numericalValue, (d) => { graph.LAxisY.Min.ManualValue = System.Convert.ToDouble(d.EditValue); }));
            AddProperty(LAxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.LAxisY.Max.Auto, (b) => { graph.LAxisY.Max.Auto = b; }));
            // numericalValue is reused for each new spin editor. Each ApplicableProperty already
            // holds the object built before it, so reassigning the local does not affect editors
            // created earlier.
            numericalValue = new WelrevelNumericalValue(graph.LAxisY.Max.ManualValue, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = 0, MaxValue = maxYManualValue, Mask = SpinEditFourDecimalPointMask, Width = NumericalFourDecimalPointWidth };
            AddProperty(LAxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(numericalValue, (d) => { graph.LAxisY.Max.ManualValue = System.Convert.ToDouble(d.EditValue); }));
            AddProperty(LAxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.LScaleY.MainScale.GridSpacing.Auto, (b) => { graph.LScaleY.MainScale.GridSpacing.Auto = b; }));
            // Spacing range: MinValue is 0.0001, and MaxValue is the max editor's value minus the
            // min editor's value. For example, min 0 and max 100 give 0.0001 to 100, while min 20
            // and max 80 give a limit of 60. The limit is computed once here.
            numericalValue = new WelrevelNumericalValue(graph.LScaleY.MainScale.GridSpacing.ManualValue, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = (decimal)0.0001,
                MaxValue = (decimal)((Convert.ToDouble(LAxisScaleYMaxManualValue.Value.EditValue) - Convert.ToDouble(LAxisScaleYMinManualValue.Value.EditValue))),
                Mask = SpinEditFourDecimalPointMask,
                Width = NumericalFourDecimalPointWidth
            };
            AddProperty(LAxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(numericalValue, (d) => { graph.LScaleY.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue); }));
            // Bound to graph.SubScaleLVisible.
            AddProperty(LAxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleLVisible, (b) => { graph.SubScaleLVisible = b; }));
            // Decimal-place spin editor limited to 0 to maximumDecimalPoint, using the
            // decimal-place increment and mask instead of the four-decimal ones.
            numericalValue = new WelrevelNumericalValue(graph.LAxisY.DecimalPlace, DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = 0, MaxValue = maximumDecimalPoint, Mask = DecimalPlaceSpinEditMask, Width = NumericalFourDecimalPointWidth };
            // Written back through Convert.ToInt32, since DecimalPlace holds an integer.
            AddProperty(LAxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(numericalValue, (i) => { graph.LAxisY.DecimalPlace = System.Convert.ToInt32(i.EditValue); }));
            #endregion
        }

        /// <summary>
        /// Builds the a*,b*-axis editors: X and Y titles, then center, width, spacing, sub-scale
        /// and decimal places. The width editor must precede the spacing editor, which reads it.
        /// </summary>
        private void CreateHorizontalVerticalAxesProperty(LabGraphModel graph)
        {

            // Center X and Y manual values range from -200 to 200; centerManualValueMax also caps
            // the maximum-width editor.
            const int centerManualValueMin = -200;
            const int centerManualValueMax = 200;
            // maximumValue (1) serves as the MinValue of the maximum-width editor.
            const int maximumValue = 1;
            const int maximumDecimalPoint = 4;
            #region a*、b*軸ラベルプロパティ
            // The X title code mirrors the L* title code: visibility, text and color are bound
            // directly, and the font goes through the same style and weight conversion.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible, (b) => { graph.AxisTitleX.Label.Visible = b; }));
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, TextMaxLength, TextWidth, true), (s) => { graph.AxisTitleX.Label.Text = s.Value; }));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color, (c) => { graph.AxisTitleX.Label.Color = c; }));
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight),
                (float)graph.AxisTitleX.Label.Font.SizeInPoints),
                (f) =>
                {
                    graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.AxisTitleX.Label.Font.Style = style;
                    graph.AxisTitleX.Label.Font.Weight = weight;
                    graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The Y title repeats the same four bindings on graph.AxisTitleY.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible, (b) => { graph.AxisTitleY.Label.Visible = b; }));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text, TextMaxLength, TextWidth, true), (s) => { graph.AxisTitleY.Label.Text = s.Value; }));
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color, (c) => { graph.AxisTitleY.Label.Color = c; }));
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight),
                (float)graph.AxisTitleY.Label.Font.SizeInPoints),
                (f) =>
                {
                    graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.AxisTitleY.Label.Font.Style = style;
                    graph.AxisTitleY.Label.Font.Weight = weight;
                    graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                }));
            #endregion

            #region a*、b*軸設定プロパティ
            // One Auto flag in graph.CenterPointData drives both center coordinates.
            AddProperty(CenterPositionAuto = new ApplicableProperty<bool>(graph.CenterPointData.Auto, (b) => { graph.CenterPointData.Auto = b; }));
            // The write-back converts to double and stores into
            // CenterPointData.ManualValue.CenterX.
            AddProperty(CenterPositionXManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterX, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = centerManualValueMin, MaxValue = centerManualValueMax, Mask = SpinEditFourDecimalPointMask, Width = NumericalFourDecimalPointWidth },
                (d) => { graph.CenterPointData.ManualValue.CenterX = System.Convert.ToDouble(d.EditValue); }));
            // Same as X, but stores CenterY.
            AddProperty(CenterPositionYManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.CenterPointData.ManualValue.CenterY, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = centerManualValueMin, MaxValue = centerManualValueMax, Mask = SpinEditFourDecimalPointMask, Width = NumericalFourDecimalPointWidth },
                (d) => { graph.CenterPointData.ManualValue.CenterY = System.Convert.ToDouble(d.EditValue); }));
            AddProperty(AxisWidthMaxAuto = new ApplicableProperty<bool>(graph.MaxWidthData.Auto, (b) => { graph.MaxWidthData.Auto = b; }));
            // Maximum width, from 1 to 200; this editor's EditValue sets the spacing range of the
            // next numeric editor.
            AddProperty(AxisWidthMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.MaxWidthData.ManualValue, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = maximumValue, MaxValue = centerManualValueMax, Mask = SpinEditFourDecimalPointMask, Width = NumericalFourDecimalPointWidth },
                (d) => { graph.MaxWidthData.ManualValue = System.Convert.ToDouble(d.EditValue); }));
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto, (b) => { graph.ScaleX.MainScale.GridSpacing.Auto = b; }));
            // The spacing range is derived from the width editor: min = width × 2 / 100 and max =
            // width × 2. For example, width 50 gives 1 to 100, and width 1 gives 0.02 to 2. The
            // range is fixed at construction.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2 / 100.00),
                MaxValue = (decimal)(Convert.ToDouble(AxisWidthMaxManualValue.Value.EditValue) * 2),
                Mask = SpinEditFourDecimalPointMask,
                Width = NumericalFourDecimalPointWidth
            }, (d) => { graph.ScaleX.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue); }));
            // Bound to graph.SubScaleABVisible, a single model flag for this tab.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleABVisible, (b) => { graph.SubScaleABVisible = b; }));
            // Only graph.AxisX.DecimalPlace is written; this class has no Y decimal-place editor.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(graph.AxisX.DecimalPlace, DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            { MinValue = 0, MaxValue = maximumDecimalPoint, Mask = DecimalPlaceSpinEditMask, Width = NumericalFourDecimalPointWidth }, (i) => { graph.AxisX.DecimalPlace = System.Convert.ToInt32(i.EditValue); }));
            #endregion
        }

        /// <summary>
        /// Builds the title editors and the four color editors of the other region.
        /// </summary>
        private void CreateOthersProperty(LabGraphModel graph)
        {
            // Title visibility, text and color are bound directly to graph.Title.Label.
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible, (b) => { graph.Title.Label.Visible = b; }));
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, TextMaxLength, TextWidth, true), (s) => { graph.Title.Label.Text = s.Value; }));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color, (c) => { graph.Title.Label.Color = c; }));
            // Same font conversion as the axis titles, applied to graph.Title.Label.Font.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                (float)graph.Title.Label.Font.SizeInPoints),
                (f) =>
                {
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default;
                    HtFontweight weight = default;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    graph.Title.Label.Font.Style = style;
                    graph.Title.Label.Font.Weight = weight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The background and pane colors are wrapped in a new WelrevelColor with two extra
            // flags. The border and grid colors are passed as they are.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), (c) => { graph.BackGround.BackColor = c; }));
            // The pane fill is wrapped like the background, with the same two true flags.
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true), (c) => { graph.Pane.BackColor = c; }));
            // The border color is passed without wrapping and written straight back to graph.Pane.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor, (c) => { graph.Pane.BorderColor = c; }));
            // The grid color is stored on the model itself, not on the pane.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor, (c) => { graph.GridColor = c; }));
        }

        #endregion

        /// <summary>
        /// L*値グラフ:OCごとのシリーズプロパティ
        /// </summary>
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Target-series marker editors; the second ID (TARGET, SAMPLE or UNSELECTED_SAMPLE)
            /// tells the three child kinds apart within the marker region.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty { get; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(string observationTitle, string groupDispString, LabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Looks up this group's entry in TargetMarkerStyleInfo, so the group must be
                // present there. The three lambdas below capture info, so each write-back goes
                // into this very object.
                var info = styleInfo.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The color editor gets a new WelrevelColor built from info.Color, and the
                // write-back assigns to info.Color.
                TargetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Marker-type choices come from GraphPointData.MarkerStyleList1, the same list the
                // sample and unselected children use.
                TargetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size is stored as a double. ConvertDoubleToMarkerSizeData maps it to a combo
                // entry, and the chosen entry's MarkerSize maps it back.
                TargetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Editors are added to Properties in color, type, size order.
                Properties.Add(TargetMarkerColorProperty);
                Properties.Add(TargetMarkerTypeProperty);
                Properties.Add(TargetMarkerSizeProperty);
            }

            /// <summary>
            /// Empty override, so suspending runs no code for this child.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// L*値グラフ:OCごとのシリーズプロパティ
        /// </summary>
        public class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Sample-series marker editors; the structure matches SeriesTargetProperty.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty { get; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(string observationTitle, string groupDispString, LabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Same as the target child, but the group is looked up in SampleMarkerStyleInfo,
                // and the captured info is the object written to.
                var info = styleInfo.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                SampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                SampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double-to-entry size mapping as the target child.
                SampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in color, type, size order.
                Properties.Add(SampleMarkerColorProperty);
                Properties.Add(SampleMarkerTypeProperty);
                Properties.Add(SampleMarkerSizeProperty);
            }

            /// <summary>
            /// Empty override, so suspending runs no code here.
            /// </summary>
            public override void Suspend()
            {
            }

        }
        /// <summary>
        /// L*値グラフ:OCごとのシリーズプロパティ
        /// </summary>
        public class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Unselected-sample marker editors, keyed by the UNSELECTED_SAMPLE second ID.
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty { get; }
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty { get; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(string observationTitle, string groupDispString, LabGraphModel.ObservationConditionStyleInfo styleInfo, GroupTrait groupTrait)
                : base(observationTitle + " " + groupDispString)
            {
                // Reads the group's entry from UnselectedSampleMarkerStyleInfo; the group must be
                // present, and all three write-backs target this info object.
                var info = styleInfo.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                UnselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                UnselectedSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size is converted to a combo entry and back, as in the other two children.
                UnselectedSampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in color, type, size order.
                Properties.Add(UnselectedSampleMarkerColorProperty);
                Properties.Add(UnselectedSampleMarkerTypeProperty);
                Properties.Add(UnselectedSampleMarkerSizeProperty);
            }

            /// <summary>
            /// Empty override, so suspending runs no code here.
            /// </summary>
            public override void Suspend()
            {
            }

        }
    }
}
