/*
 * Converts imported graph records from MES file data into canvas item models: one spectral graph
 * and two colour-difference graphs, a Lab one and a Hunter Lab one. Each converter creates a new
 * model, takes its position and size from the record's serialized header rectangle, and maps an
 * integer graph mode to a plot type. It then copies colours, visibility flags, fonts, axis ranges
 * and grid spacing one field at a time. Colours pass through ConvertColorCodeToHex. The two
 * colour-difference converters also build an observation condition list and load data through
 * UpdateData before returning. No state is shared between calls.
 */
using System;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// MESファイルのグラフの情報
    /// </summary>
    public partial class MesFileData
    {
        /// <summary>
        /// Builds a spectral graph model from one imported graph record. Every field comes from
        /// graph.kMSpectralGraph and graph.oCXSerialization, so graph and both of those members must be
        /// non-null. Flags in the record are integers, and only the value 1 turns a feature on; any
        /// other value counts as off.
        /// </summary>
        private static ICanvasItemModel ConvertSpectralGraphModel(Graph graph)
        {
            // The model starts at its own defaults, so any property left unassigned below keeps
            // that default. For example, the background colour is not assigned when noneFillBack
            // is nonzero.
            var m = new SpectralGraphModel();
            m.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // The record's top coordinate is stored here with its sign flipped, so a header top of
            // 40 gives PositionY_Px of -40.
            m.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            // Height is bottom minus top. If bottom is smaller than top, for example top 100 and
            // bottom 20, the result is -80, and the check below turns it into 80.
            m.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            // Width is right minus left. Unlike height, it gets no sign correction here.
            m.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            // Mode 0, mode 3 and any unlisted value give CieLabDE2000. Modes 1 and 2 both give
            // Colorimetric.
            switch (graph.kMSpectralGraph.graphMode)
            {
                    case 0:
                    case 3:
                        m.PlotItem = DradeVio.Welrevel.Libs.Core.QC.SpectralListItem.Type_t.CieLabDE2000;
						break;
                    case 1:
                        m.PlotItem = DradeVio.Welrevel.Libs.Core.QC.SpectralListItem.Type_t.Colorimetric;
						break;
                    case 2:
                        m.PlotItem = DradeVio.Welrevel.Libs.Core.QC.SpectralListItem.Type_t.Colorimetric;
						break;
                    default:
                        m.PlotItem = DradeVio.Welrevel.Libs.Core.QC.SpectralListItem.Type_t.CieLabDE2000;
                        break;
            }
            // A noneFillBack of 0 means the background is filled, so only then is the file colour
            // copied.
            if (graph.kMSpectralGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(graph.kMSpectralGraph.bkColor);
            }
            // The plot area fill follows the same rule as the background. The border, grid and
            // title colours below are copied whatever these fill flags hold.
            if (graph.kMSpectralGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(graph.kMSpectralGraph.plotAreaColor);
            }
            m.Pane.BorderColor = ConvertColorCodeToHex(graph.kMSpectralGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(graph.kMSpectralGraph.gridColor);
            // Each visibility flag is true only when the stored integer equals 1. A stored 2 or -1
            // hides the feature.
            m.GridVisible = graph.kMSpectralGraph.hasGrid == 1;
            m.DifferenceVisible = graph.kMSpectralGraph.hasRefDiff == 1;
            m.AllSampleVisible = graph.kMSpectralGraph.allData == 1;
            m.ColorBarVisible = graph.kMSpectralGraph.hasColorBar == 1;
            m.Title.Label.Text = graph.kMSpectralGraph.graphTitle;
            m.Title.Label.Visible = graph.kMSpectralGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = graph.kMSpectralGraph.titleFontSize;
            // The italic integer is cast straight to HtFontStyle with no mapping, so the result
            // depends on the enum's numeric values matching the stored flag.
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.kMSpectralGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 becomes Bold. Every other weight, including heavier
            // ones such as 800 or 900, becomes Normal.
            m.Title.Label.Font.Weight = graph.kMSpectralGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(graph.kMSpectralGraph.graphTitleColor);
            // Leading CR and LF characters are stripped from the X axis label, so "\r\nWavelength"
            // becomes "Wavelength". If nothing is left, the line below keeps the untrimmed string,
            // so a label made only of line breaks is stored unchanged.
            var strFstLabel = graph.kMSpectralGraph.fstLabel.TrimStart('\r', '\n');
            m.AxisTitleX.Label.Text = strFstLabel == "" ? graph.kMSpectralGraph.fstLabel : strFstLabel;
            m.AxisTitleX.Label.Visible = graph.kMSpectralGraph.mBshowFstAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = graph.kMSpectralGraph.fstLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.kMSpectralGraph.fstLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = graph.kMSpectralGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.kMSpectralGraph.fstLabelColor);
            // The manual minimum and maximum are stored even when the matching Auto flag is 1, so
            // the file's values stay on the model alongside the Auto setting.
            m.AxisX.Min.ManualValue = graph.kMSpectralGraph.firstItemMin;
            m.AxisX.Min.Auto = graph.kMSpectralGraph.autoFstMin == 1;
            m.AxisX.Max.ManualValue = graph.kMSpectralGraph.firstItemMax;
            m.AxisX.Max.Auto = graph.kMSpectralGraph.autoFstMax == 1;
            // Decimal digits of 3 or more are clamped to 2, so 5 gives 2 while 0, 1 and 2 pass
            // through. Values below 0 are not clamped.
            m.AxisX.DecimalPlace = graph.kMSpectralGraph.fstDecimalDigit >= 3 ? 2 : graph.kMSpectralGraph.fstDecimalDigit;
            // Grid spacing is rounded to one decimal place with halves going away from zero, so
            // 2.25 becomes 2.3 and 0.04 becomes 0.0.
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMSpectralGraph.firstItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = graph.kMSpectralGraph.autoFstMajorUnit == 1;
            // No text is assigned to the first Y axis title. Only its visibility, font and colour
            // come from the record, so its text stays at the model default.
            m.AxisTitleY1.Label.Visible = graph.kMSpectralGraph.mBshowScdAxisTitle == 1;
            m.AxisTitleY1.Label.Font.SizeInPoints = graph.kMSpectralGraph.scdLabelFontSize;
            m.AxisTitleY1.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.kMSpectralGraph.scdLabelFont.lfItalic;
            m.AxisTitleY1.Label.Font.Weight = graph.kMSpectralGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY1.Label.Color = ConvertColorCodeToHex(graph.kMSpectralGraph.scdLabelColor);
            m.AxisY1.Min.ManualValue = graph.kMSpectralGraph.scdItemMin;
            m.AxisY1.Min.Auto = graph.kMSpectralGraph.autoScdMin == 1;
            m.AxisY1.Max.ManualValue = graph.kMSpectralGraph.scdItemMax;
            m.AxisY1.Max.Auto = graph.kMSpectralGraph.autoScdMax == 1;
            // This uses the same clamp as the X axis: 3 or more becomes 2.
            m.AxisY1.DecimalPlace = graph.kMSpectralGraph.scdDecimalDigit >= 3 ? 2 : graph.kMSpectralGraph.scdDecimalDigit;
            m.ScaleY1.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMSpectralGraph.scdItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleY1.MainScale.GridSpacing.Auto = graph.kMSpectralGraph.autoScdMajorUnit == 1;
            // As with the first Y axis, the second Y axis title gets styling and visibility from
            // the record but no text.
            m.AxisTitleY2.Label.Visible = graph.kMSpectralGraph.mBshowTrdAxisTitle == 1;
            m.AxisTitleY2.Label.Font.SizeInPoints = graph.kMSpectralGraph.trdLabelFontSize;
            m.AxisTitleY2.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.kMSpectralGraph.trdLabelFont.lfItalic;
            m.AxisTitleY2.Label.Font.Weight = graph.kMSpectralGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY2.Label.Color = ConvertColorCodeToHex(graph.kMSpectralGraph.trdLabelColor);
            m.AxisY2.Min.ManualValue = graph.kMSpectralGraph.trdItemMin;
            m.AxisY2.Min.Auto = graph.kMSpectralGraph.autoTrdMin == 1;
            m.AxisY2.Max.ManualValue = graph.kMSpectralGraph.trdItemMax;
            m.AxisY2.Max.Auto = graph.kMSpectralGraph.autoTrdMax == 1;
            m.AxisY2.DecimalPlace = graph.kMSpectralGraph.trdDecimalDigit >= 3 ? 2 : graph.kMSpectralGraph.trdDecimalDigit;
            // The second Y axis grid spacing is rounded to one decimal place, like the other two
            // spectral axes.
            m.ScaleY2.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMSpectralGraph.trdItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleY2.MainScale.GridSpacing.Auto = graph.kMSpectralGraph.autoTrdMajorUnit == 1;
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }

        /// <summary>
        /// Builds a Lab colour-difference graph model from graph.colorDiffGraph and
        /// graph.oCXSerialization, then loads measurement data into it. The illuminant numbers and
        /// multi mode from drawOleCrmDiffObj are combined with the three supplied observation
        /// conditions by CreateObservationConditionList. That list, dataTree and sessionInfo then
        /// go to UpdateData, after every display setting has been assigned. graph, colorDiffGraph,
        /// drawOleCrmDiffObj and the label strings are dereferenced without checks.
        /// </summary>
        private static ICanvasItemModel ConvertDeltaLabGraphModel(
            Graph graph,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            DradeVio.Welrevel.Libs.Core.QC.DataTree dataTree,
            SessionInfo sessionInfo)
        {
            // Position and size are derived exactly as in the spectral converter: Y is negated and
            // a negative height is made positive.
            var m = new DeltaLabGraphModel();
            m.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            m.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            m.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            m.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            // Mode 0 gives DeltaLAB, 1 DeltaAB, 2 DeltaAL and 3 DeltaBL. Any other value falls
            // back to DeltaLAB.
            switch (graph.colorDiffGraph.graphMode)
            {
                case 0:
                    m.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaLAB;
                    break;
                case 1:
                    m.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAB;
                    break;
                case 2:
                    m.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaAL;
                    break;
                case 3:
                    m.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaBL;
                    break;
                default:
                    m.PlotType = DeltaLabGraphModel.PlotTypeEnum.DeltaLAB;
                    break;
            }
            // As in the spectral graph, the background and plot area colours are copied only when
            // their noneFill flag is 0.
            if (graph.colorDiffGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(graph.colorDiffGraph.bkColor);
            }
            if (graph.colorDiffGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(graph.colorDiffGraph.plotAreaColor);
            }
            m.Pane.BorderColor = ConvertColorCodeToHex(graph.colorDiffGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(graph.colorDiffGraph.gridColor);
            m.GridVisible = graph.colorDiffGraph.hasGrid == 1;
            // Each tolerance flag turns its feature on only at the value 1.
            // ProjectionToleranceVisible comes from the treateMaster field, not from a field named
            // for projection.
            m.ToleranceVisible = graph.colorDiffGraph.hasTolerance == 1;
            m.MasterToleranceVisible = graph.colorDiffGraph.hasMasterTolerance == 1;
            m.ProjectionToleranceVisible = graph.colorDiffGraph.treateMaster == 1;
            m.AllSampleVisible = graph.colorDiffGraph.allData == 1;
            m.Title.Label.Text = graph.colorDiffGraph.graphTitle;
            m.Title.Label.Visible = graph.colorDiffGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = graph.colorDiffGraph.titleFontSize;
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.titleFont.lfItalic;
            m.Title.Label.Font.Weight = graph.colorDiffGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.graphTitleColor);
            // The first axis label is the L axis title. Unlike the spectral graph, a label that
            // trims to empty falls back to firstItemLabel. For example, "\r\n" with firstItemLabel
            // "L*" shows "L*".
            var strFstLabel = graph.colorDiffGraph.strFstAxisLabel.TrimStart('\r', '\n');
            m.LAxisTitleY.Label.Text = strFstLabel == "" ? graph.colorDiffGraph.firstItemLabel : strFstLabel;
            m.LAxisTitleY.Label.Visible = graph.colorDiffGraph.showFstAxisTitle == 1;
            m.LAxisTitleY.Label.Font.SizeInPoints = graph.colorDiffGraph.fstLabelFontSize;
            m.LAxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.fstLabelFont.lfItalic;
            m.LAxisTitleY.Label.Font.Weight = graph.colorDiffGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.LAxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.firstItemLabelColor);
            // LAxisY and AxisY (assigned just below) receive the same firstItemMin, firstItemMax
            // and auto flags. A change to one mapping usually means checking the other.
            m.LAxisY.Min.ManualValue = graph.colorDiffGraph.firstItemMin;
            m.LAxisY.Min.Auto = graph.colorDiffGraph.autoFirstItemMin == 1;
            m.LAxisY.Max.ManualValue = graph.colorDiffGraph.firstItemMax;
            m.LAxisY.Max.Auto = graph.colorDiffGraph.autoFirstItemMax == 1;
            // The L axis decimal digits use the clamp 3 or more to 2. Grid spacing here keeps four
            // decimals rather than one, so 1.23456 becomes 1.2346.
            m.LAxisY.DecimalPlace = graph.colorDiffGraph.fstDecimalDigit >= 3 ? 2 : graph.colorDiffGraph.fstDecimalDigit;
            m.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorDiffGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.LScaleY.MainScale.GridSpacing.Auto = graph.colorDiffGraph.autoFirstItemMajorUnit == 1;
            m.AxisY.Min.ManualValue = graph.colorDiffGraph.firstItemMin;
            m.AxisY.Min.Auto = graph.colorDiffGraph.autoFirstItemMin == 1;
            m.AxisY.Max.ManualValue = graph.colorDiffGraph.firstItemMax;
            m.AxisY.Max.Auto = graph.colorDiffGraph.autoFirstItemMax == 1;
            // scdDecimalDigit is cast to int without the clamp used for the L axis, so a stored 5
            // stays 5. AxisX below receives the same value.
            m.AxisY.DecimalPlace = (int)graph.colorDiffGraph.scdDecimalDigit;
            // One flag, autoScdTrdItemCenterPt, sets Auto for both centre coordinates together.
            // The manual X and Y are still stored from the record.
            m.CenterPointData.ManualValue.CenterX = graph.colorDiffGraph.scdItemCenter;
            m.CenterPointData.ManualValue.CenterY = graph.colorDiffGraph.trdItemMax;
            m.CenterPointData.Auto = graph.colorDiffGraph.autoScdTrdItemCenterPt == 1;
            // The maximum width and its Auto flag come from the second and third item range
            // fields. Its grid spacing below is rounded to four decimals, like the L axis.
            m.MaxWidthData.ManualValue = graph.colorDiffGraph.scdTrdItemRangeMax;
            m.MaxWidthData.Auto = graph.colorDiffGraph.autoScdTrdItemRangeMax == 1;
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorDiffGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = graph.colorDiffGraph.autoScdTrdItemMajorUnit == 1;
            m.AxisX.DecimalPlace = (int)graph.colorDiffGraph.scdDecimalDigit;
            // The second axis label trims leading CR and LF, and falls back to secondItemLabel
            // when nothing remains, following the same rule as the L axis title.
            var strScdLabel = graph.colorDiffGraph.strScdAxisLabel.TrimStart('\r', '\n');
            m.AxisTitleX.Label.Text = strScdLabel == "" ? graph.colorDiffGraph.secondItemLabel : strScdLabel;
            m.AxisTitleX.Label.Visible = graph.colorDiffGraph.showScdAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = graph.colorDiffGraph.scdLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.scdLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = graph.colorDiffGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.scdTrdItemLabelColor);
            var strTrdLabel = graph.colorDiffGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            m.AxisTitleY.Label.Text = strTrdLabel == "" ? graph.colorDiffGraph.thirdItemLabel : strTrdLabel;
            m.AxisTitleY.Label.Text = graph.colorDiffGraph.thirdItemLabel;
            // Visibility, font and colour for this title come from the third item fields. Weight
            // is Bold only at exactly 700.
            m.AxisTitleY.Label.Visible = graph.colorDiffGraph.showTrdAxisTitle == 1;
            m.AxisTitleY.Label.Font.SizeInPoints = graph.colorDiffGraph.trdLabelFontSize;
            m.AxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.trdLabelFont.lfItalic;
            m.AxisTitleY.Label.Font.Weight = graph.colorDiffGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.trdItemLabelColor);
            // 観察条件作成
            var obsConditionList = CreateObservationConditionList(
                       graph.colorDiffGraph.drawOleCrmDiffObj.multiMode,
                       graph.colorDiffGraph.drawOleCrmDiffObj.illuminantNo,
                       graph.colorDiffGraph.drawOleCrmDiffObj.secondaryIlluminant,
                       graph.colorDiffGraph.drawOleCrmDiffObj.tertiaryIlluminant,
                       obsConditionPrimary,
                       obsConditionSecondary,
                       obsConditionTertiary);
            // UpdateData receives the fully configured model state together with the observation
            // list built just above, and it runs before the legend is hidden.
            m.UpdateData(dataTree, obsConditionList, sessionInfo);
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }

        /// <summary>
        /// Builds a Hunter Lab colour-difference graph model from the same colorDiffGraph record
        /// and observation inputs as the Lab converter. The steps match that converter field by
        /// field, except that ProjectionToleranceVisible is not assigned and keeps the model
        /// default. The two methods stay in step only by duplication, so a mapping change in one
        /// needs the same change in the other.
        /// </summary>
        private static ICanvasItemModel ConvertDeltaHunterLabGraphModel(
            Graph graph,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            DradeVio.Welrevel.Libs.Core.QC.DataTree dataTree,
            SessionInfo sessionInfo)
        {
            var m = new DeltaHunterLabGraphModel();
            m.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            m.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            m.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            m.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            // The mode mapping matches the Lab converter but uses DeltaHunterLabGraphModel's own
            // enum. Values outside 0 to 3 give DeltaLAB.
            switch (graph.colorDiffGraph.graphMode)
            {
                case 0:
                    m.PlotType = DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB;
                    break;
                case 1:
                    m.PlotType = DeltaHunterLabGraphModel.PlotTypeEnum.DeltaAB;
                    break;
                case 2:
                    m.PlotType = DeltaHunterLabGraphModel.PlotTypeEnum.DeltaAL;
                    break;
                case 3:
                    m.PlotType = DeltaHunterLabGraphModel.PlotTypeEnum.DeltaBL;
                    break;
                default:
                    m.PlotType = DeltaHunterLabGraphModel.PlotTypeEnum.DeltaLAB;
                    break;
            }
            if (graph.colorDiffGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(graph.colorDiffGraph.bkColor);
            }
            if (graph.colorDiffGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(graph.colorDiffGraph.plotAreaColor);
            }
            m.Pane.BorderColor = ConvertColorCodeToHex(graph.colorDiffGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(graph.colorDiffGraph.gridColor);
            m.GridVisible = graph.colorDiffGraph.hasGrid == 1;
            // Only the tolerance and master tolerance flags are copied here. No field from the
            // record sets the projection tolerance for this model.
            m.ToleranceVisible = graph.colorDiffGraph.hasTolerance == 1;
            m.MasterToleranceVisible = graph.colorDiffGraph.hasMasterTolerance == 1;
            m.AllSampleVisible = graph.colorDiffGraph.allData == 1;
            m.Title.Label.Text = graph.colorDiffGraph.graphTitle;
            m.Title.Label.Visible = graph.colorDiffGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = graph.colorDiffGraph.titleFontSize;
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.titleFont.lfItalic;
            m.Title.Label.Font.Weight = graph.colorDiffGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.graphTitleColor);
            var strFstLabel = graph.colorDiffGraph.strFstAxisLabel.TrimStart('\r', '\n');
            m.LAxisTitleY.Label.Text = strFstLabel == "" ? graph.colorDiffGraph.firstItemLabel : strFstLabel;
            m.LAxisTitleY.Label.Visible = graph.colorDiffGraph.showFstAxisTitle == 1;
            m.LAxisTitleY.Label.Font.SizeInPoints = graph.colorDiffGraph.fstLabelFontSize;
            m.LAxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.fstLabelFont.lfItalic;
            m.LAxisTitleY.Label.Font.Weight = graph.colorDiffGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.LAxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.firstItemLabelColor);
            m.LAxisY.Min.ManualValue = graph.colorDiffGraph.firstItemMin;
            m.LAxisY.Min.Auto = graph.colorDiffGraph.autoFirstItemMin == 1;
            m.LAxisY.Max.ManualValue = graph.colorDiffGraph.firstItemMax;
            m.LAxisY.Max.Auto = graph.colorDiffGraph.autoFirstItemMax == 1;
            // The same clamp and four-decimal rounding as the Lab graph apply: a stored digit
            // count of 4 gives 2, and a spacing of 0.55555 gives 0.5556.
            m.LAxisY.DecimalPlace = graph.colorDiffGraph.fstDecimalDigit >= 3 ? 2 : graph.colorDiffGraph.fstDecimalDigit;
            m.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorDiffGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.LScaleY.MainScale.GridSpacing.Auto = graph.colorDiffGraph.autoFirstItemMajorUnit == 1;
            m.AxisY.Min.ManualValue = graph.colorDiffGraph.firstItemMin;
            m.AxisY.Min.Auto = graph.colorDiffGraph.autoFirstItemMin == 1;
            m.AxisY.Max.ManualValue = graph.colorDiffGraph.firstItemMax;
            m.AxisY.Max.Auto = graph.colorDiffGraph.autoFirstItemMax == 1;
            // As in the Lab converter, the Y and X decimal places both come from scdDecimalDigit,
            // cast without clamping.
            m.AxisY.DecimalPlace = (int)graph.colorDiffGraph.scdDecimalDigit;
            m.CenterPointData.ManualValue.CenterX = graph.colorDiffGraph.scdItemCenter;
            m.CenterPointData.ManualValue.CenterY = graph.colorDiffGraph.trdItemMax;
            m.CenterPointData.Auto = graph.colorDiffGraph.autoScdTrdItemCenterPt == 1;
            m.MaxWidthData.ManualValue = graph.colorDiffGraph.scdTrdItemRangeMax;
            m.MaxWidthData.Auto = graph.colorDiffGraph.autoScdTrdItemRangeMax == 1;
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.colorDiffGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = graph.colorDiffGraph.autoScdTrdItemMajorUnit == 1;
            m.AxisX.DecimalPlace = (int)graph.colorDiffGraph.scdDecimalDigit;
            var strScdLabel = graph.colorDiffGraph.strScdAxisLabel.TrimStart('\r', '\n');
            // A second axis label that is empty after trimming leading line breaks is replaced by
            // secondItemLabel.
            m.AxisTitleX.Label.Text = strScdLabel == "" ? graph.colorDiffGraph.secondItemLabel : strScdLabel;
            m.AxisTitleX.Label.Visible = graph.colorDiffGraph.showScdAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = graph.colorDiffGraph.scdLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.scdLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = graph.colorDiffGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.scdTrdItemLabelColor);
            var strTrdLabel = graph.colorDiffGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            m.AxisTitleY.Label.Text = strTrdLabel == "" ? graph.colorDiffGraph.thirdItemLabel : strTrdLabel;
            m.AxisTitleY.Label.Text = graph.colorDiffGraph.thirdItemLabel;
            m.AxisTitleY.Label.Visible = graph.colorDiffGraph.showTrdAxisTitle == 1;
            m.AxisTitleY.Label.Font.SizeInPoints = graph.colorDiffGraph.trdLabelFontSize;
            m.AxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)graph.colorDiffGraph.trdLabelFont.lfItalic;
            m.AxisTitleY.Label.Font.Weight = graph.colorDiffGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.colorDiffGraph.trdItemLabelColor);
            // 観察条件作成
            var obsConditionList = CreateObservationConditionList(
                       graph.colorDiffGraph.drawOleCrmDiffObj.multiMode,
                       graph.colorDiffGraph.drawOleCrmDiffObj.illuminantNo,
                       graph.colorDiffGraph.drawOleCrmDiffObj.secondaryIlluminant,
                       graph.colorDiffGraph.drawOleCrmDiffObj.tertiaryIlluminant,
                       obsConditionPrimary,
                       obsConditionSecondary,
                       obsConditionTertiary);
            // Data is loaded only after the observation list is built from the record's illuminant
            // settings and the three supplied conditions.
            m.UpdateData(dataTree, obsConditionList, sessionInfo);
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }
    }
}
