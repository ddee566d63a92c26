/*
 * Provides the shared tree-node behaviour for folder nodes that hold target evaluation nodes, and
 * derived classes supply the node type, display name, relation handling and batch updates.
 * Children live in a DataTreeNodeChildrenCollection. Target nodes sit either directly under the
 * folder or, once AddGrouping has run, inside GroupFolderNode children chosen by each sample's
 * IsMyGroup test. AddTarget routes new nodes through that grouping, DeleteTarget searches direct
 * children, then master nodes, then group folders, and RemoveGrouping moves grouped nodes back
 * under the folder itself. The grouping state in _groupingCondition and _groupFolders has to match
 * the folder's children, which is why UpdateGrouping removes the grouping before adding it again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// A folder never carries an evaluation of its own: Evaluation and StatisticsEvaluation are
    /// null and HasEvaluation is false, so code that walks the tree has to look at the children for
    /// data.
    /// </summary>
    public abstract class TargetFolderNodeBase : BindableBase, IDataTreeNode
    {
        /// <summary>
        /// Owns the child list, and Children exposes only a read-only view of it, so every
        /// structural change goes through this field.
        /// </summary>
        protected readonly DataTreeNodeChildrenCollection _childrenCollection;
        /// <summary>
        /// When true, nodes created by AddTarget are put into batch-update mode as they are
        /// created. Nothing in this class sets it; it is protected so derived classes can.
        /// </summary>
        protected bool _updating = false;
        private bool _isSelected;
        private NodeGroupingCondition _groupingCondition;
        /// <summary>
        /// Holds the folders created by the current grouping, in the order of the condition's
        /// GroupingConditions; it is empty while the folder is not grouped.
        /// </summary>
        private List<GroupFolderNode> _groupFolders;
        private string _name;
        private readonly IDataTreeNode _parent;
        private readonly bool _isUnderSearchNode;
        /// <summary>
        /// Generated once per instance in the constructor and not derived from any sample data.
        /// </summary>
        private readonly DataGUID _internalDataGUID;

        public abstract int NodeType { get; }

        #region ToBeImplemented

        public abstract string NameOnTreeView { get; set; }

        public abstract void Accept(IEvaluationNodeVisitor visitor, bool recursive);

        public abstract IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true);

        public abstract IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, 
            Evaluation absoluteToSample, bool doSort = true);

        public abstract IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute);

        public abstract IDataTreeNode GetSearchResult(SearchDataSetting setting);

        public abstract IDataTreeNode AddWorkingTarget(Evaluation workingTarget);

        public abstract IDataTreeNode AddMasterTarget(Evaluation masterTarget,
            Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples);

        public abstract void BeginBatchDataUpdate();

        public abstract void EndBatchDataUpdate();

        //IDataTreeのTopParentを取得する（計算にIDataTreeを使う場合はルートのIDataTreeを取得する必要がある）
        public abstract IDataTreeNode TopParent();

        #endregion

        /// <summary>
        /// The parent is fixed here, and ChangeParent throws, so a folder cannot be moved after
        /// construction.
        /// </summary>
        public TargetFolderNodeBase(IDataTreeNode parentNode, bool isUnderSearchNode)
        {
            _parent = parentNode;
            _isUnderSearchNode = isUnderSearchNode;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            IsSelected = false;
            _groupFolders = new List<GroupFolderNode>();
            _groupingCondition = null;
            _internalDataGUID = DataGUID.Generate();
        }

        #region IDataTreeNodeImplements

        public string Name { get => _name; protected set => _name = value; }
        public IDataTreeNode Parent
            => _parent;
        public ReadOnlyObservableCollection<IDataTreeNode> Children
            => _childrenCollection.Children;
        public Evaluation Evaluation => null;
        public StatisticsEvaluation StatisticsEvaluation => null;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
            }
        }

        public bool HasParent => Parent != null;

        public bool HasEvaluation => false;

        public bool IsEnableToGroup => true;

        public bool IsGrouped => _groupingCondition != null;

        public bool IsUnderSearchNode => _isUnderSearchNode;

        public NodeGroupingCondition GroupingCondition => _groupingCondition;

        public DataGUID InternalDataGUID => _internalDataGUID;

        public string ToolTipString => NameOnTreeView;

        public System.Windows.Media.SolidColorBrush PseudoColor => null;

        public bool IsDataWarning => false;

        public void ChangeParent(IDataTreeNode parent)
            => throw new InvalidOperationException();

        /// <summary>
        /// Forwards the mode to the direct children only; this node keeps no mode of its own.
        /// </summary>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            foreach (var child in Children)
                child.ChangeTargetRelationMode(targetRelationMode);
        }

        /// <summary>
        /// This folder accepts only targets, so adding or deleting a sample does nothing and
        /// returns null.
        /// </summary>
        public IDataTreeNode AddSample(Evaluation sample)
            => null;

        /// <summary>
        /// Wraps the target in a TargetEvaluationNode parented to this folder, then lets
        /// AddEvaluationNodeToChildren place it, under a matching group folder if the folder is
        /// grouped.
        /// </summary>
        public IDataTreeNode AddTarget(Evaluation target)
        {
            var node = new TargetEvaluationNode(target, this);
            if (_updating)
                node.BeginBatchDataUpdate();
            return AddEvaluationNodeToChildren(node);
        }

        public IDataTreeNode DeleteSample(Evaluation sample)
            => null;

        /// <summary>
        /// Matches by the sample's DataID and takes the first hit from three places, in order: the
        /// direct target-type children, the subtrees of the direct master nodes, then the group
        /// folders. It returns the node to select next, or null when nothing matched.
        /// </summary>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            var node = Children
                .Where(node => node is TargetEvaluationNode
                || node is WorkingTargetEvaluationNode
                || node is MasterTargetEvaluationNode)
                .Where(node => node.Evaluation.Sample.DataID.Equals(target.Sample.DataID))
                .FirstOrDefault();

            if (node != null)
            {
                // Working targets nested under the master are reattached to this folder first, so
                // they stay in the tree after the master is removed.
                if (node is MasterTargetEvaluationNode)
                {
                    foreach (var n in node.Children.Where(n => n is WorkingTargetEvaluationNode).ToList())
                        AddTargetNode(n);
                }

                // The index is read before removal so the previous sibling can be returned. For
                // example, removing the child at index 2 returns the child now at index 1, while
                // removing the first child returns this folder.
                var index = Children.IndexOf(node);
                _childrenCollection.Remove(node);
                node.EndProcess();
                if (index > 0)
                    return Children[index - 1];
                else
                    return this;
            }

            foreach(var masterNode in Children.OfType<MasterTargetEvaluationNode>())
            {
                var relatedNode = masterNode.DeleteTarget(target);
                if (relatedNode != null)
                    return relatedNode;
            }

            // Children of a group folder are matched by DataID with no type filter, and the
            // folder's own DeleteTarget then covers nodes nested deeper.
            foreach(var groupNode in Children.OfType<GroupFolderNode>())
            {
                node = groupNode.Children
                    .Where(node => node.Evaluation.Sample.DataID.Equals(target.Sample.DataID))
                    .FirstOrDefault();
                if(node != null)
                {
                    if(node is MasterTargetEvaluationNode)
                    {
                        foreach (var n in node.Children.Where(n => n is WorkingTargetEvaluationNode).ToList())
                            AddTargetNode(n);
                    }

                    // The group folder performs the removal and supplies the return value.
                    return groupNode.RemoveEvaluationNode(node.Evaluation);
                }
                node = groupNode.DeleteTarget(target);
                if (node != null)
                    return node;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Creates one GroupFolderNode per sub-condition, then adds each target-type child to every
        /// folder whose IsMyGroup accepts its sample, so a node accepted by two folders goes into
        /// both. Nodes that no folder accepts stay directly under this folder. Returns the first
        /// group folder, or null when the condition has no sub-conditions.
        /// </summary>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            _groupingCondition = groupingCondition;
            foreach (var condition in groupingCondition.GroupingConditions)
            {
                var node = new GroupFolderNode(this, condition, false);
                _childrenCollection.Add(node);
                _groupFolders.Add(node);
            }
            // Moved nodes are collected here and removed only after the loop, because the loop is
            // enumerating Children.
            var addedNodes = new List<IDataTreeNode>();
            foreach (var node in Children
                .Where(node => node is TargetEvaluationNode
                    || node is WorkingTargetEvaluationNode
                    || node is MasterTargetEvaluationNode))
            {
                IDataTreeNode parentedNode = null;
                foreach (var g in _groupFolders)
                {
                    if (g.IsMyGroup(node.Evaluation.Sample))
                    {
                        g.AddNode(node);
                        parentedNode = node;
                    }
                }
                if (parentedNode != null)
                    addedNodes.Add(node);
            }

            foreach (var node in addedNodes)
                _childrenCollection.Remove(node);

            _childrenCollection.SortChildrenBySampleCounter();
            return _groupFolders.FirstOrDefault();
        }

        /// <summary>
        /// Reparents every grouped child to this folder, removes the folders and clears the
        /// grouping state, then returns this folder.
        /// </summary>
        public IDataTreeNode RemoveGrouping()
        {
            var folderNodes = new List<GroupFolderNode>();
            foreach(var node in _groupFolders)
            {
                foreach (var child in node.Children)
                {
                    // A node that matched several folders is added back once.
                    if (_childrenCollection.Children.Contains(child))
                        continue;
                    child.ChangeParent(this);
                    _childrenCollection.Add(child);
                }
                folderNodes.Add(node);
            }
            foreach (var node in folderNodes)
                _childrenCollection.Remove(node);

            _childrenCollection.SortChildrenBySampleCounter();
            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();
            return this;
        }

        /// <summary>
        /// Appends the node directly to the children without checking the grouping; DeleteTarget
        /// uses it to lift working targets out of a removed master.
        /// </summary>
        public void AddTargetNode(IDataTreeNode node)
        {
            node.ChangeParent(this);
            _childrenCollection.Add(node);
        }

        /// <summary>
        /// Rebuilds the grouping so the folders reflect the current data, and it needs a grouping
        /// to be present because _groupingCondition is dereferenced. With a grouping tag, a new
        /// NodeGroupingCondition is built from the tag and this folder; without one, the existing
        /// condition object is reused.
        /// </summary>
        public void UpdateGrouping()
        {
            if (_groupingCondition.HasGroupingTag())
            {
                var newGroupingCondition = new NodeGroupingCondition(_groupingCondition.GroupingTag, this);
                RemoveGrouping();
                AddGrouping(newGroupingCondition);
            }
            else
            {
                // Kept in a local because RemoveGrouping sets _groupingCondition to null.
                var savedGroupCondition = _groupingCondition;
                RemoveGrouping();
                AddGrouping(savedGroupCondition);
            }
        }

        public void EndProcess()
        {
            foreach (var child in Children)
                child.EndProcess();
        }

        /// <summary>
        /// This folder matches only on its own node type and its parent's node type. The sample and
        /// target IDs are passed down unchanged, and the search is depth-first, returning the first
        /// hit.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            if (dataTreeNodeTypeID == NodeType
                && Parent.NodeType == parentTreeNodeTypeID)
            {
                return this;
            }

            foreach (var node in Children)
            {
                var target = node.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (target != null)
                    return target;
            }
            return null;
        }

        public void DebugPrint(int layerNum)
        {
            var print = "";
            for (var i = 0; i < layerNum; i++)
            {
                print += "\t";
            }

            foreach (var child in Children)
                child.DebugPrint(layerNum + 1);
        }

        public void Rename(string name)
        => throw new NotSupportedException();

        /// <summary>
        /// Only the first group folder that accepts the sample receives the node, whereas
        /// AddGrouping adds to every match. When the folder is ungrouped or no folder accepts the
        /// sample, the node becomes a direct child.
        /// </summary>
        protected IDataTreeNode AddEvaluationNodeToChildren(IDataTreeNode node)
        {
            if (IsGrouped)
            {
                foreach (var group in Children.OfType<GroupFolderNode>())
                {
                    if (group.IsMyGroup(node.Evaluation.Sample))
                        return group.AddNode(node);
                }
            }

            _childrenCollection.Add(node);
            return node;
        }

        /// <summary>
        /// Delegates sorting to each child and does not reorder this folder's own children.
        /// </summary>
        public void SortNodes()
        {
            foreach(var node in _childrenCollection.Children)
            {
                node.SortNodes();
            }
        }
    }
}
