/*
 * Turns evaluation results in a data tree into chart line data, and then into line series that can
 * be drawn. ExtractNodeData is the entry point. It reports whether an all-target folder context is
 * active. It collects reference values and tolerance data from the parent target node when one
 * exists. It then builds one polyline per display group from the displayed nodes. CreateLineData
 * and CreateStraightLineData turn that data into HtLineSeries, using the style looked up for each
 * group trait and skipping groups whose style is not visible. A plotted point's X is the node's
 * 1-based position among the displayed nodes, and its Y is the numerical result or the parsed
 * colorimetric value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 折れグラフデータクラス
    /// </summary>
    public class GraphLineData
    {
        /// <summary>
        /// A chart point plus a selection flag; the point is fixed at construction, while the
        /// selection flag can be changed later.
        /// </summary>
        public class LinePointData
        {
            private readonly HtPoint point;

            private bool isSelected;

            public HtPoint Point
            {
                get { return point; }
            }

            public bool IsSelected
            {
                get { return isSelected; }
                set { isSelected = value; }
            }

            /// <summary>
            /// Points built with this overload start unselected.
            /// </summary>
            public LinePointData(HtPoint point)
                : this(point, false)
            {
            }

            public LinePointData(HtPoint point, bool isSelected)
            {
                this.point = point;
                IsSelected = isSelected;
            }
        }

        /// <summary>
        /// 折れ線データ
        /// </summary>
        public class LineData
        {
            /// <summary>
            /// The point list is stored by reference, so points added to the caller's list later
            /// (as GetNodePlotData does) belong to this line.
            /// </summary>
            private GroupTrait groupTrait;
            private readonly IList<LinePointData> points;

            public GroupTrait GroupTrait
            {
                get { return groupTrait; }
                set { groupTrait = value; }
            }

            public IList<LinePointData> PointDataList
            {
                get { return points; }
            }

            public LineData(GroupTrait groupTrait, IList<LinePointData> points)
            {
                GroupTrait = groupTrait;
                this.points = points;
            }
        }

        /// <summary>
        /// 直線データ
        /// </summary>
        public class StraightLineData
        {
            /// <summary>
            /// Each tuple is the start and end of a separate segment; the segments are not joined
            /// into one polyline.
            /// </summary>
            private readonly GroupTrait groupTrait;
            private readonly IList<Tuple<HtPoint, HtPoint>> linePointList;

            public GroupTrait GroupTrait
            {
                get { return groupTrait; }
            }

            public IList<Tuple<HtPoint, HtPoint>> LinePointList
            {
                get { return linePointList; }
            }

            public StraightLineData(GroupTrait groupTrait, IList<Tuple<HtPoint, HtPoint>> linePointList)
            {
                this.groupTrait = groupTrait;
                this.linePointList = linePointList;
            }
        }

        /// <summary>
        /// Shared line-style choices (solid, dashed, dotted) for a combo box; the captions are
        /// translated once, when this static list is first created.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<HtLineStyle>> LineStyleList = new ObservableCollection<WelrevelComboBoxItem<HtLineStyle>>()
        {
            new WelrevelComboBoxItem<HtLineStyle>( HtLineStyle.Line,                            TheGlobalization.Default.T( Properties.Resources.CaptionQcSettingsLabelDisplayOptionsLineStyleSolid                            ) ),
            new WelrevelComboBoxItem<HtLineStyle>( HtLineStyle.Dash,                             TheGlobalization.Default.T( Properties.Resources.CaptionQcSettingsLabelDisplayOptionsLineStyleDashed                           ) ),
            new WelrevelComboBoxItem<HtLineStyle>( HtLineStyle.Dot,                              TheGlobalization.Default.T( Properties.Resources.CaptionQcSettingsLabelDisplayOptionsLineStyleDotted                           ) ),
        };

        /// <summary>
        /// NaNかどうかで値を変更する（NaNの場合はdefaultValueを返す)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double GetValue(double value, double defaultValue)
        {
            // For example, GetValue(double.NaN, 0) returns 0 and GetValue(1.5, 0) returns 1.5.
            return (!double.IsNaN(value)) ? value : defaultValue;
        }

        /// <summary>
        /// ノードからグラフ用データを取得する
        /// </summary>
        /// <param name="dataTree">DataTree</param>
        /// <param name="groupList">Item毎のグループ</param>
        /// <param name="listItem">本体装置からのデータアイテム(評価対象)</param>
        /// <param name="isAllTargetFolder">すべてのターゲットフォルダが選択されていたらtrue</param>
        /// <param name="targetDataList">基準値点のデータ</param>
        /// <param name="nodeDataList">評価点のデータ</param>
        /// <param name="toleranceDataList">公差線のデータ</param>
        public static void ExtractNodeData(DataTree dataTree, IList<GroupTrait> groupList, IListItem listItem, out bool isAllTargetFolder, out IList<GraphDataUtil.GroupedItemValue> targetDataList, out IList<LineData> nodeDataList, out IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // All out parameters are assigned first, so every return path leaves them non-null:
            // false and empty lists unless later steps fill them.
            isAllTargetFolder = false;
            targetDataList = new List<GraphDataUtil.GroupedItemValue>();
            toleranceDataList = new List<GraphDataUtil.GroupedToleranceData>();

            // ターゲットフォルダの場合、すべてのグループ性を表示するようにする
            if (dataTree.TheCurrentSelectedNode is AllTargetFolderNode
                || dataTree.CurrentParentNode is AllTargetFolderNode
                || dataTree.TheCurrentSelectedNode is TargetClassificationFolderNode)
            {
                isAllTargetFolder = true;
            }

            // With no item to evaluate, every output list stays empty and no node is inspected.
            if (listItem == null)
            {
                nodeDataList = new List<LineData>();
                return;
            }

            IDataTreeNode node;
            // Reference and tolerance data are gathered only when a parent target node exists;
            // TryGetTargetData's result is ignored, because on failure it still hands back empty
            // lists.
            if (DisplayNodeSelector.TryGetParentTargetNode(dataTree, out node))
            {
                // 基準値点を描画するための準備をする
                TryGetTargetData(node, groupList, listItem, out targetDataList, out toleranceDataList);
            }

            // Plot data is built whether or not target data was found.
            GetNodePlotData(dataTree, groupList, listItem, out nodeDataList);
        }

        /// <summary>
        /// 折れ点グラフ用データを生成する
        /// </summary>
        public static List<HtLineSeries> CreateLineData(LineSeriesStyleInfoCollection styleInfo, IList<LineData> dataList)
        {
            var lineSeriesList = new List<HtLineSeries>();

            // An empty input gives an empty result without any style lookups.
            if (!dataList.Any())
            {
                return lineSeriesList;
            }

            foreach (LineData graphData in dataList)
            {
                // Style is resolved per group trait; a group whose style is not visible produces
                // no series at all.
                LineSeriesStyleInfo info = GraphDataUtil.GetLineSeriesStyleInfo(graphData.GroupTrait, styleInfo);

                if (!info.Visible)
                {
                    continue;
                }

                // Each point becomes a circle marker built from the line width and the group
                // color, which is passed for both color arguments.
                IList<HtMarkerPoint> points = new List<HtMarkerPoint>();
                foreach (LinePointData data in graphData.PointDataList)
                {
                    points.Add(new HtMarkerPoint(data.Point, HtMarkerStyle.Circle, info.LineWidth, info.Color, info.Color));
                }

                var lineOptions = new HtLineOptions(info.LineStyle, info.Color, info.LineWidth);
                // One series per LineData, named by the style's legend string, with the legend
                // entry hidden.
                lineSeriesList.Add(new HtLineSeries(info.LegendString, points, isLine: true, isLegendDisplay: false, lineOptions: lineOptions));
            }

            return lineSeriesList;
        }

        /// <summary>
        /// 直線グラフ用データを生成する
        /// </summary>
        public static List<HtLineSeries> CreateStraightLineData(LineSeriesStyleInfoCollection styleInfo, IList<StraightLineData> dataList)
        {
            var lineSeriesList = new List<HtLineSeries>();

            if (!dataList.Any())
            {
                return lineSeriesList;
            }

            foreach (StraightLineData graphData in dataList)
            {
                LineSeriesStyleInfo info = GraphDataUtil.GetLineSeriesStyleInfo(graphData.GroupTrait, styleInfo);

                if (!info.Visible)
                {
                    continue;
                }

                // Each tuple becomes its own two-point series, so a StraightLineData with three
                // tuples yields three series that share one style.
                foreach (var line in graphData.LinePointList)
                {
                    var points = new List<HtMarkerPoint>();
                    var startPoint = new HtMarkerPoint(line.Item1, HtMarkerStyle.Circle, info.LineWidth, info.Color, info.Color);
                    points.Add(startPoint);

                    var endPoint = new HtMarkerPoint(line.Item2, HtMarkerStyle.Circle, info.LineWidth, info.Color, info.Color);
                    points.Add(endPoint);

                    var lineOptions = new HtLineOptions(info.LineStyle, info.Color, info.LineWidth);
                    lineSeriesList.Add(new HtLineSeries(info.LegendString, points, isLine: true, isLegendDisplay: false, lineOptions: lineOptions));
                }
            }

            return lineSeriesList;
        }

        /// <summary>
        /// 折れ線グラフ用データに追加する。
        /// </summary>
        /// <param name="lineDataList">追加先のリスト</param>
        /// <param name="groupTrait">グループ性</param>
        /// <param name="linePointDataList">追加するデータ</param>
        public static void AddLineData(List<LineData> lineDataList, GroupTrait groupTrait, IList<LinePointData> linePointDataList)
        {
            // Empty point lists are dropped, so no series without points is created.
            if (linePointDataList.Any())
            {
                lineDataList.Add(new LineData(groupTrait, linePointDataList));
            }
        }

        /// <summary>
        /// 基準値点のデータを取得する
        /// </summary>
        /// <param name="node">データツリーのノード</param>
        /// <param name="groupList">Item毎のグループ</param>
        /// <param name="listItem">データアイテム(評価対象)</param>
        /// <param name="targetDataList">基準値点のデータ</param>
        /// <param name="toleranceDataList">公差線のデータ</param>
        private static bool TryGetTargetData(IDataTreeNode node, IList<GroupTrait> groupList, IListItem listItem,
                                             out IList<GraphDataUtil.GroupedItemValue> targetDataList, out IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // If no Target is found, both lists are returned empty and the method reports false.
            targetDataList = new List<GraphDataUtil.GroupedItemValue>();
            toleranceDataList = new List<GraphDataUtil.GroupedToleranceData>();

            Target target;
            if (!GraphDataUtil.TryGetTarget(node, out target))
            {
                return false;
            }

            // Rows whose groups cannot be resolved against groupList are skipped.
            for (int currentRow = 0; currentRow < node.Evaluation.Rows; currentRow++)
            {
                GroupTrait evaluationResultGroupTrait;
                GroupTrait dispGroup;
                if (!GraphDataUtil.TryGetGroupTrait(node.Evaluation, currentRow, groupList, out evaluationResultGroupTrait, out dispGroup))
                {
                    continue;
                }

                // Tolerance data for the row is appended to the same list through the ref
                // argument.
                GraphDataUtil.GetToleranceData(target, evaluationResultGroupTrait, dispGroup, listItem, ref toleranceDataList);

                IEvaluationResult evaluationResult = GraphDataUtil.GetEvaluationResult(node.Evaluation, evaluationResultGroupTrait, listItem);

                // Numerical results are used as they are; a colorimetric result's text value must
                // parse as a double (for example "12.5" becomes 12.5), and any other result type
                // or unparsable text adds no reference value.
                var numericalResult = evaluationResult as NumericalEvaluationResult;
                if (numericalResult != null)
                {
                    targetDataList.Add(new GraphDataUtil.GroupedItemValue(dispGroup, numericalResult.Value));
                }
                else
                {
                    var colorimetricEvaluationResult = evaluationResult as ColorimetricEvaluationResult;
                    double val;
                    if (colorimetricEvaluationResult != null && double.TryParse(colorimetricEvaluationResult.Value, out val))
                    {
                        targetDataList.Add(new GraphDataUtil.GroupedItemValue(dispGroup, val));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 折れグラフ用のデータを取得
        /// </summary>
        /// <param name="dataTree">ツリー</param>
        /// <param name="groupList">Item毎のグループ</param>
        /// <param name="listItem">データアイテム(評価対象)</param>
        /// <param name="nodeDataList">抽出したデータ</param>
        private static void GetNodePlotData(DataTree dataTree, IList<GroupTrait> groupList, IListItem listItem, out IList<LineData> nodeDataList)
        {
            // The order of the displayed nodes sets the X position of every plotted point.
            ReadOnlyObservableCollection<IDataTreeNode> nodes = DisplayNodesSelector.GetDisplayNodes(dataTree);
            // A 1-based position counter: it is incremented before any node is checked.
            int counter = 0;

            nodeDataList = new List<LineData>();

            foreach (IDataTreeNode dataTreeNode in nodes)
            {
                // 結果が無い場合飛ばす
                counter++;

                // The counter has already moved for this node, so skipped nodes leave gaps on the
                // X axis: for nodes A, a search result, and B, A plots at x=1 and B at x=3.
                if (dataTreeNode is SearchResultNode || dataTreeNode is TargetClassificationFolderNode || dataTreeNode.Evaluation == null)
                {
                    continue;
                }

                // Each evaluation row can belong to a different display group, so one node can add
                // points to several lines.
                for (int i = 0; i < dataTreeNode.Evaluation.Rows; i++)
                {
                    GroupTrait evaluationResultGroupTrait;
                    GroupTrait dispGroup;
                    if (!GraphDataUtil.TryGetGroupTrait(dataTreeNode.Evaluation, i, groupList, out evaluationResultGroupTrait, out dispGroup))
                    {
                        continue;
                    }

                    // nodeDataListに追加する
                    LineData lineData = nodeDataList.Where(linedata => linedata.GroupTrait.Equals(dispGroup)).FirstOrDefault();
                    // Rows with an equal display group, whether from the same node or different
                    // ones, share one LineData; lines appear in the order their groups are first
                    // met.
                    if (lineData == null)
                    {
                        lineData = new LineData(dispGroup, new List<LinePointData>());
                        nodeDataList.Add(lineData);
                    }

                    IEvaluationResult evaluationResult = GraphDataUtil.GetEvaluationResult(dataTreeNode.Evaluation, evaluationResultGroupTrait, listItem);

                    var numericalResult = evaluationResult as NumericalEvaluationResult;
                    if (numericalResult != null)
                    {
                        // Every point from a node takes that node's current selection state.
                        lineData.PointDataList.Add(new LinePointData(new HtPoint(counter, numericalResult.Value), dataTreeNode.IsSelected));
                    }
                    else
                    {
                        var colorimetricEvaluationResult = evaluationResult as ColorimetricEvaluationResult;

                        double val;
                        // Colorimetric values follow the same parsing rule as the reference
                        // values; text that does not parse adds no point, and no X gap is left
                        // within the line.
                        if (colorimetricEvaluationResult != null && double.TryParse(colorimetricEvaluationResult.Value, out val))
                        {
                            lineData.PointDataList.Add(new LinePointData(new HtPoint(counter, val), dataTreeNode.IsSelected));
                        }
                    }
                }
            }
        }
    }
}
