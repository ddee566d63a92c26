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
        /// obj.kMSpectralGraph and obj.oCXSerialization, so obj and both of those members must be
        /// non-null. Flags in the record are integers, and only the value 1 turns a feature on; any
        /// other value counts as off.
        /// </summary>
        private static ICanvasItemModel ConvertSpectralGraphModel(Graph obj)
        {
            var m = new SpectralGraphModel();
            m.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            // The stored top coordinate is negated to give the model's Y position. For example, a
            // stored top of -120 becomes a Y position of 120.
            m.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            // The height is taken as bottom minus top, and its sign is fixed below. For example,
            // top -120 and bottom -300 give -180, which becomes 180.
            m.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            // The width is not made positive the way the height is, so a record with right less
            // than left gives a negative width.
            m.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            // Modes 0 and 3 both plot dE values. Any mode not listed also falls back to dE values,
            // so an unexpected mode still produces a usable graph.
            switch (obj.kMSpectralGraph.graphMode)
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
            // The background colour is set only when the "none fill" flag is 0. Otherwise the
            // model keeps its default background.
            if (obj.kMSpectralGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(obj.kMSpectralGraph.bkColor);
            }
            if (obj.kMSpectralGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(obj.kMSpectralGraph.plotAreaColor);
            }
            // The border and grid colours are always copied, whether or not the fills above were
            // applied.
            m.Pane.BorderColor = ConvertColorCodeToHex(obj.kMSpectralGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(obj.kMSpectralGraph.gridColor);
            m.GridVisible = obj.kMSpectralGraph.hasGrid == 1;
            m.DifferenceVisible = obj.kMSpectralGraph.hasRefDiff == 1;
            m.AllSampleVisible = obj.kMSpectralGraph.allData == 1;
            m.ColorBarVisible = obj.kMSpectralGraph.hasColorBar == 1;
            m.Title.Label.Text = obj.kMSpectralGraph.graphTitle;
            m.Title.Label.Visible = obj.kMSpectralGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = obj.kMSpectralGraph.titleFontSize;
            // lfItalic is cast straight to HtFontStyle, so its integer value must match that
            // enum's members.
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.kMSpectralGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 becomes Bold. Every other weight, including heavier
            // ones, becomes None.
            m.Title.Label.Font.Weight = obj.kMSpectralGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(obj.kMSpectralGraph.graphTitleColor);
            // Leading CR and LF characters are stripped from the label. If nothing is left after
            // stripping, the raw label is used instead, so a label made only of line breaks keeps
            // those breaks.
            var strFstLabel = obj.kMSpectralGraph.fstLabel.TrimStart('\r', '\n');
            m.AxisTitleX.Label.Text = strFstLabel == "" ? obj.kMSpectralGraph.fstLabel : strFstLabel;
            m.AxisTitleX.Label.Visible = obj.kMSpectralGraph.mBshowFstAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = obj.kMSpectralGraph.fstLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.kMSpectralGraph.fstLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = obj.kMSpectralGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.kMSpectralGraph.fstLabelColor);
            m.AxisX.Min.ManualValue = obj.kMSpectralGraph.firstItemMin;
            m.AxisX.Min.Auto = obj.kMSpectralGraph.autoFstMin == 1;
            m.AxisX.Max.ManualValue = obj.kMSpectralGraph.firstItemMax;
            m.AxisX.Max.Auto = obj.kMSpectralGraph.autoFstMax == 1;
            // The number of decimal places is capped at 2. For example, 3 or 5 both become 2,
            // while 0 to 2 pass through unchanged.
            m.AxisX.DecimalPlace = obj.kMSpectralGraph.fstDecimalDigit >= 3 ? 2 : obj.kMSpectralGraph.fstDecimalDigit;
            // The grid spacing is rounded to 1 decimal place, with midpoints rounded away from
            // zero. For example, 12.25 becomes 12.3 and -0.05 becomes -0.1.
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMSpectralGraph.firstItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = obj.kMSpectralGraph.autoFstMajorUnit == 1;
            // The Y1 and Y2 axis titles get visibility, font and colour from the record, but their
            // label text is never set here.
            m.AxisTitleY1.Label.Visible = obj.kMSpectralGraph.mBshowScdAxisTitle == 1;
            m.AxisTitleY1.Label.Font.SizeInPoints = obj.kMSpectralGraph.scdLabelFontSize;
            m.AxisTitleY1.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.kMSpectralGraph.scdLabelFont.lfItalic;
            m.AxisTitleY1.Label.Font.Weight = obj.kMSpectralGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY1.Label.Color = ConvertColorCodeToHex(obj.kMSpectralGraph.scdLabelColor);
            m.AxisY1.Min.ManualValue = obj.kMSpectralGraph.scdItemMin;
            m.AxisY1.Min.Auto = obj.kMSpectralGraph.autoScdMin == 1;
            m.AxisY1.Max.ManualValue = obj.kMSpectralGraph.scdItemMax;
            m.AxisY1.Max.Auto = obj.kMSpectralGraph.autoScdMax == 1;
            m.AxisY1.DecimalPlace = obj.kMSpectralGraph.scdDecimalDigit >= 3 ? 2 : obj.kMSpectralGraph.scdDecimalDigit;
            m.ScaleY1.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMSpectralGraph.scdItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleY1.MainScale.GridSpacing.Auto = obj.kMSpectralGraph.autoScdMajorUnit == 1;
            m.AxisTitleY2.Label.Visible = obj.kMSpectralGraph.mBshowTrdAxisTitle == 1;
            m.AxisTitleY2.Label.Font.SizeInPoints = obj.kMSpectralGraph.trdLabelFontSize;
            m.AxisTitleY2.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.kMSpectralGraph.trdLabelFont.lfItalic;
            m.AxisTitleY2.Label.Font.Weight = obj.kMSpectralGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY2.Label.Color = ConvertColorCodeToHex(obj.kMSpectralGraph.trdLabelColor);
            m.AxisY2.Min.ManualValue = obj.kMSpectralGraph.trdItemMin;
            m.AxisY2.Min.Auto = obj.kMSpectralGraph.autoTrdMin == 1;
            m.AxisY2.Max.ManualValue = obj.kMSpectralGraph.trdItemMax;
            m.AxisY2.Max.Auto = obj.kMSpectralGraph.autoTrdMax == 1;
            m.AxisY2.DecimalPlace = obj.kMSpectralGraph.trdDecimalDigit >= 3 ? 2 : obj.kMSpectralGraph.trdDecimalDigit;
            m.ScaleY2.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMSpectralGraph.trdItemMajorUnit, 1, MidpointRounding.AwayFromZero);
            m.ScaleY2.MainScale.GridSpacing.Auto = obj.kMSpectralGraph.autoTrdMajorUnit == 1;
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }

        /// <summary>
        /// Builds a ΔL*a*b* graph model from a colour-difference graph record. The dataTree, the
        /// observation conditions and sessionInfo are passed to UpdateData, so all the display
        /// settings must be assigned before that call.
        /// </summary>
        private static ICanvasItemModel ConvertDeltaLabGraphModel(
            Graph obj,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            DradeVio.Welrevel.Libs.Core.QC.DataTree dataTree,
            SessionInfo sessionInfo)
        {
            var m = new DeltaLabGraphModel();
            m.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            m.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            m.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            m.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            // Modes 0 to 3 map in order to LAB, AB, AL and BL. Any other mode falls back to LAB.
            switch (obj.colorDiffGraph.graphMode)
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
            if (obj.colorDiffGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(obj.colorDiffGraph.bkColor);
            }
            if (obj.colorDiffGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(obj.colorDiffGraph.plotAreaColor);
            }
            m.Pane.BorderColor = ConvertColorCodeToHex(obj.colorDiffGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(obj.colorDiffGraph.gridColor);
            m.GridVisible = obj.colorDiffGraph.hasGrid == 1;
            m.ToleranceVisible = obj.colorDiffGraph.hasTolerance == 1;
            m.MasterToleranceVisible = obj.colorDiffGraph.hasMasterTolerance == 1;
            // Projection tolerance visibility is taken from the treateMaster flag, not from a
            // separate projection flag.
            m.ProjectionToleranceVisible = obj.colorDiffGraph.treateMaster == 1;
            m.AllSampleVisible = obj.colorDiffGraph.allData == 1;
            m.Title.Label.Text = obj.colorDiffGraph.graphTitle;
            m.Title.Label.Visible = obj.colorDiffGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = obj.colorDiffGraph.titleFontSize;
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.titleFont.lfItalic;
            m.Title.Label.Font.Weight = obj.colorDiffGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.graphTitleColor);
            var strFstLabel = obj.colorDiffGraph.strFstAxisLabel.TrimStart('\r', '\n');
            // If the stripped axis string is empty, firstItemLabel is used. Unlike the spectral
            // graph, the fallback here is a different field, not the raw string.
            m.LAxisTitleY.Label.Text = strFstLabel == "" ? obj.colorDiffGraph.firstItemLabel : strFstLabel;
            m.LAxisTitleY.Label.Visible = obj.colorDiffGraph.showFstAxisTitle == 1;
            m.LAxisTitleY.Label.Font.SizeInPoints = obj.colorDiffGraph.fstLabelFontSize;
            m.LAxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.fstLabelFont.lfItalic;
            m.LAxisTitleY.Label.Font.Weight = obj.colorDiffGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.LAxisTitleY.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.firstItemLabelColor);
            m.LAxisY.Min.ManualValue = obj.colorDiffGraph.firstItemMin;
            m.LAxisY.Min.Auto = obj.colorDiffGraph.autoFirstItemMin == 1;
            m.LAxisY.Max.ManualValue = obj.colorDiffGraph.firstItemMax;
            m.LAxisY.Max.Auto = obj.colorDiffGraph.autoFirstItemMax == 1;
            // The L-axis decimal places are capped at 2. The AxisX and AxisY decimal places
            // further down come from scdDecimalDigit with no cap.
            m.LAxisY.DecimalPlace = obj.colorDiffGraph.fstDecimalDigit >= 3 ? 2 : obj.colorDiffGraph.fstDecimalDigit;
            // The colour-difference grid spacing is rounded to 4 decimal places. For example,
            // 0.12345 becomes 0.1235.
            m.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(obj.colorDiffGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.LScaleY.MainScale.GridSpacing.Auto = obj.colorDiffGraph.autoFirstItemMajorUnit == 1;
            // AxisY takes the same min and max values and Auto flags as the L axis, from the
            // first-item fields.
            m.AxisY.Min.ManualValue = obj.colorDiffGraph.firstItemMin;
            m.AxisY.Min.Auto = obj.colorDiffGraph.autoFirstItemMin == 1;
            m.AxisY.Max.ManualValue = obj.colorDiffGraph.firstItemMax;
            m.AxisY.Max.Auto = obj.colorDiffGraph.autoFirstItemMax == 1;
            m.AxisY.DecimalPlace = (int)obj.colorDiffGraph.scdDecimalDigit;
            // The manual centre point is built from scdItemCenter for X and trdItemMax for Y.
            m.CenterPointData.ManualValue.CenterX = obj.colorDiffGraph.scdItemCenter;
            m.CenterPointData.ManualValue.CenterY = obj.colorDiffGraph.trdItemMax;
            m.CenterPointData.Auto = obj.colorDiffGraph.autoScdTrdItemCenterPt == 1;
            // Both ab-plane axes share a single maximum width value and a single grid spacing
            // value.
            m.MaxWidthData.ManualValue = obj.colorDiffGraph.scdTrdItemRangeMax;
            m.MaxWidthData.Auto = obj.colorDiffGraph.autoScdTrdItemRangeMax == 1;
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(obj.colorDiffGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = obj.colorDiffGraph.autoScdTrdItemMajorUnit == 1;
            m.AxisX.DecimalPlace = (int)obj.colorDiffGraph.scdDecimalDigit;
            var strScdLabel = obj.colorDiffGraph.strScdAxisLabel.TrimStart('\r', '\n');
            m.AxisTitleX.Label.Text = strScdLabel == "" ? obj.colorDiffGraph.secondItemLabel : strScdLabel;
            m.AxisTitleX.Label.Visible = obj.colorDiffGraph.showScdAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = obj.colorDiffGraph.scdLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.scdLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = obj.colorDiffGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.scdTrdItemLabelColor);
            var strTrdLabel = obj.colorDiffGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            // This assignment is overwritten on the very next line, so the text that stays on the
            // title is always thirdItemLabel.
            m.AxisTitleY.Label.Text = strTrdLabel == "" ? obj.colorDiffGraph.thirdItemLabel : strTrdLabel;
            m.AxisTitleY.Label.Text = obj.colorDiffGraph.thirdItemLabel;
            m.AxisTitleY.Label.Visible = obj.colorDiffGraph.showTrdAxisTitle == 1;
            m.AxisTitleY.Label.Font.SizeInPoints = obj.colorDiffGraph.trdLabelFontSize;
            m.AxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.trdLabelFont.lfItalic;
            m.AxisTitleY.Label.Font.Weight = obj.colorDiffGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.trdItemLabelColor);
            // 観察条件作成
            var obsConditionList = CreateObservationConditionList(
                       obj.colorDiffGraph.drawOleCrmDiffObj.multiMode,
                       obj.colorDiffGraph.drawOleCrmDiffObj.illuminantNo,
                       obj.colorDiffGraph.drawOleCrmDiffObj.secondaryIlluminant,
                       obj.colorDiffGraph.drawOleCrmDiffObj.tertiaryIlluminant,
                       obsConditionPrimary,
                       obsConditionSecondary,
                       obsConditionTertiary);
            // The observation condition list is built from the record's illuminant settings and
            // the three conditions passed in. UpdateData then runs it against dataTree after all
            // the settings above are in place.
            m.UpdateData(dataTree, obsConditionList, sessionInfo);
            // This runs after UpdateData, so the legend stays hidden even if UpdateData changes
            // it.
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }

        /// <summary>
        /// Builds a Hunter ΔLab graph model. It follows the same steps and mappings as the ΔL*a*b*
        /// converter, except that there is no projection tolerance flag.
        /// </summary>
        private static ICanvasItemModel ConvertDeltaHunterLabGraphModel(
            Graph obj,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            DradeVio.Welrevel.Libs.Core.QC.DataTree dataTree,
            SessionInfo sessionInfo)
        {
            var m = new DeltaHunterLabGraphModel();
            m.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            m.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            m.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (m.Height_Px < 0)
            {
                m.Height_Px = m.Height_Px * -1;
            }
            m.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            // Modes 0 to 3 map to LAB, AB, AL and BL. Any other value falls back to LAB.
            switch (obj.colorDiffGraph.graphMode)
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
            if (obj.colorDiffGraph.noneFillBack == 0)
            {
                m.BackGround.BackColor = ConvertColorCodeToHex(obj.colorDiffGraph.bkColor);
            }
            if (obj.colorDiffGraph.noneFillPlotAreaBack == 0)
            {
                m.Pane.BackColor = ConvertColorCodeToHex(obj.colorDiffGraph.plotAreaColor);
            }
            m.Pane.BorderColor = ConvertColorCodeToHex(obj.colorDiffGraph.plotAreaFrmColor);
            m.GridColor = ConvertColorCodeToHex(obj.colorDiffGraph.gridColor);
            m.GridVisible = obj.colorDiffGraph.hasGrid == 1;
            m.ToleranceVisible = obj.colorDiffGraph.hasTolerance == 1;
            m.MasterToleranceVisible = obj.colorDiffGraph.hasMasterTolerance == 1;
            m.AllSampleVisible = obj.colorDiffGraph.allData == 1;
            m.Title.Label.Text = obj.colorDiffGraph.graphTitle;
            m.Title.Label.Visible = obj.colorDiffGraph.hasGraphTitle == 1;
            m.Title.Label.Font.SizeInPoints = obj.colorDiffGraph.titleFontSize;
            m.Title.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.titleFont.lfItalic;
            m.Title.Label.Font.Weight = obj.colorDiffGraph.titleFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.Title.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.graphTitleColor);
            var strFstLabel = obj.colorDiffGraph.strFstAxisLabel.TrimStart('\r', '\n');
            m.LAxisTitleY.Label.Text = strFstLabel == "" ? obj.colorDiffGraph.firstItemLabel : strFstLabel;
            m.LAxisTitleY.Label.Visible = obj.colorDiffGraph.showFstAxisTitle == 1;
            m.LAxisTitleY.Label.Font.SizeInPoints = obj.colorDiffGraph.fstLabelFontSize;
            m.LAxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.fstLabelFont.lfItalic;
            m.LAxisTitleY.Label.Font.Weight = obj.colorDiffGraph.fstLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.LAxisTitleY.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.firstItemLabelColor);
            m.LAxisY.Min.ManualValue = obj.colorDiffGraph.firstItemMin;
            m.LAxisY.Min.Auto = obj.colorDiffGraph.autoFirstItemMin == 1;
            m.LAxisY.Max.ManualValue = obj.colorDiffGraph.firstItemMax;
            m.LAxisY.Max.Auto = obj.colorDiffGraph.autoFirstItemMax == 1;
            m.LAxisY.DecimalPlace = obj.colorDiffGraph.fstDecimalDigit >= 3 ? 2 : obj.colorDiffGraph.fstDecimalDigit;
            // The grid spacing is rounded to 4 decimal places with midpoints rounded away from
            // zero, the same as in the ΔL*a*b* graph.
            m.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(obj.colorDiffGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.LScaleY.MainScale.GridSpacing.Auto = obj.colorDiffGraph.autoFirstItemMajorUnit == 1;
            m.AxisY.Min.ManualValue = obj.colorDiffGraph.firstItemMin;
            m.AxisY.Min.Auto = obj.colorDiffGraph.autoFirstItemMin == 1;
            m.AxisY.Max.ManualValue = obj.colorDiffGraph.firstItemMax;
            m.AxisY.Max.Auto = obj.colorDiffGraph.autoFirstItemMax == 1;
            m.AxisY.DecimalPlace = (int)obj.colorDiffGraph.scdDecimalDigit;
            // The centre point is built from scdItemCenter for X and trdItemMax for Y, the same
            // pairing as in the ΔL*a*b* graph.
            m.CenterPointData.ManualValue.CenterX = obj.colorDiffGraph.scdItemCenter;
            m.CenterPointData.ManualValue.CenterY = obj.colorDiffGraph.trdItemMax;
            m.CenterPointData.Auto = obj.colorDiffGraph.autoScdTrdItemCenterPt == 1;
            m.MaxWidthData.ManualValue = obj.colorDiffGraph.scdTrdItemRangeMax;
            m.MaxWidthData.Auto = obj.colorDiffGraph.autoScdTrdItemRangeMax == 1;
            m.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(obj.colorDiffGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            m.ScaleX.MainScale.GridSpacing.Auto = obj.colorDiffGraph.autoScdTrdItemMajorUnit == 1;
            m.AxisX.DecimalPlace = (int)obj.colorDiffGraph.scdDecimalDigit;
            var strScdLabel = obj.colorDiffGraph.strScdAxisLabel.TrimStart('\r', '\n');
            m.AxisTitleX.Label.Text = strScdLabel == "" ? obj.colorDiffGraph.secondItemLabel : strScdLabel;
            m.AxisTitleX.Label.Visible = obj.colorDiffGraph.showScdAxisTitle == 1;
            m.AxisTitleX.Label.Font.SizeInPoints = obj.colorDiffGraph.scdLabelFontSize;
            m.AxisTitleX.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.scdLabelFont.lfItalic;
            m.AxisTitleX.Label.Font.Weight = obj.colorDiffGraph.scdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.scdTrdItemLabelColor);
            var strTrdLabel = obj.colorDiffGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            // This assignment is overwritten on the next line, so the title ends up as
            // thirdItemLabel.
            m.AxisTitleY.Label.Text = strTrdLabel == "" ? obj.colorDiffGraph.thirdItemLabel : strTrdLabel;
            m.AxisTitleY.Label.Text = obj.colorDiffGraph.thirdItemLabel;
            m.AxisTitleY.Label.Visible = obj.colorDiffGraph.showTrdAxisTitle == 1;
            m.AxisTitleY.Label.Font.SizeInPoints = obj.colorDiffGraph.trdLabelFontSize;
            m.AxisTitleY.Label.Font.Style = (Gui.CanvasElements.HtFontStyle)obj.colorDiffGraph.trdLabelFont.lfItalic;
            m.AxisTitleY.Label.Font.Weight = obj.colorDiffGraph.trdLabelFont.lfWeight == 700 ? Gui.CanvasElements.HtFontweight.Bold : Gui.CanvasElements.HtFontweight.Normal;
            m.AxisTitleY.Label.Color = ConvertColorCodeToHex(obj.colorDiffGraph.trdItemLabelColor);
            // 観察条件作成
            var obsConditionList = CreateObservationConditionList(
                       obj.colorDiffGraph.drawOleCrmDiffObj.multiMode,
                       obj.colorDiffGraph.drawOleCrmDiffObj.illuminantNo,
                       obj.colorDiffGraph.drawOleCrmDiffObj.secondaryIlluminant,
                       obj.colorDiffGraph.drawOleCrmDiffObj.tertiaryIlluminant,
                       obsConditionPrimary,
                       obsConditionSecondary,
                       obsConditionTertiary);
            // UpdateData has to run after every display setting is assigned, and before the legend
            // is hidden.
            m.UpdateData(dataTree, obsConditionList, sessionInfo);
            m.LegendLabel.Label.Visible = false;    // Legend(凡例)は表示できないので、開くたびにhideする。
            return m;
        }
    }
}
