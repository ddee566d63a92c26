/*
 * Binds a SpectralGraphModel to a set of editor properties for a settings panel: display switches,
 * three axes (Y1, Y2 and X), title, colours, and the marker and line style of each series kind for
 * every group. Each editor starts from the model's current value and carries a setter lambda that
 * writes an edited value back into the model. The constructor builds the per-group child editors
 * first, then the top-level editors in category order, then registers one validator per axis.
 * Change handlers on the plot-item and Y1-title combo boxes keep the Y1 and Y2 title text in step
 * through two lookup tables. Resume pushes the stored data tree and session info into the model
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public partial class SpectralGraphProperty : ApplicableBase
    {
        /// <summary>
        /// The model every editor reads its starting value from and writes back into. The change
        /// handlers read it again later to compare its stored plot item with the one being edited.
        /// </summary>
        private SpectralGraphModel _spectralGraphModel;
        /// <summary>
        /// Kept only so that Resume can hand it to the model again; nothing else here reads it.
        /// </summary>
        private DataTree _dataTree;
        /// <summary>
        /// Kept with the data tree for the same Resume call.
        /// </summary>
        private SessionInfo _sessionInfo;

        #region reflection binding stuff

        /// <summary>
        /// Overrides the base hook with no action of its own.
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// Runs on every resume, not only the first one, so the model is refreshed each time from
        /// the data tree and session info stored by the constructor.
        /// </summary>
        public override void Resume()
        {
            // Both arguments are the constructor's arguments, unchanged since then.
            _spectralGraphModel.UpdateData(_dataTree, _sessionInfo);
        }

        /// <summary>
        /// Order matters here. The display and Y1 steps attach change handlers that read
        /// AxisTitleY1, AxisTitleY2 and AxisTitleY1ComboBox. AxisTitleY2 exists only after the Y2
        /// step has run, so these handlers depend on no change firing until the constructor has
        /// finished.
        /// </summary>
        public SpectralGraphProperty(SpectralGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            _spectralGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Adds six children per group, one for each series kind. Three groups give 18
            // children, grouped by group in this fixed kind order. An empty GroupList adds none,
            // and the panel then shows only the top-level editors.
            foreach (GroupTrait groupTrait in graph.GroupList)
            {
                // Each child's constructor looks up the matching style entry for this group in the
                // model. So the model needs an entry for every group in every one of the six style
                // collections.
                Children.Add(new SeriesTargetProperty(groupTrait, graph));
                Children.Add(new SeriesSampleProperty(groupTrait, graph));
                Children.Add(new SeriesUnselectedSampleProperty(groupTrait, graph));
                Children.Add(new SeriesDiffProperty(groupTrait, graph));
                Children.Add(new SeriesToleranceProperty(groupTrait, graph));
                Children.Add(new SeriesWarningProperty(groupTrait, graph));
            }

            // Each Create step assigns the public editor properties and registers them through
            // AddProperty, so registration order follows this call order: display, Y1, Y2, X,
            // others.
            CreateDisplayProperty(_spectralGraphModel);
            CreateAxisY1Property(_spectralGraphModel);
            CreateAxisY2Property(_spectralGraphModel);
            CreateAxisXProperty(_spectralGraphModel);
            CreateOthersProperty(_spectralGraphModel);

            // Called once, after the loop, so the base receives the finished list with every
            // group's children in it.
            AddChildrenProperty(Children);

            // Each validator is paired with the resource text of its axis tab. The same
            // out-parameter shape is used for all three, and each delegate reads only its own
            // axis's six editors.
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.LIBS_NX_GRAPH_TAB_AXIS_Y1_2, ValidateAxisY1Property));
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.LIBS_NX_GRAPH_TAB_AXIS_Y2_2, ValidateAxisY2Property));
            ValidationInfoList.Add(new GraphDataUtil.ValidationInfo(Nx.Properties.Resources.LIBS_NX_GRAPH_TAB_AXIS_X_2, ValidateAxisXProperty));
        }
        /// <summary>
        /// Passes the three Auto flags and the three manual edit values of the Y1 scale to the
        /// shared checker, in the order min, max, main scale. It reads them from the editor
        /// properties, not from the model, so it sees what is in the panel at call time. The obj
        /// argument is not used, and errmsg is whatever the checker sets.
        /// </summary>
        public void ValidateAxisY1Property(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(
                AxisScaleY1MinAuto.Value,
                AxisScaleY1MaxAuto.Value,
                AxisScaleY1MainScaleAuto.Value,
                AxisScaleY1MinManualValue.Value.EditValue,
                AxisScaleY1MaxManualValue.Value.EditValue,
                AxisScaleY1MainScaleManualValue.Value.EditValue,
                out errmsg);
        }

        /// <summary>
        /// Same as the Y1 check, but with the six Y2 scale editors in the same min, max, main-scale
        /// order.
        /// </summary>
        public void ValidateAxisY2Property(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(
                AxisScaleY2MinAuto.Value,
                AxisScaleY2MaxAuto.Value,
                AxisScaleY2MainScaleAuto.Value,
                AxisScaleY2MinManualValue.Value.EditValue,
                AxisScaleY2MaxManualValue.Value.EditValue,
                AxisScaleY2MainScaleManualValue.Value.EditValue,
                out errmsg);
        }
        /// <summary>
        /// Same as the Y1 check, but with the six X-axis scale editors. The X manual values are
        /// limited to 300..800 at entry, while Y1 allows -20..300 and Y2 allows -300..300.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {
            GraphDataUtil.ValidateAxisProperty(
                AxisScaleXMinAuto.Value,
                AxisScaleXMaxAuto.Value,
                AxisScaleXMainScaleAuto.Value,
                AxisScaleXMinManualValue.Value.EditValue,
                AxisScaleXMaxManualValue.Value.EditValue,
                AxisScaleXMainScaleManualValue.Value.EditValue,
                out errmsg);
        }
        #endregion


        #region Properties
        /// <summary>
        /// The plot-item selector. Its items come from PlotItemList, and a change runs
        /// PlotItemTypeProperty_PropertyChanged, which rewrites both Y axis title editors.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DATA_TYPE", "IDS_LIBS_NX_GRAPH_DATA_TYPE"
        )]
        public ApplicableWelrevelComboBoxProperty<SpectralListItem.Type_t> PlotItemTypeProperty { get; private set; }

        /// <summary>
        /// Bound to graph.SampleVisible. This is a plain boolean round trip with no side effects
        /// here.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_SAMPLE"
        )]
        public ApplicableProperty<Boolean> SampleVisible { get; private set; }

        /// <summary>
        /// Bound to graph.TargetVisible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TARGET"
        )]
        public ApplicableProperty<Boolean> TargetVisible { get; private set; }

        /// <summary>
        /// Bound to graph.DifferenceVisible, although CreateDisplayProperty registers it after
        /// GridVisible rather than in declaration order.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_DIFF"
        )]
        public ApplicableProperty<Boolean> DifferenceVisible { get; private set; }

        /// <summary>
        /// Bound to graph.ToleranceVisible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_DATA", "IDS_LIBS_NX_GRAPH_DISPLAY_TOLERANCE"
        )]
        public ApplicableProperty<Boolean> ToleranceVisible { get; private set; }

        /// <summary>
        /// The property name differs from the model member: it reads and writes
        /// graph.AllSampleVisible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_ALL_SAMPLE"
        )]
        public ApplicableProperty<Boolean> DisplayAllSample { get; private set; }

        /// <summary>
        /// Bound to graph.GridVisible. The grid's colour is set separately through PaneGridColor.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_GRID"
        )]
        public ApplicableProperty<Boolean> GridVisible { get; private set; }

        /// <summary>
        /// Writes through two levels, to graph.LegendLabel.Label.Visible, rather than to a flag on
        /// the graph itself.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND"
        )]
        public ApplicableProperty<Boolean> LegendVisible { get; private set; }

        /// <summary>
        /// Bound to graph.ColorBarVisible, even though its label key names a wavelength pseudo
        /// colour.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_DISPLAY", "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION", "IDS_LIBS_NX_GRAPH_DISPLAY_WAVELENGTH_PSEUDO_COLOR"
        )]
        public ApplicableProperty<Boolean> ColorBarVisible { get; private set; }


        /// <summary>
        /// Shows or hides the Y1 title label. The title text itself comes from the combo box and
        /// text panel below.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisTitleY1Visible { get; private set; }

        /// <summary>
        /// Holds the Y1 title text. Besides direct editing, PlotItemTypeProperty_PropertyChanged
        /// overwrites it from the combo box or from AxisTitleY1List.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT"
        )]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleY1 { get; private set; }

        /// <summary>
        /// Carries exactly the same three category keys as AxisTitleY1, so both editors fall under
        /// the same label item.
        /// </summary>
        [WelrevelCategoryAttribute(
           "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT"
           )]
        public ApplicableWelrevelComboBoxProperty<string> AxisTitleY1ComboBox { get; private set; }

        /// <summary>
        /// Built and written back in CreateAxisY1Property through the HtFont style and weight
        /// conversion.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT"
        )]
        public ApplicableProperty<WelrevelFont> AxisTitleY1Font { get; private set; }

        /// <summary>
        /// Bound with the WelrevelColor and Color casts in both directions.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> AxisTitleY1Color { get; private set; }

        /// <summary>
        /// One of the three Auto flags handed to ValidateAxisY1Property, here for the minimum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY1MinAuto { get; private set; }

        /// <summary>
        /// Limited to -20..300 at entry. The maximum shares the same range, so the entry limits
        /// alone do not keep the minimum below the maximum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY1MinManualValue { get; private set; }

        /// <summary>
        /// The Auto flag for the Y1 maximum, also passed to the Y1 validator.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY1MaxAuto { get; private set; }

        /// <summary>
        /// Same -20..300 entry range as the Y1 minimum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY1MaxManualValue { get; private set; }

        /// <summary>
        /// Auto flag for the Y1 main-scale grid spacing, bound to
        /// graph.ScaleY1.MainScale.GridSpacing.Auto.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY1MainScaleAuto { get; private set; }

        /// <summary>
        /// Manual grid spacing for Y1, limited to 0.01..320.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY1MainScaleManualValue { get; private set; }

        /// <summary>
        /// Bound to graph.SubScaleY1Visible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisScaleY1SubScaleVisible { get; private set; }

        /// <summary>
        /// Limited to 0..2 and written back as an int through Convert.ToInt32.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y1", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisY1DecimalPlace { get; private set; }

        /// <summary>
        /// The three choices of the plot-item selector, each pairing an enum value with a display
        /// string. The handler uses that display string, not the enum, as the key into
        /// AxisTitleY1List and AxisTitleY2List for every non-spectral choice. A display string used
        /// that way has to be a key in both dictionaries.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<SpectralListItem.Type_t>> PlotItemList =
            new ObservableCollection<WelrevelComboBoxItem<SpectralListItem.Type_t>>
            {
                new WelrevelComboBoxItem<SpectralListItem.Type_t>(SpectralListItem.Type_t.Spectral,
                    Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST),
                new WelrevelComboBoxItem<SpectralListItem.Type_t>(SpectralListItem.Type_t.Colorimetric,
                    Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_COLORIMETRIC_LIST),
                new WelrevelComboBoxItem<SpectralListItem.Type_t>(
                    SpectralListItem.Type_t.CieLabDE2000,
                    Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000)
            };

        /// <summary>
        /// Shows or hides the Y2 title label.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisTitleY2Visible { get; private set; }

        /// <summary>
        /// Y2 title text. Both change handlers overwrite it with the value that AxisTitleY2List
        /// maps from the current Y1 title.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT"
        )]
        public ApplicableProperty<WelrevelBindableTextPanel> AxisTitleY2 { get; private set; }

        /// <summary>
        /// Same font round trip as the other titles, against graph.AxisTitleY2.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT"
        )]
        public ApplicableProperty<WelrevelFont> AxisTitleY2Font { get; private set; }

        /// <summary>
        /// Same colour casts as the Y1 title colour.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> AxisTitleY2Color { get; private set; }

        /// <summary>
        /// The Auto flag for the Y2 minimum, passed to ValidateAxisY2Property.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY2MinAuto { get; private set; }

        /// <summary>
        /// Limited to -300..300, the widest of the three axes.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY2MinManualValue { get; private set; }

        /// <summary>
        /// The Auto flag for the Y2 maximum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY2MaxAuto { get; private set; }

        /// <summary>
        /// Same -300..300 range as the Y2 minimum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY2MaxManualValue { get; private set; }

        /// <summary>
        /// Auto flag for the Y2 main-scale grid spacing.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleY2MainScaleAuto { get; private set; }

        /// <summary>
        /// Manual Y2 grid spacing, limited to 0.01..600.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleY2MainScaleManualValue { get; private set; }

        /// <summary>
        /// Bound to graph.SubScaleY2Visible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisScaleY2SubScaleVisible { get; private set; }

        /// <summary>
        /// Limited to 0..2 decimal places, like the other two axes.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_AXIS_Y2", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisY2DecimalPlace { get; private set; }

        /// <summary>
        /// Maps each key to itself, so a lookup returns the same text as the Y1 title. For a
        /// non-spectral plot item the handler uses it as the Y1 title. The keys are resource
        /// strings read at type initialization, so if two of them had the same text, the
        /// initializer's Add would throw on the duplicate key when the class is first used.
        /// </summary>
        public static readonly Dictionary<string, string> AxisTitleY1List =
            new Dictionary<string, string>
            {
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_L, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_L},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_C, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_C},
            };

        /// <summary>
        /// Gives the Y2 title that goes with each Y1 title. The spectral list maps to reflectance,
        /// ΔE 2000 and L both map to the same Y2 text, and C maps to a second one. The combo setter
        /// and both change handlers index it with the current Y1 text. That text has to be one of
        /// these four keys.
        /// </summary>
        public static readonly Dictionary<string, string> AxisTitleY2List =
            new Dictionary<string, string>
            {
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_REFLECTANCE},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_L, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE},
                {Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_C, Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_TWO},
            };

        /// <summary>
        /// Shows or hides the X axis title. The X title is not tied to the plot item the way the Y
        /// titles are.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisTitleXVisible { get; private set; }

        /// <summary>
        /// Unlike the Y titles, this is an editable text with a maximum length and width from
        /// GraphDataUtil. No handler here changes it.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT"
        )]
        public ApplicableProperty<WelrevelEditableText> AxisTitleX { get; private set; }

        /// <summary>
        /// Font round trip against graph.AxisTitleX.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT"
        )]
        public ApplicableProperty<WelrevelFont> AxisTitleXFont { get; private set; }

        /// <summary>
        /// Colour round trip against graph.AxisTitleX.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_LABEL", "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> AxisTitleXColor { get; private set; }

        /// <summary>
        /// Auto flag for the X minimum, passed to ValidateAxisXProperty.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleXMinAuto { get; private set; }

        /// <summary>
        /// Manual X minimum, limited to 300..800.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMinManualValue { get; private set; }

        /// <summary>
        /// Auto flag for the X maximum.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleXMaxAuto { get; private set; }

        /// <summary>
        /// Manual X maximum, with the same 300..800 range.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMaxManualValue { get; private set; }

        /// <summary>
        /// Auto flag for the X main-scale grid spacing.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO"
        )]
        public ApplicableProperty<Boolean> AxisScaleXMainScaleAuto { get; private set; }

        /// <summary>
        /// Manual X grid spacing, limited to 0.01..500.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisScaleXMainScaleManualValue { get; private set; }

        /// <summary>
        /// Bound to graph.SubScaleXVisible.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> AxisScaleXSubScaleVisible { get; private set; }

        /// <summary>
        /// Limited to 0..2 decimal places.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_TAB_AXIS_WAVELENGTH", "IDS_LIBS_NX_GRAPH_AXIS", "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE"
        )]
        public ApplicableProperty<WelrevelNumericalValue> AxisXDecimalPlace { get; private set; }

        /// <summary>
        /// Shows or hides the graph title label.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE"
        )]
        public ApplicableProperty<Boolean> TitleVisible { get; private set; }

        /// <summary>
        /// Built the same way as the X axis title: an editable text with GraphDataUtil's length and
        /// width.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_TEXT"
        )]
        public ApplicableProperty<WelrevelEditableText> Title { get; private set; }

        /// <summary>
        /// Font round trip against graph.Title.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_FONT"
        )]
        public ApplicableProperty<WelrevelFont> TitleFont { get; private set; }

        /// <summary>
        /// Colour round trip against graph.Title, using the cast.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_TITLE", "IDS_LIBS_NX_GRAPH_TITLE_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> TitleColor { get; private set; }

        /// <summary>
        /// Built with the three-argument WelrevelColor constructor, unlike the title colours.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_BACKGROUND", "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        /// <summary>
        /// Built the same way as the background colour, against graph.Pane.BackColor.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> PaneBackGroundColor { get; private set; }

        /// <summary>
        /// Uses the plain cast, like the title colours.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_PANE", "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> PaneBorderColor { get; private set; }

        /// <summary>
        /// Reads and writes graph.GridColor, the colour for the grid that GridVisible turns on and
        /// off.
        /// </summary>
        [WelrevelCategoryAttribute(
            "IDS_LIBS_NX_GRAPH_OTHERS", "IDS_LIBS_NX_GRAPH_GRID", "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR"
        )]
        public ApplicableProperty<WelrevelColor> PaneGridColor { get; private set; }
        #endregion

        #region "VM -> V"
        /// <summary>
        /// Each AddProperty call both stores the new editor in its public property and registers
        /// it, because the assignment expression yields the new object. Every editor holds the
        /// model's value at construction time, so later model changes are not reflected here.
        /// </summary>
        private void CreateDisplayProperty(SpectralGraphModel graph)
        {
            // The setter lambda writes graph.PlotItem. The combo setter in CreateAxisTitleY reads
            // graph.PlotItem when it runs, so its result depends on whether this setter has
            // already written the new plot item.
            AddProperty(PlotItemTypeProperty = new ApplicableWelrevelComboBoxProperty<SpectralListItem.Type_t>
                (graph.PlotItem, PlotItemList, m => graph.PlotItem = m, 120));
            AddProperty(SampleVisible = new ApplicableProperty<Boolean>
                (graph.SampleVisible, b => graph.SampleVisible = b));
            AddProperty(TargetVisible = new ApplicableProperty<Boolean>
                (graph.TargetVisible, b => graph.TargetVisible = b));
            AddProperty(ToleranceVisible = new ApplicableProperty<Boolean>
                (graph.ToleranceVisible, b => graph.ToleranceVisible = b));
            AddProperty(DisplayAllSample = new ApplicableProperty<Boolean>
                (graph.AllSampleVisible, b => graph.AllSampleVisible = b));
            AddProperty(GridVisible = new ApplicableProperty<Boolean>
                (graph.GridVisible, b => graph.GridVisible = b));
            AddProperty(DifferenceVisible = new ApplicableProperty<Boolean>
                (graph.DifferenceVisible, b => graph.DifferenceVisible = b));
            // Starts from and writes to the legend label's Visible flag, not a flag on the graph.
            AddProperty(LegendVisible = new ApplicableProperty<Boolean>
                (graph.LegendLabel.Label.Visible, b => graph.LegendLabel.Label.Visible = b));
            AddProperty(ColorBarVisible = new ApplicableProperty<Boolean>
                (graph.ColorBarVisible, b => graph.ColorBarVisible = b));

            // Subscribed after the editor exists. The handler does not check e.PropertyName, so
            // any change notification from this editor rewrites the Y title editors.
            PlotItemTypeProperty.PropertyChanged += PlotItemTypeProperty_PropertyChanged;
        }

        /// <summary>
        /// Builds the X axis editors. The constants named YAxisMin and YAxisMax bound the X manual
        /// minimum and maximum to 300..800.
        /// </summary>
        private void CreateAxisXProperty(SpectralGraphModel graph)
        {
            const int YAxisMin = 300;
            const int YAxisMax = 800;
            const int DecimalPlaceMax = 2;

            AddProperty(AxisTitleXVisible = new ApplicableProperty<Boolean>
               (graph.AxisTitleX.Label.Visible, b => graph.AxisTitleX.Label.Visible = b));
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelEditableText>
                (new WelrevelEditableText(graph.AxisTitleX.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.AxisTitleX.Label.Text = s.Value));
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.AxisTitleX.Label.Color, c => graph.AxisTitleX.Label.Color = (Color)c));
            // Builds the editor font from the model's family name, its Style and Weight merged
            // into one FontStyle by HtFont, and its point size cast to float. The setter reverses
            // this, splitting FontStyle back into style and weight.
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>
                (new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style, graph.AxisTitleX.Label.Font.Weight), (float)graph.AxisTitleX.Label.Font.SizeInPoints), f =>
                {
                    graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                    // ConvertFontStyleToHtFontStyle returns two values, and both must be written
                    // back, or the model would keep a stale weight or style.
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var style, out var weight);
                    graph.AxisTitleX.Label.Font.Style = style;
                    graph.AxisTitleX.Label.Font.Weight = weight;
                    graph.AxisTitleX.Label.Font.SizeInPoints = f.FontSize;
                }));
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<Boolean>
               (graph.AxisX.Min.Auto, b => graph.AxisX.Min.Auto = b));
            AddProperty(AxisScaleXMinManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisX.Min.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisX.Min.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<Boolean>
               (graph.AxisX.Max.Auto, b => graph.AxisX.Max.Auto = b));
            // Same range and conversion as the minimum, but writes AxisX.Max.
            AddProperty(AxisScaleXMaxManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisX.Max.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisX.Max.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<Boolean>
               (graph.ScaleX.MainScale.GridSpacing.Auto, b => graph.ScaleX.MainScale.GridSpacing.Auto = b));
            // The upper limit of the main-scale spacing is the widest span the manual min and max
            // allow, so it stays right when they are edited later. For example, with the 300..800
            // entry range the spacing may be 0.01..500.
            AddProperty(AxisScaleXMainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = 0.01m,
                    MaxValue = YAxisMax - YAxisMin,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.ScaleX.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue)));
            // A plain boolean on the graph, not a member of ScaleX.
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<Boolean>
               (graph.SubScaleXVisible, b => graph.SubScaleXVisible = b));
            // The increment and mask come from the decimal-place set in GraphDataUtil, not the
            // two-decimal set used for the scale values. The write converts EditValue with
            // Convert.ToInt32.
            AddProperty(AxisXDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisX.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                {
                    MinValue = 0,
                    MaxValue = DecimalPlaceMax,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisX.DecimalPlace = System.Convert.ToInt32(d.EditValue)));
        }

        /// <summary>
        /// Builds the Y1 axis editors, with manual min and max limited to -20..300 and decimal
        /// places to 0..2.
        /// </summary>
        private void CreateAxisY1Property(SpectralGraphModel graph)
        {
            const int YAxisMin = -20;
            const int YAxisMax = 300;
            const int DecimalPlaceMax = 2;

            AddProperty(AxisTitleY1Visible = new ApplicableProperty<Boolean>
                (graph.AxisTitleY1.Label.Visible, b => graph.AxisTitleY1.Label.Visible = b));
            // Runs between the visibility and colour editors, so the Y1 title combo box and text
            // panel are registered in that position. It also attaches the combo change handler
            // that later writes AxisTitleY2.
            CreateAxisTitleY(graph);
            AddProperty(AxisTitleY1Color = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.AxisTitleY1.Label.Color, c => graph.AxisTitleY1.Label.Color = (Color)c));
            // Font round trip against graph.AxisTitleY1, matching the X axis code.
            AddProperty(AxisTitleY1Font = new ApplicableProperty<WelrevelFont>
                (new WelrevelFont(new FontFamily(graph.AxisTitleY1.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY1.Label.Font.Style, graph.AxisTitleY1.Label.Font.Weight), (float)graph.AxisTitleY1.Label.Font.SizeInPoints), f =>
                 {
                     graph.AxisTitleY1.Label.Font.Font = f.FontFamily.Name;
                     HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var style, out var weight);
                     graph.AxisTitleY1.Label.Font.Style = style;
                     graph.AxisTitleY1.Label.Font.Weight = weight;
                     graph.AxisTitleY1.Label.Font.SizeInPoints = f.FontSize;
                 }));
            AddProperty(AxisScaleY1MinAuto = new ApplicableProperty<Boolean>
               (graph.AxisY1.Min.Auto, b => graph.AxisY1.Min.Auto = b));
            AddProperty(AxisScaleY1MinManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY1.Min.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY1.Min.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleY1MaxAuto = new ApplicableProperty<Boolean>
               (graph.AxisY1.Max.Auto, b => graph.AxisY1.Max.Auto = b));
            // Same -20..300 range, written to AxisY1.Max.
            AddProperty(AxisScaleY1MaxManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY1.Max.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY1.Max.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleY1MainScaleAuto = new ApplicableProperty<Boolean>
               (graph.ScaleY1.MainScale.GridSpacing.Auto, b => graph.ScaleY1.MainScale.GridSpacing.Auto = b));
            // The spacing limit is the widest span the manual min and max allow. For example,
            // with -20 and 300 it is 320.
            AddProperty(AxisScaleY1MainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.ScaleY1.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = 0.01m,
                    MaxValue = YAxisMax - YAxisMin,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.ScaleY1.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue)));
            // Bound to graph.SubScaleY1Visible.
            AddProperty(AxisScaleY1SubScaleVisible = new ApplicableProperty<Boolean>
               (graph.SubScaleY1Visible, b => graph.SubScaleY1Visible = b));
            // 0..2 decimal places, stored as an int in AxisY1.DecimalPlace.
            AddProperty(AxisY1DecimalPlace = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY1.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                {
                    MinValue = 0,
                    MaxValue = DecimalPlaceMax,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY1.DecimalPlace = System.Convert.ToInt32(d.EditValue)));
        }

        /// <summary>
        /// Builds the Y2 axis editors, with manual min and max limited to -300..300. There is no
        /// combo box here; the Y2 title is a text panel that the Y1 handlers fill.
        /// </summary>
        private void CreateAxisY2Property(SpectralGraphModel graph)
        {
            const int YAxisMin = -300;
            const int YAxisMax = 300;
            const int DecimalPlaceMax = 2;

            AddProperty(AxisTitleY2Visible = new ApplicableProperty<Boolean>
               (graph.AxisTitleY2.Label.Visible, b => graph.AxisTitleY2.Label.Visible = b));
            // Starts from the model's Y2 title text. The handlers replace its value whenever the
            // Y1 title choice or the plot item changes.
            AddProperty(AxisTitleY2 = new ApplicableProperty<WelrevelBindableTextPanel>
                (new WelrevelBindableTextPanel(graph.AxisTitleY2.Label.Text), s => graph.AxisTitleY2.Label.Text = s.Value));
            AddProperty(AxisTitleY2Color = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.AxisTitleY2.Label.Color, c => graph.AxisTitleY2.Label.Color = (Color)c));
            // Font round trip against graph.AxisTitleY2.
            AddProperty(AxisTitleY2Font = new ApplicableProperty<WelrevelFont>
                (new WelrevelFont(new FontFamily(graph.AxisTitleY2.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY2.Label.Font.Style, graph.AxisTitleY2.Label.Font.Weight), (float)graph.AxisTitleY2.Label.Font.SizeInPoints), f =>
                {
                    graph.AxisTitleY2.Label.Font.Font = f.FontFamily.Name;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var style, out var weight);
                    graph.AxisTitleY2.Label.Font.Style = style;
                    graph.AxisTitleY2.Label.Font.Weight = weight;
                    graph.AxisTitleY2.Label.Font.SizeInPoints = f.FontSize;
                }));
            AddProperty(AxisScaleY2MinAuto = new ApplicableProperty<Boolean>
               (graph.AxisY2.Min.Auto, b => graph.AxisY2.Min.Auto = b));
            AddProperty(AxisScaleY2MinManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY2.Min.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY2.Min.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleY2MaxAuto = new ApplicableProperty<Boolean>
               (graph.AxisY2.Max.Auto, b => graph.AxisY2.Max.Auto = b));
            // Same range, written to AxisY2.Max.
            AddProperty(AxisScaleY2MaxManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY2.Max.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = YAxisMin,
                    MaxValue = YAxisMax,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY2.Max.ManualValue = System.Convert.ToDouble(d.EditValue)));
            AddProperty(AxisScaleY2MainScaleAuto = new ApplicableProperty<Boolean>
               (graph.ScaleY2.MainScale.GridSpacing.Auto, b => graph.ScaleY2.MainScale.GridSpacing.Auto = b));
            // The spacing limit is the widest span the manual min and max allow. For example,
            // with -300 and 300 it is 600.
            AddProperty(AxisScaleY2MainScaleManualValue = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.ScaleY2.MainScale.GridSpacing.ManualValue, GraphDataUtil.SpinEditTwoDecimalPointIncrement)
                {
                    MinValue = 0.01m,
                    MaxValue = YAxisMax - YAxisMin,
                    Mask = GraphDataUtil.SpinEditTwoDecimalPointMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.ScaleY2.MainScale.GridSpacing.ManualValue = System.Convert.ToDouble(d.EditValue)));
            // Bound to graph.SubScaleY2Visible.
            AddProperty(AxisScaleY2SubScaleVisible = new ApplicableProperty<Boolean>
               (graph.SubScaleY2Visible, b => graph.SubScaleY2Visible = b));
            // 0..2 decimal places, stored as an int in AxisY2.DecimalPlace.
            AddProperty(AxisY2DecimalPlace = new ApplicableProperty<WelrevelNumericalValue>
                (new WelrevelNumericalValue(graph.AxisY2.DecimalPlace, GraphDataUtil.DecimalPlaceSpinEditIncrement)
                {
                    MinValue = 0,
                    MaxValue = DecimalPlaceMax,
                    Mask = GraphDataUtil.DecimalPlaceSpinEditMask,
                    Width = GraphDataUtil.NumericalTwoDecimalPointWidth,
                }, d => graph.AxisY2.DecimalPlace = System.Convert.ToInt32(d.EditValue)));
        }
        /// <summary>
        /// Builds the title, background, pane and grid colour editors of the last category.
        /// </summary>
        private void CreateOthersProperty(SpectralGraphModel graph)
        {

            AddProperty(TitleVisible = new ApplicableProperty<Boolean>
               (graph.Title.Label.Visible, b => graph.Title.Label.Visible = b));
            // Same construction as the X axis title, bound to graph.Title.Label.Text.
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>
                (new WelrevelEditableText(graph.Title.Label.Text, GraphDataUtil.TextMaxLength, GraphDataUtil.TextWidth, true), s => graph.Title.Label.Text = s.Value));
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.Title.Label.Color, c => graph.Title.Label.Color = (Color)c));
            // Font round trip against graph.Title.
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>
                (new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style, graph.Title.Label.Font.Weight), (float)graph.Title.Label.Font.SizeInPoints), f =>
                {
                    graph.Title.Label.Font.Font = f.FontFamily.Name;
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out var style, out var weight);
                    graph.Title.Label.Font.Style = style;
                    graph.Title.Label.Font.Weight = weight;
                    graph.Title.Label.Font.SizeInPoints = f.FontSize;
                }));
            // The background and pane colours are built with the WelrevelColor constructor using two
            // extra flags. The other colours use the cast.
            AddProperty(BackGroundColor = new ApplicableProperty<WelrevelColor>
                (new WelrevelColor(graph.BackGround.BackColor, true, true), c => graph.BackGround.BackColor = (Color)c));
            // Same three-argument construction as the background colour, against
            // graph.Pane.BackColor.
            AddProperty(PaneBackGroundColor = new ApplicableProperty<WelrevelColor>
                (new WelrevelColor(graph.Pane.BackColor, true, true), c => graph.Pane.BackColor = (Color)c));
            // Uses the plain cast in both directions, like the title colours.
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.Pane.BorderColor, c => graph.Pane.BorderColor = (Color)c));
            // Reads and writes graph.GridColor, a colour on the graph itself rather than on the
            // pane.
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>
                ((WelrevelColor)graph.GridColor, c => graph.GridColor = (Color)c));
        }

        /// <summary>
        /// Builds the two Y1 title editors and links them. The combo box offers the spectral-list
        /// and ΔE 2000 titles. The text panel holds the title actually shown. The combo's change
        /// handler keeps the Y2 text panel matched through AxisTitleY2List.
        /// </summary>
        private void CreateAxisTitleY(SpectralGraphModel graph)
        {
            // When the model's plot item is Spectral, the combo starts from the model's current Y1
            // title. Otherwise it starts from the spectral-list text, so returning to Spectral
            // gives a known entry.
            AddProperty(AxisTitleY1ComboBox = new ApplicableWelrevelComboBoxProperty<string>
            (graph.PlotItem == SpectralListItem.Type_t.Spectral ?
                                                    graph.AxisTitleY1.Label.Text :
                                                    Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST,
                                                    AxisTitleY1ComboBoxList,
                                                    (s) =>
                                                    {
                                                        // Checks graph.PlotItem at the moment the setter
                                                        // runs, not when it was built. Once the plot-item
                                                        // setter has written a non-spectral item, this
                                                        // setter writes nothing.
                                                        if (graph.PlotItem == SpectralListItem.Type_t.Spectral)
                                                        {
                                                            graph.AxisTitleY1.Label.Text = s;
                                                            // The Y2 title is derived rather than chosen. For
                                                            // example, s equal to the ΔE 2000 text gives the Y2
                                                            // text that AxisTitleY2List stores for that key. s
                                                            // must be a key there, and both combo items are.
                                                            graph.AxisTitleY2.Label.Text = AxisTitleY2List[s];
                                                        }
                                                    },
                                                    120));
            // Starts from the model's Y1 title text, whatever the plot item, and writes edits
            // straight back to it.
            AddProperty(AxisTitleY1 = new ApplicableProperty<WelrevelBindableTextPanel>
                (new WelrevelBindableTextPanel(graph.AxisTitleY1.Label.Text), s => graph.AxisTitleY1.Label.Text = s.Value));
            // Runs on every change notification from the combo box. _spectralGraphModel here is
            // the same object as graph, because the constructor passes the field in.
            AxisTitleY1ComboBox.PropertyChanged += (sender, args) =>
            {
                // While the stored plot item is not Spectral, the combo box is marked modified, so
                // the pending choice is still treated as a change when the plot item is switched
                // back.
                if (_spectralGraphModel.PlotItem != SpectralListItem.Type_t.Spectral)
                {
                    AxisTitleY1ComboBox.SetModified();
                }
                // Uses the string-to-WelrevelBindableTextPanel conversion to set the Y2 panel.
                // Only the editor changes here; the model's Y2 title is written by the combo
                // setter.
                AxisTitleY2.Value = (WelrevelBindableTextPanel)AxisTitleY2List[AxisTitleY1ComboBox.Value.DispString];
            };
        }

        /// <summary>
        /// Rewrites the Y1 and Y2 title editors from the edited plot item, not the stored one. For
        /// example, if the model is Spectral and ΔE 2000 is picked, Y1 becomes the ΔE 2000 text and
        /// Y2 becomes its AxisTitleY2List value. Picking Spectral again restores Y1 from the combo
        /// box's choice.
        /// </summary>
        private void PlotItemTypeProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Value.Value is the enum inside the selected combo item. Value.DispString, used
            // below, is its display text, which is the key for the lookup tables.
            if (PlotItemTypeProperty.Value.Value == SpectralListItem.Type_t.Spectral)
            {
                // In Spectral mode the Y1 title follows whichever of the two combo choices is
                // selected.
                AxisTitleY1.Value = (WelrevelBindableTextPanel)AxisTitleY1ComboBox.Value.DispString;
                AxisTitleY2.Value = (WelrevelBindableTextPanel)AxisTitleY2List[AxisTitleY1ComboBox.Value.DispString];

                // When switching from a stored non-spectral item back to Spectral, the combo is
                // marked modified so its choice counts as a pending change.
                if (_spectralGraphModel.PlotItem != SpectralListItem.Type_t.Spectral)
                {
                    AxisTitleY1ComboBox.SetModified();
                }
            }
            else
            {
                // For non-spectral items the Y1 title is looked up by the plot item's display
                // text; with AxisTitleY1List that returns the same text.
                AxisTitleY1.Value = (WelrevelBindableTextPanel)AxisTitleY1List[PlotItemTypeProperty.Value.DispString];
                AxisTitleY2.Value = (WelrevelBindableTextPanel)AxisTitleY2List[PlotItemTypeProperty.Value.DispString];

                // Only when the stored plot item is already non-spectral is the combo applied
                // here. Its setter then checks graph.PlotItem again at that moment.
                if (_spectralGraphModel.PlotItem != SpectralListItem.Type_t.Spectral)
                {
                    AxisTitleY1ComboBox.Apply();
                }
            }
        }
        /// <summary>
        /// Two entries whose value and display text are the same resource string. The handlers
        /// index AxisTitleY2List with DispString, so each entry's text must stay a key there.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<string>> AxisTitleY1ComboBoxList =
            new ObservableCollection<WelrevelComboBoxItem<string>>
            {
                new WelrevelComboBoxItem<string>(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST,Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST),
                new WelrevelComboBoxItem<string>(Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000,Nx.Properties.Resources.IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000),
            };

        #endregion


        #region "V -> VM"

        public partial class SeriesTargetProperty : ChildPropertyBase
        {
            /// <summary>
            /// The four style editors for one group's target series. They are kept in readonly
            /// fields, exposed through getter-only properties carrying the category attributes, and
            /// registered in the constructor.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _targetMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _targetMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _targetMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _targetLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> TargetMarkerColorProperty
            {
                get { return _targetMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> TargetMarkerTypeProperty
            {
                get { return _targetMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> TargetMarkerSizeProperty
            {
                get { return _targetMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TARGET", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> TargetLineStyleProperty
            {
                get { return _targetLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesTargetProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Takes the style object for this group once. The four setter lambdas capture info
                // and write into it.
                var info = graph.TargetMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _targetMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Uses the same marker list, GraphPointData.MarkerStyleList1, as the other five
                // series kinds.
                _targetMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // The size is a double in the model but a MarkerSizeData item in the combo box. It
                // is converted on the way in and read back through MarkerSize on the way out.
                _targetMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                // Line styles come from GraphLineData.LineStyleList, shared by every series kind.
                _targetLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Registration order is colour, type, size, line style, the same in all six series
                // classes.
                Properties.Add(_targetMarkerColorProperty);
                Properties.Add(_targetMarkerTypeProperty);
                Properties.Add(_targetMarkerSizeProperty);
                Properties.Add(_targetLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Sample-series counterparts of the target editors, bound to
            /// graph.SampleMarkerStyleInfo for one group.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _sampleMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _sampleMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _sampleMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _sampleLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> SampleMarkerColorProperty
            {
                get { return _sampleMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> SampleMarkerTypeProperty
            {
                get { return _sampleMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> SampleMarkerSizeProperty
            {
                get { return _sampleMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_SAMPLE", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> SampleLineStyleProperty
            {
                get { return _sampleLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesSampleProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Looks up the sample style entry for this group. The lambdas below capture info
                // and write into it.
                var info = graph.SampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _sampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Same marker list as every other kind.
                _sampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double to MarkerSizeData conversion in, MarkerSize double out.
                _sampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _sampleLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Same registration order as the target series.
                Properties.Add(_sampleMarkerColorProperty);
                Properties.Add(_sampleMarkerTypeProperty);
                Properties.Add(_sampleMarkerSizeProperty);
                Properties.Add(_sampleLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesUnselectedSampleProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the unselected-sample series of one group, bound to
            /// graph.UnselectedSampleMarkerStyleInfo.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _unselectedSampleMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _unselectedSampleMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _unselectedSampleMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _unselectedSampleLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> UnselectedSampleMarkerColorProperty
            {
                get { return _unselectedSampleMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> UnselectedSampleMarkerTypeProperty
            {
                get { return _unselectedSampleMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> UnselectedSampleMarkerSizeProperty
            {
                get { return _unselectedSampleMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_UNSELECTED_SAMPLE", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> UnselectedSampleLineStyleProperty
            {
                get { return _unselectedSampleLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesUnselectedSampleProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Takes the unselected-sample style entry for this group; all four setters write
                // into it.
                var info = graph.UnselectedSampleMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _unselectedSampleMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Same marker list as the other kinds.
                _unselectedSampleMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size converted to a combo item on the way in and back to a double on the way
                // out.
                _unselectedSampleMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _unselectedSampleLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Registered in the same colour, type, size, line order.
                Properties.Add(_unselectedSampleMarkerColorProperty);
                Properties.Add(_unselectedSampleMarkerTypeProperty);
                Properties.Add(_unselectedSampleMarkerSizeProperty);
                Properties.Add(_unselectedSampleLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesDiffProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the difference series of one group, bound to graph.DiffMarkerStyleInfo.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _diffMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _diffMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _diffMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _diffLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_DIFF", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> DiffMarkerColorProperty
            {
                get { return _diffMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_DIFF", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> DiffMarkerTypeProperty
            {
                get { return _diffMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_DIFF", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> DiffMarkerSizeProperty
            {
                get { return _diffMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_DIFF", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> DiffLineStyleProperty
            {
                get { return _diffLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesDiffProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Takes the difference style entry for this group; the lambdas write into it.
                var info = graph.DiffMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _diffMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Same marker list as the other kinds.
                _diffMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same size conversion in both directions.
                _diffMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _diffLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Same registration order as the other series kinds.
                Properties.Add(_diffMarkerColorProperty);
                Properties.Add(_diffMarkerTypeProperty);
                Properties.Add(_diffMarkerSizeProperty);
                Properties.Add(_diffLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesToleranceProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the tolerance series of one group, bound to
            /// graph.ToleranceMarkerStyleInfo.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _toleranceMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _toleranceMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _toleranceMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _toleranceLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> ToleranceMarkerColorProperty
            {
                get { return _toleranceMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> ToleranceMarkerTypeProperty
            {
                get { return _toleranceMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> ToleranceMarkerSizeProperty
            {
                get { return _toleranceMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_TOLERANCE", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> ToleranceLineStyleProperty
            {
                get { return _toleranceLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesToleranceProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Takes the tolerance style entry for this group; all four setters write into it.
                var info = graph.ToleranceMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _toleranceMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Same marker list as the other kinds.
                _toleranceMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Size converted through MarkerSize in both directions.
                _toleranceMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _toleranceLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Same registration order as the other series kinds.
                Properties.Add(_toleranceMarkerColorProperty);
                Properties.Add(_toleranceMarkerTypeProperty);
                Properties.Add(_toleranceMarkerSizeProperty);
                Properties.Add(_toleranceLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }

        public partial class SeriesWarningProperty : ChildPropertyBase
        {
            /// <summary>
            /// Editors for the warning series of one group, bound to graph.WarningMarkerStyleInfo.
            /// This is the last of the six kinds added per group.
            /// </summary>
            private readonly ApplicableProperty<WelrevelColor> _warningMarkerColorProperty;
            private readonly ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> _warningMarkerTypeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> _warningMarkerSizeProperty;
            private readonly ApplicableWelrevelComboBoxProperty<HtLineStyle> _warningLineStyleProperty;

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_MARKER_COLOR"
            )]
            public ApplicableProperty<WelrevelColor> WarningMarkerColorProperty
            {
                get { return _warningMarkerColorProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_MARKER_TYPE"
            )]
            public ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle> WarningMarkerTypeProperty
            {
                get { return _warningMarkerTypeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_MARKER_SIZE"
            )]
            public ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData> WarningMarkerSizeProperty
            {
                get { return _warningMarkerSizeProperty; }
            }

            [WelrevelCategoryAttribute(
                "IDS_LIBS_NX_GRAPH_MARKER", "IDS_LIBS_NX_GRAPH_WARNING", "IDS_LIBS_NX_GRAPH_LINE_STYLE"
            )]
            public ApplicableWelrevelComboBoxProperty<HtLineStyle> WarningLineStyleProperty
            {
                get { return _warningLineStyleProperty; }
            }

            /// <summary>
            /// Binds the editors to the style of one group; applying writes the values back to it.
            /// </summary>
            public SeriesWarningProperty(GroupTrait groupTrait, SpectralGraphModel graph)
                : base(GroupTraitSettingModel.GetGroupDispString(groupTrait))
            {
                // Takes the warning style entry for this group; the lambdas write into it.
                var info = graph.WarningMarkerStyleInfo[groupTrait].MarkerSeriesStyleInfo;
                _warningMarkerColorProperty = new ApplicableProperty<WelrevelColor>(new WelrevelColor(info.Color), c => info.Color = c);
                // Same marker list as the other kinds.
                _warningMarkerTypeProperty = new ApplicableWelrevelComboBoxWithIconProperty<HtMarkerStyle>(info.MarkerStyle, GraphPointData.MarkerStyleList1, m => info.MarkerStyle = m);
                // Same double to MarkerSizeData conversion in, MarkerSize double out.
                _warningMarkerSizeProperty = new ApplicableWelrevelComboBoxProperty<MarkerSize.MarkerSizeData>(MarkerSize.ConvertDoubleToMarkerSizeData(info.Size), MarkerSize.MarkerSizeComboBoxList, s => info.Size = s.MarkerSize);
                _warningLineStyleProperty = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(info.LineStyle, GraphLineData.LineStyleList, l => info.LineStyle = l);
                // Same colour, type, size, line registration order.
                Properties.Add(_warningMarkerColorProperty);
                Properties.Add(_warningMarkerTypeProperty);
                Properties.Add(_warningMarkerSizeProperty);
                Properties.Add(_warningLineStyleProperty);
            }

            /// <summary>
            /// Overrides the base hook with no action of its own.
            /// </summary>
            public override void Suspend()
            {
            }
        }
        #endregion
    }

}
