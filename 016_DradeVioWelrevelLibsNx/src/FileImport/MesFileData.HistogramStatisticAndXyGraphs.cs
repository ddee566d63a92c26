/*
 * Turns one imported graph record into a canvas item model for a histogram, a statistic label, an
 * XY graph or a two-axis graph, one private static method per kind. Each method copies the header
 * rectangle into pixel position and size, then maps the record's style fields (flags, colour
 * codes, fonts, axis ranges, grid spacing) onto the new model. Three of the methods then feed
 * measured data into the model through `UpdateData`, `UpdateDataX` or `UpdateDataY` with the
 * `DataTree` and `SessionInfo`; the statistic label keeps only its list item. List items and
 * observation condition lists come from the `CreateListItem` and `CreateObservationConditionList`
 * helpers, and colours pass through `ConvertColorCodeToHex`.
 */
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
        /// Builds the histogram from the `trendGraph` block and the header rectangle, then binds
        /// its data as the last step before returning.
        /// </summary>
        private static ICanvasItemModel ConvertHistogramModel(Graph graph, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var histogramModel = new HistogramModel();
            // X is the header's left edge as stored, while Y is the header's top edge negated, so
            // a top of 120 gives a PositionY_Px of -120.
            histogramModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            histogramModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            // Height is bottom minus top, with a negative result made positive; top 100 and bottom
            // 40 give -60, which becomes 60.
            histogramModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (histogramModel.Height_Px < 0)
            {
                histogramModel.Height_Px = histogramModel.Height_Px * -1;
            }
            // Width is right minus left; unlike height, its sign is not corrected.
            histogramModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // Visibility flags are true only when the stored value is exactly 1; 0, 2 or any other
            // value hides the element.
            histogramModel.TargetVisible = graph.trendGraph.hasTarget == 1;
            histogramModel.ToleranceUpperVisible = graph.trendGraph.hasUpperLimit == 1;
            histogramModel.ToleranceLowerVisible = graph.trendGraph.hasLowerLimit == 1;
            // The background colour is applied only when the "none fill" flag is 0; for any other
            // value the model keeps the background colour it was created with.
            if (graph.trendGraph.noneFillBack == 0)
            {
                histogramModel.BackGround.BackColor = ConvertColorCodeToHex(graph.trendGraph.backColor);
            }
            if (graph.trendGraph.noneFillPlotAreaBack == 0)
            {
                histogramModel.Pane.BackColor = ConvertColorCodeToHex(graph.trendGraph.plotAreaColor);
            }
            // Border and grid colours are always converted, whatever the fill flags say.
            histogramModel.Pane.BorderColor = ConvertColorCodeToHex(graph.trendGraph.plotAreaFrmColor);
            histogramModel.GridColor = ConvertColorCodeToHex(graph.trendGraph.gridColor);
            histogramModel.GridVisible = graph.trendGraph.hasGrid == 1;
            histogramModel.Title.Label.Text = graph.trendGraph.graphTitle;
            histogramModel.Title.Label.Visible = graph.trendGraph.hasGraphTitle == 1;
            histogramModel.Title.Label.Font.SizeInPoints = graph.trendGraph.titleFontSize;
            // The stored italic value is cast straight to `HtFontStyle`, so it must match that
            // enum's numeric values.
            histogramModel.Title.Label.Font.Style = (HtFontStyle)graph.trendGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 becomes Bold; weights such as 600 or 800 all map to
            // Normal.
            histogramModel.Title.Label.Font.Weight = graph.trendGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.Title.Label.Color = ConvertColorCodeToHex(graph.trendGraph.graphTitleColor);
            histogramModel.AxisTitleX.Label.Visible = graph.trendGraph.showXAxisTitle == 1;
            // The X axis title takes the data label font and colour, while the Y1 title below uses
            // the trend label font and colour.
            histogramModel.AxisTitleX.Label.Font.SizeInPoints = graph.trendGraph.dataLabelFontSize;
            histogramModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.trendGraph.dataLabelFont.lfItalic;
            histogramModel.AxisTitleX.Label.Font.Weight = graph.trendGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.trendGraph.dataLabelColor);
            histogramModel.AxisTitleY1.Label.Visible = graph.trendGraph.showYAxisTitle == 1;
            histogramModel.AxisTitleY1.Label.Font.SizeInPoints = graph.trendGraph.trendFontSize;
            histogramModel.AxisTitleY1.Label.Font.Style = (HtFontStyle)graph.trendGraph.trendLabelFont.lfItalic;
            histogramModel.AxisTitleY1.Label.Font.Weight = graph.trendGraph.trendLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            histogramModel.AxisTitleY1.Label.Color = ConvertColorCodeToHex(graph.trendGraph.trendLabelColor);
            // Axis limits are rounded to two decimals with midpoints going away from zero, so
            // 2.125 becomes 2.13 and -2.125 becomes -2.13.
            histogramModel.AxisX.Min.ManualValue = Math.Round(graph.trendGraph.axisMin, 2, MidpointRounding.AwayFromZero);
            histogramModel.AxisX.Min.Auto = graph.trendGraph.autoRangeMin == 1;
            histogramModel.AxisX.Max.ManualValue = Math.Round(graph.trendGraph.axisMax, 2, MidpointRounding.AwayFromZero);
            histogramModel.AxisX.Max.Auto = graph.trendGraph.autoRangeMax == 1;
            // Decimal places of 3 or more are cut to 2, so 5 gives 2 and 1 stays 1; smaller values
            // pass through unchanged.
            histogramModel.AxisX.DecimalPlace = graph.trendGraph.fstDecimalDigit >= 3 ? 2 : graph.trendGraph.fstDecimalDigit;
            var axisMajorUnitManualVal = Math.Round(graph.trendGraph.axisMajorUnit, 2, MidpointRounding.AwayFromZero);
            // A spacing that rounds to zero or below is replaced with 0.01, so 0.004 (rounded to
            // 0.00) or -1 both give 0.01.
            histogramModel.ScaleX.MainScale.GridSpacing.ManualValue = axisMajorUnitManualVal > 0 ? axisMajorUnitManualVal : 0.01;
            histogramModel.ScaleX.MainScale.GridSpacing.Auto = graph.trendGraph.autoRangeMajorUnit == 1;
            // The division count is copied as stored, with no range check.
            histogramModel.AxisXNumberOfDivisions = graph.trendGraph.divCount;
            histogramModel.LegendLabel.Label.Visible = false;
            // The histogram gets a collection holding exactly one list item, built from the
            // header's colour id and the three observation conditions.
            ListItemCollection listItems = new ListItemCollection(new List<IListItem>() { CreateListItem(graph.oCXSerialization.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords,
                mesFileData) });
            // Data is bound only after all style and axis settings have been assigned.
            histogramModel.UpdateData(dataTree
                                    , listItems
                                    , sessionInfo);
            return histogramModel;
        }

        /// <summary>
        /// Builds a statistic label that shows selected statistics for one list item; it takes no
        /// `DataTree` or session and binds no data.
        /// </summary>
        private static ICanvasItemModel ConvertStatisticLabelModel(Graph graph, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var statisticLabelModel = new StatisticLabelModel();
            statisticLabelModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            statisticLabelModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            statisticLabelModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (statisticLabelModel.Height_Px < 0)
            {
                statisticLabelModel.Height_Px = statisticLabelModel.Height_Px * -1;
            }
            statisticLabelModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // The list item is created before any statistic flags are set, because the method
            // depends on it being present.
            statisticLabelModel.StatisticItem.ListItem = CreateListItem(graph.oCXSerialization.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords,
                mesFileData);
            // When no list item could be built, the method returns null instead of a model, and
            // the flags and caption font below are never set.
            if (statisticLabelModel.StatisticItem.ListItem == null)
            {
                return null;
            }
            // Each statistic (max, min, mean, standard deviation, range, all data) is enabled only
            // when its header flag is exactly 1.
            statisticLabelModel.StatisticItem.IsMaxValue = graph.oCXSerialization.max == 1;
            statisticLabelModel.StatisticItem.IsMinValue = graph.oCXSerialization.min == 1;
            statisticLabelModel.StatisticItem.IsAverageValue = graph.oCXSerialization.mean == 1;
            statisticLabelModel.StatisticItem.IsStandardDeviation = graph.oCXSerialization.stdDev == 1;
            statisticLabelModel.StatisticItem.IsRange = graph.oCXSerialization.range == 1;
            statisticLabelModel.StatisticItem.IsDataAll = graph.oCXSerialization.allStat == 1;
            // The caption uses the data label font, size and colour from the `trendGraph` block,
            // the same ones the histogram's X axis title uses.
            statisticLabelModel.StatisticLabelCaption.Font.SizeInPoints = graph.trendGraph.dataLabelFontSize;
            statisticLabelModel.StatisticLabelCaption.Font.Style = (HtFontStyle)graph.trendGraph.dataLabelFont.lfItalic;
            statisticLabelModel.StatisticLabelCaption.Font.Weight = graph.trendGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            statisticLabelModel.StatisticLabelCaption.Color = ConvertColorCodeToHex(graph.trendGraph.dataLabelColor);
            return statisticLabelModel;
        }

        /// <summary>
        /// Builds an XY graph from the `kMXYGraph` block, then binds its data through an
        /// observation condition list instead of a list item.
        /// </summary>
        private static ICanvasItemModel ConvertXyGraphModel(Graph graph, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo)
        {
            var xyGraphModel = new XyGraphModel();
            xyGraphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            xyGraphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            xyGraphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (xyGraphModel.Height_Px < 0)
            {
                xyGraphModel.Height_Px = xyGraphModel.Height_Px * -1;
            }
            xyGraphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // Mode 0 selects `Plot_xy` and mode 1 selects `Plot_Y_xy`; any other mode leaves
            // `PlotType` at the model's initial value.
            switch (graph.kMXYGraph.graphMode)
            {
                case 0:
                    xyGraphModel.PlotType = XyGraphModel.PlotTypeEnum.Plot_xy;
                    break;
                case 1:
                    xyGraphModel.PlotType = XyGraphModel.PlotTypeEnum.Plot_Y_xy;
                    break;
            }
            // Sample visibility and the colour space template each turn on only for a stored value
            // of exactly 1.
            xyGraphModel.AllSampleVisible = graph.kMXYGraph.allData == 1;
            xyGraphModel.ColorSpaceTemplateVisible = graph.kMXYGraph.hasTempImage == 1;
            // As in the histogram, fill colours are applied only when their "none fill" flag is 0.
            if (graph.kMXYGraph.noneFillBack1 == 0)
            {
                xyGraphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.kMXYGraph.bkColor);
            }
            if (graph.kMXYGraph.noneFillPlotAreaBack1 == 0)
            {
                xyGraphModel.Pane.BackColor = ConvertColorCodeToHex(graph.kMXYGraph.plotAreaColor);
            }
            xyGraphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.kMXYGraph.plotAreaFrmColor);
            xyGraphModel.GridColor = ConvertColorCodeToHex(graph.kMXYGraph.gridColor);
            xyGraphModel.GridVisible = graph.kMXYGraph.hasGrid == 1;
            xyGraphModel.Title.Label.Text = graph.kMXYGraph.graphTitle;
            xyGraphModel.Title.Label.Visible = graph.kMXYGraph.hasGraphTitle == 1;
            xyGraphModel.Title.Label.Font.SizeInPoints = graph.kMXYGraph.titleFontSize;
            xyGraphModel.Title.Label.Font.Style = (HtFontStyle)graph.kMXYGraph.titleFont.lfItalic;
            xyGraphModel.Title.Label.Font.Weight = graph.kMXYGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.Title.Label.Color = ConvertColorCodeToHex(graph.kMXYGraph.graphTitleColor);
            // Only leading carriage returns and line feeds are removed, so "\r\nL*" becomes "L*"
            // and trailing characters are kept.
            var firstItemLabel = graph.kMXYGraph.strFstAxisLabel.TrimStart('\r', '\n');
            // When the trimmed label equals this fixed marker string, the separate
            // `firstItemLabel` field is shown instead; otherwise the trimmed text is used.
            xyGraphModel.LAxisTitleY.Label.Text = firstItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                                ? graph.kMXYGraph.firstItemLabel
                                                : firstItemLabel;
            xyGraphModel.LAxisTitleY.Label.Visible = graph.kMXYGraph.showFstAxisTitle == 1;
            xyGraphModel.LAxisTitleY.Label.Font.SizeInPoints = graph.kMXYGraph.fstLabelFontSize;
            xyGraphModel.LAxisTitleY.Label.Font.Style = (HtFontStyle)graph.kMXYGraph.fstLabelFont.lfItalic;
            xyGraphModel.LAxisTitleY.Label.Font.Weight = graph.kMXYGraph.fstLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.LAxisTitleY.Label.Color = ConvertColorCodeToHex(graph.kMXYGraph.firstItemLabelColor);
            // The left Y axis limits are copied without rounding, while `AxisY` below uses the
            // same first-item limits rounded to four decimals.
            xyGraphModel.LAxisY.Min.ManualValue = graph.kMXYGraph.firstItemMin;
            xyGraphModel.LAxisY.Min.Auto = graph.kMXYGraph.autoFirstItemMin == 1;
            xyGraphModel.LAxisY.Max.ManualValue = graph.kMXYGraph.firstItemMax;
            xyGraphModel.LAxisY.Max.Auto = graph.kMXYGraph.autoFirstItemMax == 1;
            // The same cut to at most 2 decimal places applies here, and `AxisY` and `AxisX` below
            // reuse this first-item digit count.
            xyGraphModel.LAxisY.DecimalPlace = graph.kMXYGraph.fstDecimalDigit >= 3 ? 2 : graph.kMXYGraph.fstDecimalDigit;
            // Grid spacing is rounded to four decimals, for example 1.23456 becomes 1.2346; unlike
            // the histogram, zero or negative spacing is kept.
            xyGraphModel.LScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMXYGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.LScaleY.MainScale.GridSpacing.Auto = graph.kMXYGraph.autoFirstItemMajorUnit == 1;
            var secondItemLabel = graph.kMXYGraph.strScdAxisLabel.TrimStart('\r', '\n');
            // The X axis title follows the same trim-and-marker rule, falling back to
            // `secondItemLabel`.
            xyGraphModel.AxisTitleX.Label.Text = secondItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                               ? graph.kMXYGraph.secondItemLabel
                                               : secondItemLabel;
            xyGraphModel.AxisTitleX.Label.Visible = graph.kMXYGraph.showScdAxisTitle == 1;
            xyGraphModel.AxisTitleX.Label.Font.SizeInPoints = graph.kMXYGraph.scdLabelFontSize;
            xyGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.kMXYGraph.scdLabelFont.lfItalic;
            xyGraphModel.AxisTitleX.Label.Font.Weight = graph.kMXYGraph.scdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            // The X axis title colour comes from the combined second/third item label colour.
            xyGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.kMXYGraph.scdTrdItemLabelColor);
            var thirdItemLabel = graph.kMXYGraph.strTrdAxisLabel.TrimStart('\r', '\n');
            // The Y axis title follows the same rule again, falling back to `thirdItemLabel`.
            xyGraphModel.AxisTitleY.Label.Text = thirdItemLabel == "000000000000e9afb1a0f00d4be94e0488d394ad89bf947ade9b9a6fff20a06b9eb7f2"
                                               ? graph.kMXYGraph.thirdItemLabel
                                               : thirdItemLabel;
            xyGraphModel.AxisTitleY.Label.Visible = graph.kMXYGraph.showTrdAxisTitle == 1;
            xyGraphModel.AxisTitleY.Label.Font.SizeInPoints = graph.kMXYGraph.trdLabelFontSize;
            xyGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.kMXYGraph.trdLabelFont.lfItalic;
            xyGraphModel.AxisTitleY.Label.Font.Weight = graph.kMXYGraph.trdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            xyGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.kMXYGraph.trdItemLabelColor);
            // `AxisY` takes its range from the first item's minimum, maximum and auto flags, the
            // same source as `LAxisY`.
            xyGraphModel.AxisY.Min.ManualValue = Math.Round(graph.kMXYGraph.firstItemMin, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.AxisY.Min.Auto = graph.kMXYGraph.autoFirstItemMin == 1;
            xyGraphModel.AxisY.Max.ManualValue = Math.Round(graph.kMXYGraph.firstItemMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.AxisY.Max.Auto = graph.kMXYGraph.autoFirstItemMax == 1;
            xyGraphModel.AxisY.DecimalPlace = graph.kMXYGraph.fstDecimalDigit >= 3 ? 2 : graph.kMXYGraph.fstDecimalDigit;
            // The manual centre point takes X from `scdItemCenter` and Y from `trdItemMax`, both
            // rounded to four decimals; a single auto flag covers both coordinates.
            xyGraphModel.CenterPointData.ManualValue.CenterX = Math.Round(graph.kMXYGraph.scdItemCenter, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.CenterPointData.ManualValue.CenterY = Math.Round(graph.kMXYGraph.trdItemMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.CenterPointData.Auto = graph.kMXYGraph.autoScdTrdItemCenterPt == 1;
            // The maximum width, its auto flag and the X grid spacing all come from the combined
            // second/third item fields.
            xyGraphModel.MaxWidthData.ManualValue = Math.Round(graph.kMXYGraph.scdTrdItemRangeMax, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.MaxWidthData.Auto = graph.kMXYGraph.autoScdTrdItemRangeMax == 1;
            xyGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMXYGraph.scdTrdItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            xyGraphModel.ScaleX.MainScale.GridSpacing.Auto = graph.kMXYGraph.autoScdTrdItemMajorUnit == 1;
            xyGraphModel.AxisX.DecimalPlace = graph.kMXYGraph.fstDecimalDigit >= 3 ? 2 : graph.kMXYGraph.fstDecimalDigit;
            // The observation condition list gets zeros in three of its leading arguments and the
            // illuminant number from `drawOleCrm2Obj` in the second.
            var observationConditionList = CreateObservationConditionList(0, graph.kMXYGraph.drawOleCrm2Obj.illuminantNumber, 0, 0
                                                                        , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary);
            xyGraphModel.UpdateData(dataTree, observationConditionList, sessionInfo);
            // The legend is hidden after the data update, so this value is the final one the
            // returned model carries.
            xyGraphModel.LegendLabel.Label.Visible = false;
            return xyGraphModel;
        }

        /// <summary>
        /// Builds a two-axis graph from the `kMNXYGraph` block, binding X data and Y data from two
        /// separate single-item lists before the labels and axes are styled.
        /// </summary>
        private static ICanvasItemModel ConvertTwoAxisGraphModel(Graph graph, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary, ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            var twoAxisGraphModel = new TwoAxisGraphModel();
            twoAxisGraphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            twoAxisGraphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            twoAxisGraphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (twoAxisGraphModel.Height_Px < 0)
            {
                twoAxisGraphModel.Height_Px = twoAxisGraphModel.Height_Px * -1;
            }
            twoAxisGraphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // The sample flag and fill rules match the XY graph: exactly 1 shows all samples, and
            // a "none fill" value of 0 applies the colour.
            twoAxisGraphModel.AllSampleVisible = graph.kMNXYGraph.allData == 1;
            if (graph.kMNXYGraph.noneFillBack1 == 0)
            {
                twoAxisGraphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.kMNXYGraph.bkColor);
            }
            if (graph.kMNXYGraph.noneFillPlotAreaBack1 == 0)
            {
                twoAxisGraphModel.Pane.BackColor = ConvertColorCodeToHex(graph.kMNXYGraph.plotAreaColor);
            }
            twoAxisGraphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.kMNXYGraph.plotAreaFrmColor);
            twoAxisGraphModel.GridColor = ConvertColorCodeToHex(graph.kMNXYGraph.gridColor);
            twoAxisGraphModel.GridVisible = graph.kMNXYGraph.hasGrid == 1;
            // The X series list item uses the header's colour id.
            ListItemCollection listX = new ListItemCollection(new List<IListItem>() { CreateListItem(graph.oCXSerialization.colorId 
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, 
                mesFileData) });
            twoAxisGraphModel.UpdateDataX(dataTree, listX, sessionInfo);
            // The Y series list item uses the colour id from `DrawOleCrmNObj`, so the two axes can
            // draw from different items.
            ListItemCollection listY = new ListItemCollection(new List<IListItem>() { CreateListItem(graph.kMNXYGraph.DrawOleCrmNObj.colorId
                , obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, 
                mesFileData) });
            twoAxisGraphModel.UpdateDataY(dataTree, listY, sessionInfo);
            // Titles and axes are set after both data updates, unlike the histogram, which binds
            // its data last.
            twoAxisGraphModel.Title.Label.Text = graph.kMNXYGraph.graphTitle;
            twoAxisGraphModel.Title.Label.Visible = graph.kMNXYGraph.hasGraphTitle == 1;
            twoAxisGraphModel.Title.Label.Font.SizeInPoints = graph.kMNXYGraph.titleFontSize;
            twoAxisGraphModel.Title.Label.Font.Style = (HtFontStyle)graph.kMNXYGraph.titleFont.lfItalic;
            twoAxisGraphModel.Title.Label.Font.Weight = graph.kMNXYGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.Title.Label.Color = ConvertColorCodeToHex(graph.kMNXYGraph.graphTitleColor);
            // Axis titles are taken directly from the item label fields, with no trimming and no
            // marker check.
            twoAxisGraphModel.AxisTitleX.Label.Text = graph.kMNXYGraph.firstItemLabel;
            twoAxisGraphModel.AxisTitleX.Label.Visible = graph.kMNXYGraph.mBShowFstAxisTitle == 1;
            twoAxisGraphModel.AxisTitleX.Label.Font.SizeInPoints = graph.kMNXYGraph.fstLabelFontSize;
            twoAxisGraphModel.AxisTitleX.Label.Font.Style = (HtFontStyle)graph.kMNXYGraph.fstLabelFont.lfItalic;
            twoAxisGraphModel.AxisTitleX.Label.Font.Weight = graph.kMNXYGraph.fstLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.AxisTitleX.Label.Color = ConvertColorCodeToHex(graph.kMNXYGraph.firstItemLabelColor);
            twoAxisGraphModel.AxisTitleY.Label.Text = graph.kMNXYGraph.secondItemLabel;
            twoAxisGraphModel.AxisTitleY.Label.Visible = graph.kMNXYGraph.mBShowScdAxisTitle == 1;
            twoAxisGraphModel.AxisTitleY.Label.Font.SizeInPoints = graph.kMNXYGraph.scdLabelFontSize;
            twoAxisGraphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.kMNXYGraph.scdLabelFont.lfItalic;
            twoAxisGraphModel.AxisTitleY.Label.Font.Weight = graph.kMNXYGraph.scdLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            twoAxisGraphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.kMNXYGraph.secondItemLabelColor);
            // The X axis uses the first item's range and grid spacing, each rounded to four
            // decimals.
            twoAxisGraphModel.AxisX.Min.ManualValue = Math.Round(graph.kMNXYGraph.firstItemMin, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisX.Min.Auto = graph.kMNXYGraph.autoFirstItemMin == 1;
            twoAxisGraphModel.AxisX.Max.ManualValue = Math.Round(graph.kMNXYGraph.firstItemMax, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisX.Max.Auto = graph.kMNXYGraph.autoFirstItemMax == 1;
            twoAxisGraphModel.AxisX.DecimalPlace = graph.kMNXYGraph.fstDecimalDigit >= 3 ? 2 : graph.kMNXYGraph.fstDecimalDigit;
            twoAxisGraphModel.ScaleX.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMNXYGraph.firstItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.ScaleX.MainScale.GridSpacing.Auto = graph.kMNXYGraph.autoFirstItemMajorUnit == 1;
            // The Y axis uses the second item's range and grid spacing, each rounded the same way.
            twoAxisGraphModel.AxisY.Min.ManualValue = Math.Round(graph.kMNXYGraph.secondItemMin, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisY.Min.Auto = graph.kMNXYGraph.autoSecondItemMin == 1;
            twoAxisGraphModel.AxisY.Max.ManualValue = Math.Round(graph.kMNXYGraph.secondItemMax, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.AxisY.Max.Auto = graph.kMNXYGraph.autoSecondItemMax == 1;
            // Y axis decimals come from the second/third digit count, capped at 2 in the same way
            // as the X axis.
            twoAxisGraphModel.AxisY.DecimalPlace = graph.kMNXYGraph.scdTrdDecimalDigit >= 3 ? 2 : graph.kMNXYGraph.scdTrdDecimalDigit;
            twoAxisGraphModel.ScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMNXYGraph.secondItemMajorUnit, 4, MidpointRounding.AwayFromZero);
            twoAxisGraphModel.ScaleY.MainScale.GridSpacing.Auto = graph.kMNXYGraph.autoSecondItemMajorUnit == 1;
            // The legend label is always hidden on the returned model.
            twoAxisGraphModel.LegendLabel.Label.Visible = false;
            return twoAxisGraphModel;
        }
    }
}
