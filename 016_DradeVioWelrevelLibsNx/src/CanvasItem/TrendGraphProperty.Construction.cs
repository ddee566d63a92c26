/*
 * Builds the editable settings of a trend graph. The constructor reads current values from a
 * TrendGraphModel into editors. Each editor is paired with a callback that writes an edited value
 * back into that same model. Per-group child editors are added first, then the display, X axis, Y
 * axis and remaining settings in that order, and last two validators for the axis scales. Inside
 * each axis method the grid-spacing editor reads the minimum and maximum editors built just before
 * it, so their order matters. The model, data tree and session info kept by the constructor are
 * reused by Resume to refresh the model's data.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using System;
    using System.Drawing;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Runtime;
    using static DradeVio.Welrevel.Libs.Nx.CanvasItem.GraphDataUtil;

    public partial class TrendGraphProperty
    {
        /// <inheritdoc cref="IApplicableBase.Suspend" />
        public override void Suspend()
        {
        }

        /// <inheritdoc cref="IApplicableBase.Resume" />
        public override void Resume()
        {
            // Suspend has an empty body, so Resume only re-runs UpdateData with the data tree and
            // session info captured at construction. It does not read the editors, so values still
            // pending in them play no part here.
            _trendGraphModel.UpdateData(_dataTree, _sessionInfo);
        }
    }

    public partial class TrendGraphProperty
    {
        /// <summary>
        /// The three references are stored by the constructor only so that Resume can later call
        /// UpdateData on the same model with the same data tree and session info.
        /// </summary>
        TrendGraphModel _trendGraphModel;
        DataTree _dataTree;
        SessionInfo _sessionInfo;

        /// <summary>
        /// Every callback created below captures the graph parameter, so applied values land in
        /// this model instance. The constructor itself only reads from it.
        /// </summary>
        public TrendGraphProperty(TrendGraphModel graph, DataTree dataTree, SessionInfo sessionInfo)
        {
            _trendGraphModel = graph;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;

            // Five child editors are added per group, in the order target, sample, unselected
            // sample, tolerance, warning. With two groups in GroupList that gives ten children,
            // and an empty GroupList adds none, leaving only the top-level editors.
            foreach (var groupTrait in graph.GroupList)
            {
                Children.Add(new SeriesTargetProperty(groupTrait, graph));
                Children.Add(new SeriesSampleProperty(groupTrait, graph));
                Children.Add(new SeriesUnselectedSampleProperty(groupTrait, graph));
                Children.Add(new SeriesToleranceProperty(groupTrait, graph));
                Children.Add(new SeriesWarningProperty(groupTrait, graph));
            }

            // Each creator both assigns a public property and registers that editor through
            // AddProperty. The validators registered below read the axis properties, so these
            // calls have to finish before any validation can run.
            CreateDisplayProperty(graph);
            CreateAxisXProperty(graph);
            CreateAxisYProperty(graph);
            CreateOthersProperty(graph);

            // Hands the per-group children collected above to the base class. This happens after
            // the top-level editors have already been registered through AddProperty.
            AddChildrenProperty(Children);

            // Two entries are registered, one per axis. Each pairs a text obtained from a resource
            // key with the method that checks that axis's auto flags and manual values.
            ValidationInfoList.Add(new ValidationInfo("IDS_LIBS_QC_AXIS_TITLE".T(),
                                                      ValidateAxisXProperty));
            ValidationInfoList.Add(new ValidationInfo("IDS_LIBS_QC_CHART_PRODUCTION_TREND_VALUE".T(),
                                                      ValidateAxisYProperty));
        }

        /// <summary>
        /// Gathers the X axis state from the editors' current values rather than from the model,
        /// and hands it to ValidateAxisProperty, which sets errmsg. The manual values are passed
        /// even when the matching auto flag is on. The null-forgiving operator only asserts that
        /// each EditValue holds a value.
        /// </summary>
        public void ValidateAxisXProperty(object obj, out string errmsg)
        {
            ValidateAxisProperty(AxisScaleXMinAuto.Value,
                                 AxisScaleXMaxAuto.Value,
                                 AxisScaleXMainScaleAuto.Value,
                                 AxisScaleXMinManualValue.Value.EditValue!,
                                 AxisScaleXMaxManualValue.Value.EditValue!,
                                 AxisScaleXMainScaleManualValue.Value.EditValue!,
                                 out errmsg);
        }

        /// <summary>
        /// Same shape as the X check, over the six Y axis editors. The Y manual values can be
        /// negative, since their editors accept -20000 to 20000.
        /// </summary>
        public void ValidateAxisYProperty(object obj, out string errmsg)
        {
            ValidateAxisProperty(AxisScaleYMinAuto.Value,
                                 AxisScaleYMaxAuto.Value,
                                 AxisScaleYMainScaleAuto.Value,
                                 AxisScaleYMinManualValue.Value.EditValue!,
                                 AxisScaleYMaxManualValue.Value.EditValue!,
                                 AxisScaleYMainScaleManualValue.Value.EditValue!,
                                 out errmsg);
        }

        /// <summary>
        /// Display settings are visibility toggles plus the plot type combo box. Its choices come
        /// from the static PlotTypeList, so every instance offers the same two plot types.
        /// </summary>
        private void CreateDisplayProperty(TrendGraphModel graph)
        {
            // Plot Type
            AddProperty(PlotTypeProperty = new ApplicableWelrevelComboBoxProperty<TrendGraphModel.PlotTypeEnum>(
                            graph.PlotType, PlotTypeList, p => { graph.PlotType = p; }, 120));

            // Grid
            AddProperty(GridVisible = new ApplicableProperty<bool>(graph.GridVisible,
                                                                   b => { graph.GridVisible = b; }));

            // Legend
            AddProperty(LegendVisible = new ApplicableProperty<bool>(graph.LegendLabel.Label.Visible,
                                                                     b => { graph.LegendLabel.Label.Visible = b; }));

            // Target
            AddProperty(TargetVisible = new ApplicableProperty<bool>(graph.TargetVisible,
                                                                     b => { graph.TargetVisible = b; }));

            // Tolerance(Upper)
            AddProperty(ToleranceUpperVisible = new ApplicableProperty<bool>(graph.ToleranceUpperVisible,
                                                                             b =>
                                                                             {
                                                                                 // The checkbox value goes straight into the model's
                                                                                 // upper tolerance flag. The lower tolerance toggle
                                                                                 // below does the same for its own flag, so each line
                                                                                 // can be shown on its own.
                                                                                 graph.ToleranceUpperVisible
                                                                                     = b;
                                                                             }));

            // Tolerance(Lower)
            AddProperty(ToleranceLowerVisible = new ApplicableProperty<bool>(graph.ToleranceLowerVisible,
                                                                             b =>
                                                                             {
                                                                                 // Written independently of the upper flag, so both,
                                                                                 // one or neither tolerance line can be enabled.
                                                                                 graph.ToleranceLowerVisible =
                                                                                     b;
                                                                             }));
        }

        /// <summary>
        /// Creates the X axis title label editors and the scale editors. The manual minimum and
        /// maximum accept 0 to 10000 with the five-digit mask, so the X axis range cannot start
        /// below zero.
        /// </summary>
        private void CreateAxisXProperty(TrendGraphModel graph)
        {
            // Upper limit shared by the X manual minimum and maximum editors. Their lower limit is
            // fixed at 0 in the initializers.
            int maxScale = 10000;

            // axis title visible
            AddProperty(AxisTitleXVisible = new ApplicableProperty<bool>(graph.AxisTitleX.Label.Visible,
                                                                  b => { graph.AxisTitleX.Label.Visible = b; }));

            // axis title text
            AddProperty(AxisTitleX = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(graph.AxisTitleX.Label.Text),
                                                                             s =>
                                                                             { graph.AxisTitleX.Label.Text = s.Value; }));

            // axis title color
            AddProperty(AxisTitleXColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleX.Label.Color,
                                                                              c =>
                                                                              {
                                                                                  // The color editor receives the model's color
                                                                                  // directly, without the wrapping used for the
                                                                                  // background colors further down.
                                                                                  graph.AxisTitleX.Label.Color = c;
                                                                              }));

            // axis title font
            AddProperty(AxisTitleXFont = new ApplicableProperty<WelrevelFont>(
                            new WelrevelFont(new FontFamily(graph.AxisTitleX.Label.Font.Font),
                                           HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleX.Label.Font.Style,
                                               graph.AxisTitleX.Label.Font.Weight),
                                           (float)graph.AxisTitleX.Label.Font.SizeInPoints),
                            f =>
                            {
                                // The model keeps the font as a family name string plus separate
                                // style and weight fields, while the editor works with one
                                // FontStyle. So the style is split into two values on the way
                                // back, the reverse of the conversion used to build the editor.
                                graph.AxisTitleX.Label.Font.Font = f.FontFamily.Name;
                                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle,
                                    out var fontStyle,
                                    out var fontweight);
                                // Both parts of the converted style are stored, so bold and italic
                                // survive the round trip only if both assignments stay.
                                graph.AxisTitleX.Label.Font.Style = fontStyle;
                                graph.AxisTitleX.Label.Font.Weight = fontweight;
                                // WelrevelFont gives the size as a float, and the model stores it as
                                // a double, so the value is widened here.
                                graph.AxisTitleX.Label.Font.SizeInPoints = (double)f.FontSize;
                            }));

            // axis scale minimum
            AddProperty(AxisScaleXMinAuto = new ApplicableProperty<bool>(graph.AxisX.Min.Auto,
                                                                         b => { graph.AxisX.Min.Auto = b; }));
            AddProperty(AxisScaleXMinManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.AxisX.Min.ManualValue, DecimalPlaceSpinEditIncrement)
                             {
                                 MinValue = 0, MaxValue = maxScale, Mask = SpinEditFiveDigitsMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.AxisX.Min.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis scale maximum
            AddProperty(AxisScaleXMaxAuto = new ApplicableProperty<bool>(graph.AxisX.Max.Auto,
                                                                         b => { graph.AxisX.Max.Auto = b; }));
            // Must be created before the grid-spacing editor below, which reads this editor's
            // EditValue to compute its upper bound. Otherwise that read would hit a null property.
            AddProperty(AxisScaleXMaxManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.AxisX.Max.ManualValue, DecimalPlaceSpinEditIncrement)
                             {
                                 MinValue = 0, MaxValue = maxScale, Mask = SpinEditFiveDigitsMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.AxisX.Max.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis main scale grid spacing
            AddProperty(AxisScaleXMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleX.MainScale.GridSpacing.Auto,
                                                                               b =>
                                                                               {
                                                                                   // Auto spacing is a separate flag. The manual
                                                                                   // spacing value below is kept even while this is on.
                                                                                   graph.ScaleX.MainScale.GridSpacing
                                                                                        .Auto = b;
                                                                               }));
            // The spacing bound is the manual range at build time. With minimum 0 and maximum 100
            // the spacing may run from 0.01 to 100. Both range editors are read here, and later
            // edits of minimum or maximum do not recompute this bound in this code.
            AddProperty(AxisScaleXMainScaleManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.ScaleX.MainScale.GridSpacing.ManualValue,
                                 DecimalPlaceSpinEditIncrement)
                             {
                                 MinValue = 0.01m,
                                 MaxValue = (decimal)(Convert.ToDouble(AxisScaleXMaxManualValue.Value.EditValue) -
                                            Convert.ToDouble(AxisScaleXMinManualValue.Value.EditValue)),
                                 Mask = SpinEditFiveDigitsTwoDecimalPointMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.ScaleX.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis sub scale visible
            AddProperty(AxisScaleXSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleXVisible,
                                                                                 b =>
                                                                                 {
                                                                                     // Only toggles whether the minor scale is drawn. It
                                                                                     // is not part of the axis validation.
                                                                                     graph.SubScaleXVisible = b;
                                                                                 }));
        }

        /// <summary>
        /// Builds the Y axis counterparts of the X editors with a signed range and the two-decimal
        /// increment. It also adds a decimal-place editor that the X axis does not have.
        /// </summary>
        private void CreateAxisYProperty(TrendGraphModel graph)
        {
            // -20000 to 20000 bounds the Y manual minimum and maximum. The decimal-place editor at
            // the end allows 0 up to decimalPlace, that is 2.
            int minScale = -20000;
            int maxScale = 20000;
            int decimalPlace = 2;

            // axis title visible
            AddProperty(AxisTitleYVisible = new ApplicableProperty<bool>(graph.AxisTitleY.Label.Visible,
                                                                  b => { graph.AxisTitleY.Label.Visible = b; }));

            // axis title text
            AddProperty(AxisTitleY = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(graph.AxisTitleY.Label.Text),


                                                                             s =>
                                                                             { graph.AxisTitleY.Label.Text = s.Value; }));

            // axis title color
            AddProperty(AxisTitleYColor = new ApplicableProperty<WelrevelColor>(graph.AxisTitleY.Label.Color,
                                                                              c =>
                                                                              {
                                                                                  graph.AxisTitleY.Label.Color = c;
                                                                              }));

            // axis title font
            AddProperty(AxisTitleYFont = new ApplicableProperty<WelrevelFont>(
                            new WelrevelFont(new FontFamily(graph.AxisTitleY.Label.Font.Font),
                                           HtFont.ConvertHtFontStyleToFontStyle(graph.AxisTitleY.Label.Font.Style,
                                               graph.AxisTitleY.Label.Font.Weight),
                                           (float)graph.AxisTitleY.Label.Font.SizeInPoints),


                                           
                            f =>
                            {
                                // Same round trip as the X axis title: family name, style split
                                // into style and weight, and the size cast to double.
                                graph.AxisTitleY.Label.Font.Font = f.FontFamily.Name;
                                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle,
                                    out var fontStyle,
                                    out var fontweight);
                                graph.AxisTitleY.Label.Font.Style = fontStyle;
                                graph.AxisTitleY.Label.Font.Weight = fontweight;
                                graph.AxisTitleY.Label.Font.SizeInPoints = (double)f.FontSize;
                            }));

            // axis scale minimum
            AddProperty(AxisScaleYMinAuto = new ApplicableProperty<bool>(graph.AxisY.Min.Auto,
                                                                         b => { graph.AxisY.Min.Auto = b; }));
            // Uses the two-decimal increment and mask constants, where the X axis uses the plain
            // increment and the five-digit mask.
            AddProperty(AxisScaleYMinManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.AxisY.Min.ManualValue, SpinEditTwoDecimalPointIncrement)
                             {
                                 MinValue = minScale, MaxValue = maxScale,
                                 Mask = SpinEditFiveDigitsTwoDecimalPointMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.AxisY.Min.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis scale maximum
            AddProperty(AxisScaleYMaxAuto = new ApplicableProperty<bool>(graph.AxisY.Max.Auto,
                                                                         b => { graph.AxisY.Max.Auto = b; }));
            // Must exist before the Y grid-spacing editor, which reads its EditValue when
            // computing its upper bound.
            AddProperty(AxisScaleYMaxManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.AxisY.Max.ManualValue, SpinEditTwoDecimalPointIncrement)
                             {
                                 MinValue = minScale, MaxValue = maxScale,
                                 Mask = SpinEditFiveDigitsTwoDecimalPointMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.AxisY.Max.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis main scale grid spacing
            AddProperty(AxisScaleYMainScaleAuto = new ApplicableProperty<bool>(graph.ScaleY.MainScale.GridSpacing.Auto,
                                                                               b =>
                                                                               {
                                                                                   graph.ScaleY.MainScale.GridSpacing
                                                                                        .Auto = b;
                                                                               }));
            // With a Y range of -50 to 150 at build time, the spacing bound is 150 - (-50) = 200,
            // so spacing may be 0.01 to 200. The bound is fixed at construction, like the X axis
            // one.
            AddProperty(AxisScaleYMainScaleManualValue =
                            new ApplicableProperty<WelrevelNumericalValue>
                            (new WelrevelNumericalValue(graph.ScaleY.MainScale.GridSpacing.ManualValue,
                                 SpinEditTwoDecimalPointIncrement)
                             {
                                 MinValue = 0.01m,
                                 MaxValue = (decimal)(Convert.ToDouble(AxisScaleYMaxManualValue.Value.EditValue) -
                                            Convert.ToDouble(AxisScaleYMinManualValue.Value.EditValue)),
                                 Mask = SpinEditFiveDigitsTwoDecimalPointMask,
                                 Width = NumericalFiveDigitsTwoDecimalPointWidth,
                             },
                             d => { graph.ScaleY.MainScale.GridSpacing.ManualValue = Convert.ToDouble(d.EditValue); }));

            // axis sub scale visible
            AddProperty(AxisScaleYSubScaleVisible = new ApplicableProperty<bool>(graph.SubScaleYVisible,
                                                                                 b =>
                                                                                 {
                                                                                     // Independent of the X axis toggle. Each axis keeps
                                                                                     // its own minor-scale flag on the model.
                                                                                     graph.SubScaleYVisible = b;
                                                                                 }));

            // axis decimal place
            AddProperty(
                AxisYDecimalPlace = new ApplicableProperty<WelrevelNumericalValue>(
                    new WelrevelNumericalValue(graph.AxisY.DecimalPlace, DecimalPlaceSpinEditIncrement)
                    {
                        MinValue = 0, MaxValue = decimalPlace, Mask = DecimalPlaceSpinEditMask,
                        Width = NumericalFiveDigitsTwoDecimalPointWidth,
                    },
                    i => { graph.AxisY.DecimalPlace = Convert.ToInt32(i.EditValue); }));
        }

        /// <summary>
        /// Title, background, pane and grid color settings. The title text editor takes its length
        /// limit and width from TextMaxLength and TextWidth.
        /// </summary>
        private void CreateOthersProperty(TrendGraphModel graph)
        {
            // title visible
            AddProperty(TitleVisible = new ApplicableProperty<bool>(graph.Title.Label.Visible,
                                                                    b => { graph.Title.Label.Visible = b; }));

            // title text
            AddProperty(Title = new ApplicableProperty<WelrevelEditableText>(
                            new WelrevelEditableText(graph.Title.Label.Text, TextMaxLength, TextWidth, true),
                            s => { graph.Title.Label.Text = s.Value; }));

            // title color
            AddProperty(TitleColor = new ApplicableProperty<WelrevelColor>(graph.Title.Label.Color,
                                                                         c => { graph.Title.Label.Color = c; }));

            // title font
            AddProperty(TitleFont = new ApplicableProperty<WelrevelFont>(
                            new WelrevelFont(new FontFamily(graph.Title.Label.Font.Font),
                                           HtFont.ConvertHtFontStyleToFontStyle(graph.Title.Label.Font.Style,
                                               graph.Title.Label.Font.Weight),
                                           (float)graph.Title.Label.Font.SizeInPoints),
                            f =>
                            {
                                // The title font uses the same HtFont conversion in both
                                // directions as the two axis title fonts. A change to that
                                // conversion affects all three fonts.
                                graph.Title.Label.Font.Font = f.FontFamily.Name;
                                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle,
                                    out var fontStyle,
                                    out var fontweight);
                                graph.Title.Label.Font.Style = fontStyle;
                                graph.Title.Label.Font.Weight = fontweight;
                                // The size comes back from the editor as a float and is widened to
                                // the model's double, matching the axis title fonts.
                                graph.Title.Label.Font.SizeInPoints = (double)f.FontSize;
                            }));

            // background color
            AddProperty(BackGroundColor =
                            new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.BackGround.BackColor, true, true),
                                                                c => { graph.BackGround.BackColor = c; }));

            // pane background color
            AddProperty(PaneBackGroundColor =
                            new ApplicableProperty<WelrevelColor>(new WelrevelColor(graph.Pane.BackColor, true, true),
                                                                c => { graph.Pane.BackColor = c; }));

            // pane border color
            AddProperty(PaneBorderColor = new ApplicableProperty<WelrevelColor>(graph.Pane.BorderColor,
                                                                              c => { graph.Pane.BorderColor = c; }));

            // pane grid color
            AddProperty(PaneGridColor = new ApplicableProperty<WelrevelColor>(graph.GridColor,
                                                                            c => { graph.GridColor = c; }));
        }
    }
}
