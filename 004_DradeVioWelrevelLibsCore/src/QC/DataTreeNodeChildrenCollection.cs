/*
 * Keeps a node's children in a private batching collection and exposes them read-only through
 * Children, whose change events come from that collection and are therefore held back during a
 * batch too. Add and Remove raise OnChildrenChanged unless a batch started by StartBatch is
 * running. EndBatch raises one Reset on the collection but not OnChildrenChanged.
 * SortChildrenBySampleCounter rebuilds the list by node type inside its own batch.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataTreeNodeChildrenCollection
    {
        private readonly DataNodeObservableCollection<IDataTreeNode> _childrenNodes;

        /// <summary>
        /// Backing delegate for OnChildrenChanged; handlers receive this collection as sender and
        /// null event arguments.
        /// </summary>
        private EventHandler _onChildrenChanged;
        public event EventHandler OnChildrenChanged
        {
            add { _onChildrenChanged += value; }
            remove { _onChildrenChanged -= value; }
        }

        /// <summary>
        /// Set only by StartBatch and EndBatch; it gates OnChildrenChanged, while the inner
        /// collection's own flag gates CollectionChanged.
        /// </summary>
        private bool _batchProcessing = false;


        public DataTreeNodeChildrenCollection()
        {
            _childrenNodes = new DataNodeObservableCollection<IDataTreeNode>();
            this.Children = new ReadOnlyObservableCollection<IDataTreeNode>(_childrenNodes);
        }

        public ReadOnlyObservableCollection<IDataTreeNode> Children { get; private set; }

        public void Add(IDataTreeNode node)
        {
            _childrenNodes.Add(node);
            if (!_batchProcessing)
            {
                _onChildrenChanged?.Invoke(this, null);
            }
        }
        public void Remove(IDataTreeNode node)
        {
            // The event is raised whether or not the node was actually in the list.
            _childrenNodes.Remove(node);
            if (!_batchProcessing)
            {
                _onChildrenChanged?.Invoke(this, null);
            }
        }

        public void SortChildrenBySampleCounter()
        {
            // Batching keeps the clear and each re-add from raising separate collection events;
            // EndBatch at the end raises one Reset. OnChildrenChanged is not raised by this
            // method.
            _childrenNodes.StartBatch();
            // The snapshot is taken before Clear, since every group below is built from it.
            var originalList = _childrenNodes.ToList();

            _childrenNodes.Clear();
            // Final order: group folders in their previous order, then samples, master targets,
            // targets and working targets, each sorted by its own sample-counter comparison. Only
            // nodes of these five types are put back.
            var containers = originalList.OfType<GroupFolderNode>().ToList();
            foreach (var entry in containers)
            {
                _childrenNodes.Add(entry);
            }

            var samples = originalList.OfType<EvaluationNode>().ToList();
            samples.Sort(EvaluationNode.CompareBySampleCounter);
            foreach (var entry in samples)
            {
                _childrenNodes.Add(entry);
            }

            var masterTargets = originalList.OfType<MasterTargetEvaluationNode>().ToList();
            masterTargets.Sort(MasterTargetEvaluationNode.CompareBySampleCounter);
            foreach (var entry in masterTargets)
            {
                _childrenNodes.Add(entry);
            }

            var targets = originalList.OfType<TargetEvaluationNode>().ToList();
            targets.Sort(TargetEvaluationNode.CompareBySampleCounter);
            foreach (var entry in targets)
            {
                _childrenNodes.Add(entry);
            }

            var workingTargets = originalList.OfType<WorkingTargetEvaluationNode>().ToList();
            workingTargets.Sort(WorkingTargetEvaluationNode.CompareBySampleCounter);
            foreach (var entry in workingTargets)
            {
                _childrenNodes.Add(entry);
            }

            _childrenNodes.EndBatch();
        }

        public void StartBatch()
        {
            _batchProcessing = true;
            _childrenNodes.StartBatch();
        }
        public void EndBatch()
        {
            // The inner EndBatch raises the Reset before the flag is cleared; changes made during
            // the batch raise no OnChildrenChanged.
            _childrenNodes.EndBatch();
            _batchProcessing = false;
        }

        /// <summary>
        /// Looks for a child of the same NodeType that stands for the same item: the three target
        /// kinds and samples by DataID, search results by Name. Group folders never match, so they
        /// can nest; any other type matches as soon as one child of that type exists.
        /// </summary>
        private bool Contains(IDataTreeNode additionalNode)
        {
            foreach (var node in _childrenNodes)
            {
                if (node.NodeType != additionalNode.NodeType)
                {
                    continue;
                }

                if(node.NodeType == DataTreeNodeTypeID.TargetEvaluationNodeID)
                {
                    if ((node as TargetEvaluationNode).Target.DataID == (additionalNode as TargetEvaluationNode).Target.DataID)
                    {
                        return true;
                    }
                }
                else if (node.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID)
                {
                    if((node as MasterTargetEvaluationNode).Target.DataID == (additionalNode as MasterTargetEvaluationNode).Target.DataID)
                    {
                        return true;
                    }
                }
                else if (node.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID)
                {
                    if ((node as WorkingTargetEvaluationNode).Target.DataID == (additionalNode as WorkingTargetEvaluationNode).Target.DataID)
                    {
                        return true;
                    }
                }

                else if (node.NodeType == DataTreeNodeTypeID.EvaluationNodeID)
                {
                    if ((node as EvaluationNode).Sample.DataID == (additionalNode as EvaluationNode).Sample.DataID)
                    {
                        return true;
                    }
                }
                else if (node.NodeType == DataTreeNodeTypeID.SearchResultNodeID)
                {
                    if ((node as SearchResultNode).Name == (additionalNode as SearchResultNode).Name)
                    {
                        return true;
                    }
                }
                else if (node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
                {
                    // グループフォルダは階層を持つことが出来るようにするため、無視する
                    continue;
                }
                else
                {
                    // 例えばターゲット区分ノードなどの場合は、ここで返却してしまう
                    return true;
                }

            }

            return false;
        }
    }
}
