/*
 * Builds the editable settings panel for a histogram graph. The constructor reads current values
 * out of a HistogramModel, wraps each one in an ApplicableProperty whose setter lambda writes an
 * edited value back into the same model, and registers it with AddProperty. Per-group series
 * styles (target, sample, histogram, tolerance and warning) live in nested ChildPropertyBase
 * classes, five instances for each entry of the model's GroupList, which are collected in Children
 * and handed to the base through AddChildrenProperty. Two validators registered at the end of the
 * constructor pass the current X and Y scale editor values to GraphDataUtil. The model, data tree
 * and session are kept so that Resume can reload the model's data.
 */
using System;
using System.Drawing;
using System.Resources;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Top-level property set for one histogram. Its public ApplicableProperty members are grouped
    /// for the editor by their WelrevelCategory attributes, which name a category, a subcategory
    /// and a label resource. Each member is assigned once, inside the constructor, by one of the
    /// four Create methods below, and the setters are private, so nothing outside this class
    /// replaces them.
    /// </summary>
    public class HistogramProperty : ApplicableBase
    {
        /// <summary>
        /// The model whose values every graph-wide property edits; every setter lambda here writes
        /// into it, and Resume asks it to reload.
        /// </summary>
        private HistogramModel _histogramModel;
        /// <summary>
        /// Held only so Resume can pass it back to the model, together with the session below.
        /// </summary>
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;
        /// <summary>
        /// Backing fields for the public properties below. Each holds an ApplicableProperty created
        /// in a Create method, pairing the value read from the model with a setter lambda that
        /// writes to the same model member.
        /// </summary>
        private ApplicableProperty<bool> _targetVisible;
        private ApplicableProperty<bool> _toleranceUpperVisible;
        private ApplicableProperty<bool> _toleranceLowerVisible;
        private ApplicableProperty<bool> _gridVisible;
        private ApplicableProperty<bool> _legendVisible;
        private ApplicableProperty<bool> _axisTitleXVisible;
        private ApplicableProperty<WelrevelBindableTextPanel> _axisTitleX;
        private ApplicableProperty<WelrevelFont> _axisTitleXFont;
        private ApplicableProperty<WelrevelColor> _axisTitleXColor;
        private ApplicableProperty<bool> _axisScaleXMinAuto;
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMinManualValue;
        private ApplicableProperty<bool> _axisScaleXMaxAuto;
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMaxManualValue;
        private ApplicableProperty<bool> _axisScaleXMainScaleAuto;
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleXMainScaleManualValue;
        private ApplicableProperty<bool> _axisScaleXSubScaleVisible;
        private ApplicableProperty<WelrevelNumericalValue> _axisXDecimalPlace;
        private ApplicableProperty<WelrevelNumericalValue> _axisXNumberOfDivisions;
        private ApplicableProperty<bool> _axisTitleYVisible;
        private ApplicableProperty<WelrevelBindableTextPanel> _axisTitleY;
        private ApplicableProperty<WelrevelFont> _axisTitleYFont;
        private ApplicableProperty<WelrevelColor> _axisTitleYColor;
        private ApplicableProperty<bool> _axisScaleYMaxAuto;
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleYMaxManualValue;
        private ApplicableProperty<bool> _axisScaleYMainScaleAuto;
        private ApplicableProperty<WelrevelNumericalValue> _axisScaleYMainScaleManualValue;
        private ApplicableProperty<bool> _axisScaleYSubScaleVisible;
        private ApplicableProperty<bool> _titleVisible;
        private ApplicableProperty<WelrevelEditableText> _title;
        private ApplicableProperty<WelrevelFont> _titleFont;
        private ApplicableProperty<WelrevelColor> _titleColor;
        private ApplicableProperty<WelrevelColor> _backGroundColor;
        private ApplicableProperty<WelrevelColor> _paneBackGroundColor;
        private ApplicableProperty<WelrevelColor> _paneBorderColor;
        private ApplicableProperty<WelrevelColor> _paneGridColor;

        /// <summary>
        /// The order of steps matters. The per-group children are collected first, then the four
        /// Create methods register this object's own properties, then AddChildrenProperty passes
        /// the collected children on, and last the two validators are registered. The validators
        /// read the AxisScale properties, which exist only once CreateAxisProperty and
        /// CreateAxisYProperty have run. With two groups, Children ends with ten entries: the first
        /// group's target, sample, histogram, tolerance and warning sets, then the same five for
        /// the second group. An empty GroupList yields no children, but the graph-wide properties
        /// are still built.
        /// </summary>
        public HistogramProperty(HistogramModel histogram, DataTree dataTree, SessionInfo sessionInfo)
        {
            _histogramModel = histogram;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            // Each group gets its own five child sets, all bound to the same histogram; every
            // child reads and writes that group's entry in one of the model's per-group style
            // collections.
            foreach (GroupTrait groupTrait in histogram.GroupList)
            {
                Children.Add(new SeriesTargetProperty(groupTrait, histogram));
                Children.Add(new SeriesSampleProperty(groupTrait, histogram));
                Children.Add(new SeriesHistogramProperty(groupTrait, histogram));
                Children.Add(new SeriesToleranceProperty(groupTrait, histogram));
                Children.Add(new SeriesWarningProperty(groupTrait, histogram));
            }
            // Each Create method reads the model's current values as the editors' starting values,
            // so the model must already hold its settings when this panel is built.
            CreateDisplayProperty(histogram);
            CreateAxisProperty(histogram);
            CreateAxisYProperty(histogram);
            CreateOtherProperty(histogram);
            // Called after the loop has filled Children and after the graph-wide properties have
            // been added.
            AddChildrenProperty(Children);
            // Each ValidationInfo pairs a label from the resources with a callback:
            // ValidateAxisProperty checks the X scale settings and ValidateAxisYProperty the Y
            // scale settings.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS, ValidateAxisProperty));
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_Y1, ValidateAxisYProperty));
        }

        /// <summary>
        /// Nothing to pause here; the nested series classes override Suspend with empty bodies as
        /// well.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Reloads the model's data from the data tree and session stored by the constructor, so
        /// each call to Resume refreshes what the graph draws from.
        /// </summary>
        public override void Resume()
        {
            _histogramModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// Gathers the X axis min, max and main scale auto flags and their three manual EditValue
        /// numbers, and leaves both the check and the message to
        /// GraphDataUtil.ValidateAxisProperty. obj is not read; errmsg is whatever that call puts
        /// out.
        /// </summary>
        public void ValidateAxisProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(AxisScaleXMinAuto.Value, AxisScaleXMaxAuto.Value, AxisScaleXMainScaleAuto.Value,
                AxisScaleXMinManualValue.Value.EditValue, AxisScaleXMaxManualValue.Value.EditValue, AxisScaleXMainScaleManualValue.Value.EditValue, out errmsg);
        }

        /// <summary>
        /// This class has no Y minimum editor, so the literal 0 is passed in the minimum position
        /// of GraphDataUtil.ValidateAxisPropertyForMinFixed, beside the Y max and main scale auto
        /// flags and their manual values. obj is not read here either.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisPropertyForMinFixed(AxisScaleYMaxAuto.Value, AxisScaleYMainScaleAuto.Value,
                0, AxisScaleYMaxManualValue.Value.EditValue, AxisScaleYMainScaleManualValue.Value.EditValue, out errmsg);                

        }

        //DataGroup
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY),
                subCategoryResourceName : nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_DATA),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_TARGET))]
        public ApplicableProperty<bool> TargetVisible { get => _targetVisible; private set => _targetVisible = value; }

        /// <summary>
        /// Display category, Data subcategory. The upper and lower tolerance switches are
        /// graph-wide booleans, separate from the per-group tolerance colour and line style in
        /// SeriesToleranceProperty.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_DATA),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE))]
        public ApplicableProperty<bool> ToleranceUpperVisible { get => _toleranceUpperVisible; private set => _toleranceUpperVisible = value; }

        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_DATA),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE))]
        public ApplicableProperty<bool> ToleranceLowerVisible { get => _toleranceLowerVisible; private set => _toleranceLowerVisible = value; }

        /// <summary>
        /// Option subcategory under Display. This switch only toggles the grid; its colour is
        /// PaneGridColor under Others.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_OPTION),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_GRID))]
        public ApplicableProperty<bool> GridVisible { get => _gridVisible; private set => _gridVisible = value; }

        /// <summary>
        /// Bound to the legend label's Visible flag, not to a flag on the model itself; see
        /// CreateDisplayProperty.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_OPTION),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND))]
        public ApplicableProperty<bool> LegendVisible { get => _legendVisible; private set => _legendVisible = value; }
        
        //AxisProperty
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE))]
        public ApplicableProperty<bool> AxisTitleXVisible { get => _axisTitleXVisible; private set => _axisTitleXVisible = value; }
        /// <summary>
        /// Title text for the X axis. The editor wraps the label text, and the setter writes the
        /// wrapper's Value back.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT))]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleX { get => _axisTitleX; private set => _axisTitleX = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT))]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get => _axisTitleXFont; private set => _axisTitleXFont = value; }
        /// <summary>
        /// The X title colour is cast to WelrevelColor for editing; see CreateAxisProperty.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR))]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get => _axisTitleXColor; private set => _axisTitleXColor = value; }

        //AxisProperty
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO))]
        public ApplicableProperty<bool> AxisScaleXMinAuto { get => _axisScaleXMinAuto; private set => _axisScaleXMinAuto = value; }

        /// <summary>
        /// Manual X minimum. CreateAxisProperty limits its editor to the range -20000 to 20000.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get => _axisScaleXMinManualValue; private set => _axisScaleXMinManualValue = value; }
        /// <summary>
        /// Auto flag for the X maximum; ValidateAxisProperty reads it together with
        /// AxisScaleXMaxManualValue.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO))]
        public ApplicableProperty<bool> AxisScaleXMaxAuto { get => _axisScaleXMaxAuto; private set => _axisScaleXMaxAuto = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get => _axisScaleXMaxManualValue; private set => _axisScaleXMaxManualValue = value; }
        /// <summary>
        /// Auto flag for the X main scale grid spacing, checked together with
        /// AxisScaleXMainScaleManualValue.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO))]
        public ApplicableProperty<bool> AxisScaleXMainScaleAuto { get => _axisScaleXMainScaleAuto; private set => _axisScaleXMainScaleAuto = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get => _axisScaleXMainScaleManualValue; private set => _axisScaleXMainScaleManualValue = value; }
        /// <summary>
        /// Sub scale visibility for X, bound to SubScaleXVisible on the model.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE))]
        public ApplicableProperty<bool> AxisScaleXSubScaleVisible { get => _axisScaleXSubScaleVisible; private set => _axisScaleXSubScaleVisible = value; }
        /// <summary>
        /// Number of decimals shown on the X axis, limited by its editor to 0 through 2.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get => _axisXDecimalPlace; private set => _axisXDecimalPlace = value; }
        /// <summary>
        /// Number of X axis divisions, limited by its editor to 2 through 10000.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_DATA),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_NUMBER_OF_DIVISIONS))]
        public ApplicableProperty<WelrevelNumericalValue> AxisXNumberOfDivisions { get => _axisXNumberOfDivisions; private set => _axisXNumberOfDivisions = value; }

        //AxisYProperty
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE))]
        public ApplicableProperty<bool> AxisTitleYVisible { get => _axisTitleYVisible; private set => _axisTitleYVisible = value; }
        /// <summary>
        /// The Y axis properties reuse the same label resource names as the X ones and are told
        /// apart only by the AXIS_SERIES category. They bind to AxisTitleY1, AxisY1 and ScaleY1 on
        /// the model.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT))]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleY { get => _axisTitleY; private set => _axisTitleY = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT))]
        public ApplicableProperty<WelrevelFont> AxisTitleYFont { get => _axisTitleYFont; private set => _axisTitleYFont = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LABEL),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR))]
        public ApplicableProperty<WelrevelColor> AxisTitleYColor { get => _axisTitleYColor; private set => _axisTitleYColor = value; }

        //AxisProperty
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO))]
        public ApplicableProperty<bool> AxisScaleYMaxAuto { get => _axisScaleYMaxAuto; private set => _axisScaleYMaxAuto = value; }
        /// <summary>
        /// The Y scale has a max and a main scale spacing but no min property;
        /// ValidateAxisYProperty passes 0 for the min.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMaxManualValue { get => _axisScaleYMaxManualValue; private set => _axisScaleYMaxManualValue = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO))]
        public ApplicableProperty<bool> AxisScaleYMainScaleAuto { get => _axisScaleYMainScaleAuto; private set => _axisScaleYMainScaleAuto = value; }
        /// <summary>
        /// Manual Y main scale spacing, sharing the 1 to 10000 range of the Y maximum.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE))]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleYMainScaleManualValue { get => _axisScaleYMainScaleManualValue; private set => _axisScaleYMainScaleManualValue = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SERIES),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE))]
        public ApplicableProperty<bool> AxisScaleYSubScaleVisible { get => _axisScaleYSubScaleVisible; private set => _axisScaleYSubScaleVisible = value; }


        /// <summary>
        /// Others category: the title, background, pane and grid colour settings, all built in
        /// CreateOtherProperty.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE_VISIBLE))]
        public ApplicableProperty<bool> TitleVisible { get => _titleVisible; private set => _titleVisible = value; }
        /// <summary>
        /// The graph title uses WelrevelEditableText with a length limit, while the axis titles use
        /// WelrevelBindableTextPanel.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE_TEXT))]
        public ApplicableProperty<WelrevelEditableText> Title { get => _title; private set => _title = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE_FONT))]
        public ApplicableProperty<WelrevelFont> TitleFont { get => _titleFont; private set => _titleFont = value; }
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TITLE_COLOR))]
        public ApplicableProperty<WelrevelColor> TitleColor { get => _titleColor; private set => _titleColor = value; }

        /// <summary>
        /// Colour of the graph background, bound to histogram.BackGround, as opposed to the Pane
        /// colours below, which bind to histogram.Pane.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_BACKGROUND),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR))]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get => _backGroundColor; private set => _backGroundColor = value; }

        /// <summary>
        /// Built with the same two-flag WelrevelColor constructor as BackGroundColor.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PANE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PANE_COLOR))]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get => _paneBackGroundColor; private set => _paneBackGroundColor = value; }

        /// <summary>
        /// The pane border colour uses a plain cast rather than the two-flag constructor.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PANE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR))]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get => _paneBorderColor; private set => _paneBorderColor = value; }

        /// <summary>
        /// Listed under the Grid subcategory, but bound to histogram.GridColor rather than to a
        /// Pane member.
        /// </summary>
        [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_OTHERS),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_GRID),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR))]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get => _paneGridColor; private set => _paneGridColor = value; }

        #region "Display Property"
        /// <summary>
        /// Five graph-wide booleans, each starting from the model's current flag and writing back
        /// to that same flag. The legend switch goes through LegendLabel.Label.Visible rather than
        /// through a flag on the model.
        /// </summary>
        private void CreateDisplayProperty(HistogramModel histogram)
        {
            AddProperty(GridVisible = new ApplicableProperty<bool>(histogram.GridVisible,
                (bool b) => { histogram.GridVisible = b; }));
            AddProperty(LegendVisible = new ApplicableProperty<bool>(histogram.LegendLabel.Label.Visible,
                (bool b) => { histogram.LegendLabel.Label.Visible = b; }));
            
            // Target and tolerance visibility apply to the whole graph; per-group colours and line
            // styles live in the nested series classes.
            AddProperty(TargetVisible = new ApplicableProperty<bool>(histogram.TargetVisible,
                (bool b) => { histogram.TargetVisible = b; }));
            AddProperty(ToleranceUpperVisible = new ApplicableProperty<bool>(histogram.ToleranceUpperVisible,
                (bool b) => { histogram.ToleranceUpperVisible = b; }));
            AddProperty(ToleranceLowerVisible = new ApplicableProperty<bool>(histogram.ToleranceLowerVisible,
                (bool b) => { histogram.ToleranceLowerVisible = b; }));
        }

        #endregion

        #region "Axis Property"
        /// <summary>
        /// X axis title, scale limits, main scale spacing, sub scale, decimal places and number of
        /// divisions.
        /// </summary>
        private void CreateAxisProperty(HistogramModel histogram)
        {
            // Bounds for the X min and max manual entries. The main scale spacing reuses them: its
            // upper limit is MaxScaleValue - MinScaleValue = 20000 - (-20000) = 40000, so even
            // with min at -20000 and max at 20000 a single step spanning the whole range can be
            // entered.
            const int MinScaleValue = -20000;
            const int MaxScaleValue = 20000;
            // Range for the X division count editor, which requires at least two divisions.
            const int MinNumberOfDivisionValue = 2;
            const int MaxNumberOfDivisionValue = 10000;
            // X title visibility reads and writes AxisTitleX.Label.Visible directly.
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(histogram.AxisTitleX.Label.Visible,
                (bool b) => { histogram.AxisTitleX.Label.Visible = b; }));
            // The label text is wrapped in a new WelrevelBindableTextPanel for editing, and the
            // setter copies its Value back into AxisTitleX.Label.Text.
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelBindableTextPanel>(
                new WelrevelBindableTextPanel(histogram.AxisTitleX.Label.Text),
                (WelrevelBindableTextPanel s) => { histogram.AxisTitleX.Label.Text = s.Value; }));
            // The model colour is cast to WelrevelColor for editing. The setter assigns the edited
            // WelrevelColor straight back to the label.
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)histogram.AxisTitleX.Label.Color,
                (WelrevelColor c) => { histogram.AxisTitleX.Label.Color = c; }));
            // The model stores a font as a family name, an HtFontStyle, an HtFontweight and a size
            // in points, while the editor wants a FontFamily, a single FontStyle and a float size.
            // ConvertHtFontStyleToFontStyle merges style and weight into one FontStyle on the way
            // in, and the setter splits them again with ConvertFontStyleToHtFontStyle. The size is
            // cast to float for the editor.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(histogram.AxisTitleX.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(histogram.AxisTitleX.Label.Font.Style, histogram.AxisTitleX.Label.Font.Weight),
                (float)(histogram.AxisTitleX.Label.Font.SizeInPoints)),
                (WelrevelFont f) =>
                {
                    // Only the family name is stored back, not the FontFamily object.
                    histogram.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle font_style = default(HtFontStyle); HtFontweight font_weight = default(HtFontweight);
                    // Fills both out values, replacing the defaults set on the line above; style
                    // and weight are then written to the label separately.
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out font_style, out font_weight);
                    histogram.AxisTitleX.Label.Font.Style = font_style;
                    histogram.AxisTitleX.Label.Font.Weight = font_weight;
                    // The editor's float size goes back into the label font's points value.
                    histogram.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The auto flag and its manual value are separate properties with separate setters;
            // ValidateAxisProperty is where the two are checked together.
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(histogram.AxisX.Min.Auto,
                (bool b) => { histogram.AxisX.Min.Auto = b; }));
            AddProperty(AxisScaleXMinManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.AxisX.Min.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = MinScaleValue,
                MaxValue = MaxScaleValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsTwoDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue); }));
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(histogram.AxisX.Max.Auto,
                (bool b) => { histogram.AxisX.Max.Auto = b; }));
            // Manual X maximum, with the same range, step, mask and width as the minimum. Editor
            // limits alone do not keep the min below the max; both values reach GraphDataUtil
            // together through ValidateAxisProperty.
            AddProperty(AxisScaleXMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.AxisX.Max.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = MinScaleValue,
                MaxValue = MaxScaleValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsTwoDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue); }));
            // The upper bound for the X main scale spacing is the full span that the X min and max
            // manual entries allow, so it does not depend on the values held when the panel is
            // built. The spacing may go from 0.01 up to that span.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = 0.01m,
                MaxValue = MaxScaleValue - MinScaleValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsTwoDecimalPointMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue); }));
            // In the AddProperty sequence this auto flag follows its manual value, whereas the min
            // and max auto flags come before theirs.
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(histogram.ScaleX.MainScale.GridSpacing.Auto,
                (bool b) => { histogram.ScaleX.MainScale.GridSpacing.Auto = b; }));
            // X sub scale visibility is a flag on the model itself, not a member of ScaleX.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(histogram.SubScaleXVisible,
                (bool b) => { histogram.SubScaleXVisible = b; }));

            // Decimal places for the X axis: 0 to 2, using the decimal-place increment and mask.
            // The setter stores the value with Convert.ToInt32.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = 0,
                MaxValue = 2,
                Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.AxisX.DecimalPlace = Convert.ToInt32(d.EditValue); }));
            // Division count of 2 to 10000, reusing the decimal-place increment with a five-digit
            // mask; stored as an int in AxisXNumberOfDivisions.
            AddProperty(AxisXNumberOfDivisions = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.AxisXNumberOfDivisions, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = MinNumberOfDivisionValue,
                MaxValue = MaxNumberOfDivisionValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.AxisXNumberOfDivisions = Convert.ToInt32(d.EditValue); }));
        }
        #endregion

        #region "AxisY Property"
        /// <summary>
        /// Builds the Y side from AxisTitleY1, AxisY1 and ScaleY1. Y has no min auto flag and no
        /// min value, only a max and a main scale spacing, which is why ValidateAxisYProperty uses
        /// the min-fixed check.
        /// </summary>
        private void CreateAxisYProperty(HistogramModel histogram)
        {
            // Shared range for the Y maximum and the Y main scale spacing, 1 to 10000. Both use
            // the five-digit mask and the decimal-place increment instead of the two-decimal mask
            // and increment used by the X scale entries.
            const int MinScaleValue = 1;
            const int MaxScaleValue = 10000;
            // The Y title settings mirror the X ones and are bound to AxisTitleY1.Label.
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(histogram.AxisTitleY1.Label.Visible,
                (bool b) => { histogram.AxisTitleY1.Label.Visible = b; }));
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelBindableTextPanel>(
                new WelrevelBindableTextPanel(histogram.AxisTitleY1.Label.Text),
                (WelrevelBindableTextPanel s) => { histogram.AxisTitleY1.Label.Text = s.Value; }));
            // Cast to WelrevelColor for editing and assigned straight back, as for the X title
            // colour.
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)histogram.AxisTitleY1.Label.Color,
                (WelrevelColor c) => { histogram.AxisTitleY1.Label.Color = c; }));
            // Same font round trip as the X title: style and weight are merged on the way in and
            // split again by ConvertFontStyleToHtFontStyle in the setter.
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(histogram.AxisTitleY1.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(histogram.AxisTitleY1.Label.Font.Style, histogram.AxisTitleY1.Label.Font.Weight),
                (float)(histogram.AxisTitleY1.Label.Font.SizeInPoints)),
                (WelrevelFont f) =>
                {
                    histogram.AxisTitleY1.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle font_style = default(HtFontStyle); HtFontweight font_weight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out font_style, out font_weight);
                    histogram.AxisTitleY1.Label.Font.Style = font_style;
                    histogram.AxisTitleY1.Label.Font.Weight = font_weight;
                    histogram.AxisTitleY1.Label.Font.SizeInPoints = f.FontSize;
                }));
            // Auto flag for the Y maximum, read by ValidateAxisYProperty with the manual value
            // below.
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(histogram.AxisY1.Max.Auto,
                (bool b) => { histogram.AxisY1.Max.Auto = b; }));
            AddProperty(AxisScaleYMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.AxisY1.Max.ManualValue, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = MinScaleValue,
                MaxValue = MaxScaleValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.AxisY1.Max.ManualValue = Convert.ToDouble(d.EditValue); }));
            // The upper bound for the Y main scale spacing is the largest Y max the entry allows,
            // so, like the X bound, it does not depend on the values held when the panel is built.
            AddProperty(AxisScaleYMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(histogram.ScaleY1.MainScale.GridSpacing.ManualValue, GraphDataUtil.DecimalPlaceSpinEditIncrement, WelrevelNumericalInvalidBehavior.WaitForValidValue)
            {
                MinValue = MinScaleValue,
                MaxValue = MaxScaleValue,
                Mask = GraphDataUtil.SpinEditFiveDigitsMask,
                Width = GraphDataUtil.NumericalFiveDigitsTwoDecimalPointWidth
            },
                (WelrevelNumericalValue d) => { histogram.ScaleY1.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue); }));
            // Auto flag for the Y main scale spacing; ValidateAxisYProperty reads it together with
            // the manual spacing.
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(histogram.ScaleY1.MainScale.GridSpacing.Auto,
            (bool b) => { histogram.ScaleY1.MainScale.GridSpacing.Auto = b; }));
            // Y sub scale visibility, a flag on the model beside SubScaleXVisible.
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(histogram.SubScaleYVisible,
                (bool b) => { histogram.SubScaleYVisible = b; }));
        }
        #endregion

        #region "Other Property"
        /// <summary>
        /// Title and colour settings. The title text is limited by GraphDataUtil.TextMaxLength and
        /// shown at GraphDataUtil.TextWidth; each colour is either cast to WelrevelColor or built
        /// with the two-flag constructor.
        /// </summary>
        private void CreateOtherProperty(HistogramModel histogram)
        {
            AddProperty(TitleVisible = new ApplicableProperty<bool>(histogram.Title.Label.Visible,
                (bool b) => { histogram.Title.Label.Visible = b; }));
            // Only the Value of the edited text is written back into Title.Label.Text.
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(new WelrevelEditableText(histogram.Title.Label.Text, GraphDataUtil.TextMaxLength,
                GraphDataUtil.TextWidth, true),
                (WelrevelEditableText s) => { histogram.Title.Label.Text = s.Value; }));
            // Same font conversion as the axis titles.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                new WelrevelFont(new FontFamily(histogram.Title.Label.Font.Font),
                HtFont.ConvertHtFontStyleToFontStyle(histogram.Title.Label.Font.Style, histogram.Title.Label.Font.Weight),
                (float)histogram.Title.Label.Font.SizeInPoints),
                (WelrevelFont f) =>
                {
                    histogram.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFontStyle font_style = default(HtFontStyle); HtFontweight font_weight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out font_style, out font_weight);
                    histogram.Title.Label.Font.Style = font_style;
                    histogram.Title.Label.Font.Weight = font_weight;
                    // FontSize is cast to double here, while the axis title setters assign it
                    // without a cast.
                    histogram.Title.Label.Font.SizeInPoints = (double)f.FontSize;
                }));
            // A plain cast, like the axis title colours.
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)histogram.Title.Label.Color,
                (WelrevelColor c) => { histogram.Title.Label.Color = c; }));

                // The background colours are built through the WelrevelColor constructor with two
                // extra flags. Other colours use a plain cast.
                AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>(
                    new WelrevelColor(histogram.BackGround.BackColor, true, true),
                    (WelrevelColor c) => { histogram.BackGround.BackColor = c; }));

                // The pane background uses the same two-flag constructor as the graph background.
                AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>(
                    new WelrevelColor(histogram.Pane.BackColor, true, true),
                    (WelrevelColor c) => { histogram.Pane.BackColor = c; }));
                // The pane border uses the plain cast.
                AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)histogram.Pane.BorderColor,
                    (WelrevelColor c) => { histogram.Pane.BorderColor = c; }));

                // A single model value for the grid colour of the whole graph.
                AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>((WelrevelColor)histogram.GridColor,
                    (WelrevelColor c) => { histogram.GridColor = c; }));
        }
        #endregion

        #region "SeriesProperty"
        #region "Target"

        /// <summary>
        /// Per-group editor for the target line: its colour and its line style. The display name
        /// passed to ChildPropertyBase comes from GroupTraitSettingModel.GetGroupDispString.
        /// </summary>
        public class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// Both readonly fields are set once in the constructor and exposed through getter-only
            /// properties.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _targetLineStyleProperty;

            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                    subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TARGET),
                    resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_COLOR))]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty { get => _targetMarkerColorProperty; }
            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TARGET),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_STYLE))]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> TargetLineStyleProperty { get => _targetLineStyleProperty; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(GroupTrait groupTrait, HistogramModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // The group's entry in TargetMarkerStyleInfo is looked up once. Both setter
                // lambdas close over this info, so edits go to the style object fetched here.
                var info = graph.TargetMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // The combo box offers GraphLineData.LineStyleList and starts at the group's
                // current LineStyle.
                _targetLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Added to Properties colour first, then line style.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetLineStyleProperty);
            }

            /// <summary>
            /// Empty, as in the other series classes.
            /// </summary>
            public override void Suspend()
            {
            }
        }
        #endregion
        #region "Histigram"

        /// <summary>
        /// Per-group colour for the histogram series, read from HistogramMarkerStyleInfo. Unlike
        /// the target, tolerance and warning classes it has no line style.
        /// </summary>
        public class SeriesHistogramProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _histogramColorProperty;

            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_HISTOGRAM),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER_COLOR))]
            public ApplicableProperty<WelrevelColor> HistogramColorProperty { get => _histogramColorProperty; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesHistogramProperty(GroupTrait groupTrait, HistogramModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Uses MarkerSeriesStyleInfo rather than LineSeriesStyleInfo, so only a colour is
                // edited; the setter closes over this info.
                var info = graph.HistogramMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _histogramColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                Properties.Add(_histogramColorProperty);
            }

            public override void Suspend()
            {
            }
        }
        #endregion
        #region "Sample"

        /// <summary>
        /// Per-group colour for the sample series, read from SampleMarkerStyleInfo.
        /// </summary>
        public class SeriesSampleProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;

            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_SAMPLE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_HISTOGRAM_COLOR))]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty { get => _sampleMarkerColorProperty; }
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(GroupTrait groupTrait, HistogramModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // The setter closes over this info, as in the other series classes, so edits reach
                // the style object fetched here.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                Properties.Add(_sampleMarkerColorProperty);
            }

            public override void Suspend()
            {
            }
        }
        #endregion
        #region "Tolerance"
        /// <summary>
        /// Per-group colour and line style for the tolerance lines, read from
        /// ToleranceMarkerStyleInfo. Each group has one colour and one line style here, while upper
        /// and lower visibility are separate graph-wide switches.
        /// </summary>
        public class SeriesToleranceProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;

            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                    subCategoryResourceName:nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TOLERANCE),
                    resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_COLOR))]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty { get => _toleranceMarkerColorProperty; }
            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_TOLERANCE),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_STYLE))]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty { get => _toleranceLineStyleProperty; }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesToleranceProperty(GroupTrait groupTrait, HistogramModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looked up once per group; both setters below write into this info.
                var info = graph.ToleranceMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Offers the same GraphLineData.LineStyleList as the target and warning line
                // styles.
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceLineStyleProperty);
            }

            public override void Suspend()
            {
            }
        }
        #endregion
        #region "Warning"

        /// <summary>
        /// Per-group colour and line style for the warning lines, read from WarningMarkerStyleInfo.
        /// It has the same layout as the target and tolerance classes, and the display properties
        /// have no graph-wide warning switch.
        /// </summary>
        public class SeriesWarningProperty : ChildPropertyBase
        {
            private readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;

            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                    subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_WARNING),
                    resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_COLOR))]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty { get => _warningMarkerColorProperty; }
            [WelrevelCategory(categoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_MARKER),
                subCategoryResourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_WARNING),
                resourceName: nameof(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LINE_STYLE))]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty { get => _warningLineStyleProperty; }
            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesWarningProperty(GroupTrait groupTrait, HistogramModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looked up once per group; both setters below write into this info.
                var info = graph.WarningMarkerStyleInfo[groupTrait].LineSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningLineStyleProperty);
            }

            /// <summary>
            /// Empty, as in the other series classes.
            /// </summary>
            public override void Suspend()
            {
            }
        }
        #endregion
        #endregion
    }
}
