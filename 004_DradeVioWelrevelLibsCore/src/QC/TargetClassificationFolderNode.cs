/*
 * A data-tree folder node that holds master and working target evaluation nodes, directly or
 * inside group folders. Relation changes are offered to each child until one accepts them. A new
 * working target attaches to its master node, then to a group folder, then to this folder, in that
 * order. A new master target takes over the working nodes that already reference it. Batch mode
 * set here is passed to all children and to nodes created while it is on.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC{
public class TargetClassificationFolderNode : TargetFolderNodeBase {
    /// <summary>
    /// The displayed name comes from the globalization table; the NameOnTreeView setter ignores
    /// writes, so renaming from the tree view has no effect.
    /// </summary>
    public TargetClassificationFolderNode(IDataTreeNode parentNode, bool isUnderSearchNode = false) : base(parentNode, isUnderSearchNode) {
        Name = TheGlobalization.Default.T(IDString.Number00d084);
    }
    public override int NodeType => DataTreeNodeTypeID.TargetClassificationFolderNodeID;
    public override string NameOnTreeView {
        get => Name;
        set {
        }
    }
    /// <summary>
    /// Visits this node before any of its children.
    /// </summary>
    public override void Accept(IEvaluationNodeVisitor visitor, bool recursive) {
        visitor.Visit(this);
        if (recursive) {
            foreach (IDataTreeNode node in Children) {
                node.Accept(visitor, recursive);
            }
        }
    }
    /// <summary>
    /// Offers the relation to each child in turn and returns the first non-null node; if no child
    /// takes it, the assertion fails and null is returned.
    /// </summary>
    public override IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true) {
        IDataTreeNode result = null;
        foreach (IDataTreeNode node in Children) {
            result = node.AddRelation(relation, absoluteToSample, doSort);
            if (result != null) {
                return result;
            }
        }
        WelrevelAssert.Assert(false, "");
        return result;
    }
    /// <summary>
    /// Uses the same first-child-wins search as the two-argument overload.
    /// </summary>
    public override IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true) {
        IDataTreeNode result = null;
        foreach (IDataTreeNode node in Children) {
            result = node.AddRelation(relationToWorking, relationToMaster, absoluteToSample, doSort);
            if (result != null) {
                return result;
            }
        }
        WelrevelAssert.Assert(false, "");
        return result;
    }
    /// <summary>
    /// Uses the same first-child-wins search as AddRelation, for removal.
    /// </summary>
    public override IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute) {
        IDataTreeNode result = null;
        foreach (IDataTreeNode node in Children) {
            result = node.DeleteRelation(relation, sampleToAbsolute);
            if (result != null) {
                return result;
            }
        }
        WelrevelAssert.Assert(false, "");
        return result;
    }
    /// <summary>
    /// Builds a new folder under the same parent, marked as under a search node, that holds each
    /// child's non-null result. The results are re-parented into it. Returns null when no child
    /// matches, so no empty folder is produced.
    /// </summary>
    public override IDataTreeNode GetSearchResult(SearchDataSetting setting) {
        var searchResult = new List<IDataTreeNode>();
        foreach (var child in _childrenCollection.Children) {
            var result = child.GetSearchResult(setting);
            if (result != null) {
                searchResult.Add(result);
            }
        }
        if (searchResult.Any()) {
            var fn = new TargetClassificationFolderNode(Parent, isUnderSearchNode: true);
            foreach (var result in searchResult) {
                result.ChangeParent(fn);
                fn.AddTargetNode(result);
            }
            return fn;
        }
        return null;
    }
    /// <summary>
    /// The sample must be a WorkingTarget, or InvalidCastException is thrown. Placement order is
    /// the master node whose DataID matches, then, only when grouped, the first group folder that
    /// returns a node, then a new direct child.
    /// </summary>
    public override IDataTreeNode AddWorkingTarget(Evaluation workingTarget) {
        var sample = workingTarget.Sample as WorkingTarget;
        if (sample == null) {
            throw new System.InvalidCastException();
        }
        foreach (var masterNode in Children.OfType<MasterTargetEvaluationNode>()) {
            if (masterNode.Target.DataID.Equals(sample.MasterTargetID)) {
                return masterNode.AddWorkingTarget(workingTarget);
            }
        }
        if (IsGrouped) {
            foreach (var group in Children.OfType<GroupFolderNode>()) {
                var e = group.AddWorkingTarget(workingTarget);
                if (e is not null) {
                    return e;
                }
            }
        }
        var fn = new WorkingTargetEvaluationNode(workingTarget, this, false);
        // Nodes created during a batch update join it, so they match their siblings.
        if (_updating) {
            fn.BeginBatchDataUpdate();
        }
        return AddEvaluationNodeToChildren(fn);
    }
    /// <summary>
    /// The sample must be a MasterTarget. Working nodes that already point to this master are
    /// detached and told the master was added, using evaluationToWorkingSamples looked up by each
    /// node's DataID; the indexer throws KeyNotFoundException if an entry is missing. The new
    /// master node then owns them.
    /// </summary>
    public override IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DradeVio.Welrevel.Libs.Infrastructure.DataGUID, List<Evaluation>> evaluationToWorkingSamples) {
        var sample = masterTarget.Sample as MasterTarget;
        if (sample == null) {
            throw new System.InvalidCastException();
        }
        var workingNodes = RemoveAndGetWorkingTargetEvaluationNodesFromChildren(sample.DataID);
        foreach (var workingNode in workingNodes) {
            workingNode.MasterTargetAdded(evaluationToWorkingSamples[workingNode.Target.DataID]);
        }
        var fn = new MasterTargetEvaluationNode(masterTarget, this, workingNodes, false);
        if (_updating) {
            fn.BeginBatchDataUpdate();
        }
        return AddEvaluationNodeToChildren(fn);
    }
    /// <summary>
    /// Matches are collected first and removed afterwards, so Children is not changed while it is
    /// being enumerated; inside groups, ToList takes the same snapshot before RemoveEvaluationNode
    /// runs.
    /// </summary>
    private List<WorkingTargetEvaluationNode> RemoveAndGetWorkingTargetEvaluationNodesFromChildren(DradeVio.Welrevel.Libs.Infrastructure.DataGUID masterID) {
        var workingNodes = new List<WorkingTargetEvaluationNode>();
        foreach (var workingNode in Children.OfType<WorkingTargetEvaluationNode>()) {
            if (workingNode.Target.MasterTargetID.Equals(masterID)) {
                workingNodes.Add(workingNode);
            }
        }
        foreach (var workingNode in workingNodes) {
            _childrenCollection.Remove(workingNode);
        }
        if (IsGrouped) {
            foreach (var group in Children.OfType<GroupFolderNode>()) {
                foreach (var workingNode in group.Children.OfType<WorkingTargetEvaluationNode>().ToList()) {
                    if (workingNode.Target.MasterTargetID.Equals(masterID)) {
                        workingNodes.Add(workingNode);
                        group.RemoveEvaluationNode(workingNode.Evaluation);
                    }
                }
            }
        }
        return workingNodes;
    }
    /// <summary>
    /// Sets the flag that makes AddWorkingTarget and AddMasterTarget start batch mode on new nodes,
    /// then starts the children collection's batch and passes the call to every child.
    /// </summary>
    public override void BeginBatchDataUpdate() {
        _updating = true;
        _childrenCollection.StartBatch();
        foreach (var node in _childrenCollection.Children) {
            node.BeginBatchDataUpdate();
        }
    }
    public override void EndBatchDataUpdate() {
        _updating = false;
        _childrenCollection.EndBatch();
        foreach (var node in _childrenCollection.Children) {
            node.EndBatchDataUpdate();
        }
    }
    /// <summary>
    /// Returns itself instead of asking its parent, so this folder ends the TopParent chain.
    /// </summary>
    public override IDataTreeNode TopParent() {
        return this;
    }
}
}
