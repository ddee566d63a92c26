/*
 * Converts graph records read from an imported measurement file into canvas item models for the
 * Lab, Hunter Lab and trend graph types. Each converter copies the graph's header rectangle into
 * pixel position and size, maps the stored plot-mode integer to the model's enum, and copies
 * colors through ConvertColorCodeToHex, along with fonts, titles and axis ranges. The two
 * Lab-style converters read from colorAbsGraph and build their observation conditions with
 * CreateObservationConditionList. The trend converter reads from trendGraph and wraps one item
 * from CreateListItem instead. Every converter binds its data last through UpdateData, after the
 * display properties are set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        /// <summary>
        /// Chooses which of the three observation conditions a graph plots. The flags come from the
        /// graph's drawOleCrmObj block. Each chosen condition is wrapped with true as the second
        /// constructor argument, and the conditions go in as passed, with no null check here. The
        /// result always holds at least one item: one in single mode, and one to three in multi
        /// mode.
        /// </summary>
        private static List<MultiObservationConditionItem> CreateObservationConditionList(int multiMode,
            int illuminantNo, int secondaryIlluminant, int tertiaryIlluminant,
            ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary)
        {
            var observationConditions = new List<MultiObservationConditionItem>();

            // Only a multiMode of exactly 0 counts as single mode; any other value, including
            // negatives, takes the multi branch below.
            if (multiMode == 0) // Single
            {
                // Picks one condition by index. For example, illuminantNo 1 gives [secondary] and
                // 2 gives [tertiary]. Both 0 and any out-of-range value, such as 7, fall through
                // to [primary].
                switch (illuminantNo)
                {
                    case 1:
                        observationConditions.Add(new MultiObservationConditionItem(obsConditionSecondary, true));
                        break;
                    case 2:
                        observationConditions.Add(new MultiObservationConditionItem(obsConditionTertiary, true));
                        break;
                    case 0:
                    default:
                        observationConditions.Add(new MultiObservationConditionItem(obsConditionPrimary, true));
                        break;
                }
            }
            else // Multi
            {
                // The primary condition always comes first in multi mode, and the order is fixed
                // as primary, secondary, tertiary. For example, secondaryIlluminant 0 with
                // tertiaryIlluminant 1 gives [primary, tertiary].
                observationConditions.Add(new MultiObservationConditionItem(obsConditionPrimary, true));

                // Each flag must equal exactly 1 to include its condition, so a stored 2 is
                // treated the same as 0.
                if (secondaryIlluminant == 1)
                {
                    observationConditions.Add(new MultiObservationConditionItem(obsConditionSecondary, true));
                }

                if (tertiaryIlluminant == 1)
                {
                    observationConditions.Add(new MultiObservationConditionItem(obsConditionTertiary, true));
                }
            }

            return observationConditions;
        }

        /// <summary>
        /// Builds a LabGraphModel from a graph's colorAbsGraph settings and binds the data tree to
        /// it through the observation conditions chosen by CreateObservationConditionList. The
        /// primary, secondary and tertiary conditions are only forwarded to that list builder; they
        /// are not read directly here. The model is returned as ICanvasItemModel.
        /// </summary>
        private static ICanvasItemModel ConvertLabGraphModel(Graph graph,
                                                            ObservationConditionItem obsConditionPrimary,
                                                            ObservationConditionItem obsConditionSecondary,
                                                            ObservationConditionItem obsConditionTertiary,
                                                            DataTree dataTree,
                                                            SessionInfo sessionInfo)
        {
            var labGraphModel = new LabGraphModel();

            // set positions and sizes in px
            labGraphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // The stored top coordinate is negated to give the model's Y position, so a
            // rectHeaderTop of 120 becomes PositionY_Px -120.
            labGraphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop *-1;
            // Height is bottom minus top, and the next step flips it positive when it is negative.
            // For example, top 50 and bottom 10 give -40, which becomes 40. Width below is right
            // minus left as stored, without this sign step.
            labGraphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (labGraphModel.Height_Px < 0)
                labGraphModel.Height_Px *= -1.0;
            labGraphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // graphMode 1, 2 and 3 select the AB, AL and BL plots. 0 and every unlisted value fall
            // back to the full LAB plot.
            switch (graph.colorAbsGraph.graphMode)
            {
                case 1: labGraphModel.PlotType = LabGraphModel.PlotTypeEnum.AbsoluteAB; break;
                case 2: labGraphModel.PlotType = LabGraphModel.PlotTypeEnum.AbsoluteAL; break;
                case 3: labGraphModel.PlotType = LabGraphModel.PlotTypeEnum.AbsoluteBL; break;
                case 0: default: labGraphModel.PlotType = LabGraphModel.PlotTypeEnum.AbsoluteLAB; break;
            }

            // A noneFillBack of 0 means the background is filled, so only then is bkColor applied.
            // Any other value leaves the model's default background color in place. The plot-area
            // fill below follows the same rule.
            if (graph.colorAbsGraph.noneFillBack == 0)
            {
                labGraphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.colorAbsGraph.bkColor);
            }

            if (graph.colorAbsGraph.noneFillPlotAreaBack == 0)
            {
                labGraphModel.Pane.BackColor = ConvertColorCodeToHex(graph.colorAbsGraph.plotAreaColor);
            }

            // Border and grid colors are copied no matter what the fill flags say.
            labGraphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.colorAbsGraph.plotAreaFrmColor);
            labGraphModel.GridColor = ConvertColorCodeToHex(graph.colorAbsGraph.gridColor);
            labGraphModel.GridVisible = graph.colorAbsGraph.hasGrid == 1;
            labGraphModel.Title.Label.Text = graph.colorAbsGraph.graphTitle;
            labGraphModel.Title.Label.Visible = graph.colorAbsGraph.hasGraphTitle == 1;
            labGraphModel.Title.Label.Font.SizeInPoints = graph.colorAbsGraph.titleFontSize;
            // The raw italic value of the stored LOGFONT becomes the font style by a plain cast,
            // with no range check.
            labGraphModel.Title.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.titleFont.lfItalic;
            // Bold is chosen only when the weight equals FW_BOLD exactly. Any other weight,
            // heavier ones included, maps to Normal.
            labGraphModel.Title.Label.Font.Weight = (graph.colorAbsGraph.titleFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            labGraphModel.Title.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.graphTitleColor);

            // Leading carriage returns and line feeds are stripped before the comparison, and
            // trailing ones are kept. When the result equals the ID_KSTR_14 resource string,
            // firstItemLabel is shown instead of the stored axis label text.
            var axisTitleText = graph.colorAbsGraph.strFstAxisLabel.TrimStart(new[]{'\r', '\n'});
            labGraphModel.LAxisTitleY.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.firstItemLabel : axisTitleText;
            labGraphModel.LAxisTitleY.Label.Visible = graph.colorAbsGraph.showFstAxisTitle == 1;
            labGraphModel.LAxisTitleY.Label.Font.SizeInPoints = graph.colorAbsGraph.fstLabelFontSize;
            labGraphModel.LAxisTitleY.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.fstLabelFont.lfItalic;
            labGraphModel.LAxisTitleY.Label.Font.Weight = (graph.colorAbsGraph.fstLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            labGraphModel.LAxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.firstItemLabelColor);
            // The first-item range is written to LAxisY here and again to AxisY below, so both
            // vertical axes share the same min, max and auto flags.
            labGraphModel.LAxisY.Min.ManualValue = graph.colorAbsGraph.firstItemMin;
            labGraphModel.LAxisY.Min.Auto = graph.colorAbsGraph.autoFirstItemMin == 1;
            labGraphModel.LAxisY.Max.ManualValue = graph.colorAbsGraph.firstItemMax;
            labGraphModel.LAxisY.Max.Auto = graph.colorAbsGraph.autoFirstItemMax == 1;
            // Decimal places are capped at 2: a stored 3 or 4 gives 2, while 0, 1 and 2 pass
            // through unchanged. The same clamp is used for AxisY and AxisX below, all fed from
            // fstDecimalDigit.
            labGraphModel.LAxisY.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;
            // Grid spacing is rounded to four decimals, with midpoints rounded away from zero. For
            // example, 1.23456 becomes 1.2346.
            labGraphModel.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorAbsGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            labGraphModel.LScaleY.MainScale.GridSpacing.Auto = graph.colorAbsGraph.autoFirstItemMajorUnit == 1;

            labGraphModel.AxisY.Min.ManualValue = graph.colorAbsGraph.firstItemMin;
            labGraphModel.AxisY.Min.Auto = graph.colorAbsGraph.autoFirstItemMin == 1;
            labGraphModel.AxisY.Max.ManualValue = graph.colorAbsGraph.firstItemMax;
            labGraphModel.AxisY.Max.Auto = graph.colorAbsGraph.autoFirstItemMax == 1;
            labGraphModel.AxisY.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;
            // The manual center point takes X from scdItemCenter and Y from trdItemMax. Auto is on
            // only when autoScdTrdItemCenterPt is 1.
            labGraphModel.CenterPointData.ManualValue.CenterX = graph.colorAbsGraph.scdItemCenter;
            labGraphModel.CenterPointData.ManualValue.CenterY = graph.colorAbsGraph.trdItemMax;
            labGraphModel.CenterPointData.Auto = graph.colorAbsGraph.autoScdTrdItemCenterPt == 1;
            labGraphModel.MaxWidthData.ManualValue = graph.colorAbsGraph.scdTrdItemRangeMax;
            labGraphModel.MaxWidthData.Auto = graph.colorAbsGraph.autoScdTrdItemRangeMax == 1;
            // The second and third items share one grid spacing on ScaleX, rounded to four
            // decimals like the first item's spacing.
            labGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorAbsGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            labGraphModel.ScaleX.MainScale.GridSpacing.Auto = graph.colorAbsGraph.autoScdTrdItemMajorUnit == 1;
            // AxisX decimal places also come from fstDecimalDigit, with the same cap of 2.
            labGraphModel.AxisX.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;

            // The second-item label goes to the horizontal axis title and the third-item label
            // goes to AxisTitleY. Both get the same newline trim and ID_KSTR_14 substitution as
            // the first axis title.
            axisTitleText = graph.colorAbsGraph.strScdAxisLabel.TrimStart(new[] { '\r', '\n' });
            labGraphModel.AxisTitleX.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.secondItemLabel : axisTitleText;
            labGraphModel.AxisTitleX.Label.Visible = graph.colorAbsGraph.showScdAxisTitle == 1;
            labGraphModel.AxisTitleX.Label.Font.SizeInPoints = graph.colorAbsGraph.scdLabelFontSize;
            labGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.scdLabelFont.lfItalic;
            labGraphModel.AxisTitleX.Label.Font.Weight = (graph.colorAbsGraph.scdLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            // The horizontal title color comes from scdTrdItemLabelColor, the color field named
            // for both the second and third items.
            labGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.scdTrdItemLabelColor);

            axisTitleText = graph.colorAbsGraph.strTrdAxisLabel.TrimStart(new[] { '\r', '\n' });
            labGraphModel.AxisTitleY.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.thirdItemLabel : axisTitleText; ;
            labGraphModel.AxisTitleY.Label.Visible = graph.colorAbsGraph.showTrdAxisTitle == 1;
            labGraphModel.AxisTitleY.Label.Font.SizeInPoints = graph.colorAbsGraph.trdLabelFontSize;
            labGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.trdLabelFont.lfItalic;
            labGraphModel.AxisTitleY.Label.Font.Weight = (graph.colorAbsGraph.trdLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            labGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.trdItemLabelColor);

            labGraphModel.AllSampleVisible = graph.colorAbsGraph.allData == 1;
            // Only the Lab converter copies the color-space template flag; the Hunter Lab
            // converter does not set it.
            labGraphModel.ColorSpaceTemplateVisible = graph.colorAbsGraph.hasTempImage == 1;

            // The condition list comes from drawOleCrmObj: multiMode, illuminantNo and the two
            // inclusion flags decide which of the three passed conditions are plotted.
            var observationConditions = CreateObservationConditionList(graph.colorAbsGraph.drawOleCrmObj.multiMode,
                graph.colorAbsGraph.drawOleCrmObj.illuminantNo, graph.colorAbsGraph.drawOleCrmObj.secondaryIlluminant, graph.colorAbsGraph.drawOleCrmObj.tertiaryIlluminant,
                obsConditionPrimary, obsConditionSecondary, obsConditionTertiary);

            // Data is bound only after every display property above has been assigned.
            labGraphModel.UpdateData(dataTree, observationConditions, sessionInfo);
            // This runs after UpdateData, so the legend label ends up hidden whatever that call
            // leaves there.
            labGraphModel.LegendLabel.Label.Visible = false;

            return labGraphModel;
        }

        /// <summary>
        /// Builds a HunterLabGraphModel by the same field mapping as the Lab converter, using the
        /// same colorAbsGraph fields, clamps and rounding. It uses the Hunter enum for the plot
        /// type and does not set the color-space template flag. Observation conditions are chosen
        /// the same way through CreateObservationConditionList.
        /// </summary>
        private static ICanvasItemModel ConvertHunterLabGraphModel(Graph graph,
                                                            ObservationConditionItem obsConditionPrimary,
                                                            ObservationConditionItem obsConditionSecondary,
                                                            ObservationConditionItem obsConditionTertiary,
                                                            DataTree dataTree,
                                                            SessionInfo sessionInfo)
        {
            var hunterLabGraphModel = new HunterLabGraphModel();

            // set positions and sizes in px
            hunterLabGraphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // As in the Lab converter, Y is the negated top. Height is made positive when bottom
            // lies above top, and width is right minus left as stored.
            hunterLabGraphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            hunterLabGraphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (hunterLabGraphModel.Height_Px < 0)
                hunterLabGraphModel.Height_Px *= -1.0;
            hunterLabGraphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            switch (graph.colorAbsGraph.graphMode)
            {
                case 1: hunterLabGraphModel.PlotType = HunterLabGraphModel.PlotTypeEnum.AbsoluteAB; break;
                case 2: hunterLabGraphModel.PlotType = HunterLabGraphModel.PlotTypeEnum.AbsoluteAL; break;
                case 3: hunterLabGraphModel.PlotType = HunterLabGraphModel.PlotTypeEnum.AbsoluteBL; break;
                // Values 0 through 3 map the same way as in the Lab converter. Unknown values fall
                // back to AbsoluteLAB.
                case 0: default: hunterLabGraphModel.PlotType = HunterLabGraphModel.PlotTypeEnum.AbsoluteLAB; break;
            }

            if (graph.colorAbsGraph.noneFillBack == 0)
            {
                hunterLabGraphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.colorAbsGraph.bkColor);
            }

            if (graph.colorAbsGraph.noneFillPlotAreaBack == 0)
            {
                hunterLabGraphModel.Pane.BackColor = ConvertColorCodeToHex(graph.colorAbsGraph.plotAreaColor);
            }

            hunterLabGraphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.colorAbsGraph.plotAreaFrmColor);
            hunterLabGraphModel.GridColor = ConvertColorCodeToHex(graph.colorAbsGraph.gridColor);
            hunterLabGraphModel.GridVisible = graph.colorAbsGraph.hasGrid == 1;
            hunterLabGraphModel.Title.Label.Text = graph.colorAbsGraph.graphTitle;
            hunterLabGraphModel.Title.Label.Visible = graph.colorAbsGraph.hasGraphTitle == 1;
            hunterLabGraphModel.Title.Label.Font.SizeInPoints = graph.colorAbsGraph.titleFontSize;
            hunterLabGraphModel.Title.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.titleFont.lfItalic;
            hunterLabGraphModel.Title.Label.Font.Weight = (graph.colorAbsGraph.titleFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            hunterLabGraphModel.Title.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.graphTitleColor);

            var axisTitleText = graph.colorAbsGraph.strFstAxisLabel.TrimStart(new[] { '\r', '\n' });
            // If the trimmed first-axis text equals the ID_KSTR_14 resource, firstItemLabel
            // replaces it.
            hunterLabGraphModel.LAxisTitleY.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.firstItemLabel : axisTitleText; ;
            hunterLabGraphModel.LAxisTitleY.Label.Visible = graph.colorAbsGraph.showFstAxisTitle == 1;
            hunterLabGraphModel.LAxisTitleY.Label.Font.SizeInPoints = graph.colorAbsGraph.fstLabelFontSize;
            hunterLabGraphModel.LAxisTitleY.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.fstLabelFont.lfItalic;
            hunterLabGraphModel.LAxisTitleY.Label.Font.Weight = (graph.colorAbsGraph.fstLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            hunterLabGraphModel.LAxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.firstItemLabelColor);
            hunterLabGraphModel.LAxisY.Min.ManualValue = graph.colorAbsGraph.firstItemMin;
            hunterLabGraphModel.LAxisY.Min.Auto = graph.colorAbsGraph.autoFirstItemMin == 1;
            hunterLabGraphModel.LAxisY.Max.ManualValue = graph.colorAbsGraph.firstItemMax;
            hunterLabGraphModel.LAxisY.Max.Auto = graph.colorAbsGraph.autoFirstItemMax == 1;
            hunterLabGraphModel.LAxisY.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;
            // The rounding is to four decimals with midpoints away from zero, matching the Lab
            // converter.
            hunterLabGraphModel.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorAbsGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            hunterLabGraphModel.LScaleY.MainScale.GridSpacing.Auto = graph.colorAbsGraph.autoFirstItemMajorUnit == 1;

            hunterLabGraphModel.AxisY.Min.ManualValue = graph.colorAbsGraph.firstItemMin;
            hunterLabGraphModel.AxisY.Min.Auto = graph.colorAbsGraph.autoFirstItemMin == 1;
            hunterLabGraphModel.AxisY.Max.ManualValue = graph.colorAbsGraph.firstItemMax;
            hunterLabGraphModel.AxisY.Max.Auto = graph.colorAbsGraph.autoFirstItemMax == 1;
            hunterLabGraphModel.AxisY.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;
            // CenterY again comes from trdItemMax, matching the Lab converter's mapping.
            hunterLabGraphModel.CenterPointData.ManualValue.CenterX = graph.colorAbsGraph.scdItemCenter;
            hunterLabGraphModel.CenterPointData.ManualValue.CenterY = graph.colorAbsGraph.trdItemMax;
            hunterLabGraphModel.CenterPointData.Auto = graph.colorAbsGraph.autoScdTrdItemCenterPt == 1;
            hunterLabGraphModel.MaxWidthData.ManualValue = graph.colorAbsGraph.scdTrdItemRangeMax;
            hunterLabGraphModel.MaxWidthData.Auto = graph.colorAbsGraph.autoScdTrdItemRangeMax == 1;
            hunterLabGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorAbsGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            hunterLabGraphModel.ScaleX.MainScale.GridSpacing.Auto = graph.colorAbsGraph.autoScdTrdItemMajorUnit == 1;
            hunterLabGraphModel.AxisX.DecimalPlace = graph.colorAbsGraph.fstDecimalDigit >= 3
                ? 2
                : graph.colorAbsGraph.fstDecimalDigit;

            axisTitleText = graph.colorAbsGraph.strScdAxisLabel.TrimStart(new[] { '\r', '\n' });
            hunterLabGraphModel.AxisTitleX.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.secondItemLabel : axisTitleText;
            hunterLabGraphModel.AxisTitleX.Label.Visible = graph.colorAbsGraph.showScdAxisTitle == 1;
            hunterLabGraphModel.AxisTitleX.Label.Font.SizeInPoints = graph.colorAbsGraph.scdLabelFontSize;
            hunterLabGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.scdLabelFont.lfItalic;
            hunterLabGraphModel.AxisTitleX.Label.Font.Weight = (graph.colorAbsGraph.scdLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            hunterLabGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.scdTrdItemLabelColor);

            axisTitleText = graph.colorAbsGraph.strTrdAxisLabel.TrimStart(new[] { '\r', '\n' });
            hunterLabGraphModel.AxisTitleY.Label.Text = (axisTitleText == Properties.Resources.ID_KSTR_14) ? graph.colorAbsGraph.thirdItemLabel : axisTitleText;
            hunterLabGraphModel.AxisTitleY.Label.Visible = graph.colorAbsGraph.showTrdAxisTitle == 1;
            hunterLabGraphModel.AxisTitleY.Label.Font.SizeInPoints = graph.colorAbsGraph.trdLabelFontSize;
            hunterLabGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.colorAbsGraph.trdLabelFont.lfItalic;
            hunterLabGraphModel.AxisTitleY.Label.Font.Weight = (graph.colorAbsGraph.trdLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            hunterLabGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorAbsGraph.trdItemLabelColor);

            // AllSampleVisible is true only when allData is exactly 1.
            hunterLabGraphModel.AllSampleVisible = graph.colorAbsGraph.allData == 1;

            var observationConditions = CreateObservationConditionList(graph.colorAbsGraph.drawOleCrmObj.multiMode,
                graph.colorAbsGraph.drawOleCrmObj.illuminantNo, graph.colorAbsGraph.drawOleCrmObj.secondaryIlluminant, graph.colorAbsGraph.drawOleCrmObj.tertiaryIlluminant,
                obsConditionPrimary, obsConditionSecondary, obsConditionTertiary);

            // Data is bound after the display settings, and the legend is hidden after this call,
            // as in the Lab converter.
            hunterLabGraphModel.UpdateData(dataTree, observationConditions, sessionInfo);
            hunterLabGraphModel.LegendLabel.Label.Visible = false;

            return hunterLabGraphModel;
        }

        /// <summary>
        /// Builds a TrendGraphModel from the graph's trendGraph block, not colorAbsGraph. Instead
        /// of a condition list, it binds a single list item built by CreateListItem from the
        /// graph's colorId, the three conditions, the user-defined information records and the
        /// owning MesFileData. The model is returned as ICanvasItemModel.
        /// </summary>
        private static ICanvasItemModel ConvertTrendGraphModel(Graph graph, 
            ObservationConditionItem obsConditionPrimary, 
            ObservationConditionItem obsConditionSecondary, 
            ObservationConditionItem obsConditionTertiary,
            DataTree dataTree, 
            SessionInfo sessionInfo,
            UserDefinedInformationList userDefinedInformationRecords,
            MesFileData mesFileData)
        {
            var trendGraphModel = new TrendGraphModel();

            // set positions and sizes in px
            trendGraphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // Position and size follow the same rule as the Lab converters: Y is the negated top,
            // height is made positive, and width is taken as stored.
            trendGraphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            trendGraphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (trendGraphModel.Height_Px < 0)
                trendGraphModel.Height_Px *= -1.0;
            trendGraphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // plotType 1 gives a bar plot. 0 and any other value give a line plot.
            switch (graph.trendGraph.plotType)
            {
                case 1: trendGraphModel.PlotType = TrendGraphModel.PlotTypeEnum.Bar; break;
                case 0: default: trendGraphModel.PlotType = TrendGraphModel.PlotTypeEnum.Line; break;
            }

            // The target, upper-limit and lower-limit lines are each shown only when their flag is
            // exactly 1.
            trendGraphModel.TargetVisible = graph.trendGraph.hasTarget == 1;
            trendGraphModel.ToleranceUpperVisible = graph.trendGraph.hasUpperLimit == 1;
            trendGraphModel.ToleranceLowerVisible = graph.trendGraph.hasLowerLimit == 1;

            // The background and plot-area colors are applied only when their noneFill flag is 0,
            // otherwise the model defaults stay. Border and grid colors below are always copied.
            if (graph.trendGraph.noneFillBack == 0)
            {
                trendGraphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.trendGraph.backColor);
            }

            if (graph.trendGraph.noneFillPlotAreaBack == 0)
            {
                trendGraphModel.Pane.BackColor = ConvertColorCodeToHex(graph.trendGraph.plotAreaColor);
            }

            trendGraphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.trendGraph.plotAreaFrmColor);
            trendGraphModel.GridColor = ConvertColorCodeToHex(graph.trendGraph.gridColor);
            trendGraphModel.GridVisible = graph.trendGraph.hasGrid == 1;
            trendGraphModel.Title.Label.Text = graph.trendGraph.graphTitle;
            trendGraphModel.Title.Label.Visible = graph.trendGraph.hasGraphTitle == 1;
            trendGraphModel.Title.Label.Font.SizeInPoints = graph.trendGraph.titleFontSize;
            trendGraphModel.Title.Label.Font.Style = (HtFontStyle)graph.trendGraph.titleFont.lfItalic;
            trendGraphModel.Title.Label.Font.Weight = (graph.trendGraph.titleFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            trendGraphModel.Title.Label.Color = ConvertColorCodeToHex(graph.trendGraph.graphTitleColor);
            // Only visibility and font settings are assigned for the axis titles; no title text is
            // set here. The X title uses the trend label font and size, and the Y title uses the
            // data label font and size.
            trendGraphModel.AxisTitleX.Label.Visible = graph.trendGraph.showXAxisTitle == 1;
            trendGraphModel.AxisTitleX.Label.Font.SizeInPoints = graph.trendGraph.trendFontSize;
            trendGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.trendGraph.trendLabelFont.lfItalic;
            trendGraphModel.AxisTitleX.Label.Font.Weight = (graph.trendGraph.trendLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            trendGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.trendGraph.trendLabelColor);
            trendGraphModel.AxisTitleY.Label.Visible = graph.trendGraph.showYAxisTitle == 1;
            trendGraphModel.AxisTitleY.Label.Font.SizeInPoints = graph.trendGraph.dataLabelFontSize;
            trendGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.trendGraph.dataLabelFont.lfItalic;
            trendGraphModel.AxisTitleY.Label.Font.Weight = (graph.trendGraph.dataLabelFont.lfWeight == DradeVio.Welrevel.Libs.Core.LOGFONT.FW_BOLD) ? HtFontweight.Bold : HtFontweight.Normal;
            trendGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.trendGraph.dataLabelColor);
            // Manual axis limits are rounded to two decimals, with midpoints away from zero, so
            // 3.14159 becomes 3.14. The auto flags are copied separately.
            trendGraphModel.AxisY.Min.ManualValue = Math.Round(graph.trendGraph.axisMin, 2, MidpointRounding.AwayFromZero);
            trendGraphModel.AxisY.Min.Auto = graph.trendGraph.autoRangeMin == 1;
            trendGraphModel.AxisY.Max.ManualValue = Math.Round(graph.trendGraph.axisMax, 2, MidpointRounding.AwayFromZero);
            trendGraphModel.AxisY.Max.Auto = graph.trendGraph.autoRangeMax == 1;
            // Decimal places are capped at 2, the same way as in the Lab converters.
            trendGraphModel.AxisY.DecimalPlace = graph.trendGraph.fstDecimalDigit >= 3
                ? 2
                : graph.trendGraph.fstDecimalDigit;
            // Spacing is rounded to two decimals and must come out positive, otherwise 0.01 is
            // used. For example, 0.256 becomes 0.26, while 0.004 rounds to 0 and -1 stays
            // negative, so both become 0.01.
            var gridSpacing = Math.Round(graph.trendGraph.axisMajorUnit, 2, MidpointRounding.AwayFromZero);
            trendGraphModel.ScaleY.MainScale.GridSpacing.ManualValue = gridSpacing > 0 ? gridSpacing : 0.01;
            trendGraphModel.ScaleY.MainScale.GridSpacing.Auto = graph.trendGraph.autoRangeMajorUnit == 1;
            // Unlike the Lab converters, the legend is hidden before UpdateData runs rather than
            // after it.
            trendGraphModel.LegendLabel.Label.Visible = false;

            // The list always holds exactly one entry, built from the graph's colorId and the
            // three conditions. The user-defined records and mesFileData are passed through to
            // CreateListItem unchanged.
            var observationList = new List<IListItem>
            {
                CreateListItem(graph.oCXSerialization.colorId, obsConditionPrimary, obsConditionSecondary,
                    obsConditionTertiary,
                    userDefinedInformationRecords, mesFileData)
            };

            // The single-item list is wrapped in a ListItemCollection, which is the form handed to
            // UpdateData here in place of the condition list the Lab converters pass.
            var obsList = new ListItemCollection(observationList);
            // Data is bound after all display properties are set, and the finished model is
            // returned right after.
            trendGraphModel.UpdateData(dataTree, obsList, sessionInfo);
            
            return trendGraphModel;
        }
    }
}
