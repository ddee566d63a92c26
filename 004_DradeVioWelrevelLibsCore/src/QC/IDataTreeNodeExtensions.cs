/*
 * Per-node rules behind the command checks of DataTreeFeatureFilter, built from type tests on the
 * node, its parent and grandparent, and the IsUnderSearchNode flag. Most commands reduce to a few
 * classifiers: IsDataNode and IsDataNodeOrSearchNode exclude the structural folder types,
 * IsTargetNode recognises the three target kinds, and IsGroupableNode decides where a group can be
 * added. Nodes are only read, never changed.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class IDataTreeNodeExtensions
    {
        public static bool CanCopyData(this IDataTreeNode node)
        {
            // Copy, delete, rename, export and average all accept any node that
            // IsDataNodeOrSearchNode accepts, including nodes under a search node.
            return node.IsDataNodeOrSearchNode();
        }

        public static bool CanDeleteData(this IDataTreeNode node)
        {
            return node.IsDataNodeOrSearchNode();
        }

        public static bool CanEditDataName(this IDataTreeNode node)
        {
            return node.IsDataNodeOrSearchNode();
        }

        public static bool CanEditTarget(this IDataTreeNode node)
        {
            // Editing target, tolerance, measurement conditions and additional information needs a
            // data node of one of the three target kinds outside any search node.
            return node.IsDataNode() && node.IsTargetNode();
        }

        public static bool CanEditTolerance(this IDataTreeNode node)
        {
            return node.IsDataNode() && node.IsTargetNode();
        }

        public static bool CanEditSampleMeasCond(this IDataTreeNode node)
        {
            return node.IsDataNode() && node.IsTargetNode();
        }

        public static bool CanEditAdditionalInfo(this IDataTreeNode node)
        {
            return node.IsDataNode() && node.IsTargetNode();
        }

        public static bool CanRelateToTarget(this IDataTreeNode node)
        {
            // Relating and turning into a target are for data nodes that are not target nodes.
            return node.IsDataNode() && !node.IsTargetNode();
        }

        public static bool CanChangeTargetToSample(this IDataTreeNode node)
        {
            return node.IsDataNode() && node.IsTargetNode();
        }

        public static bool CanChangeSampleToTarget(this IDataTreeNode node)
        {
            return node.IsDataNode() && !node.IsTargetNode();
        }

        public static bool CanUnrelateToTarget(this IDataTreeNode node)
        {
            // A null parent fails the IsTargetNode test, so a node without parent cannot be
            // unrelated.
            return node.IsDataNode() && !node.IsTargetNode() && node.Parent.IsTargetNode();
        }

        public static bool CanExportData(this IDataTreeNode node)
        {
            return node.IsDataNodeOrSearchNode();
        }

        public static bool CanChangeTargetToMaster(this IDataTreeNode node)
        {
            // These conversions test the exact node kind and IsUnderSearchNode directly, without
            // IsDataNode.
            return node is TargetEvaluationNode && !node.IsUnderSearchNode;
        }
        public static bool CanChangeMasterToTarget(this IDataTreeNode node)
        {
            return node is MasterTargetEvaluationNode && !node.IsUnderSearchNode;
        }
        public static bool CanChangeTargetToWorking(this IDataTreeNode node)
        {
            return node is TargetEvaluationNode && !node.IsUnderSearchNode;
        }
        public static bool CanChangeWorkingToTarget(this IDataTreeNode node)
        {
            return node is WorkingTargetEvaluationNode && !node.IsUnderSearchNode;
        }

        /// <summary>
        /// 平均実行可否判断
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool CanAverage(this IDataTreeNode node)
        {
            return node.IsDataNodeOrSearchNode();
        }

        public static bool CanEditSearchNode(this IDataTreeNode node)
        {
            // Editing and deleting a search entry both just need a SearchResultNode;
            // IsUnderSearchNode is not consulted.
            return node is SearchResultNode;
        }

        public static bool CanDeleteSearchNode(this IDataTreeNode node)
        {
            return node is SearchResultNode; 
        }

        public static bool CanAddGroup(this IDataTreeNode node)
        {
            return node.IsGroupableNode();
        }

        public static bool CanAddGroupCondition(this IDataTreeNode node)
        {
            // Null-safe: a null node or a missing grouping condition gives false instead of
            // throwing.
            return node != null && node.IsGrouped && node.GroupingCondition != null && node.GroupingCondition.CanAddGroupingConditionValue;
        }

        public static bool CanDeleteGroup(this IDataTreeNode node)
        {
            return node != null && node.IsGrouped;
        }


        public static bool IsTargetNode(this IDataTreeNode node)
        {
            // A null node matches none of the types and gives false.
            return node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode;
        }

        public static bool IsSampleNode(this IDataTreeNode node)
        {
            return node is EvaluationNode; 
        }

        public static bool IsGroupableNode(this IDataTreeNode node)
        {
            // Besides the excluded types, target nodes that sit directly in the all-target folder,
            // or in a group folder directly inside it, cannot be grouped.
            return node != null && 
                !(node is TargetClassificationRootNode) && // ターゲット種別の根
                !(node is AllDataRootNode) && // 全測定データ
                !(node is EvaluationNode) && // サンプル
                !(node is SearchResultFolderNode) && // 検索草フォルダ
                !(node is GroupFolderNode) && // グループフォルダ
                !(node is StatisticsEvaluationNode) &&
                !node.IsUngroupableTargetNode() && // グループするにはフォルダ情報が必要だが、それが無いターゲットはグループできない
                !node.IsUnderSearchNode;
        }

        public static bool IsDataNode(this IDataTreeNode node)
        {
            // Rejects null, every structural folder and root type, search results, statistics
            // nodes and any node flagged as under a search node.
            return node != null &&
                !(node is TargetClassificationFolderNode) && // ターゲット種別
                !(node is TargetClassificationRootNode) && // ターゲット種別の根
                !(node is AllSampleFolderNode) && // 全サンプル
                !(node is AllTargetFolderNode) && // 全ターゲット
                !(node is AllDataRootNode) && // 全測定データ
                !(node is AbsoluteFolderNode) && // 絶対値モード
                !(node is SearchResultFolderNode) && // 検索草フォルダ
                !(node is GroupFolderNode) && // グループフォルダ
                !(node is SearchResultNode) && // 検索記録
                !(node is StatisticsEvaluationNode) &&
                !node.IsUnderSearchNode; // 検索草の下のフォルダ
        }

        public static bool IsDataNodeOrSearchNode(this IDataTreeNode node)
        {
            // Same type exclusions as IsDataNode, SearchResultNode included; the only difference
            // is that nodes under a search node still pass.
            return node != null &&
                !(node is TargetClassificationFolderNode) && // ターゲット種別
                !(node is TargetClassificationRootNode) && // ターゲット種別の根
                !(node is AllSampleFolderNode) && // 全サンプル
                !(node is AllTargetFolderNode) && // 全ターゲット
                !(node is AllDataRootNode) && // 全測定データ
                !(node is AbsoluteFolderNode) && // 絶対値モード
                !(node is SearchResultFolderNode) && // 検索草フォルダ
                !(node is SearchResultNode) && // 検索記録
                !(node is GroupFolderNode) && // グループフォルダ
                !(node is StatisticsEvaluationNode); // 集計情報
        }

        private static bool IsUngroupableTargetNode(this IDataTreeNode node)
        {
            // Only one level of group folder is looked through: a target in the all-target folder
            // or in a group folder directly below it is ungroupable, while a target two group
            // folders deep is not.
            if (node.IsTargetNode())
            {
                if (node.Parent is AllTargetFolderNode)
                {
                    return true;
                }
                else if (node.Parent is GroupFolderNode)
                {
                    // GroupFolderを含むため、親の確認が必要
                    if (node.Parent.Parent is AllTargetFolderNode)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
