/*
 * Picks the data-tree node whose content should be shown for the current selection. That is the
 * selected node itself if it is an evaluation-type node, otherwise its first evaluation-type
 * direct child, otherwise null. It also exposes the tree's current parent target through a
 * Try-style method.
 */
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class DisplayNodeSelector
    {
        public static IDataTreeNode GetDisplayNode(DataTree tree)
        {
            IDataTreeNode displayNode = null;
            if (IsActualNode(tree.TheCurrentSelectedNode))
            {
                displayNode = tree.TheCurrentSelectedNode;
            }
            else
            {
                // Only direct children are searched, in child order. A folder with no evaluation
                // children, or evaluation nodes only deeper down, gives null.
                var nodeCandidates = tree.TheCurrentSelectedNode.Children.Where(i => IsActualNode(i));
                if (nodeCandidates != null && nodeCandidates.Any()) displayNode = nodeCandidates.FirstOrDefault();
            }
            return displayNode;
        }

        public static bool TryGetParentTargetNode(DataTree tree, out IDataTreeNode parentTarget)
        {
            // Returns false with a null out value when the tree reports no parent target.
            tree.GetCurrentParentTarget(out var parent);
            parentTarget = parent;

            if (parentTarget == null) return false;
            return true;
        }

        private static bool IsActualNode(IDataTreeNode node)
        {
            // Root, folder and statistics nodes return false. The four evaluation node types
            // return true, and any other type, including null, falls through to false.
            if (node is TargetClassificationRootNode || node is AllDataRootNode || node is AbsoluteFolderNode ||
                node is TargetClassificationFolderNode || node is AllSampleFolderNode || node is AllTargetFolderNode ||
                node is StatisticsEvaluationNode || node is GroupFolderNode)
            {
                return false;
            }
            else if (node is TargetEvaluationNode || node is WorkingTargetEvaluationNode ||
                     node is MasterTargetEvaluationNode || node is EvaluationNode)
            {
                return true;
            }

            return false;
        }
    }
}
