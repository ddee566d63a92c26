/*
 * Builds chart data for measured points, master points and tolerance and warning lines, shifting
 * all of them by per-group offsets. GetAbsoluteOffset computes each group's offset as the target
 * value minus the original value. AdjustLineSeries adds those offsets to measured points, and
 * CreateToleranceStraightLineData adds them to the limit lines. GetGroupedToleranceDataList
 * collects per-row limits through GetLlistItemToleranceData, which derives warning bounds for each
 * tolerance type. AdjustToleranceArea later fills NaN line ends from the axis range, so it needs
 * axes whose Min and Max already hold values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using static GraphDataUtil;
    using static GraphPointData;

    /// <summary>
    /// Stateless helpers; every member is static and works only on the collections passed in,
    /// writing results into the given lists or point units.
    /// </summary>
    public class DeltaLabDraw
    {
        /// <summary>
        /// 絶対位置調整
        /// </summary>
        /// <param name='offsetListItemValues'>補正値</param>
        /// <param name='absoluteListItemIdX'>x軸</param>
        /// <param name='absoluteListItemIdY'>y軸</param>
        /// <param name='dataList'>実績値データリスト</param>
        public static void AdjustLineSeries(IList<GroupedListItemData> offsetListItemValues, ListItemCode absoluteListItemIdX, ListItemCode absoluteListItemIdY, ref IList<MeasuredPointDataUnit> dataList)
        {
            // The list itself is changed in place through the Points indexer; the ref parameter is
            // never reassigned.
            foreach (MeasuredPointDataUnit measuredPointDataUnit in dataList)
            {
                for (int j = 0; j < measuredPointDataUnit.Points.Count; j++)
                {
                    // Each point is replaced by a new PointData rather than changed, keeping its
                    // group, name and selection flag and changing only the coordinates.
                    PointData measuredPoint = measuredPointDataUnit.Points[j];
                    double offsetValueX = 0.0;
                    double offsetValueY = 0.0;

                    // Linear search for each point, so the cost grows with points times groups;
                    // the first entry with an equal GroupTrait wins.
                    GroupedListItemData itemValue = offsetListItemValues.Where(o => o.GroupTrait.Equals(measuredPoint.GroupTrait)).FirstOrDefault();
                    // A group with no offset entry keeps both offsets at 0.0, so its points stay
                    // where they are.
                    if (itemValue != null)
                    {
                        if (!itemValue.Values.TryGetValue((int)absoluteListItemIdX, out offsetValueX))
                        {
                            offsetValueX = 0.0;
                        }
                        if (!itemValue.Values.TryGetValue((int)absoluteListItemIdY, out offsetValueY))
                        {
                            offsetValueY = 0.0;
                        }
                    }

                    // Example: point (3, 4) with X offset 1 and Y offset -0.5 becomes (4, 3.5).
                    double x = measuredPoint.Point.X + offsetValueX;
                    double y = measuredPoint.Point.Y + offsetValueY;

                    measuredPointDataUnit.Points[j] = new PointData(measuredPoint.GroupTrait, new HtPoint(x, y), measuredPoint.DataName, measuredPoint.IsSelected);
                }
            }
        }

        /// <summary>
        /// One-axis variant used when only Y is shifted; X is copied unchanged.
        /// </summary>
        public static void AdjustLineSeries(IList<GroupedListItemData> offsetListItemValues, ListItemCode absoluteListItemIdY, ref IList<MeasuredPointDataUnit> dataList)
        {
            foreach (var pointData in dataList)
            {
                for (int i = 0; i < pointData.Points.Count; i++)
                {
                    PointData measuredPoint = pointData.Points[i];
                    double offsetValueY = 0.0;

                    GroupedListItemData itemValue = offsetListItemValues.Where(o => o.GroupTrait.Equals(measuredPoint.GroupTrait)).FirstOrDefault();
                    // If no entry matches, the offset stays 0.0; if an entry matches but lacks the
                    // code, TryGetValue already yields 0.0, and the assignment repeats that.
                    if (itemValue != null && !itemValue.Values.TryGetValue((int)absoluteListItemIdY, out offsetValueY))
                    {
                        offsetValueY = 0.0;
                    }

                    pointData.Points[i] = new PointData(measuredPoint.GroupTrait, new HtPoint(measuredPoint.Point.X, measuredPoint.Point.Y + offsetValueY), measuredPoint.DataName, measuredPoint.IsSelected);
                }
            }
        }

        /// <summary>
        /// Returns one entry per evaluation row whose group has a bank tolerance with at least one
        /// usable item; an empty list if the node has no target.
        /// </summary>
        public static IList<GroupedToleranceListItemData> GetGroupedToleranceDataList(IDataTreeNode targetNode, IList<GroupTrait> groupList, IList<IListItem> toleranceLlistItems, bool isAutoAdjustView = false)
        {
            List<GroupedToleranceListItemData> groupedToleranceDataList = new List<GroupedToleranceListItemData>();

            Target target;
            if (!GraphDataUtil.TryGetTarget(targetNode, out target))
            {
                return groupedToleranceDataList;
            }

            // Rows are walked one by one, so several rows in the same group each add their own
            // entry.
            for (int index = 0; index < targetNode.Evaluation.Rows; index++)
            {
                // In auto-adjust mode a group's tolerances are taken whether or not the group is
                // judgeable, and disabled ellipse tolerances are included too.
                if (isAutoAdjustView)
                {
                    GroupTrait groupTrait;
                    GroupTrait undefinedGroupTrait;

                    if (GraphDataUtil.TryGetGroupTrait(targetNode.Evaluation, index, groupList, out groupTrait, out undefinedGroupTrait))
                    {
                        BankTolerance bankTolerance;
                        if (target.Tolerances.TryGetValue(groupTrait, out bankTolerance))
                        {
                            Dictionary<IListItem, ToleranceData> toleranceValues = new Dictionary<IListItem, ToleranceData>();

                            foreach (IListItem llistItem in toleranceLlistItems)
                            {
                                GetLlistItemToleranceData(bankTolerance, llistItem, toleranceValues, isAutoAdjustView);
                            }

                            if (toleranceValues.Any())
                            {
                                // The result is keyed by the second group trait from
                                // TryGetGroupTrait, not the one used to look up the tolerance.
                                groupedToleranceDataList.Add(new GroupedToleranceListItemData(undefinedGroupTrait, toleranceValues));
                            }
                        }
                    }
                }
                else
                {
                    GroupTrait groupTrait;
                    GroupTrait undefinedGroupTrait;
                    if (GraphDataUtil.TryGetGroupTrait(targetNode.Evaluation, index, groupList, out groupTrait, out undefinedGroupTrait))
                    {
                        BankTolerance bankTolerance;
                        // IsGroupJudgeable is read by indexer, so it needs an entry for every
                        // group that has tolerances.
                        if (target.Tolerances.TryGetValue(groupTrait, out bankTolerance) && target.Tolerances.IsGroupJudgeable[groupTrait])
                        {
                            Dictionary<IListItem, ToleranceData> toleranceValues = new Dictionary<IListItem, ToleranceData>();

                            foreach (IListItem llistItem in toleranceLlistItems)
                            {
                                GetLlistItemToleranceData(bankTolerance, llistItem, toleranceValues, isAutoAdjustView);
                            }

                            if (toleranceValues.Any())
                            {
                                groupedToleranceDataList.Add(new GroupedToleranceListItemData(undefinedGroupTrait, toleranceValues));
                            }
                        }
                    }
                }
            }

            return groupedToleranceDataList;
        }

        /// <summary>
        /// The target values are always returned; offsets stay an empty list when no original
        /// values are given, which leaves later adjustments at zero.
        /// </summary>
        public static void GetAbsoluteOffset(IDataTreeNode target, IList<GroupTrait> groupList, List<IListItem> absoluteLlistItems, IList<GroupedListItemData> originalListItemValues, out IList<GroupedListItemData> targetListItemValues, out IList<GroupedListItemData> offsetListItemValues)
        {
            offsetListItemValues = new List<GroupedListItemData>();
            targetListItemValues = GraphDataUtil.GetGroupedListItemData(target, groupList, absoluteLlistItems);
            if (originalListItemValues.Any())
            {
                offsetListItemValues = CalculateOffset(originalListItemValues, targetListItemValues);
            }
        }

        /// <summary>
        /// Puts all master offset points into a single measured unit and appends its point series;
        /// nothing is added when there are no groups.
        /// </summary>
        public static void CreateMasterABGraphData(ListItemCode listItemCodeX, ListItemCode listItemCodeY, IList<GroupedListItemData> masterOffsetListItemValues, MarkerSeriesStyleInfoCollection markerStyleInfo, bool legendVisible, string observationConditionString, int legendMaxCount, List<HtPointSeries> pointSeries)
        {
            IList<MeasuredPointDataUnit> measuredDataList = new List<MeasuredPointDataUnit>();
            List<PointData> points = new List<PointData>();

            foreach (GroupedListItemData data in masterOffsetListItemValues)
            {
                double x;
                // A failed lookup leaves x at its out default of 0, and likewise y below.
                data.Values.TryGetValue((int)listItemCodeX, out x);
                double y;
                data.Values.TryGetValue((int)listItemCodeY, out y);

                points.Add(new PointData(data.GroupTrait, new HtPoint(x, y), data.DataName, false));
            }

            if (points.Count <= 0)
            {
                return;
            }

            measuredDataList.Add(new MeasuredPointDataUnit(points));

            pointSeries.AddRange(GraphPointData.CreatePointSeries(markerStyleInfo, measuredDataList, legendVisible, observationConditionString, int.MaxValue, legendMaxCount));
        }

        public static void CreateMasterLChartGraphData(ListItemCode listItemCodeY, IList<GroupedListItemData> masterOffsetListItemValues, MarkerSeriesStyleInfoCollection markerStyleInfo, bool legendVisible, List<HtPointSeries> pointSeries)
        {
            // Same as the AB variant but with Y only and without the observation condition string.
            IList<MeasuredPointDataUnit> measuredDataList = new List<MeasuredPointDataUnit>();
            List<PointData> points = new List<PointData>();

            foreach (GroupedListItemData data in masterOffsetListItemValues)
            {
                double y;
                data.Values.TryGetValue((int)listItemCodeY, out y);

                //LchChart上はx は常に0 のため,ターゲットの値が取れなかった場合も0を設定しています。
                points.Add(new PointData(data.GroupTrait, new HtPoint(0, y)));
            }

            if (points.Count <= 0)
            {
                return;
            }

            measuredDataList.Add(new MeasuredPointDataUnit(points));

            pointSeries.AddRange(GraphPointData.CreatePointSeries(markerStyleInfo, measuredDataList, int.MaxValue, legendVisible, 0));
        }

        /// <summary>
        /// For each group with X or Y limits, builds an outline of vertical and horizontal
        /// segments, shifted by the group's offset, for the lower and upper limits and the lower
        /// and upper warnings.
        /// </summary>
        public static void CreateToleranceStraightLineData(IList<GroupedListItemData> offsetListItemValues, IListItem listItemX, IListItem listItemY, ListItemCode absoluteListItemCodeX, ListItemCode absoluteListItemCodeY, IList<GroupedToleranceListItemData> groupedToleranceDataList, LineSeriesStyleInfoCollection toleranceStyleInfo, LineSeriesStyleInfoCollection warningStyleInfo, List<HtLineSeries> toleranceLineSeries, List<HtLineSeries> warningLineSeries)
        {
            List<GraphLineData.StraightLineData> toleranceStraightLineList = new List<GraphLineData.StraightLineData>();
            List<GraphLineData.StraightLineData> warningStraightLineList = new List<GraphLineData.StraightLineData>();

            foreach (GroupedToleranceListItemData toleranceData in groupedToleranceDataList)
            {
                ToleranceData toleranceValueX;
                bool isItemXFound = TryGetListItemToleranceData(toleranceData.ToleranceValues, listItemX, out toleranceValueX);
                ToleranceData toleranceValueY;
                bool isItemYFound = TryGetListItemToleranceData(toleranceData.ToleranceValues, listItemY, out toleranceValueY);
                // A missing axis falls back to all-NaN data, so only the lines of the found axis
                // are drawn, and their ends along the other axis are NaN.
                if (isItemXFound || isItemYFound)
                {
                    double offsetX = 0.0;
                    double offsetY = 0.0;
                    if (offsetListItemValues.Any())
                    {
                        GroupedListItemData itemValueA = offsetListItemValues.Where(o => o.GroupTrait.Equals(toleranceData.GroupTrait)).FirstOrDefault();
                        if (itemValueA != null)
                        {
                            // The values are read by indexer, so a matching offset entry must
                            // contain both absolute codes.
                            offsetX = itemValueA.Values[(int)absoluteListItemCodeX];
                            offsetY = itemValueA.Values[(int)absoluteListItemCodeY];
                        }
                    }

                    //UpperLowerTolerance
                    //トレランス線 X方向固定
                    List<Tuple<HtPoint, HtPoint>> lowerLimitLine = new List<Tuple<HtPoint, HtPoint>>();
                    // Each segment call draws nothing when its fixed coordinate is NaN, so an
                    // unset limit simply adds no segment.
                    SetToleranceX(toleranceValueX.LowerLimit, toleranceValueY.LowerLimit, toleranceValueY.UpperLimit, offsetX, offsetY, ref lowerLimitLine);
                    //トレランス線 Y方向固定
                    SetToleranceY(toleranceValueX.LowerLimit, toleranceValueX.UpperLimit, toleranceValueY.LowerLimit, offsetX, offsetY, ref lowerLimitLine);
                    // Lower-limit vertical and horizontal segments form one line record for the
                    // group; empty records are dropped.
                    SetStraightLineDataList(lowerLimitLine, toleranceData.GroupTrait, ref toleranceStraightLineList);

                    List<Tuple<HtPoint, HtPoint>> upperLimitLine = new List<Tuple<HtPoint, HtPoint>>();
                    //トレランス線 X方向固定
                    SetToleranceX(toleranceValueX.UpperLimit, toleranceValueY.LowerLimit, toleranceValueY.UpperLimit, offsetX, offsetY, ref upperLimitLine);
                    //トレランス線 Y方向固定
                    SetToleranceY(toleranceValueX.LowerLimit, toleranceValueX.UpperLimit, toleranceValueY.UpperLimit, offsetX, offsetY, ref upperLimitLine);
                    SetStraightLineDataList(upperLimitLine, toleranceData.GroupTrait, ref toleranceStraightLineList);

                    //Warning
                    List<Tuple<HtPoint, HtPoint>> lowerWarningLine = new List<Tuple<HtPoint, HtPoint>>();
                    //警告線 X方向固定
                    SetToleranceX(toleranceValueX.LowerWarning, toleranceValueY.LowerWarning, toleranceValueY.UpperWarning, offsetX, offsetY, ref lowerWarningLine);
                    //警告線 Y方向固定
                    SetToleranceY(toleranceValueX.LowerWarning, toleranceValueX.UpperWarning, toleranceValueY.LowerWarning, offsetX, offsetY, ref lowerWarningLine);
                    SetStraightLineDataList(lowerWarningLine, toleranceData.GroupTrait, ref warningStraightLineList);

                    List<Tuple<HtPoint, HtPoint>> upperWarningLine = new List<Tuple<HtPoint, HtPoint>>();
                    SetToleranceX(toleranceValueX.UpperWarning, toleranceValueY.LowerWarning, toleranceValueY.UpperWarning, offsetX, offsetY, ref upperWarningLine);
                    SetToleranceY(toleranceValueX.LowerWarning, toleranceValueX.UpperWarning, toleranceValueY.UpperWarning, offsetX, offsetY, ref upperWarningLine);
                    SetStraightLineDataList(upperWarningLine, toleranceData.GroupTrait, ref warningStraightLineList);
                }
            }

            toleranceLineSeries.AddRange(GraphLineData.CreateStraightLineData(toleranceStyleInfo, toleranceStraightLineList));
            warningLineSeries.AddRange(GraphLineData.CreateStraightLineData(warningStyleInfo, warningStraightLineList));
        }

        /// <summary>
        /// One-axis version that draws only horizontal lines at Y limit and warning values,
        /// spanning the X axis range.
        /// </summary>
        public static void CreateToleranceStraightLineData(IList<GroupedListItemData> offsetListItemValues, IListItem listItem, ListItemCode absoluteListItemCode, IList<GroupedToleranceListItemData> groupedToleranceDataList, LineSeriesStyleInfoCollection toleranceStyleInfo, LineSeriesStyleInfoCollection warningStyleInfo, HtAxis axisX, List<HtLineSeries> toleranceLineSeries, List<HtLineSeries> warningLineSeries)
        {
            List<GraphLineData.StraightLineData> toleranceStraightLineList = new List<GraphLineData.StraightLineData>();
            List<GraphLineData.StraightLineData> warningStraightLineList = new List<GraphLineData.StraightLineData>();

            foreach (GroupedToleranceListItemData toleranceData in groupedToleranceDataList)
            {
                ToleranceData toleranceValue;
                if (TryGetListItemToleranceData(toleranceData.ToleranceValues, listItem, out toleranceValue))
                {
                    // offsetX stays 0 because the horizontal lines get their X ends from the axis,
                    // not from the data.
                    double offsetX = 0.0;
                    double offsetY = 0.0;
                    if (offsetListItemValues.Any())
                    {
                        GroupedListItemData itemValueA = offsetListItemValues.Where(o => o.GroupTrait.Equals(toleranceData.GroupTrait)).FirstOrDefault();
                        if (itemValueA != null)
                        {
                            offsetY = itemValueA.Values[(int)absoluteListItemCode];
                        }
                    }

                    // Dummy X tolerance built from the X axis minimum and maximum, used only as
                    // the horizontal extent of each line; axisX must already have Min and Max
                    // values.
                    ToleranceData toleranceValueX = new ToleranceData(axisX.Min.Value, axisX.Max.Value, axisX.Min.Value, axisX.Max.Value, double.NaN, double.NaN);//トレランス描画用ダミー

                    //UpperLowerTolerance
                    //トレランス線 Y方向固定
                    List<Tuple<HtPoint, HtPoint>> lowerLimitLine = new List<Tuple<HtPoint, HtPoint>>();
                    SetToleranceY(toleranceValueX.LowerLimit, toleranceValueX.UpperLimit, toleranceValue.LowerLimit, offsetX, offsetY, ref lowerLimitLine);
                    SetStraightLineDataList(lowerLimitLine, toleranceData.GroupTrait, ref toleranceStraightLineList);

                    List<Tuple<HtPoint, HtPoint>> upperLimitLine = new List<Tuple<HtPoint, HtPoint>>();
                    //トレランス線 Y方向固定
                    SetToleranceY(toleranceValueX.LowerLimit, toleranceValueX.UpperLimit, toleranceValue.UpperLimit, offsetX, offsetY, ref upperLimitLine);
                    SetStraightLineDataList(upperLimitLine, toleranceData.GroupTrait, ref toleranceStraightLineList);

                    //Warning
                    List<Tuple<HtPoint, HtPoint>> lowerWarningLine = new List<Tuple<HtPoint, HtPoint>>();
                    //警告線 Y方向固定
                    SetToleranceY(toleranceValueX.LowerWarning, toleranceValueX.UpperWarning, toleranceValue.LowerWarning, offsetX, offsetY, ref lowerWarningLine);
                    SetStraightLineDataList(lowerWarningLine, toleranceData.GroupTrait, ref warningStraightLineList);

                    List<Tuple<HtPoint, HtPoint>> upperWarningLine = new List<Tuple<HtPoint, HtPoint>>();
                    SetToleranceY(toleranceValueX.LowerWarning, toleranceValueX.UpperWarning, toleranceValue.UpperWarning, offsetX, offsetY, ref upperWarningLine);
                    SetStraightLineDataList(upperWarningLine, toleranceData.GroupTrait, ref warningStraightLineList);
                }
            }

            toleranceLineSeries.AddRange(GraphLineData.CreateStraightLineData(toleranceStyleInfo, toleranceStraightLineList));
            warningLineSeries.AddRange(GraphLineData.CreateStraightLineData(warningStyleInfo, warningStraightLineList));
        }

        /// <summary>
        /// Looks up an item's limits; Auto_Adjust counts as found but with all-NaN data, so callers
        /// treat it as present while drawing no lines for it.
        /// </summary>
        public static bool TryGetListItemToleranceData(IDictionary<IListItem, ToleranceData> toleranceValues, IListItem listItem, out ToleranceData toleranceData)
        {
            if (toleranceValues.TryGetValue(listItem, out toleranceData))
            {
                return true;
            }

            if (listItem.Id == (int)ListItemCode.Auto_Adjust)
            {
                toleranceData = new ToleranceData(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                return true;
            }
            
            // On a miss the out value is still all-NaN, never null, so callers can read its fields
            // safely either way.
            toleranceData = new ToleranceData(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

            return false;
        }


        /// <summary>
        /// Fills NaN ends of already built tolerance and warning lines with the axis minima and
        /// maxima, so a vertical line with no Y limits spans the whole plot.
        /// </summary>
        public static void AdjustToleranceArea(HtAxis axisX, HtAxis axisY, IList<HtLineSeries> toleranceLineSeries, IList<HtLineSeries> warningLineSeries)
        {
            AdjustToleranceLine(toleranceLineSeries, axisX.Min.Value, axisX.Max.Value, axisY.Min.Value, axisY.Max.Value);
            AdjustToleranceLine(warningLineSeries, axisX.Min.Value, axisX.Max.Value, axisY.Min.Value, axisY.Max.Value);
        }

        #region private function

        /// <summary>
        /// Adds a vertical segment at x from y1 to y2, each shifted by its axis offset; only x is
        /// checked for NaN, so the ends can still be NaN.
        /// </summary>
        private static void SetToleranceX(double x, double y1, double y2, double offsetX, double offsetY, ref List<Tuple<HtPoint, HtPoint>> list)
        {
            if (!double.IsNaN(x))
            {
                double xCoord = GraphScaling.AddOffset(x, offsetX);
                double yCoord1 = GraphScaling.AddOffset(y1, offsetY);
                double yCoord2 = GraphScaling.AddOffset(y2, offsetY);

                list.Add(new Tuple<HtPoint, HtPoint>(new HtPoint(xCoord, yCoord1), new HtPoint(xCoord, yCoord2)));
            }
        }

        /// <summary>
        /// Horizontal counterpart: a segment at y from x1 to x2, skipped when y is NaN.
        /// </summary>
        private static void SetToleranceY(double x1, double x2, double y, double offsetX, double offsetY, ref List<Tuple<HtPoint, HtPoint>> list)
        {
            if (!double.IsNaN(y))
            {
                double xCoord1 = GraphScaling.AddOffset(x1, offsetX);
                double xCoord2 = GraphScaling.AddOffset(x2, offsetX);
                double yCoord = GraphScaling.AddOffset(y, offsetY);

                list.Add(new Tuple<HtPoint, HtPoint>(new HtPoint(xCoord1, yCoord), new HtPoint(xCoord2, yCoord)));
            }
        }

        /// <summary>
        /// Skips empty segment lists so no group gets an empty line record.
        /// </summary>
        private static void SetStraightLineDataList(List<Tuple<HtPoint, HtPoint>> list, GroupTrait groupTrait, ref List<GraphLineData.StraightLineData> straightLineDataList)
        {
            if (list.Any())
            {
                straightLineDataList.Add(new GraphLineData.StraightLineData(groupTrait, list));
            }
        }

        /// <summary>
        /// Series with fewer than two marker points are left alone; only the first two points are
        /// examined.
        /// </summary>
        private static void AdjustToleranceLine(IList<HtLineSeries> lineSeries, double minX, double maxX, double minY, double maxY)
        {
            foreach (HtLineSeries series in lineSeries)
            {
                if (series.MarkerPoints.Count() >= 2)
                {
                    // The first point takes the minimum values and the second the maximum values,
                    // matching the low-to-high order in which the segments are built.
                    AdjustToleranceLinePoint(minX, minY, series.MarkerPoints[0]);
                    AdjustToleranceLinePoint(maxX, maxY, series.MarkerPoints[1]);
                }
            }
        }

        /// <summary>
        /// Only the NaN coordinate is replaced. Example: (NaN, 5) with defaultX 0 becomes (0, 5); a
        /// point with no NaN is not rewritten.
        /// </summary>
        private static void AdjustToleranceLinePoint(double defaultX, double defaultY, HtMarkerPoint point)
        {
            if (double.IsNaN(point.Point.X) || double.IsNaN(point.Point.Y))
            {
                double x = !double.IsNaN(point.Point.X) ? point.Point.X : defaultX;
                double y = !double.IsNaN(point.Point.Y) ? point.Point.Y : defaultY;

                point.Point = new HtPoint(x, y);
            }
        }

        /// <summary>
        /// Per group and item code, returns target minus original. Example: target 12.5, original
        /// 10 gives 2.5. A group or code missing from the originals gives 0, and codes found only
        /// in the originals are dropped.
        /// </summary>
        private static IList<GroupedListItemData> CalculateOffset(IList<GroupedListItemData> originalListItemValues, IList<GroupedListItemData> listItemValues)
        {
            IList<GroupedListItemData> resultListItemValues = new List<GroupedListItemData>();

            foreach (GroupedListItemData listItemValue in listItemValues)
            {
                GroupedListItemData originalListItemValue = originalListItemValues.Where(t => t.GroupTrait.Equals(listItemValue.GroupTrait)).FirstOrDefault();

                Dictionary<int, double> values = new Dictionary<int, double>();
                foreach (KeyValuePair<int, double> kvp in listItemValue.Values)
                {
                    double value = 0;
                    double originalValue;
                    if (originalListItemValue != null && originalListItemValue.Values.TryGetValue(kvp.Key, out originalValue))
                    {
                        value = kvp.Value - originalValue;
                    }
                    values.Add(kvp.Key, value);
                }

                resultListItemValues.Add(new GroupedListItemData(listItemValue.GroupTrait, listItemValue.DataName, values));
            }

            return resultListItemValues;
        }

        /// <summary>
        /// Scans every tolerance in the bank whose key equals the item and turns it into a
        /// ToleranceData entry according to its concrete type.
        /// </summary>
        private static void GetLlistItemToleranceData(BankTolerance bankTolerance, IListItem listItem, IDictionary<IListItem, ToleranceData> toleranceValues, bool isAutoAdjustView)
        {
            // These flags are declared outside the loop, so their values carry over from one
            // matching key to the next.
            bool isUpperDataFound = false; //UpperLowerTolerance
            bool isLowerDataFound = false; //UpperLowerTolerance
            bool isEllipseFound = false; //Ellipse
            foreach (KeyValuePair<IListItem, ITolerance> setValue in bankTolerance.Tolerances)
            {
                if (setValue.Key.Equals(listItem))
                {
                    double upperLimitValue = double.NaN;
                    double lowerLimitValue = double.NaN;
                    double upperWarningValue = double.NaN;
                    double lowerWarningValue = double.NaN;
                    double lowerWarningLevel = double.NaN;
                    double upperWarningLevel = double.NaN;
                    double warningLevel = double.NaN;

                    UpperLowerTolerance upperLowerTolerance = setValue.Value as UpperLowerTolerance;
                    if (upperLowerTolerance != null)
                    {
                        // The out arguments are passed by position, so each local receives the
                        // parameter in the same position, whatever the names suggest.
                        UpperLowerToleranceWarningValue(upperLowerTolerance, out lowerLimitValue, out upperLimitValue, out lowerWarningValue, out upperWarningValue, out warningLevel, out isUpperDataFound, out isLowerDataFound);

                        lowerWarningLevel = warningLevel;
                        upperWarningLevel = warningLevel;
                    }
                    else
                    {
                        NormTolerance normTolerance = setValue.Value as NormTolerance;
                        if (normTolerance != null)
                        {
                            // A norm tolerance yields a single distance limit, its warning value
                            // and level, stored here in the lower-side locals; its level is also
                            // copied to the upper warning level.
                            NormToleranceWarningValue(normTolerance, out lowerLimitValue, out lowerWarningValue, out warningLevel, out isLowerDataFound);
                            upperWarningLevel = warningLevel;
                        }
                        else
                        {
                            EllipseTolerance ellipseTolerance = setValue.Value as EllipseTolerance;
                            if (ellipseTolerance != null)
                            {
                                // An ellipse adds no limit values, only its warning level, so its
                                // lines are not drawn by the straight-line builders.
                                upperWarningLevel = ellipseTolerance.Warning.Value;

                                if (ellipseTolerance.EllipseItem.Enabled | isAutoAdjustView == true)
                                {
                                    isEllipseFound = true;
                                }
                                else
                                {
                                    isEllipseFound = false;
                                }
                            }
                        }
                    }

                    if (isUpperDataFound | isLowerDataFound | isEllipseFound)
                    {
                        // Dictionary Add throws on a duplicate key, so the same item must not be
                        // processed twice into one dictionary.
                        toleranceValues.Add(setValue.Key, new ToleranceData(upperLimitValue, lowerLimitValue, upperWarningValue, lowerWarningValue, lowerWarningLevel, upperWarningLevel));
                    }
                }
            }
        }

        /// <summary>
        /// Gives NaN for every value not set, so callers can tell missing limits apart from zero.
        /// </summary>
        private static void UpperLowerToleranceWarningValue(UpperLowerTolerance tolerance, out double upperLimitValue, out double lowerLimitValue, out double upperWarningValue, out double lowerWarningValue, out double warningLevel, out bool isUpperDataFound, out bool isLowerDataFound)
        {
            upperLimitValue = double.NaN;
            lowerLimitValue = double.NaN;
            upperWarningValue = double.NaN;
            lowerWarningValue = double.NaN;
            warningLevel = double.NaN;

            isUpperDataFound = false;
            isLowerDataFound = false;
            if (tolerance.Upper.Enabled || tolerance.Lower.Enabled)
            {
                if (tolerance.Upper.Enabled && tolerance.Lower.Enabled)
                {
                    //上限と下限の規格値が有効な場合
                    //アップロードを考慮して規格値も設定しておく
                    upperLimitValue = tolerance.Upper.Value;
                    lowerLimitValue = tolerance.Lower.Value;
                    isUpperDataFound = true;
                    isLowerDataFound = true;

                    if (tolerance.Warning.Enabled)
                    {
                        // The target must lie strictly between the limits for each side to be
                        // scaled toward it separately. Example: Upper 10, Lower 0, Target 4,
                        // Warning 0.8 gives upper warning 10 - 6*0.2 = 8.8 and lower warning 0 +
                        // 4*0.2 = 0.8.
                        if (tolerance.Target.Enabled && tolerance.Lower.Value < tolerance.Target.Value && tolerance.Target.Value < tolerance.Upper.Value)
                        {
                            upperWarningValue = tolerance.Upper.Value - (tolerance.Upper.Value - tolerance.Target.Value) * (1.0 - tolerance.Warning.Value);
                            lowerWarningValue = tolerance.Lower.Value + (tolerance.Target.Value - tolerance.Lower.Value) * (1.0 - tolerance.Warning.Value);
                        }
                        else
                        {
                            // Without a usable target, the warning band shrinks equally from both
                            // ends. Example: Upper 10, Lower 0, Warning 0.8 gives 10 - 10*0.2/2 =
                            // 9 and 0 + 1 = 1.
                            upperWarningValue = tolerance.Upper.Value - (tolerance.Upper.Value - tolerance.Lower.Value) * (1.0 - tolerance.Warning.Value) / 2.0;
                            lowerWarningValue = tolerance.Lower.Value + (tolerance.Upper.Value - tolerance.Lower.Value) * (1.0 - tolerance.Warning.Value) / 2.0;
                        }
                        warningLevel = tolerance.Warning.Value;
                    }
                }
                else if (tolerance.Upper.Enabled && !tolerance.Lower.Enabled)
                {
                    //上限の規格値のみが有効の場合
                    //アップロードを考慮して規格値も設定しておく
                    upperLimitValue = tolerance.Upper.Value;
                    // Here the warning level is set even when the warning is disabled, whereas the
                    // lower-only branch sets it only when the warning is enabled.
                    warningLevel = tolerance.Warning.Value;
                    isUpperDataFound = true;
                    isLowerDataFound = false;

                    if (tolerance.Warning.Enabled)
                    {
                        // The upper warning is measured back from Upper over the span to
                        // Lower.Value, without halving, since only one side is scaled.
                        upperWarningValue = tolerance.Upper.Value - (tolerance.Upper.Value - tolerance.Lower.Value) * (1.0 - tolerance.Warning.Value);
                    }
                }
                else
                {
                    //下限の規格値のみが有効の場合
                    //アップロードを考慮して規格値も設定しておく
                    lowerLimitValue = tolerance.Lower.Value;
                    isUpperDataFound = false;
                    isLowerDataFound = true;

                    if (tolerance.Warning.Enabled)
                    {
                        // The lower warning mirrors the upper-only formula: Lower plus the full
                        // span times one minus the warning level.
                        lowerWarningValue = tolerance.Lower.Value + (tolerance.Upper.Value - tolerance.Lower.Value) * (1.0 - tolerance.Warning.Value);
                        warningLevel = tolerance.Warning.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Norm limits are one-sided: a single distance limit whose warning is a fraction of it.
        /// </summary>
        private static void NormToleranceWarningValue(NormTolerance tolerance, out double upperLimitValue, out double upperWarningValue, out double warningLevel, out bool isUpperDataFound)
        {
            upperLimitValue = double.NaN;
            upperWarningValue = double.NaN;
            warningLevel = double.NaN;
            isUpperDataFound = false;

            if (tolerance.Distance.Enabled)
            {
                upperLimitValue = tolerance.Distance.Value;
                isUpperDataFound = true;
                if (tolerance.Warning.Enabled)
                {
                    // Example: Distance 2.0 with Warning 0.8 gives a warning value of 1.6.
                    upperWarningValue = tolerance.Distance.Value * tolerance.Warning.Value;
                    warningLevel = tolerance.Warning.Value;
                }
            }
        }

        #endregion

    }
}
