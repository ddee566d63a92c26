/*
 * Builds the flat list of nodes to show for the current selection in a DataTree. GetDisplayNodes
 * looks at which root the tree is showing and picks the node whose contents are listed: either the
 * selection itself or a parent found by GetParentNode. A type switch then decides what to collect
 * under that node. Two families of recursive overloads walk the tree: CollectEvaluationNode
 * gathers EvaluationNode leaves and can descend into group and working-target nodes, while
 * CollectTargetEvaluationNode gathers target-type nodes. Results are appended depth-first in child
 * order into an ObservableCollection that callers see only through a ReadOnlyObservableCollection
 * wrapper.
 */
using System;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class DisplayNodesSelector
    {
        public static ReadOnlyObservableCollection<IDataTreeNode> GetDisplayNodes(DataTree tree)
        {
            // AllDataRootNode以下のノードを選択している場合は、所属するサンプル/ターゲット実フォルダ配下のノード
            // TargetClassificationRootNode以下のノードを選択している場合は選択しているノードの子ターゲットノード
            if (tree.CurrentTree is AllDataRootNode)
            {
                return GetDisplayNodesForAllDataTree(tree);
            }
            else if (tree.CurrentTree is TargetClassificationRootNode)
            {
                return GetDisplayNodesForTargetClassificationTree(tree);
            }
            else
            {
                // Any other root type raises a plain Exception, so a new kind of root needs its
                // own branch here.
                throw new Exception();
            }
        }

        public static bool TryGetParentTargetNode(DataTree tree, out IDataTreeNode parentTarget)
        {
            // Turns GetCurrentParentTarget's out value into a Try-style result: it returns false
            // exactly when the parent target comes back null, and parentTarget is then left null.
            tree.GetCurrentParentTarget(out parentTarget);
            if (parentTarget == null)
            {
                return false;
            }

            return true;
        }

        private static ReadOnlyObservableCollection<IDataTreeNode> GetDisplayNodesForTargetClassificationTree(DataTree tree)
        {
            var observableCollection = new ObservableCollection<IDataTreeNode>();
            // The read-only wrapper is made over the still-empty collection. It is a live view, so
            // nodes the collectors add later appear in what is returned.
            var readOnlyCollection = new ReadOnlyObservableCollection<IDataTreeNode>(observableCollection);

            // True only when the selected node is itself a working target. The flag travels
            // through every recursive call and makes the working-target collector walk
            // ChildrenToWorking instead of Children.
            var isWorkingChildrenFixed = tree.TheCurrentSelectedNode is WorkingTargetEvaluationNode;

            // An EvaluationNode selection shows its siblings by moving up to the nearest parent
            // GetParentNode accepts; any other selection shows its own contents. Example:
            // selecting working target W makes parentNode W with isWorkingChildrenFixed true, so
            // W's ChildrenToWorking are listed.
            var parentNode = tree.TheCurrentSelectedNode is EvaluationNode ?
                GetParentNode(tree.TheCurrentSelectedNode, tree.TargetRelationMode) :
                tree.TheCurrentSelectedNode;

            // Covers a null selection and an evaluation node whose parent chain ends in null; both
            // return the empty read-only list.
            if (parentNode == null)
            {
                return readOnlyCollection;
            }

            GetDisplayNodes(parentNode, observableCollection, tree.TargetRelationMode, isWorkingChildrenFixed);

            return readOnlyCollection;
        }

        private static ReadOnlyObservableCollection<IDataTreeNode> GetDisplayNodesForAllDataTree(DataTree tree)
        {
            var observableCollection = new ObservableCollection<IDataTreeNode>();
            var readOnlyCollection = new ReadOnlyObservableCollection<IDataTreeNode>(observableCollection);

            // In the all-data tree the three folder kinds are listed as selected, and any other
            // selection is replaced by its parent. Example: selecting target T inside group G
            // under AllTargetFolderNode A gives parentNode A (G is skipped), so every target under
            // A is listed.
            var parentNode = tree.TheCurrentSelectedNode is AllSampleFolderNode || tree.TheCurrentSelectedNode is AllTargetFolderNode || tree.TheCurrentSelectedNode is GroupFolderNode ?
                tree.TheCurrentSelectedNode :
                GetParentNode(tree.TheCurrentSelectedNode, tree.TargetRelationMode);

            // Same null handling as the classification path: a null selection or a null parent
            // gives the empty list.
            if (parentNode == null)
            {
                return readOnlyCollection;
            }

            // isWorkingChildrenFixed is always false here, so working targets in this tree are
            // walked through Children.
            GetDisplayNodes(parentNode, observableCollection, tree.TargetRelationMode, false);

            return readOnlyCollection;
        }

        private static void GetDisplayNodes(IDataTreeNode node, ObservableCollection<IDataTreeNode> collection, DataTreeTargetRelationMode targetRelationMode, bool isWorkingChildrenFixed)
        {
            // Dispatches on the type of the chosen parent. The evaluation collectors always get
            // group descent on. Working-target descent is off for absolute and target nodes, on
            // for all-sample and working nodes, and for a master target on only in MasterTarget
            // mode. Group, search-folder and search-result nodes copy their direct children
            // unfiltered. The two roots and StatisticsEvaluationNode add nothing, and any other
            // type throws.
            if (node is AbsoluteFolderNode absoluteNode)
            {
                // 絶対代表ノードの場合は、所属のターゲットとサンプルの直下のノードを表示する
                CollectEvaluationNode(absoluteNode, collection, true, false, targetRelationMode, isWorkingChildrenFixed);
            }
            else if (node is TargetClassificationFolderNode targetClassificationNode)
            {
                // ターゲットの分類体系ノードのとき、すべてのターゲットノードを表示する
                CollectTargetEvaluationNode(targetClassificationNode, collection);
            }
            else if (node is AllTargetFolderNode allTargetFolderNode)
            {
                // すべてのターゲットフォルダノードの場合は、配下のターゲットノードを表示する
                CollectTargetEvaluationNode(allTargetFolderNode, collection);
            }
            else if (node is AllSampleFolderNode allSampleFolderNode)
            {
                // すべてのサンプルフォルダノードの場合は、配下の絶対代表ノードを表示する
                CollectEvaluationNode(allSampleFolderNode, collection, true, true, targetRelationMode, isWorkingChildrenFixed);
            }
            else if (node is TargetEvaluationNode targetNode)
            {
                // ターゲットノードの場合は、配下の絶対代表ノードを表示する
                CollectEvaluationNode(targetNode, collection, true, false, targetRelationMode, isWorkingChildrenFixed);
            }
            else if (node is WorkingTargetEvaluationNode workingNode)
            {
                // ワーキングターゲットノードの場合は、配下の絶対代表ノードを表示する
                CollectEvaluationNode(workingNode, collection, true, true, targetRelationMode, isWorkingChildrenFixed);
            }
            else if (node is MasterTargetEvaluationNode masterNode)
            {
                // マスターターゲットノードの場合は、配下の絶対代表ノードを表示する
                var isWorkingContained = targetRelationMode == DataTreeTargetRelationMode.MasterTarget;
                // Example: in MasterTarget mode, a master M with children E1 and working W holding
                // E2 yields [E1, E2]; in any other mode W is skipped and the result is [E1].
                CollectEvaluationNode(masterNode, collection, true, isWorkingContained, targetRelationMode, isWorkingChildrenFixed);
            }
            else if (node is GroupFolderNode groupNode)
            {
                // グループノードの場合は、その配下ノードを表示する
                CopyNodes(groupNode.Children, collection);
            }
            else if (node is SearchResultFolderNode searchNode)
            {
                // 検索ノードの場合、そのサーチ結果を表示する
                CopyNodes(searchNode.Children, collection);
            }
            else if (node is SearchResultNode sResultNode)
            {
                // 検索ノードの場合、そのサーチ結果を表示する
                CopyNodes(sResultNode.Children, collection);
            }
            else if (!(node is AllDataRootNode || node is TargetClassificationRootNode || node is StatisticsEvaluationNode))
            {
                // Reached only for node types not named in this chain. The roots and
                // StatisticsEvaluationNode are excluded above, so they give an empty list instead
                // of an exception.
                throw new Exception();
            }
        }

        private static void CopyNodes(ReadOnlyObservableCollection<IDataTreeNode> original, ObservableCollection<IDataTreeNode> destination)
        {
            // Appends in source order without clearing or removing duplicates, so the result
            // mirrors the source only because destination starts empty.
            foreach (var item in original)
            {
                destination.Add(item);
            }
        }

        private static IDataTreeNode GetParentNode(IDataTreeNode child, DataTreeTargetRelationMode mode)
        {
            // Walks up from child, skipping GroupFolderNode parents at any depth and, in
            // MasterTarget mode, WorkingTargetEvaluationNode parents too. It returns the first
            // other parent, or null if the chain runs out. Example: E under group G under working
            // W under master M returns M in MasterTarget mode and W in any other mode.
            if (child.Parent is GroupFolderNode parentGroup)
            {
                return GetParentNode(parentGroup, mode);
            }
            else if (child.Parent is WorkingTargetEvaluationNode workingNode && mode == DataTreeTargetRelationMode.MasterTarget)
            {
                return GetParentNode(workingNode, mode);
            }
            else
            {
                return child.Parent;
            }
        }

        /// <summary>
        /// AllSampleFolderNode以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="allSampleFolderNode">対象AllSampleFolderNode</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(AllSampleFolderNode allSampleFolderNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContaingGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            // Each child is passed back into CollectEvaluationNode, which handles it by type; this
            // loop adds nothing itself.
            foreach (var node in allSampleFolderNode.Children)
            {
                CollectEvaluationNode(node, collection, isContaingGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
            }
        }

        /// <summary>
        /// 絶対代表ノード以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="absoluteNode">対象絶対代表ノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(AbsoluteFolderNode absoluteNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContaingGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            foreach (var node in absoluteNode.Children)
            {
                CollectEvaluationNode(node, collection, isContaingGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
            }
        }

        /// <summary>
        /// ターゲットノード以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="targetNode">対象ターゲットノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(TargetEvaluationNode targetNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContaingGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            foreach (var node in targetNode.Children)
            {
                CollectEvaluationNode(node, collection, isContaingGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
            }
        }

        /// <summary>
        /// マスターターゲットノード以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="masterNode">対象マスターターゲットノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(MasterTargetEvaluationNode masterNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContaingGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            // Master children are walked the same way, so working targets nested here are entered
            // only when isContainWorkingNode is true.
            foreach (var node in masterNode.Children)
            {
                CollectEvaluationNode(node, collection, isContaingGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
            }
        }

        /// <summary>
        /// ワーキングターゲットノード以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="workingNode">対象ワーキングターゲットノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(WorkingTargetEvaluationNode workingNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContainGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            // Prunes the whole working subtree, including every evaluation inside it, when working
            // descent is off.
            if (!isContainWorkingNode)
            {
                return;
            }

            // ChildrenToWorking is used only when the selection was itself a working target in the
            // classification tree; every other walk uses Children.
            foreach (var node in isWorkingChildrenFixed ? workingNode.ChildrenToWorking : workingNode.Children)
            {
                CollectEvaluationNode(node, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
            }
        }

        /// <summary>
        /// グループノード以下のEvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="groupNode">対象グループノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(GroupFolderNode groupNode,
            ObservableCollection<IDataTreeNode> collection,
            bool isContainGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWrokingChildrenFixed)
        {
            // Every call from GetDisplayNodes passes true for group descent and the flag is passed
            // on unchanged, so this early return does not trigger from those paths.
            if (!isContainGroupNode)
            {
                return;
            }

            foreach (var node in groupNode.Children)
            {
                CollectEvaluationNode(node, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWrokingChildrenFixed);
            }
        }

        /// <summary>
        /// EvaluationNodeをcollectionに登録していく
        /// </summary>
        /// <param name="node">対象EvaluationNode</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectEvaluationNode(EvaluationNode node,
            ObservableCollection<IDataTreeNode> collection)
        {
            // Leaf case: the node is added each time it is reached, and nothing checks for
            // duplicates.
            collection.Add(node);
        }

        /// <summary>
        /// EvaluationNodeだった場合はcollectionに登録、それ以外のノードだった場合はCollectEvaluationNodeを再帰実行
        /// </summary>
        /// <param name="node">対象ノード</param>
        /// <param name="collection">登録先collection</param>
        /// <param name="isContaingGroupNode">GroupFolderNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="isContainWorkingNode">WorkingTargetEvaluationNode内にあるかも知れないEvaluationを登録するかどうか</param>
        /// <param name="relationMode">リレーションモード</param>
        private static void CollectEvaluationNode(IDataTreeNode node,
            ObservableCollection<IDataTreeNode> collection,
            bool isContainGroupNode,
            bool isContainWorkingNode,
            DataTreeTargetRelationMode relationMode, bool isWorkingChildrenFixed)
        {
            // C# rejects a type case already covered by an earlier one, so the four container
            // types here are not EvaluationNode subtypes. A node that matches no case is skipped
            // silently.
            switch (node)
            {
                case EvaluationNode n:
                    CollectEvaluationNode(n, collection);
                    break;
                case TargetEvaluationNode n:
                    CollectEvaluationNode(n, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
                    break;
                case MasterTargetEvaluationNode n:
                    CollectEvaluationNode(n, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
                    break;
                case WorkingTargetEvaluationNode n:
                    CollectEvaluationNode(n, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
                    break;
                case GroupFolderNode n:
                    CollectEvaluationNode(n, collection, isContainGroupNode, isContainWorkingNode, relationMode, isWorkingChildrenFixed);
                    break;
            }
        }

        /// <summary>
        /// AllTargetFolderNode以下のTargetEvaluationNodeを登録していく
        /// </summary>
        /// <param name="allTargetFolderNode">対象AllTargetFolderNode</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectTargetEvaluationNode(AllTargetFolderNode allTargetFolderNode,
            ObservableCollection<IDataTreeNode> collection)
        {
            // Each child goes through the target dispatcher below, so only target-type nodes are
            // added, groups are looked through and other nodes are ignored.
            foreach (var node in allTargetFolderNode.Children)
            {
                CollectTargetEvaluationNode(node, collection);
            }
        }

        /// <summary>
        /// TargetClassificationFolderNode以下のTargetEvaluationNodeを登録していく
        /// </summary>
        /// <param name="targetClassificationNode">対象TargetClassificationFolderNode</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectTargetEvaluationNode(TargetClassificationFolderNode targetClassificationNode,
            ObservableCollection<IDataTreeNode> collection)
        {
            foreach (var node in targetClassificationNode.Children)
            {
                CollectTargetEvaluationNode(node, collection);
            }
        }

        /// <summary>
        /// マスターターゲットノード以下のTargetEvaluationNodeを登録していく。
        /// </summary>
        /// <param name="masterNode">対象マスターターゲットノード</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectTargetEvaluationNode(MasterTargetEvaluationNode masterNode,
            ObservableCollection<IDataTreeNode> collection)
        {
            // Called after the master itself was added, so the result lists the master followed by
            // its own target-type descendants.
            foreach (var node in masterNode.Children)
            {
                CollectTargetEvaluationNode(node, collection);
            }
        }

        /// <summary>
        /// グループノード以下のTargetEvaluationNodeを登録していく
        /// </summary>
        /// <param name="groupNode">対象グループノード</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectTargetEvaluationNode(GroupFolderNode groupNode,
            ObservableCollection<IDataTreeNode> collection)
        {
            // Groups are transparent here: they are never added, and only their children are
            // examined.
            foreach (IDataTreeNode node in groupNode.Children)
            {
                CollectTargetEvaluationNode(node, collection);
            }
        }

        /// <summary>
        /// TargetEvaluationNodeだった場合はcollectionに登録、それ以外のノードだった場合はCollectTargetEvaluationNodeを再帰実行
        /// </summary>
        /// <param name="node">対象ノード</param>
        /// <param name="collection">登録先collection</param>
        private static void CollectTargetEvaluationNode(IDataTreeNode node,
            ObservableCollection<IDataTreeNode> collection)
        {
            // 対象がターゲットノード系でなければreturn、　
            switch (node)
            {
                // Example: a classification folder holding group G with master M, whose children
                // are working W and target T, yields [M, W, T]; the children of T and W are never
                // examined.
                case TargetEvaluationNode n:
                    // 配下のノードはターゲットノードではないためreturn
                    collection.Add(n);
                    break;

                case MasterTargetEvaluationNode n:
                    collection.Add(n);
                    // Unlike target and working nodes, a master is descended into, so target-type
                    // nodes nested under it appear right after it.
                    CollectTargetEvaluationNode(n, collection);
                    break;

                case WorkingTargetEvaluationNode n:
                    collection.Add(n);
                    break;

                case GroupFolderNode n:
                    // 配下ノードを再帰的に実行
                    CollectTargetEvaluationNode(n, collection);
                    break;
            }
        }
    }
}
