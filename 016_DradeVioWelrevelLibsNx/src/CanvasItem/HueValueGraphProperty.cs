/*
 * Exposes a hue/value graph model as a tree of editable properties. Each setting becomes an
 * ApplicableProperty that starts from the model's current value and holds a lambda writing an
 * edited value back into the same model. The constructor stores the model, data tree and session,
 * adds per-group marker children, then creates the display, X-axis, Y-axis and other properties in
 * that order, registers the children and adds two axis validators. The order matters: each
 * main-scale spacing bound is computed from the min and max editors created just before it, and
 * the validators read those editors. Resume later refreshes the model through UpdateData with the
 * stored data tree and session.
 */
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Convert = System.Convert;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public partial class HueValueGraphProperty : ApplicableBase
    {
        #region MetaData

        /// <summary>
        /// The model that every setter lambda in this class writes to; Resume also refreshes it.
        /// </summary>
        private HueValueGraphModel _hueValueGraphModel;
        /// <summary>
        /// Kept together with _sessionInfo only to be passed to UpdateData in Resume; no other
        /// member here reads either field.
        /// </summary>
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;
        #endregion

        #region ctor

        /// <summary>
        /// Empty: nothing is released or paused while suspended, and Resume reads no state set
        /// here.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Refreshes the model from the data tree and session captured in the constructor, so that
        /// data reaches the graph again when editing resumes.
        /// </summary>
        public override void Resume()
        {
            // Uses the same model instance the editors write to, so values already applied stay in
            // place around this refresh unless UpdateData itself changes them.
            _hueValueGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// Builds the whole editor tree in one pass. The marker style maps of graph are indexed
        /// with each group in GroupList by the child constructors. An empty GroupList gives no
        /// marker children but still creates every graph-level property below.
        /// </summary>
        public HueValueGraphProperty(HueValueGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            _hueValueGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Adds three children per group in a fixed order: target, sample, then unselected
            // sample. With two groups, Children gets six entries in two blocks of three, one block
            // per group.
            foreach (var g in graph.GroupList)
            {
                Children.Add(new SeriesTargetProperty(g, graph));
                Children.Add(new SeriesSampleProperty(g, graph));
                Children.Add(new SeriesUnselectedSampleProperty(g, graph));
            }

            // These four calls assign the public editor properties. The spacing bounds and both
            // validators read editors assigned by earlier calls, so the order display, X, Y,
            // others must be kept.
            CreateDisplayProperty(graph); 
            CreateAxisXProperty(graph); 
            CreateAxisYProperty(graph); 
            CreateOthersProperty(graph);

            // Called after the loop, so every per-group child is already in Children when it is
            // passed on.
            AddChildrenProperty(Children);

            // Each entry pairs a resource key with a check method. ValidateAxisXProperty and
            // ValidateAxisYProperty both have the shape (object, out string) that ValidationInfo
            // is given here.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo("IDS_LIBS_WINDOW_TITLE_CANVAS_ITEM_XVALIDATION", ValidateAxisXProperty));
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo("IDS_LIBS_WINDOW_TITLE_CANVAS_ITEM_YVALIDATION", ValidateAxisYProperty));
        }

        /// <summary>
        /// Ignores obj and checks the current editor contents, not the model. The three X Auto
        /// flags and the three X manual EditValues go to GraphDataUtil.ValidateAxisProperty, which
        /// sets errmsg. It reads editors assigned in CreateAxisXProperty, so it can only run after
        /// the constructor has finished.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {
            // The argument order is min, max, main scale for the Auto flags and then the same
            // order for the manual values; the Y validator keeps this order.
            GraphDataUtil.ValidateAxisProperty(AxisScaleXMinAuto.Value, AxisScaleXMaxAuto.Value,
                AxisScaleXMainScaleAuto.Value, AxisScaleXMinManualValue.Value.EditValue,
                AxisScaleXMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
        }

        /// <summary>
        /// Same check as ValidateAxisXProperty, fed from the Y editors; errmsg comes only from
        /// GraphDataUtil.ValidateAxisProperty.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(AxisScaleYMinAuto.Value, AxisScaleYMaxAuto.Value,
                AxisScaleYMainScaleAuto.Value, AxisScaleYMinManualValue.Value.EditValue,
                AxisScaleYMaxManualValue.Value.EditValue, AxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);
        }

        #endregion

        #region Graph表示条件

        /// <summary>
        /// Backing field for the all-sample toggle. Like every editor field in this class, it is
        /// set only through its private setter inside a Create method and is null until that method
        /// runs.
        /// </summary>
        private ApplicableProperty<bool> _displayAllSample;

        /// <summary>
        /// The three WelrevelCategory keys are string resource identifiers. All three display
        /// toggles share the first two keys and differ only in the third.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION","IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE")]
        public ApplicableProperty<bool> DisplayAllSample
        {
            get { return _displayAllSample; }
            private set { _displayAllSample = value; }
        }

        private ApplicableProperty<bool> _gridVisible;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION","IDS_LIBS_NX_GRAPH_DISPLAY_GRID")]
        public ApplicableProperty<bool> GridVisible
        {
            get { return _gridVisible; }
            private set { _gridVisible = value; }
        }

        private ApplicableProperty<bool> _legendVisible;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND")]
        public ApplicableProperty<bool> LegendVisible
        {
            get { return _legendVisible; }
            private set { _legendVisible = value; }
        }

        #endregion

        #region X表示条件

        /// <summary>
        /// The X-axis label and scale editors follow. The Y region has the same second and third
        /// keys and differs only in the first key.
        /// </summary>
        private ApplicableProperty<bool> _axisTitleXVisible;


        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleXVisible
        {
            get { return _axisTitleXVisible; }
            private set { _axisTitleXVisible = value; }
        }

        /// <summary>
        /// Holds the axis title text editor. Only its Value string is written back to the label.
        /// </summary>
        private ApplicableProperty<WelrevelEditableText> _axisTitleX;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX
        {
            get { return _axisTitleX; }
            private set { _axisTitleX = value; }
        }

        private ApplicableProperty<WelrevelFont> _axisTitleXFont;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont
        {
            get { return _axisTitleXFont; }
            private set { _axisTitleXFont = value; }
        }

        private ApplicableProperty<WelrevelColor> _axisTitleXColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor
        {
            get { return _axisTitleXColor; }
            private set { _axisTitleXColor = value; }
        }

        /// <summary>
        /// Auto flag for the X minimum. The manual value below is a separate editor and keeps its
        /// content whatever the flag says; the validator receives both.
        /// </summary>
        private ApplicableProperty<bool> _axisScaleXMinAuto;

        [WelrevelCategory( "IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMinAuto
        {
            get { return _axisScaleXMinAuto; }
            private set { _axisScaleXMinAuto = value; }
        }

        /// <summary>
        /// Manual X minimum. AxisScaleXMainScaleManualValue reads it once, when its upper bound is
        /// computed.
        /// </summary>
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMinManualValue;

        [WelrevelCategory( "IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue
        {
            get { return _axisScaleXMinManualValue; }
            private set { _axisScaleXMinManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleXMaxAuto;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMaxAuto
        {
            get { return _axisScaleXMaxAuto; }
            private set { _axisScaleXMaxAuto = value; }
        }

        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMaxManualValue;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue
        {
            get { return _axisScaleXMaxManualValue; }
            private set { _axisScaleXMaxManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleXMainScaleAuto;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto
        {
            get { return _axisScaleXMainScaleAuto; }
            private set { _axisScaleXMainScaleAuto = value; }
        }

        /// <summary>
        /// Main-scale spacing editor. Its upper bound is derived from the min and max manual
        /// editors at the moment it is created.
        /// </summary>
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMainScaleManualValue;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue
        {
            get { return _axisScaleXMainScaleManualValue; }
            private set { _axisScaleXMainScaleManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleXSubScaleVisible;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible
        {
            get { return _axisScaleXSubScaleVisible; }
            private set { _axisScaleXSubScaleVisible = value; }
        }

        /// <summary>
        /// Number of decimal places for the X axis, limited to 0..4 in CreateAxisXProperty.
        /// </summary>
        private ApplicableProperty<WelrevelNumericalValue> _axisXDecimalPlace;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_X", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace
        {
            get { return _axisXDecimalPlace; }
            private set { _axisXDecimalPlace = value; }
        }

        #endregion

        #region Y表示条件

        /// <summary>
        /// Y-axis editors, built by CreateAxisYProperty with the same layout as the X ones.
        /// </summary>
        private ApplicableProperty<bool> _axisTitleYVisible;


        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE")]
        public ApplicableProperty<bool> AxisTitleYVisible
        {
            get { return _axisTitleYVisible; }
            private set { _axisTitleYVisible = value; }
        }

        private ApplicableProperty<WelrevelEditableText> _axisTitleY;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> AxisTitleY
        {
            get { return _axisTitleY; }
            private set { _axisTitleY = value; }
        }

        private ApplicableProperty<WelrevelFont> _axisTitleYFont;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont
        {
            get { return _axisTitleYFont; }
            private set { _axisTitleYFont = value; }
        }

        private ApplicableProperty<WelrevelColor> _axisTitleYColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor
        {
            get { return _axisTitleYColor; }
            private set { _axisTitleYColor = value; }
        }

        private ApplicableProperty<bool> _axisScaleYMinAuto;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMinAuto
        {
            get { return _axisScaleYMinAuto; }
            private set { _axisScaleYMinAuto = value; }
        }

        /// <summary>
        /// Manual Y minimum. AxisScaleYMainScaleManualValue reads it for its upper bound.
        /// </summary>
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleYMinManualValue;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMinManualValue
        {
            get { return _axisScaleYMinManualValue; }
            private set { _axisScaleYMinManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleYMaxAuto;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMaxAuto
        {
            get { return _axisScaleYMaxAuto; }
            private set { _axisScaleYMaxAuto = value; }
        }

        private ApplicableProperty<WelrevelNumericalValue> _axisScaleYMaxManualValue;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMaxManualValue
        {
            get { return _axisScaleYMaxManualValue; }
            private set { _axisScaleYMaxManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleYMainScaleAuto;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO")]
        public ApplicableProperty<bool> AxisScaleYMainScaleAuto
        {
            get { return _axisScaleYMainScaleAuto; }
            private set { _axisScaleYMainScaleAuto = value; }
        }

        private ApplicableProperty<WelrevelNumericalValue> _axisScaleYMainScaleManualValue;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue
        {
            get { return _axisScaleYMainScaleManualValue; }
            private set { _axisScaleYMainScaleManualValue = value; }
        }

        private ApplicableProperty<bool> _axisScaleYSubScaleVisible;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE")]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible
        {
            get { return _axisScaleYSubScaleVisible; }
            private set { _axisScaleYSubScaleVisible = value; }
        }

        private ApplicableProperty<WelrevelNumericalValue> _axisYDecimalPlace;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_AXIS_Y", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE")]
        public ApplicableProperty<WelrevelNumericalValue> AxisYDecimalPlace
        {
            get { return _axisYDecimalPlace; }
            private set { _axisYDecimalPlace = value; }
        }

        #endregion

        #region その他

        /// <summary>
        /// Title, background, pane and grid editors, built last by CreateOthersProperty.
        /// </summary>
        private ApplicableProperty<bool> _titleVisible;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE")]
        public ApplicableProperty<bool> TitleVisible
        {
            get { return _titleVisible; }
            private set { _titleVisible = value; }
        }

        private ApplicableProperty<WelrevelEditableText> _title;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT")]
        public ApplicableProperty<WelrevelEditableText> Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        private ApplicableProperty<WelrevelFont> _titleFont;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TitleFont
        {
            get { return _titleFont; }
            private set { _titleFont = value; }
        }

        private ApplicableProperty<WelrevelColor> _titleColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> TitleColor
        {
            get { return _titleColor; }
            private set { _titleColor = value; }
        }

        /// <summary>
        /// The two background editors are made with a WelrevelColor constructor that takes two
        /// extra flags. The pane border and grid colors below are passed without that wrapper.
        /// </summary>
        private ApplicableProperty<WelrevelColor> _backGroundColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor
        {
            get { return _backGroundColor; }
            private set { _backGroundColor = value; }
        }

        private ApplicableProperty<WelrevelColor> _paneBackGroundColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor
        {
            get { return _paneBackGroundColor; }
            private set { _paneBackGroundColor = value; }
        }

        private ApplicableProperty<WelrevelColor> _paneBorderColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneBorderColor
        {
            get { return _paneBorderColor; }
            private set { _paneBorderColor = value; }
        }

        private ApplicableProperty<WelrevelColor> _paneGridColor;

        [WelrevelCategory("IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR")]
        public ApplicableProperty<WelrevelColor> PaneGridColor
        {
            get { return _paneGridColor; }
            private set { _paneGridColor = value; }
        }

        #endregion

        #region CreatePropertyMethod

        /// <summary>
        /// Creates the three graph-wide toggles. Each starts from the model's current bool, and its
        /// lambda writes the edited bool straight back.
        /// </summary>
        private void CreateDisplayProperty(HueValueGraphModel graph)
        {
            AddProperty(DisplayAllSample =
                new ApplicableProperty<bool>(graph.AllSampleVisible, b => graph.AllSampleVisible = b));
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible, b => graph.GridVisible = b));
            // The legend toggle reads and writes the visibility of the legend label; it has no
            // separate legend flag.
            AddProperty(LegendVisible =
                new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible, b => graph.LegendLabel.Label.Visible = b));
            
        }

        /// <summary>
        /// Creates the X-axis editors. The locals limit the manual min and max to -20000..20000 and
        /// the decimal places to 0..4. The int values convert implicitly to the editors' bound
        /// type.
        /// </summary>
        private void CreateAxisXProperty(HueValueGraphModel graph)
        {
            int xMinimumValue = -20000;
            int xMaximumValue = 20000;
            int xDecimalMax = 4;

            AddProperty(AxisTitleXVisible =
                new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible,
                    b => graph.AxisTitleX.Label.Visible = b));
            // The editor starts from the current title text, with GraphDataUtil.TextMaxLength as
            // its length limit and TextWidth as its width. On apply, only s.Value goes back to the
            // label.
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength,
                    GraphDataUtil.TextWidth, true), s => graph.AxisTitleX.Label.Text = s.Value));
            // The label color goes into the editor as it is, and the edited color is assigned back
            // unchanged.
            AddProperty(AxisTitleXColor =
                new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color,
                    c => graph.AxisTitleX.Label.Color = c));

            // The model stores the font as a family name, a separate style and weight, and a size.
            // These are merged into one FontStyle for the editor and split again in the lambda.
            // Constructing System.Drawing.FontFamily from a name throws ArgumentException when no
            // installed family has that name, so that exception would leave the constructor.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(
                new System.Drawing.FontFamily(graph.AxisTitleX.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style,
                    graph.AxisTitleX.Label.Font.Weight),
                (float) graph.AxisTitleX.Label.Font.SizeInPoints), f =>
            {
                // Only the family name is stored back, not the FontFamily object.
                graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                // Splits the editor's single FontStyle back into the model's style and weight
                // through out parameters, the reverse of ConvertHtFontStyleToFontStyle above.
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle fontStyle,
                    out HtFontweight fontweight);
                graph.AxisTitleX.Label.Font.Style = fontStyle;
                graph.AxisTitleX.Label.Font.Weight = fontweight;
                // SizeInPoints was cast to float for the editor; the editor's FontSize is assigned
                // back here.
                graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
            }));
            // Auto and manual values are separate properties, so switching Auto on leaves the
            // stored manual value as it was.
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(graph.AxisX.Min.Auto,
                b => graph.AxisX.Min.Auto = b));
            AddProperty(AxisScaleXMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisX.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = xMinimumValue,
                    MaxValue = xMaximumValue,
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue)));
            // The flag for the X maximum, set separately from the minimum's flag.
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(graph.AxisX.Max.Auto,
                b => graph.AxisX.Max.Auto = b));
            // Same bounds, increment, mask and width as the minimum. Each editor limits only its
            // own value, so nothing at this level keeps max above min.
            AddProperty(AxisScaleXMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisX.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = xMinimumValue,
                    MaxValue = xMaximumValue,
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue)));
            // The main-scale Auto flag maps to the grid spacing flag on ScaleX, not to anything on
            // AxisX.
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto,
                b => graph.ScaleX.MainScale.GridSpacing.Auto = b));
            // The spacing range runs from 0.0001 to (max manual − min manual), read from the two
            // editors just created, so they must exist first. Example: min -100 and max 500 give a
            // range of 0.0001..600. The bound is a value computed once here; later edits to min or
            // max do not recompute it.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue,
                    GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = .0001m,
                    MaxValue = (decimal)(Convert.ToDouble(AxisScaleXMaxManualValue.Value.EditValue) -
                               Convert.ToDouble(AxisScaleXMinManualValue.Value.EditValue)),
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            // Sub-scale visibility is a flag on the model itself, not on ScaleX.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleXVisible,
                b => graph.SubScaleXVisible = b));
            // Decimal places use their own increment and mask but share the numeric width. On
            // apply, Convert.ToInt32 turns EditValue into the model's int. If a fractional number
            // arrives, it rounds to the nearest value, with ties going to even, so 2.5 becomes 2
            // and 3.5 becomes 4.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                {
                    MinValue = 0,
                    MaxValue = xDecimalMax,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, i => graph.AxisX.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// Creates the Y-axis editors the same way CreateAxisXProperty does for X, with the same
        /// -20000..20000 manual range and 0..4 decimal places. It reads and writes AxisTitleY,
        /// AxisY and ScaleY.
        /// </summary>
        private void CreateAxisYProperty(HueValueGraphModel graph)
        {
            int yMinimumValue = -20000;
            int yMaximumValue = 20000;
            int yDecimalMax = 4;


            // The Y title visibility toggle writes only the Y label, so the X and Y titles can be
            // hidden independently.
            AddProperty(AxisTitleYVisible =
                new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible,
                    b => graph.AxisTitleY.Label.Visible = b));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.AxisTitleY.Label.Text, GraphDataUtil.TextMaxLength,
                    GraphDataUtil.TextWidth, true), s => graph.AxisTitleY.Label.Text = s.Value));
            AddProperty(AxisTitleYColor =
                new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color,
                    c => graph.AxisTitleY.Label.Color = c));
            // Same round trip of name, style, weight and size as the X title font, including the
            // lookup of FontFamily by name.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(
                new System.Drawing.FontFamily(graph.AxisTitleY.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style,
                    graph.AxisTitleY.Label.Font.Weight),
                (float) graph.AxisTitleY.Label.Font.SizeInPoints), f =>
            {
                graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle fontStyle,
                    out HtFontweight fontweight);
                graph.AxisTitleY.Label.Font.Style = fontStyle;
                graph.AxisTitleY.Label.Font.Weight = fontweight;
                graph.AxisTitleY.Label.Font.SizeInPoints = f.FontSize;
            }));
            AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto,
                b => graph.AxisY.Min.Auto = b));
            // The manual Y minimum is converted back to double on apply, like the X one.
            AddProperty(AxisScaleYMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisY.Min.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = yMinimumValue,
                    MaxValue = yMaximumValue,
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.AxisY.Min.ManualValue = Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto,
                b => graph.AxisY.Max.Auto = b));
            AddProperty(AxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisY.Max.ManualValue, GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = yMinimumValue,
                    MaxValue = yMaximumValue,
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.AxisY.Max.ManualValue = Convert.ToDouble(d.EditValue)));
            // Maps to the grid spacing flag on ScaleY, mirroring X.
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto,
                b => graph.ScaleY.MainScale.GridSpacing.Auto = b));
            // As on X, the upper bound is Y max minus Y min at creation. With min 0 and max 20000
            // the range is 0.0001..20000.
            AddProperty(AxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.ScaleY.MainScale.GridSpacing.ManualValue,
                    GraphDataUtil.SpinEditFourDecimalPointIncrement)
                {
                    MinValue = .0001m,
                    MaxValue = (decimal)(Convert.ToDouble(AxisScaleYMaxManualValue.Value.EditValue) -
                               Convert.ToDouble(AxisScaleYMinManualValue.Value.EditValue)),
                    Mask = GraphDataUtil.SpinEditFiveDigitsFourDecimalPointMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, d => graph.ScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible,
                b => graph.SubScaleYVisible = b));
            // Decimal places for Y, written back as an int through Convert.ToInt32 with the same
            // rounding as X.
            AddProperty(AxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                new WelrevelNumericalValue(graph.AxisY.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                {
                    MinValue = 0,
                    MaxValue = yDecimalMax,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalFiveDigitsFourDecimalPointWidth,
                }, i => graph.AxisY.DecimalPlace = Convert.ToInt32(i.EditValue)));
        }

        /// <summary>
        /// Creates the title, background, pane and grid editors. Unlike the spacing editors, none
        /// of these reads another editor, so their order inside this method does not matter.
        /// </summary>
        private void CreateOthersProperty(HueValueGraphModel graph)
        {
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible,
                b => graph.Title.Label.Visible = b));
            // The title text editor uses the same length limit and width as the axis titles.
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(
                new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth,
                    true), s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleColor =
                new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color, c => graph.Title.Label.Color = c));
            // The title font uses the same pair of conversions as the axis title fonts.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new System.Drawing.FontFamily(graph.Title.Label.Font.Font),
                    HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight),
                    (float) graph.Title.Label.Font.SizeInPoints), f =>
                {
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle fontStyle,
                        out HtFontweight fontweight);
                    graph.Title.Label.Font.Style = fontStyle;
                    graph.Title.Label.Font.Weight = fontweight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The model background color is wrapped in a new WelrevelColor with both extra flags
            // set to true. The lambda assigns the edited value straight back.
            AddProperty(BackGroundColor =
                new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true), c =>
                    graph.BackGround.BackColor = c));
            // The pane background uses the same wrapper and flags as the outer background.
            AddProperty(PaneBackGroundColor =
                new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true),
                    c => graph.Pane.BackColor = c));
            // The border color is passed to ApplicableProperty directly, without the WelrevelColor
            // wrapper.
            AddProperty(PaneBorderColor =
                new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor, c => graph.Pane.BorderColor = c));
            // Writes graph.GridColor whatever the GridVisible toggle holds; the two are separate
            // settings.
            AddProperty(
                PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor, c => graph.GridColor = c));
        }

        #endregion
        
        #region SeriesProperty

        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(Core.GroupTrait groupTrait, HueValueGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looks up this group's target marker style. The setter lambdas below write
                // through the local info captured here and do not look up TargetMarkerStyleInfo
                // again.
                var info = graph.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The color editor starts from info.Color wrapped in a WelrevelColor, and the
                // edited color is assigned straight back.
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Offers the marker types in GraphPointData.MarkerStyleList1, with
                // info.MarkerStyle as the current choice.
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The model keeps the size as a double. MarkerSize.ConvertDoubleToMarkerSizeData
                // maps it to an entry of MarkerSizeComboBoxList, and on apply the MarkerSize of
                // the chosen entry is written back.
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Added in color, type, size order, the order the three editors are listed in.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
            }

            /// <summary>
            /// Empty: this child holds no state that needs pausing.
            /// </summary>
            public override void Suspend()
            {
            }

            #region ターゲット

            /// <summary>
            /// Readonly: assigned once in the constructor and exposed through the expression-bodied
            /// property below.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;

            /// <summary>
            /// ターゲットマーカーの色プロパティ
            /// </summary>
            [WelrevelCategory( "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty => _targetMarkerColorProperty;
            
            /// <summary>
            /// Keeps the marker type editor built from MarkerStyleList1.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;
            /// <summary>
            /// ターゲットマーカーの種類プロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty => _targetMarkerTypeProperty;
            
            /// <summary>
            /// Keeps the size editor that converts between the model's double and a combo entry.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;
            /// <summary>
            /// ターゲットマーカーの大きさプロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty =>
                _targetMarkerSizeProperty;
            #endregion
        }

        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(Core.GroupTrait groupTrait, HueValueGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Same binding as SeriesTargetProperty, but it reads SampleMarkerStyleInfo for
                // this group.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The color is written back to the sample style only; the target style of the same
                // group is not touched.
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _sampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size uses the same double-to-entry conversion as the target marker.
                _sampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // The same three editors in the same order as the target child.
                Properties.Add(_sampleMarkerColorProperty);
                Properties.Add(_sampleMarkerTypeProperty);
                Properties.Add(_sampleMarkerSizeProperty);
            }

            /// <summary>
            /// Empty, as in the target child.
            /// </summary>
            public override void Suspend()
            {
            }

            #region サンプル

            /// <summary>
            /// Assigned once in the constructor, like the target fields.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;

            /// <summary>
            /// サンプルマーカーの色プロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty => _sampleMarkerColorProperty;
            
            /// <summary>
            /// Keeps the sample marker type editor, offered from the same style list as the
            /// target's.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerTypeProperty;
            /// <summary>
            /// サンプルマーカーの種類プロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty => _sampleMarkerTypeProperty;
            
            /// <summary>
            /// Keeps the sample size editor.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSizeProperty;
            /// <summary>
            /// サンプルマーカーの大きさプロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty =>
                _sampleMarkerSizeProperty;
            #endregion
        }

        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(Core.GroupTrait groupTrait, HueValueGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Binds the color and marker type over UnselectedSampleMarkerStyleInfo for this
                // group.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                // The color goes back to the unselected style through the captured info.
                _unselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The type choices come from the same MarkerStyleList1 as the other two children.
                _unselectedSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Only two editors are added here, so this child lists color and type only.
                Properties.Add(_unselectedSampleMarkerColorProperty);
                Properties.Add(_unselectedSampleMarkerTypeProperty);
            }

            /// <summary>
            /// Empty, as in the other two children.
            /// </summary>
            public override void Suspend()
            {
            }

            #region サンプル

            /// <summary>
            /// Assigned once in the constructor.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _unselectedSampleMarkerColorProperty;

            /// <summary>
            /// 非選択サンプルマーカーの色プロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR")]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty => _unselectedSampleMarkerColorProperty;
            
            /// <summary>
            /// Keeps the marker type editor for unselected samples.
            /// </summary>
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _unselectedSampleMarkerTypeProperty;
            /// <summary>
            /// 非選択サンプルマーカーの種類プロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE")]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty =>
                _unselectedSampleMarkerTypeProperty;
            
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMarkerSizeProperty;
            /// <summary>
            /// 非選択サンプルマーカーの大きさプロパティ
            /// </summary>
            [WelrevelCategory("IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE",
                "IDS_LIBS_NX_GRAPH_MARKER_SIZE")]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>
                UnselectedSampleMarkerSizeProperty => _unselectedSampleMarkerSizeProperty;
            #endregion
        }

        #endregion
    }
}
