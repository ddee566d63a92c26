using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        /// <summary>
        /// Builds a histogram canvas item from a stored trend-graph layout. It copies the position,
        /// size, colours, fonts, title, X-axis range and grid spacing, then loads data for the
        /// header's colour entry.
        /// </summary>
        private static ICanvasItemModel ConvertHistogramModel(Graph obj, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var histogramModel = new HistogramModel();
            histogramModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            // The stored top coordinate is negated to get the canvas Y position, so a header top
            // of 120 gives PositionY_Px = -120. The same sign flip is used for every converted
            // item type.
            histogramModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            // Height is bottom minus top. The next check turns a negative result positive, so top
            // 300 and bottom 100 give -200, which becomes 200.
            histogramModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (histogramModel.Height_Px < 0)
            {
                histogramModel.Height_Px = histogramModel.Height_Px * -1;
            }
            histogramModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;

            histogramModel.TargetVisible = obj.trendGraph.hasTarget == 1;
            histogramModel.ToleranceUpperVisible = obj.trendGraph.hasUpperLimit == 1;
            histogramModel.ToleranceLowerVisible = obj.trendGraph.hasLowerLimit == 1;
            // A noneFill flag of 0 means the background is filled with the stored colour. Any
            // other value leaves the model's default background.
            if (obj.trendGraph.noneFillBack == 0)
            {
                histogramModel.BackGround.BackColor = ConvertColorCodeToHex(obj.trendGraph.backColor);
            }
            if (obj.trendGraph.noneFillPlotAreaBack == 0)
            {
                histogramModel.Pane.BackColor = ConvertColorCodeToHex(obj.trendGraph.plotAreaColor);
            }
            histogramModel.Pane.BorderColor = ConvertColorCodeToHex(obj.trendGraph.plotAreaFrmColor);
            histogramModel.GridColor = ConvertColorCodeToHex(obj.trendGraph.gridColor);
            histogramModel.GridVisible = obj.trendGraph.hasGrid == 1;
            histogramModel.Title.Label.Text = obj.trendGraph.graphTitle;
            histogramModel.Title.Label.Visible = obj.trendGraph.hasGraphTitle == 1;
            histogramModel.Title.Label.Font.SizeInPoints = obj.trendGraph.titleFontSize;
            // The italic byte is cast straight to HtFontStyle, so its raw value must line up with
            // a member of that enum.
            histogramModel.Title.Label.Font.Style = (HtFontStyle)obj.trendGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 counts as bold. Any other weight, such as 600 or 800,
            // becomes Normal.
            histogramModel.Title.Label.Font.Weight = obj.trendGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.Title.Label.Color = ConvertColorCodeToHex(obj.trendGraph.graphTitleColor);
            histogramModel.AxisTitleX.Label.Visible = obj.trendGraph.showXAxisTitle == 1;
            histogramModel.AxisTitleX.Label.Font.SizeInPoints = obj.trendGraph.dataLabelFontSize;
            histogramModel.AxisTitleX.Label.Font.Style = (HtFontStyle)obj.trendGraph.dataLabelFont.lfItalic;
            histogramModel.AxisTitleX.Label.Font.Weight = obj.trendGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.trendGraph.dataLabelColor);
            histogramModel.AxisTitleY1.Label.Visible = obj.trendGraph.showYAxisTitle == 1;
            histogramModel.AxisTitleY1.Label.Font.SizeInPoints = obj.trendGraph.trendFontSize;
            histogramModel.AxisTitleY1.Label.Font.Style = (HtFontStyle)obj.trendGraph.trendLabelFont.lfItalic;
            histogramModel.AxisTitleY1.Label.Font.Weight = obj.trendGraph.trendLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.AxisTitleY1.Label.Color = ConvertColorCodeToHex(obj.trendGraph.trendLabelColor);
            histogramModel.AxisX.Min.ManualValue = Math.Round(obj.trendGraph.axisMin, 2, MidpointRounding.AwayFromZero);
            histogramModel.AxisX.Min.Auto = obj.trendGraph.autoRangeMin == 1;
            histogramModel.AxisX.Max.ManualValue = Math.Round(obj.trendGraph.axisMax, 2, MidpointRounding.AwayFromZero);
            histogramModel.AxisX.Max.Auto = obj.trendGraph.autoRangeMax == 1;
            // Decimal places are capped at 2: a stored 5 becomes 2, while 0, 1 and 2 pass through
            // unchanged.
            histogramModel.AxisX.DecimalPlace = obj.trendGraph.fstDecimalDigit >= 3 ? 2 : obj.trendGraph.fstDecimalDigit;
            // The major unit is rounded to two places away from zero, so 1.125 becomes 1.13.
            var axisMajorUnitManualVal = Math.Round(obj.trendGraph.axisMajorUnit, 2, MidpointRounding.AwayFromZero);
            // Zero or negative spacing, including anything that rounds to 0.00 such as 0.004, is
            // replaced by 0.01. This keeps the manual grid spacing positive.
            histogramModel.ScaleX.MainScale.GridSpacing.ManualValue = axisMajorUnitManualVal > 0 ? axisMajorUnitManualVal : 0.01;
            histogramModel.ScaleX.MainScale.GridSpacing.Auto = obj.trendGraph.autoRangeMajorUnit == 1;
            histogramModel.AxisXNumberOfDivisions = obj.trendGraph.divCount;
            histogramModel.LegendLabel.Label.Visible = false;
            // The histogram is fed a one-element collection holding the list item for the header's
            // colorId.
            ListItemCollection listItems = new ListItemCollection(new List<IListItem>() { CreateListItem(obj.oCXSerialization.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords,
                mesFileData) });
            // Data is loaded only after all layout and axis settings have been copied.
            histogramModel.UpdateData(dataTree
                                    , listItems
                                    , sessionInfo);
            return histogramModel;
        }

        /// <summary>
        /// Builds a statistics label from a stored layout. It returns null when no list item can be
        /// created for the header's colorId, so callers must handle a null result.
        /// </summary>
        private static ICanvasItemModel ConvertStatisticLabelModel(Graph obj, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var statisticLabelModel = new StatisticLabelModel();
            statisticLabelModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            statisticLabelModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            statisticLabelModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (statisticLabelModel.Height_Px < 0)
            {
                statisticLabelModel.Height_Px = statisticLabelModel.Height_Px * -1;
            }
            statisticLabelModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;

            statisticLabelModel.StatisticItem.ListItem = CreateListItem(obj.oCXSerialization.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords,
                mesFileData);
            // Without a list item there is nothing to compute statistics for. The method returns
            // null here, before any statistic flags or fonts are copied.
            if (statisticLabelModel.StatisticItem.ListItem == null)
            {
                return null;
            }
            // Each statistic is shown only when its stored flag is exactly 1.
            statisticLabelModel.StatisticItem.IsMaxValue = obj.oCXSerialization.max == 1;
            statisticLabelModel.StatisticItem.IsMinValue = obj.oCXSerialization.min == 1;
            statisticLabelModel.StatisticItem.IsAverageValue = obj.oCXSerialization.mean == 1;
            statisticLabelModel.StatisticItem.IsStandardDeviation = obj.oCXSerialization.stdDev == 1;
            statisticLabelModel.StatisticItem.IsRange = obj.oCXSerialization.range == 1;
            statisticLabelModel.StatisticItem.IsDataAll = obj.oCXSerialization.allStat == 1;
            // The caption takes its font and colour from the trend-graph data-label settings.
            statisticLabelModel.StatisticLabelCaption.Font.SizeInPoints = obj.trendGraph.dataLabelFontSize;
            statisticLabelModel.StatisticLabelCaption.Font.Style = (HtFontStyle)obj.trendGraph.dataLabelFont.lfItalic;
            statisticLabelModel.StatisticLabelCaption.Font.Weight = obj.trendGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            statisticLabelModel.StatisticLabelCaption.Color = ConvertColorCodeToHex(obj.trendGraph.dataLabelColor);
            return statisticLabelModel;
        }

        /// <summary>
        /// Builds an XY colour-space graph from the stored XY layout. It copies styling, axis
        /// titles, ranges, the centre point and the width, then loads data for the illuminant named
        /// in the drawing object.
        /// </summary>
        private static ICanvasItemModel ConvertXyGraphModel(Graph obj, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo)
        {
            var xyGraphModel = new XyGraphModel();
            xyGraphModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            xyGraphModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            xyGraphModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (xyGraphModel.Height_Px < 0)
            {
                xyGraphModel.Height_Px = xyGraphModel.Height_Px * -1;
            }
            xyGraphModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;

            // Only graph modes 0 and 1 are mapped. Any other mode leaves PlotType at the model's
            // default.
            switch (obj.kMXYGraph.graphMode)
            {
                case 0:
                    xyGraphModel.PlotType = XyGraphModel.PlotTypeEnum.Plot_xy;
                    break;
                case 1:
                    xyGraphModel.PlotType = XyGraphModel.PlotTypeEnum.Plot_Y_xy;
                    break;
            }
            xyGraphModel.AllSampleVisible = obj.kMXYGraph.allData == 1;
            xyGraphModel.ColorSpaceTemplateVisible = obj.kMXYGraph.hasTempImage == 1;
            // Fill flags work as in the histogram: 0 applies the stored colour, and anything else
            // keeps the default.
            if (obj.kMXYGraph.noneFillBack1 == 0)
            {
                xyGraphModel.BackGround.BackColor = ConvertColorCodeToHex(obj.kMXYGraph.bkColor);
            }
            if (obj.kMXYGraph.noneFillPlotAreaBack1 == 0)
            {
                xyGraphModel.Pane.BackColor = ConvertColorCodeToHex(obj.kMXYGraph.plotAreaColor);
            }
            xyGraphModel.Pane.BorderColor = ConvertColorCodeToHex(obj.kMXYGraph.plotAreaFrmColor);
            xyGraphModel.GridColor = ConvertColorCodeToHex(obj.kMXYGraph.gridColor);
            xyGraphModel.GridVisible = obj.kMXYGraph.hasGrid == 1;
            xyGraphModel.Title.Label.Text = obj.kMXYGraph.graphTitle;
            xyGraphModel.Title.Label.Visible = obj.kMXYGraph.hasGraphTitle == 1;
            xyGraphModel.Title.Label.Font.SizeInPoints = obj.kMXYGraph.titleFontSize;
            xyGraphModel.Title.Label.Font.Style = (HtFontStyle)obj.kMXYGraph.titleFont.lfItalic;
            xyGraphModel.Title.Label.Font.Weight = obj.kMXYGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.Title.Label.Color = ConvertColorCodeToHex(obj.kMXYGraph.graphTitleColor);
            // Leading CR and LF characters are removed before the comparison, so a label stored
            // with line breaks in front still matches the constant.
            var firstItemLabel = obj.kMXYGraph.strFstAxisLabel.TrimStart('\r', '\n');
            // When the trimmed axis label equals this constant, the separate firstItemLabel field
            // is used as the title instead.
            xyGraphModel.LAxisTitleY.Label.Text = firstItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                                ? obj.kMXYGraph.firstItemLabel
                                                : firstItemLabel;
            xyGraphModel.LAxisTitleY.Label.Visible = obj.kMXYGraph.showFstAxisTitle == 1;
            xyGraphModel.LAxisTitleY.Label.Font.SizeInPoints = obj.kMXYGraph.fstLabelFontSize;
            xyGraphModel.LAxisTitleY.Label.Font.Style = (HtFontStyle)obj.kMXYGraph.fstLabelFont.lfItalic;
            xyGraphModel.LAxisTitleY.Label.Font.Weight = obj.kMXYGraph.fstLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.LAxisTitleY.Label.Color = ConvertColorCodeToHex(obj.kMXYGraph.firstItemLabelColor);
            // The left Y axis takes the stored min and max without rounding.
            xyGraphModel.LAxisY.Min.ManualValue = obj.kMXYGraph.firstItemMin;
            xyGraphModel.LAxisY.Min.Auto = obj.kMXYGraph.autoFirstItemMin == 1;
            xyGraphModel.LAxisY.Max.ManualValue = obj.kMXYGraph.firstItemMax;
            xyGraphModel.LAxisY.Max.Auto = obj.kMXYGraph.autoFirstItemMax == 1;
            xyGraphModel.LAxisY.DecimalPlace = obj.kMXYGraph.fstDecimalDigit >= 3 ? 2 : obj.kMXYGraph.fstDecimalDigit;
            // XY and two-axis values are rounded to four places, unlike the histogram's two.
            xyGraphModel.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMXYGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.LScaleY.MainScale.GridSpacing.Auto = obj.kMXYGraph.autoFirstItemMajorUnit == 1;
            // The same trim-and-compare rule selects the X axis title text.
            var secondItemLabel = obj.kMXYGraph.strScdAxisLabel.TrimStart('\r', '\n');
            xyGraphModel.AxisTitleX.Label.Text = secondItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                               ? obj.kMXYGraph.secondItemLabel
                                               : secondItemLabel;
            xyGraphModel.AxisTitleX.Label.Visible = obj.kMXYGraph.showScdAxisTitle == 1;
            xyGraphModel.AxisTitleX.Label.Font.SizeInPoints = obj.kMXYGraph.scdLabelFontSize;
            xyGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)obj.kMXYGraph.scdLabelFont.lfItalic;
            xyGraphModel.AxisTitleX.Label.Font.Weight = obj.kMXYGraph.scdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.kMXYGraph.scdTrdItemLabelColor);
            // The same trim-and-compare rule selects the Y axis title text.
            var thirdItemLabel = obj.kMXYGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            xyGraphModel.AxisTitleY.Label.Text = thirdItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                               ? obj.kMXYGraph.thirdItemLabel
                                               : thirdItemLabel;
            xyGraphModel.AxisTitleY.Label.Visible = obj.kMXYGraph.showTrdAxisTitle == 1;
            xyGraphModel.AxisTitleY.Label.Font.SizeInPoints = obj.kMXYGraph.trdLabelFontSize;
            xyGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)obj.kMXYGraph.trdLabelFont.lfItalic;
            xyGraphModel.AxisTitleY.Label.Font.Weight = obj.kMXYGraph.trdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(obj.kMXYGraph.trdItemLabelColor);
            xyGraphModel.AxisY.Min.ManualValue = Math.Round(obj.kMXYGraph.firstItemMin, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.AxisY.Min.Auto = obj.kMXYGraph.autoFirstItemMin == 1;
            xyGraphModel.AxisY.Max.ManualValue = Math.Round(obj.kMXYGraph.firstItemMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.AxisY.Max.Auto = obj.kMXYGraph.autoFirstItemMax == 1;
            xyGraphModel.AxisY.DecimalPlace = obj.kMXYGraph.fstDecimalDigit >= 3 ? 2 : obj.kMXYGraph.fstDecimalDigit;
            // The centre point and maximum width are rounded to four decimal places, away from
            // zero. Their Auto flags are set from separate stored switches.
            xyGraphModel.CenterPointData.ManualValue.CenterX = Math.Round(obj.kMXYGraph.scdItemCenter, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.CenterPointData.ManualValue.CenterY = Math.Round(obj.kMXYGraph.trdItemMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.CenterPointData.Auto = obj.kMXYGraph.autoScdTrdItemCenterPt == 1;
            xyGraphModel.MaxWidthData.ManualValue = Math.Round(obj.kMXYGraph.scdTrdItemRangeMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.MaxWidthData.Auto = obj.kMXYGraph.autoScdTrdItemRangeMax == 1;
            xyGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMXYGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.ScaleX.MainScale.GridSpacing.Auto = obj.kMXYGraph.autoScdTrdItemMajorUnit == 1;
            xyGraphModel.AxisX.DecimalPlace = obj.kMXYGraph.fstDecimalDigit >= 3 ? 2 : obj.kMXYGraph.fstDecimalDigit;
            // The observation condition list is built only from the drawing object's illuminant
            // number, with the other selectors passed as 0.
            var observationConditionList = CreateObservationConditionList(0, obj.kMXYGraph.drawOleCrm2Obj.illuminantNumber, 0, 0
                                                                        , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary);
            // Data is loaded after the scales are set, so the manual values are already in place.
            xyGraphModel.UpdateData(dataTree, observationConditionList, sessionInfo);
            // The legend is hidden after UpdateData. Keep this after the data load if the order
            // changes.
            xyGraphModel.LegendLabel.Label.Visible = false;
            return xyGraphModel;
        }

        /// <summary>
        /// Builds a two-axis graph that plots one colour entry against another. The X data comes
        /// from the header's colorId and the Y data from the drawing object's colorId.
        /// </summary>
        private static ICanvasItemModel ConvertTwoAxisGraphModel(Graph obj, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var twoAxisGraphModel = new TwoAxisGraphModel();
            twoAxisGraphModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            twoAxisGraphModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            twoAxisGraphModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (twoAxisGraphModel.Height_Px < 0)
            {
                twoAxisGraphModel.Height_Px = twoAxisGraphModel.Height_Px * -1;
            }
            twoAxisGraphModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;

            twoAxisGraphModel.AllSampleVisible = obj.kMNXYGraph.allData == 1;
            if (obj.kMNXYGraph.noneFillBack1 == 0)
            {
                twoAxisGraphModel.BackGround.BackColor = ConvertColorCodeToHex(obj.kMNXYGraph.bkColor);
            }
            if (obj.kMNXYGraph.noneFillPlotAreaBack1 == 0)
            {
                twoAxisGraphModel.Pane.BackColor = ConvertColorCodeToHex(obj.kMNXYGraph.plotAreaColor);
            }
            twoAxisGraphModel.Pane.BorderColor = ConvertColorCodeToHex(obj.kMNXYGraph.plotAreaFrmColor);
            twoAxisGraphModel.GridColor = ConvertColorCodeToHex(obj.kMNXYGraph.gridColor);
            twoAxisGraphModel.GridVisible = obj.kMNXYGraph.hasGrid == 1;
            // This is the X-axis data source: a one-element collection for the header's colour
            // entry.
            ListItemCollection listX = new ListItemCollection(new List<IListItem>() { CreateListItem(obj.oCXSerialization.colorId 
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, 
                mesFileData) });
            // X data is loaded before the titles and scales are copied.
            twoAxisGraphModel.UpdateDataX(dataTree, listX, sessionInfo);
            // The Y-axis data comes from a separate colour entry named in the drawing object, not
            // from the header.
            ListItemCollection listY = new ListItemCollection(new List<IListItem>() { CreateListItem(obj.kMNXYGraph.DrawOleCrmNObj.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, 
                mesFileData) });
            // Y data is loaded right after the X data, also before styling is applied.
            twoAxisGraphModel.UpdateDataY(dataTree, listY, sessionInfo);
            twoAxisGraphModel.Title.Label.Text = obj.kMNXYGraph.graphTitle;
            twoAxisGraphModel.Title.Label.Visible = obj.kMNXYGraph.hasGraphTitle == 1;
            twoAxisGraphModel.Title.Label.Font.SizeInPoints = obj.kMNXYGraph.titleFontSize;
            twoAxisGraphModel.Title.Label.Font.Style = (HtFontStyle)obj.kMNXYGraph.titleFont.lfItalic;
            twoAxisGraphModel.Title.Label.Font.Weight = obj.kMNXYGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.Title.Label.Color = ConvertColorCodeToHex(obj.kMNXYGraph.graphTitleColor);
            twoAxisGraphModel.AxisTitleX.Label.Text = obj.kMNXYGraph.firstItemLabel;
            // Title visibility here reads the mB-prefixed flags, not the show flags used by the XY
            // graph.
            twoAxisGraphModel.AxisTitleX.Label.Visible = obj.kMNXYGraph.mBShowFstAxisTitle == 1;
            twoAxisGraphModel.AxisTitleX.Label.Font.SizeInPoints = obj.kMNXYGraph.fstLabelFontSize;
            twoAxisGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)obj.kMNXYGraph.fstLabelFont.lfItalic;
            twoAxisGraphModel.AxisTitleX.Label.Font.Weight = obj.kMNXYGraph.fstLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(obj.kMNXYGraph.firstItemLabelColor);
            twoAxisGraphModel.AxisTitleY.Label.Text = obj.kMNXYGraph.secondItemLabel;
            twoAxisGraphModel.AxisTitleY.Label.Visible = obj.kMNXYGraph.mBShowScdAxisTitle == 1;
            twoAxisGraphModel.AxisTitleY.Label.Font.SizeInPoints = obj.kMNXYGraph.scdLabelFontSize;
            twoAxisGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)obj.kMNXYGraph.scdLabelFont.lfItalic;
            twoAxisGraphModel.AxisTitleY.Label.Font.Weight = obj.kMNXYGraph.scdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(obj.kMNXYGraph.secondItemLabelColor);
            twoAxisGraphModel.AxisX.Min.ManualValue = Math.Round(obj.kMNXYGraph.firstItemMin, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisX.Min.Auto = obj.kMNXYGraph.autoFirstItemMin == 1;
            twoAxisGraphModel.AxisX.Max.ManualValue = Math.Round(obj.kMNXYGraph.firstItemMax, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisX.Max.Auto = obj.kMNXYGraph.autoFirstItemMax == 1;
            // The X axis decimal places are capped at 2 from fstDecimalDigit. For example, a
            // stored 4 becomes 2.
            twoAxisGraphModel.AxisX.DecimalPlace = obj.kMNXYGraph.fstDecimalDigit >= 3 ? 2 : obj.kMNXYGraph.fstDecimalDigit;
            twoAxisGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMNXYGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.ScaleX.MainScale.GridSpacing.Auto = obj.kMNXYGraph.autoFirstItemMajorUnit == 1;
            twoAxisGraphModel.AxisY.Min.ManualValue = Math.Round(obj.kMNXYGraph.secondItemMin, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisY.Min.Auto = obj.kMNXYGraph.autoSecondItemMin == 1;
            twoAxisGraphModel.AxisY.Max.ManualValue = Math.Round(obj.kMNXYGraph.secondItemMax, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisY.Max.Auto = obj.kMNXYGraph.autoSecondItemMax == 1;
            // The Y axis uses scdTrdDecimalDigit, with the same cap at 2.
            twoAxisGraphModel.AxisY.DecimalPlace = obj.kMNXYGraph.scdTrdDecimalDigit >= 3 ? 2 : obj.kMNXYGraph.scdTrdDecimalDigit;
            // Y grid spacing is rounded to four places, and its Auto flag is copied separately
            // from the manual value.
            twoAxisGraphModel.ScaleY.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMNXYGraph.secondItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.ScaleY.MainScale.GridSpacing.Auto = obj.kMNXYGraph.autoSecondItemMajorUnit == 1;
            // The legend is always hidden on the converted two-axis graph.
            twoAxisGraphModel.LegendLabel.Label.Visible = false;
            return twoAxisGraphModel;
        }
    }
}
