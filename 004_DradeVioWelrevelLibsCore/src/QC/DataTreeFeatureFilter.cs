/*
 * Decides which tree commands are enabled for the current selection or tree. Most methods first
 * check the selection size through IsOne, IsOneOrMore or IsMoreThanOne. They then hand the
 * per-node decision to the extension methods on IDataTreeNode, either for every node with All or
 * for the first node only. Paste and search-node checks take the DataTree instead and read its
 * clipboard state, current selection and top-level children. No state is kept, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataTreeFeatureFilter : IDataTreeFeatureFilter
    {
        /// <summary>
        /// An empty selection is rejected before All is reached, since All returns true for an
        /// empty sequence; the same guard appears in the other All-based checks.
        /// </summary>
        public bool CanCopyData(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if(IsOneOrMore(selectedNodes))
            {
                if (selectedNodes.All(i => i.CanCopyData()))
                {
                    return true;
                }
            }

            return false;
        }

        public bool CanPasteData(DataTree tree)
        {
            // The clipboard is checked first; with data present, pasting is still refused when any
            // selected node lies under a search node. An empty selection passes that second check.
            if (!tree.ExistDataOnClipboard()) 
                return false;

            // ペースト先が検索草／グループフォルダ以下の場合はペーストできない
            if(this.IsUnderSearchNode(tree.CurrentSelectedNodes))
            { 
                return false;
            }

            return true;
        }
        public bool CanSpecifiedPasteData(DataTree tree)
        {
            // Same pattern as CanPasteData, but the first gate is the tree's own check for pasting
            // with specified conditions.
            if (!tree.CanPasteWidthSpacifiedCondition()) 
                return false;

            // ペースト先が検索草／グループフォルダ以下の場合はペーストできない
            if (this.IsUnderSearchNode(tree.CurrentSelectedNodes))
            {
                return false;
            }

            return true;
        }

        public bool CanDeleteData(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if (IsOneOrMore(selectedNodes))
            {
                return selectedNodes.All(n => n.CanDeleteData());
            }
            return false;
        }

        public bool CanEditDataName(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Renaming needs exactly one node; with two or more selected this is false even if
            // each could be renamed.
            return IsOne(selectedNodes) && selectedNodes.First().CanEditDataName();
        }

        public bool CanEditTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if (IsOneOrMore(selectedNodes))
            {
                return selectedNodes.All(n => n.CanEditTarget());
            }
            return false;
        }

        public bool CanEditTolerance(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Exactly one node is required, so All here only tests that single node; the same
            // holds for the additional-info and measurement-condition checks below.
            if (IsOne(selectedNodes))
            {
                return selectedNodes.All(n => n.CanEditTolerance());
            }
            return false;
        }

        public bool CanEditAdditionalInfo(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if (IsOne(selectedNodes))
            {
                return selectedNodes.All(n => n.CanEditAdditionalInfo());
            }
            return false;
        }

        public bool CanEditSampleMeasCond(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if (IsOne(selectedNodes))
            {
                return selectedNodes.All(n => n.CanEditSampleMeasCond());
            }
            return false;
        }

        public bool CanRelateToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Only the first node's own check is consulted; the other selected nodes are limited
            // only by IsSelectedSampleInSameTarget, which must not find two different targets
            // among them.
            return this.IsOneOrMore(selectedNodes)
                && selectedNodes.First().CanRelateToTarget()
                && this.IsSelectedSampleInSameTarget(selectedNodes);
        }

       public bool CanUnrelateToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Fails when any selected node is a target node, and then asks only the first node
            // whether it can be unrelated, which needs its parent to be a target node.
            return this.IsOneOrMore(selectedNodes) 
                && this.IsSelectedOnlySampleNode(selectedNodes)
                && selectedNodes.First().CanUnrelateToTarget();
        }

        public bool CanExportData(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            if (this.IsOneOrMore(selectedNodes))
            {
                if(selectedNodes.All(n => n.CanExportData()))
                {
                    return true;
                }
            }
            return false;
        }
        public bool CanChangeTargetToSample(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeTargetToSample();
            
        }
        public bool CanChangeSampleToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeSampleToTarget();
        }

        public bool CanChangeTargetToMaster(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeTargetToMaster();
        }

        public bool CanChangeMasterToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeMasterToTarget();
        }

        public bool CanChangeTargetToWorking(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeTargetToWorking();
        }

        public bool CanChangeWorkingToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanChangeWorkingToTarget();
        }

        public bool CanAverage(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Averaging needs at least two selected nodes, each of which passes CanAverage.
            if (this.IsMoreThanOne(selectedNodes))
            {
                if (selectedNodes.All(n => n.CanAverage()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The selected node must have children and must not be an EvaluationNode. The limit is
        /// read from the first SearchResultFolderNode among the tree's top-level children: with 99
        /// search nodes under it another can be added, with 100 it cannot; if there is no such
        /// folder the check passes.
        /// </summary>
        public bool CanAddSearchNode(DataTree tree)
        {
            //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
            // 条件１：選択ノード以下にノードがある場合は検索できない
            //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
            if(tree.TheCurrentSelectedNode is EvaluationNode || 
               !tree.TheCurrentSelectedNode.Children.Any())
            {
                return false;
            }

            //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
            // 条件２：検索フォルダ以下に既に検索フォルダが配置されている場合
            //　　　　　ただし、検索草の数が最大値以下の場合はOK
            //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
            var searchTreeFolder = tree.CurrentTree.Children.FirstOrDefault(i => i is SearchResultFolderNode);

            if(searchTreeFolder != null && searchTreeFolder.Children.Count() >= MaxNumberOfSearchNode)
            {
                return false;
            }

            return true;
        }

        public bool CanEditSearchNode(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanEditSearchNode();
        }

        public bool CanDeleteSearchNode(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanDeleteSearchNode();
        }

        public bool CanAddGroup(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanAddGroup();
        }

        public bool CanAddGroupCondition(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanAddGroupCondition();
        }

        public bool CanDeleteGroup(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().CanDeleteGroup();
        }

        /// <summary>
        /// No condition is checked; the result is fixed at true.
        /// </summary>
        public bool CanSetUserDefinedInfomation()
        {
            return true;
        }


        /// <summary>
        /// 最大検索可能検索草数取得
        /// </summary>
        /// <returns></returns>
        private static int MaxNumberOfSearchNode => 100;

       

        /// <summary>
        /// 一つだけか判定
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        private bool IsOne(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return selectedNodes.Count == 1;
        }

        /// <summary>
        /// 一つか多いか判定
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        private bool IsOneOrMore(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return selectedNodes.Count >= 1;
        }

        /// <summary>
        /// 複数か判定
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        private bool IsMoreThanOne(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return selectedNodes.Count > 1;
        }

        /// <summary>
        /// 高度集計情報は有効か判定
        /// </summary>
        /// <returns></returns>
        public bool IsAvailableMasterWorkingTargetUse()
        {
            return true;
        }

        /// <summary>
        /// ターゲットと関連づけられていないサンプルのノードのみか判定
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private bool IsSelectedOnlySampleNode(IReadOnlyCollection<IDataTreeNode> nodes)
        {
            // Only rejects nodes of the three target kinds; folders, search nodes and other kinds
            // pass, and an empty collection gives true.
            foreach (var node in nodes)
            {
                if (node.IsTargetNode())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 検索草の下に配置されているか判定
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private bool IsUnderSearchNode(IReadOnlyCollection<IDataTreeNode> nodes)
        {
            // True as soon as one node is under a search node; an empty collection gives false.
            foreach (var node in nodes)
            {
                if (node.IsUnderSearchNode) 
                    return true; 
            }

            return false;
        }

        /// <summary>
        /// 選択されているサンプルが、全て同じターゲットかの判定
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        private bool IsSelectedSampleInSameTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            // Only EvaluationNode entries with an evaluation and a non-null target contribute;
            // other selected nodes are ignored. The query is deferred, so each Count below
            // enumerates the selection again.
            var targets = selectedNodes.OfType<EvaluationNode>()
                                       .Where(i => i.HasEvaluation && i.Evaluation.Target != null)
                                       .Select(i=> i.Evaluation.Target); // 選択されたサンプルが持つ、ターゲットを取得する

            // ターゲットを持たないサンプルしか選択されていない場合はTrue
            if (targets.Count()< 2)
            {
                // Zero or one target found means there is nothing to disagree with.
                return true; 
            }

            // 選択されたサンプルが持つターゲットがすべて同じ場合は、重複は1になる
            if (targets.Distinct().Count() < 2)
            {
                // Targets are compared with Distinct's default equality. Example: targets A, A, B
                // give three entries and two distinct, so the result is false; A, A and a sample
                // without target give two entries and one distinct, so true.
                return true; 
            }

            return false;
        }

        /// <summary>
        /// Properties are shown only for exactly one node that IsDataNode accepts, so nodes under a
        /// search node are excluded.
        /// </summary>
        public bool CanShowDataProperty(IReadOnlyCollection<IDataTreeNode> selectedNodes)
        {
            return this.IsOne(selectedNodes) && selectedNodes.First().IsDataNode();
        }
    }
}
