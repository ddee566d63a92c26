/*
 * Declares yes-or-no checks that tell whether each data tree operation is currently allowed, such
 * as copying, pasting, deleting, editing, relating samples to targets, converting node kinds,
 * averaging, searching and grouping. Most checks take the selected nodes as a read-only
 * collection, three take the whole DataTree, and two take no argument. The checks only answer and
 * carry out nothing themselves, so an implementation decides availability while the caller
 * performs the action.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IDataTreeFeatureFilter
    {
        Boolean CanCopyData(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        /// <summary>
        /// Takes the tree rather than the selection, so pasting is judged from the tree's own
        /// state; the specified-paste and add-search-node checks do the same.
        /// </summary>
        Boolean CanPasteData(DataTree tree);

        /// <summary>
        /// 指定して貼り付け
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        Boolean CanSpecifiedPasteData(DataTree tree);

        Boolean CanDeleteData(IReadOnlyCollection<IDataTreeNode> selectedNodes);
      

        Boolean CanEditDataName(IReadOnlyCollection<IDataTreeNode> selectedNodes);
       

        Boolean CanEditTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanEditTolerance(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanEditAdditionalInfo(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        /// <summary>
        /// SampleMeasCondの編集が可能か
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        Boolean CanEditSampleMeasCond(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanRelateToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanUnrelateToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        /// <summary>
        /// This and the next check cover the two directions of one conversion, as do the master and
        /// working pairs below.
        /// </summary>
        Boolean CanChangeTargetToSample(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanChangeSampleToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanExportData(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanChangeTargetToMaster(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanChangeMasterToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanChangeTargetToWorking(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanChangeWorkingToTarget(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanAverage(IReadOnlyCollection<IDataTreeNode> selectedNodes);


        /// <summary>
        /// 検索ノードを追加できるか
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        Boolean CanAddSearchNode(DataTree tree);

        /// <summary>
        /// 検索ノードを編集できるか
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        Boolean CanEditSearchNode(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        /// <summary>
        /// 検索ノードを削除できるか
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        Boolean CanDeleteSearchNode(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanAddGroup(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanAddGroupCondition(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanDeleteGroup(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        Boolean CanShowDataProperty(IReadOnlyCollection<IDataTreeNode> selectedNodes);

        /// <summary>
        /// Takes no argument, so its answer cannot depend on the current selection or tree.
        /// </summary>
        Boolean CanSetUserDefinedInfomation();

        /// <summary>
        /// Also argument-free; it reports a general availability rather than one tied to the
        /// selected nodes.
        /// </summary>
        Boolean IsAvailableMasterWorkingTargetUse();
    }
}
