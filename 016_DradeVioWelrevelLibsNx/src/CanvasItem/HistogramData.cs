/*
 * Gathers histogram input for one list item from a data tree: the parent target's values with
 * their tolerance data, and the sample values of the displayed nodes, grouped by display trait.
 * ExtractNodeData is the entry point. It sets the all-target folder flag, then calls GetTargetData
 * and GetNodeData. Both of those walk each row of a node's Evaluation, resolve a grouping and a
 * display trait through GraphDataUtil, and turn numeric or colorimetric results into doubles. No
 * state is kept between calls, and every result leaves through an out parameter.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.QC;

    public class HistogramData
    {
        /// <summary>
        /// Ľß•ĒspżŰųgŃ_Ą§“Ę
        /// t@CÍŤćí éĮújXVō®
        /// </summary>
        public static void ExtractNodeData(DataTree dataTree,
                                           IList<GroupTrait> groupTrait,
                                           IListItem listItem,
                                           out bool isAllTargetFolder,
                                           out IList<GraphDataUtil.GroupedItemValue> targetDataList,
                                           out IList<SampleValue> nodeDataList,
                                           out IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            // All out lists start empty before any early return, so callers get empty lists rather
            // than null when listItem is null or no target node is found.
            isAllTargetFolder = false;
            targetDataList = new List<GraphDataUtil.GroupedItemValue>();
            nodeDataList = new List<SampleValue>();
            toleranceDataList = new List<GraphDataUtil.GroupedToleranceData>();
            // šIđĪ t@Cmėžt@CēęAĄąÉtCnČt@C©üĢę
            if (dataTree.TheCurrentSelectedNode is AllTargetFolderNode
                || dataTree.CurrentParentNode is AllTargetFolderNode
                || dataTree.TheCurrentSelectedNode is TargetClassificationFolderNode)
            {
                isAllTargetFolder = true;
            }

            // The folder flag is set before this check, so it is still reported when listItem is
            // null; only the data lookups below need a list item.
            if (listItem == null)
            {
                return;
            }

            // Target
            IDataTreeNode targetNode;
            // Target values are taken only when a parent target node exists; otherwise
            // targetDataList and toleranceDataList stay empty.
            if (DisplayNodeSelector.TryGetParentTargetNode(dataTree, out targetNode))
            {
                GetTargetData(targetNode, groupTrait, listItem, out targetDataList, out toleranceDataList);
            }

            // node(”t, tą)ļ²
            GetNodeData(dataTree, groupTrait, listItem, out nodeDataList);
        }

        /// <summary>
        /// Target\¬ųlæŗ²
        /// </summary>
        private static bool GetTargetData(IDataTreeNode node, IList<GroupTrait> groupList, IListItem listItem, out IList<GraphDataUtil.GroupedItemValue> targetDataList, out IList<GraphDataUtil.GroupedToleranceData> toleranceDataList)
        {
            targetDataList = new List<GraphDataUtil.GroupedItemValue>();
            toleranceDataList = new List<GraphDataUtil.GroupedToleranceData>();
            // Each row of the target's Evaluation whose traits can be resolved adds at most one
            // value; the grouping trait selects the result and the display trait labels it.
            for (int rowIndex = 0; rowIndex < node.Evaluation.Rows; rowIndex++)
            {
                GroupTrait groupingTrait, displayTrait;
                // গ“źö\¬ū©šæēęlõę
                if (GraphDataUtil.TryGetGroupTrait(node.Evaluation, rowIndex, groupList, out groupingTrait, out displayTrait))
                {
                    // The target is looked up again for every resolved row, so GetToleranceData is
                    // called once per such row while a target is found.
                    Target target;
                    // Target\¬ųlæŗ²
                    if (GraphDataUtil.TryGetTarget(node, out target)
                        && target != null)
                    {
                        GraphDataUtil.GetToleranceData(target, groupingTrait, displayTrait, listItem, ref toleranceDataList);
                    }

                    IEvaluationResult evaluationResult = GraphDataUtil.GetEvaluationResult(node.Evaluation, groupingTrait, listItem);
                    // łó¬ųlćą¸ć©
                    var numericEvaluationResult = evaluationResult as NumericalEvaluationResult;
                    if (numericEvaluationResult != null)
                    {
                        targetDataList.Add(new GraphDataUtil.GroupedItemValue(displayTrait, numericEvaluationResult.Value));
                    }
                    else
                    {
                        // F¬ųlćą¸ć©
                        var colorEvaluationResult = evaluationResult as ColorimetricEvaluationResult;
                        double targetData;
                        // A colorimetric result is used only if its Value parses with
                        // double.TryParse, which follows the current culture; results of other
                        // types, or text that does not parse, add nothing.
                        if (colorEvaluationResult != null && double.TryParse(colorEvaluationResult.Value, out targetData))
                        {
                            targetDataList.Add(new GraphDataUtil.GroupedItemValue(displayTrait, targetData));
                        }
                    }
                }
            }

            return true;
        }

        private static void GetNodeData(DataTree dataTree, IList<GroupTrait> groupList, IListItem listItem, out IList<SampleValue> nodeDataList)
        {
            nodeDataList = new List<SampleValue>();
            var nodeList = DisplayNodesSelector.GetDisplayNodes(dataTree);
            // Search-result nodes, classification-folder nodes and nodes without an Evaluation are
            // skipped, because the row loop below reads node.Evaluation.
            foreach (var node in nodeList)
            {
                // t@CÍœŌč²¢
                if (node is SearchResultNode || node is TargetClassificationFolderNode
                    || node.Evaluation == null
                    )
                {
                    continue;
                }
                for (int rowIndex = 0; rowIndex < node.Evaluation.Rows; rowIndex++)
                {
                    GroupTrait groupingTrait, displayTrait;
                    if (!GraphDataUtil.TryGetGroupTrait(node.Evaluation, rowIndex, groupList, out groupingTrait, out displayTrait))
                    {
                        continue;
                    }

                    // ŹöēŌč²£(¶v)
                    var recordSample = nodeDataList.Where(sample => sample.GroupTrait.Equals(displayTrait)).FirstOrDefault();
                    if (recordSample == null)
                    {
                        // The bucket is added before the result is checked, so a trait whose
                        // results never convert still appears with an empty DataList.
                        recordSample = new SampleValue(displayTrait, new List<double>());
                        nodeDataList.Add(recordSample);
                    }

                    // į½÷lęū
                    IEvaluationResult evaluationResult = GraphDataUtil.GetEvaluationResult(node.Evaluation, groupingTrait, listItem);
                    // łó¬ųlćą¸ć©
                    var numericEvaluationResult = evaluationResult as NumericalEvaluationResult;
                    if (numericEvaluationResult != null)
                    {
                        recordSample.DataList.Add(numericEvaluationResult.Value);
                    }
                    else
                    {
                        // F¬ųlćą¸ć©
                        var colorEvaluationResult = evaluationResult as ColorimetricEvaluationResult;
                        double targetData;
                        if (colorEvaluationResult != null && double.TryParse(colorEvaluationResult.Value, out targetData))
                        {
                            recordSample.DataList.Add(targetData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a display trait with the values collected for it; the constructor keeps the passed
        /// list itself and DataList returns that same list, so GetNodeData adds values to it in
        /// place.
        /// </summary>
        public class SampleValue
        {
            public SampleValue(GroupTrait groupTrait, List<double> value)
            {
                this.GroupTrait = groupTrait;
                this.dataList = value;
            }

            private GroupTrait groupTrait;
            public GroupTrait GroupTrait
            {
                get
                {
                    return this.groupTrait;
                }
                set
                {
                    this.groupTrait = value;
                }
            }

            private readonly List<double> dataList;
            public List<double> DataList
            {
                get
                {
                    return this.dataList;
                }
            }
        }

    }
}
