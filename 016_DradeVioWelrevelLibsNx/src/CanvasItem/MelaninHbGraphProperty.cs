/*
 * Builds the editable settings for a graph model. Each setting is an ApplicableProperty seeded
 * from a value currently on the MelaninHbGraphModel and given a lambda that writes an edited value
 * back onto that same model object. The constructor first adds three marker-style children per
 * group in graph.GroupList to Children. It then creates the display, X axis, Y axis and remaining
 * settings in that order, hands Children to the base, and registers one validator per axis; each
 * validator passes the properties' own min, max and grid-spacing entries to
 * GraphDataUtil.ValidateAxisProperty. Resume asks the model to reload from the DataTree and
 * SessionInfo captured at construction, and every Suspend in this file is empty.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Math = System.Math;
using Point = System.Windows.Point;
using Window = System.Windows.Window;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Top-level settings object for one graph. Its public ApplicableProperty members have private
    /// setters and are assigned only inside the Create* methods, so each stays null until the
    /// constructor has run the matching method. The nested Series* classes hold the per-group
    /// marker settings and go into Children rather than through AddProperty.
    /// </summary>
    public class MelaninHbGraphProperty : ApplicableBase
    {
        
        
        
        #region ローカル変数



        /// <summary>
        /// The model that every setter lambda in this class writes into and that Resume asks to
        /// reload. It is assigned once, in the constructor.
        /// </summary>
        private MelaninHbGraphModel _melaninHbGraphModel;

        /// <summary>
        /// Held only so Resume can pass it back to UpdateData; nothing else in this class reads it.
        /// </summary>
        private DataTree _dataTree;

        /// <summary>
        /// Like the data tree, kept only for the UpdateData call in Resume.
        /// </summary>
        private SessionInfo _sessionInfo;




        #endregion
        #region IApplicableProperty




       /// <summary>
       /// Display options. These three booleans mirror flags on the model: graph.AllSampleVisible,
       /// graph.GridVisible and the legend label's Visible flag. They share the first two category
       /// keys.
       /// </summary>
       [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample { get; private set; }

        /// <summary>
        /// Grid visibility only. The grid colour is a separate property (PaneGridColor) under the
        /// other-settings keys, and each is written back by its own lambda.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible { get; private set; }

        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible { get; private set; }


        /// <summary>
        /// X axis title settings: visibility, text, font and colour, all read from and written to
        /// graph.AxisTitleX.Label.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible { get; private set; }

        /// <summary>
        /// The text editor is built with GraphDataUtil.TextMaxLength and TextWidth, and its lambda
        /// stores the editor's Value string as the label text.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        /// <summary>
        /// The model keeps a family name plus separate style and weight values. This property holds
        /// a System.Drawing-based WelrevelFont, so both directions go through HtFont conversion
        /// helpers.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }


        /// <summary>
        /// Auto flag for the X minimum, bound to graph.AxisX.Min.Auto. It is separate from the
        /// manual value, so switching auto on leaves the stored manual minimum unchanged.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMinAuto { get; private set; }


        /// <summary>
        /// Manual X minimum, bounded to -20000..20000. Its EditValue is what ValidateAxisXProperty
        /// passes as the manual minimum.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get; private set; }


        /// <summary>
        /// Auto flag for the X maximum, bound to graph.AxisX.Max.Auto and validated together with
        /// the min and spacing flags.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMaxAuto { get; private set; }


        /// <summary>
        /// Manual X maximum, with the same -20000..20000 bounds as the minimum. Its editor does not
        /// compare it with the minimum itself.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get; private set; }


        /// <summary>
        /// Auto flag for the main-scale grid spacing. It lives on
        /// graph.ScaleX.MainScale.GridSpacing, not on graph.AxisX where min and max are kept.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get; private set; }


        /// <summary>
        /// Manual X grid spacing, bounded to 0.0001..40000 and converted to double when written
        /// back.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }


        /// <summary>
        /// Sub-scale visibility, stored in graph.SubScaleXVisible directly on the model rather than
        /// under ScaleX.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get; private set; }

        /// <summary>
        /// Number of decimal places shown on the X axis, limited to 0..4 and stored as an int
        /// through Convert.ToInt32.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }

        /// <summary>
        /// Y axis title settings, bound to graph.AxisTitleY.Label in the same way as the X axis
        /// title.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible { get; private set; }

        /// <summary>
        /// Built with the same text limits as the X title; the lambda writes the editor's Value
        /// into graph.AxisTitleY.Label.Text.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY { get; private set; }

        /// <summary>
        /// Same font conversion as the X title, applied to graph.AxisTitleY.Label.Font.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get; private set; }

        /// <summary>
        /// Y axis title colour, passed to the property without a WelrevelColor wrapper.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get; private set; }

 
        /// <summary>
        /// Y scale settings mirror the X ones and are bound to graph.AxisY and graph.ScaleY.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMinAuto { get; private set; }


        /// <summary>
        /// Manual Y minimum, -20000..20000, read by ValidateAxisYProperty.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMinManualValue { get; private set; }


        /// <summary>
        /// Auto flag for the Y maximum, bound to graph.AxisY.Max.Auto.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMaxAuto { get; private set; }


        /// <summary>
        /// Manual Y maximum, with the same bounds as the Y minimum.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMaxManualValue { get; private set; }


        /// <summary>
        /// Auto flag for the Y grid spacing, on graph.ScaleY.MainScale.GridSpacing.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMainScaleAuto { get; private set; }


        /// <summary>
        /// Manual Y grid spacing, 0.0001..40000.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue { get; private set; }


        /// <summary>
        /// Y sub-scale visibility, stored in graph.SubScaleYVisible.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible { get; private set; }

        /// <summary>
        /// Y axis decimal places, 0..4, written back as an int.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace { get; private set; }


        /// <summary>
        /// Chart title settings, bound to graph.Title.Label and built in CreateOthersProperty.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible { get; private set; }

        /// <summary>
        /// The chart title text uses the same editable-text limits as the axis titles.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        /// <summary>
        /// The chart title font uses the same conversion as the axis title fonts.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        /// <summary>
        /// Chart title colour, written to graph.Title.Label.Color.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        
        /// <summary>
        /// Colour of the whole graph background. Unlike the title colours, it is wrapped in new
        /// WelrevelColor(..., true, true) when it is created.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        /// <summary>
        /// Back colour of the plot pane. It is wrapped the same way as the graph background.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        /// <summary>
        /// Pane border colour, passed in without the wrapper.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// Grid line colour, written to graph.GridColor. Whether the grid is drawn is set
        /// separately by GridVisible.
        /// </summary>
        [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }



        /// <summary>
        /// Does nothing, so Resume does not depend on any state released or saved here.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Reloads the model's data only. Nothing here rereads model values into the properties
        /// created in the constructor.
        /// </summary>
        public override void Resume()
        {
            // Uses the tree and session given to the constructor, so Resume always reloads from
            // those same objects.
            _melaninHbGraphModel.UpdateData(_dataTree, _sessionInfo);
        }
        #endregion

        // Graphのインスタンスを設定しておくこと
        public MelaninHbGraphProperty(MelaninHbGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            // Store the model before anything else. Resume and every setter lambda created below
            // refer to this graph instance.
            _melaninHbGraphModel = graph;
            // The tree and session are only kept for Resume; none of the property builders use
            // them.
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            #region SeriesProperty
            // SeriesMarkerProperty

            // SeriesのMarkerの設定
            foreach (var groupTrait in graph.GroupList)
            {
                //SeriesTarget
                Children.Add(new SeriesTargetProperty(groupTrait, graph));
                //SeriesSample
                Children.Add(new SeriesSampleProperty(groupTrait, graph));
                //SeriesUnselectedSample
                Children.Add(new SeriesUnselectedSampleProperty(groupTrait, graph));
            }
            #endregion

            // Each Create* call assigns a public property and registers it through AddProperty.
            // The validators registered below dereference these properties, so these calls must
            // come first.
            CreateDisplayProperty(graph);

            // Builds the X axis title and scale editors; the X validator reads these properties.
            CreateAxisXProperty(graph);

            // Builds the Y axis editors; the Y validator reads these properties.
            CreateAxisYProperty(graph);

            // Builds the chart title, background, pane and grid colour editors. None of these is
            // validated.
            CreateOthersProperty(graph);

            // By now Children holds three entries per group in group order. For example, two
            // groups give target, sample, unselected sample for the first group, then the same
            // three for the second: six children in all.
            base.AddChildrenProperty(Children);

            // Pairs the localized X axis name with its validator method.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_X, ValidateAxisXProperty));
            // Pairs the localized Y axis name with the Y validator; both validators share one
            // helper.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_Y, ValidateAxisYProperty));
        }

        /// <summary>
        /// Checks the X scale as entered in the editors. It reads the auto flags and manual values
        /// from this class's properties, not from graph.AxisX. The obj argument is ignored, and
        /// errmsg is whatever GraphDataUtil.ValidateAxisProperty returns.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {
            // Arguments go in this order: min auto, max auto, spacing auto, then manual min, max
            // and spacing. The Y validator uses the same order, so a change to the helper's
            // parameters must be made in both places.
            GraphDataUtil.ValidateAxisProperty(AxisScaleXMinAuto.Value, AxisScaleXMaxAuto.Value,
                                               AxisScaleXMainScaleAuto.Value,
                                               AxisScaleXMinManualValue.Value.EditValue,
                                               AxisScaleXMaxManualValue.Value.EditValue,
                                               AxisScaleXMainScaleManualValue.Value.EditValue,
                                               out errmsg);
        }

        /// <summary>
        /// Y counterpart of ValidateAxisXProperty. It also ignores obj and reads only the Y scale
        /// properties.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            // Same argument order as the X call, with every value taken from the AxisScaleY*
            // properties.
            GraphDataUtil.ValidateAxisProperty(AxisScaleYMinAuto.Value, AxisScaleYMaxAuto.Value,
                                               AxisScaleYMainScaleAuto.Value,
                                               AxisScaleYMinManualValue.Value.EditValue,
                                               AxisScaleYMaxManualValue.Value.EditValue,
                                               AxisScaleYMainScaleManualValue.Value.EditValue,
                                               out errmsg);
        }

        /// <summary>
        /// Builds the three display flags. Each one starts from the model's current value, and its
        /// lambda assigns the edited value back to the same member.
        /// </summary>
        private void CreateDisplayProperty(MelaninHbGraphModel graph)
        {
            // All-sample visibility, read from and written to graph.AllSampleVisible.
            this.AddProperty(DisplayAllSample = new ApplicableProperty<bool>(graph.AllSampleVisible, b =>
                                                                                                  graph.AllSampleVisible = b));
            // Grid visibility, bound to graph.GridVisible.
            this.AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible,
                                                                       b => graph.GridVisible = b));
            // The legend flag lives on the nested LegendLabel.Label object, so both the initial
            // read and the write-back go through that path.
            this.AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible,
                                                                         b => graph.LegendLabel.Label.Visible = b));
        }

        /// <summary>
        /// Builds the X axis editors. The limits below are local consts repeated in
        /// CreateAxisYProperty, so changing an axis range means editing both methods.
        /// </summary>
        private void CreateAxisXProperty(MelaninHbGraphModel graph)
        {
            // Manual min and max are limited to -20000..20000. With these values the grid spacing
            // ceiling is 20000 - (-20000) = 40000, and its floor is 0.0001, the smallest positive
            // value with four decimals.
            const int NUM_MIN_VALUE = -20000;
            // Upper bound for manual min and max. It is also used to work out the spacing ceiling.
            const int NUM_MAX_VALUE = 20000;
            // Lower bound for the number of decimal places shown on the axis.
            const int DECIMAL_PLACE_MIN_VALUE = 0;
            // Upper bound for decimal places; with 0..4, a value of 4 shows labels such as 1.2345.
            const int DECIMAL_PLACE_MAX_VALUE = 4;

            // タイトル -------------------------

            this.AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible,
                                                                             b => graph.AxisTitleX.Label.Visible = b));

            // タイトル.表示文字列
            this.AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
                                                                                    s => graph.AxisTitleX.Label.Text = s.Value));

            // タイトル.色
            this.AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color,
                                                                                  c => graph.AxisTitleX.Label.Color = c));

            // タイトル.フォント
            this.AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight), (float)graph.AxisTitleX.Label.Font.SizeInPoints),
                                                                                f =>
                                                                                    {
                                                                                        // Only the family name is stored back; the
                                                                                        // FontFamily object is not kept on the model.
                                                                                        graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                                                                                        // The editor carries one FontStyle, while the model
                                                                                        // stores style and weight separately. This splits it
                                                                                        // into the two values written next, reversing the
                                                                                        // ConvertHtFontStyleToFontStyle call used to build
                                                                                        // the initial font.
                                                                                        HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var htFontStyle, out var htFontWeight);
                                                                                        // Style part of the split. It is written before
                                                                                        // weight, but the two assignments are independent.
                                                                                        graph.AxisTitleX.Label.Font.Style = htFontStyle;
                                                                                        // Weight part of the split, written to its own model
                                                                                        // member.
                                                                                        graph.AxisTitleX.Label.Font.Weight = htFontWeight;
                                                                                        // The size goes back in points, the same unit it was
                                                                                        // read from when SizeInPoints was cast to float.
                                                                                        graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                                                                                    }));
            // X軸スケール -----------------

            this.AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(graph.AxisX.Min.Auto,
                                                                             b => graph.AxisX.Min.Auto = b));

            // Manual X minimum. It starts from the model, steps by the four-decimal increment and
            // is bounded to NUM_MIN_VALUE..NUM_MAX_VALUE. The lambda converts EditValue to double
            // before storing, so an entry of 12.3456 is kept as the double 12.3456.
            this.AddProperty(AxisScaleXMinManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                             (new WelrevelNumericalValue(graph.AxisX.Min.ManualValue,
                                                                                       GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                       WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                  {
                                                                      MinValue = NUM_MIN_VALUE,
                                                                      MaxValue = NUM_MAX_VALUE,
                                                                      Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                      Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                  },
                                                              d => graph.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue)));

            // Auto flag for the maximum. It has its own lambda, so the flag and the manual value
            // are written independently.
            this.AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(graph.AxisX.Max.Auto,
                                                                             b => graph.AxisX.Max.Auto = b));

            // Manual X maximum, with the same bounds, mask and width as the minimum. Min, max and
            // spacing are only brought together in the axis validator.
            this.AddProperty(AxisScaleXMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                             (new WelrevelNumericalValue(graph.AxisX.Max.ManualValue,
                                                                                       GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                       WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                  {
                                                                      MinValue = NUM_MIN_VALUE,
                                                                      MaxValue = NUM_MAX_VALUE,
                                                                      Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                      Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                  },
                                                              d => graph.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue)));

            // Grid spacing auto lives on ScaleX.MainScale.GridSpacing, a different object from
            // AxisX, which holds min and max.
            this.AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto,
                                                                                   b => graph.ScaleX.MainScale.GridSpacing.Auto = b));

            // The upper bound for the manual grid spacing is the widest span the manual min and
            // max allow, so it stays right when the user later edits min or max. The current span
            // is checked by the axis validator.
            this.AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                                   (new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                        {
                                                                            MinValue = (decimal)0.0001,
                                                                            MaxValue = NUM_MAX_VALUE - NUM_MIN_VALUE,
                                                                            Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                            Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                        },
                                                                    d => graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));

            // Sub-scale visibility is a flag directly on the model. The decimal-place editor that
            // follows uses the decimal-place increment and mask and bounds of 0..4.
            this.AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleXVisible,
                                                                                     b => graph.SubScaleXVisible = b));

            // 小数点以下表示桁数
            this.AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>
                                                     (new WelrevelNumericalValue(graph.AxisX.DecimalPlace,
                                                                               GraphDataUtil.DecimalPlaceSpinEditIncrement,
                                                                               WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                          {
                                                              MinValue = DECIMAL_PLACE_MIN_VALUE,
                                                              MaxValue = DECIMAL_PLACE_MAX_VALUE,
                                                              Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                                                              Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                          },
                                                      i => graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// Y axis version of CreateAxisXProperty, with the same constants and editor settings
        /// applied to AxisTitleY, AxisY and ScaleY.
        /// </summary>
        private void CreateAxisYProperty(MelaninHbGraphModel graph)
        {
            // Same -20000 minimum as the X axis.
            const int NUM_MIN_VALUE = -20000;
            // Same 20000 maximum, giving a Y spacing ceiling of 40000.
            const int NUM_MAX_VALUE = 20000;
            // Fewest decimal places the Y axis can show.
            const int DECIMAL_PLACE_MIN_VALUE = 0;
            // Most decimal places the Y axis can show.
            const int DECIMAL_PLACE_MAX_VALUE = 4;

            // タイトル -------------------------

            this.AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible,
                                                                             b => graph.AxisTitleY.Label.Visible = b));

            // タイトル.表示文字列
            this.AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.AxisTitleY.Label.Text,
                                                                                                          GraphDataUtil.TextMaxLength,
                                                                                                          GraphDataUtil.TextWidth, true),
                                                                                    s => graph.AxisTitleY.Label.Text = s.Value));

            // タイトル.色
            this.AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color,
                                                                                  c => graph.AxisTitleY.Label.Color = c));

            // タイトル.フォント
            this.AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style, graph.AxisTitleY.Label.Font.Weight), (float)graph.AxisTitleY.Label.Font.SizeInPoints),
                                                                                f =>
                                                                                    {
                                                                                        // The write-back matches the X title: the family
                                                                                        // name first, then style and weight from one
                                                                                        // conversion, then size in points.
                                                                                        graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                                                                                        // Splits the editor's FontStyle into the model's
                                                                                        // style and weight pair.
                                                                                        HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var htFontStyle, out var htFontWeight);
                                                                                        // Stores the style half of the conversion.
                                                                                        graph.AxisTitleY.Label.Font.Style = htFontStyle;
                                                                                        graph.AxisTitleY.Label.Font.Weight = htFontWeight;
                                                                                        // The size unit is points, matching how the initial
                                                                                        // font was built.
                                                                                        graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
                                                                                    }));

            // Y軸スケール -----------------

            this.AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto,
                                                                             b => graph.AxisY.Min.Auto = b));

            // Manual Y minimum, bounded to -20000..20000 and stored as double.
            this.AddProperty(AxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                             (new WelrevelNumericalValue(graph.AxisY.Min.ManualValue,
                                                                                       GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                       WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                  {
                                                                      MinValue = NUM_MIN_VALUE,
                                                                      MaxValue = NUM_MAX_VALUE,
                                                                      Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                      Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                  },
                                                              d => graph.AxisY.Min.ManualValue = Convert.ToDouble(d.EditValue)));

            // Y maximum auto flag, independent of the manual Y maximum.
            this.AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto,
                                                                             b => graph.AxisY.Max.Auto = b));

            // Manual Y maximum. Its bounds equal the minimum's, and no ordering against the
            // minimum is enforced here.
            this.AddProperty(AxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                             (new WelrevelNumericalValue(graph.AxisY.Max.ManualValue,
                                                                                       GraphDataUtil.SpinEditFourDecimalPointIncrement,
                                                                                       WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                  {
                                                                      MinValue = NUM_MIN_VALUE,
                                                                      MaxValue = NUM_MAX_VALUE,
                                                                      Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                      Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                  },
                                                              d => graph.AxisY.Max.ManualValue = Convert.ToDouble(d.EditValue)));

            // Y grid spacing auto flag, on ScaleY.MainScale.GridSpacing.
            this.AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto,
                                                                                   b => graph.ScaleY.MainScale.GridSpacing.Auto = b));

            // Same rule as the X axis: the spacing ceiling is the widest span the manual min and
            // max allow.
            this.AddProperty(AxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                                                                   (new WelrevelNumericalValue(graph.ScaleY.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                                        {
                                                                            MinValue = (decimal)0.0001,
                                                                            MaxValue = NUM_MAX_VALUE - NUM_MIN_VALUE,
                                                                            Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                                                                            Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                                        },
                                                                    d => graph.ScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));

            // Y sub-scale visibility. The Y decimal-place editor after it mirrors the X one: 0..4,
            // written back as an int.
            this.AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible,
                                                                                     b => graph.SubScaleYVisible = b));


            // 小数点以下表示桁数
            this.AddProperty(AxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>
                                                     (new WelrevelNumericalValue(graph.AxisY.DecimalPlace,
                                                                               GraphDataUtil.DecimalPlaceSpinEditIncrement,
                                                                               WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
                                                          {
                                                              MinValue = DECIMAL_PLACE_MIN_VALUE,
                                                              MaxValue = DECIMAL_PLACE_MAX_VALUE,
                                                              Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                                                              Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth
                                                          },
                                                      i => graph.AxisY.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// Builds the chart title editors and the background, pane and grid colour editors. None of
        /// them is checked by a validator.
        /// </summary>
        private void CreateOthersProperty(MelaninHbGraphModel graph)
        {
            // タイトル ---------------------

            this.AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible,
                                                                        b => graph.Title.Label.Visible = b));

            // タイトル.表示文字列
            this.AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true),
                                                                               s => graph.Title.Label.Text = s.Value));

            // The title colour is passed straight in. Only the background and pane back colours
            // below are wrapped in new WelrevelColor(..., true, true).
            this.AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color,
                                                                             c => graph.Title.Label.Color = c));

            // タイトル.フォント
            this.AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font), (HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight)), (float)graph.Title.Label.Font.SizeInPoints),
                                                                           f =>
                                                                               {
                                                                                   // The chart title font is written back the same way
                                                                                   // as the axis title fonts.
                                                                                   graph.Title.Label.Font.Font = f.FontFamily.Name;
                                                                                   // Converts the single FontStyle into the model's
                                                                                   // separate style and weight.
                                                                                   HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var htFontStyle, out var htFontWeight);
                                                                                   // Stores the style value from the conversion.
                                                                                   graph.Title.Label.Font.Style = htFontStyle;
                                                                                   // Stores the weight value from the same conversion.
                                                                                   graph.Title.Label.Font.Weight = htFontWeight;
                                                                                   // Writes the size in points.
                                                                                   graph.Title.Label.Font.SizeInPoints = f.FontSize;
                                                                               }));

            // 背景 -------------------------
            this.AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true),
                                                                                  c => graph.BackGround.BackColor = c));

            // ペイン（プロット領域） -------
            this.AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true),
                                                                                      c => graph.Pane.BackColor = c));

            // Border colour, passed without the wrapper like the title colours.
            this.AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor,
                                                                                  c => graph.Pane.BorderColor = c));

            // グリッド -------
            this.AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor,
                                                                                c => graph.GridColor = c));
        }


        /// <summary>
        /// Marker settings for one group's target series: colour, marker type and marker size.
        /// Every lambda writes into the MarkerSeriesStyleInfo found for the group in
        /// graph.TargetMarkerStyleInfo.
        /// </summary>
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// A read-only getter over a readonly field, so the category attribute sits on a
            /// property while the instance is fixed in the constructor.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty => _seriesTargetMarkerColorProperty;
            
            /// <summary>
            /// Assigned once in the constructor; the getter above exposes it.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _seriesTargetMarkerColorProperty;
            
            /// <summary>
            /// Marker type picker with icons. Its choices come from
            /// GraphPointData.MarkerStyleList1.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty => _seriesTargetMarkerTypeProperty;
            
            /// <summary>
            /// Readonly field set in the constructor; the write-back lambda assigns
            /// info.MarkerStyle.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _seriesTargetMarkerTypeProperty;

            /// <summary>
            /// Marker size picker. The model stores a double size, which is converted to and from
            /// MarkerSizeData.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty => _seriesTargetMarkerSizeProperty;
            
            /// <summary>
            /// Readonly field set in the constructor; the write-back lambda stores s.MarkerSize
            /// into info.Size.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _seriesTargetMarkerSizeProperty;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(GroupTrait groupTrait, MelaninHbGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // The style entry is looked up once, using the group as the key. Every lambda
                // below captures this info object and writes into it.
                var info = graph.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The colour is wrapped with a one-argument WelrevelColor, unlike the
                // three-argument background and pane colours.
                _seriesTargetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Starts from the group's current marker style and offers MarkerStyleList1 as the
                // choices.
                _seriesTargetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The stored double size is turned into a combo entry by
                // ConvertDoubleToMarkerSizeData, and writing back takes that entry's MarkerSize.
                _seriesTargetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Registered in colour, type, size order.
                Properties.Add(_seriesTargetMarkerColorProperty);
                // Type editor, second in Properties.
                Properties.Add(_seriesTargetMarkerTypeProperty);
                // Size editor, last in Properties.
                Properties.Add(_seriesTargetMarkerSizeProperty);
            }

            /// <summary>
            /// Does nothing; the editors keep their values.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        /// <summary>
        /// Marker settings for one group's sample series, taken from graph.SampleMarkerStyleInfo.
        /// The constructor builds and registers the marker type and size editors.
        /// </summary>
        public class SeriesSampleProperty : ChildPropertyBase
        {
            [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelColor> SampleMarkerColorProperty => _seriesSampleMarkerColorProperty;

            private readonly ApplicableProperty<WelrevelColor> _seriesSampleMarkerColorProperty;
            
            /// <summary>
            /// Sample marker type picker, using the same style list as the target.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty => _seriesSampleMarkerTypeProperty;
            
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _seriesSampleMarkerTypeProperty;

            /// <summary>
            /// Sample marker size picker, using the same size list and conversion as the target.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty => _seriesSampleMarkerSizeProperty;
            
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _seriesSampleMarkerSizeProperty;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(GroupTrait groupTrait, MelaninHbGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Same lookup pattern as the target child, but keyed into SampleMarkerStyleInfo.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The type lambda writes the chosen style into this group's sample style info.
                _seriesSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size is converted from double for display and stored back as s.MarkerSize.
                _seriesSampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Registered in type, then size, order.
                Properties.Add(_seriesSampleMarkerTypeProperty);
                Properties.Add(_seriesSampleMarkerSizeProperty);
            }

            /// <summary>
            /// Does nothing.
            /// </summary>
            public override void Suspend()
            {
            }

        }

        /// <summary>
        /// Marker settings for one group's unselected samples, taken from
        /// graph.UnselectedSampleMarkerStyleInfo.
        /// </summary>
        public class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelColor> UnselectedSampleMarkerColorProperty => _seriesUnselectedSampleMarkerColorProperty;
            
            private readonly ApplicableProperty<WelrevelColor> _seriesUnselectedSampleMarkerColorProperty;
            
            /// <summary>
            /// Unselected-sample marker type picker, built from MarkerStyleList1.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty => _seriesUnselectedSampleMarkerTypeProperty;
            
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _seriesUnselectedSampleMarkerTypeProperty;

            /// <summary>
            /// Unselected-sample marker size picker, using the MarkerSize combo list.
            /// </summary>
            [WelrevelCategoryAttribute("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty => _seriesUnselectedSampleMarkerSizeProperty;
            
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _seriesUnselectedSampleMarkerSizeProperty;

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(GroupTrait groupTrait, MelaninHbGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looks up the group's entry in UnselectedSampleMarkerStyleInfo; both lambdas
                // below write into it.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The type lambda writes back into info.MarkerStyle.
                _seriesUnselectedSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size round-trips between the double info.Size and a MarkerSizeData entry.
                _seriesUnselectedSampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Type is added first.
                Properties.Add(_seriesUnselectedSampleMarkerTypeProperty);
                // Size is added second.
                Properties.Add(_seriesUnselectedSampleMarkerSizeProperty);
            }

            /// <summary>
            /// Does nothing.
            /// </summary>
            public override void Suspend()
            {
            }
        }
    }
}
