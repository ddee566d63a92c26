using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

using Prism.Mvvm;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// This class is used for the top level node in the qc tree view.
    /// </summary>
    public class AbsoluteFolderNode : BindableBase, IDataTreeNode
    {
        #region Private Fields

        /// <summary>
        /// The children collection of this node.
        /// </summary>
        private DataTreeNodeChildrenCollection _childrenCollection;

        /// <summary>
        /// A flag which indicates whether this node is selected or not.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// A flag which indicates whether this node is updating.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// The grouping condition of this node.
        /// </summary>
        private NodeGroupingCondition _groupingCondition;

        /// <summary>
        /// The list of the group folders.
        /// </summary>
        private List<GroupFolderNode> _groupFolders;

        /// <summary>
        /// The name of this node.
        /// </summary>
        private string _name;

        /// <summary>
        /// The parent node of this node.
        /// </summary>
        private readonly IDataTreeNode _parent;

        /// <summary>
        /// A flag which indicates whether this node is under the search node or not.
        /// </summary>
        private readonly bool _isUnderSearchNode;

        /// <summary>
        /// The unique data id of this node.
        /// </summary>
        private readonly DataGUID _internalDataGUID;

        /// <summary>
        /// The name of this node on the tree view control.
        /// </summary>
        private string _nameOnTreeView;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteFolderNode"/> class with the parent node and the flag of under search node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="isUnderSearchNode">A flag which indicates whether this node is under the search node or not.</param>
        public AbsoluteFolderNode(IDataTreeNode parentNode, bool isUnderSearchNode = false)
        {
            Name = TheGlobalization.Default.T("IDabsoluteNode");
            _parent = parentNode;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            IsSelected = false;
            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();
            _internalDataGUID = DataGUID.Generate();
            _isUnderSearchNode = isUnderSearchNode;

            // The handler is called once by hand before subscribing, so NameOnTreeView holds the
            // name with a count of 0 from the start rather than staying null until the first
            // change.
            OnChildrenChanged(this, null);
            _childrenCollection.OnChildrenChanged += OnChildrenChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a node type of this node.
        /// </summary>
        public int NodeType
        {
            // The type is fixed; SearchNode uses it to match this node.
            get { return DataTreeNodeTypeID.AbsoluteFolderNodeID; }
        }

        /// <summary>
        /// Gets the name of this node.
        /// </summary>
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// Gets the parent node of this node.
        /// </summary>
        public IDataTreeNode Parent => _parent;

        /// <summary>
        /// Gets the children node of this node.
        /// </summary>
        public ReadOnlyObservableCollection<IDataTreeNode> Children => _childrenCollection.Children;

        /// <summary>
        /// Gets evaluation object of this node.
        /// </summary>
        public Evaluation Evaluation => null;

        /// <summary>
        /// Gets statistics evaluation object of this node.
        /// </summary>
        public StatisticsEvaluation StatisticsEvaluation => null;

        /// <summary>
        /// Gets or sets a value indicating whether this node is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this node has the parent node.
        /// </summary>
        public bool HasParent => Parent != null;

        /// <summary>
        /// Gets a value indicating whether this node has the Evaluation object.
        /// </summary>
        public bool HasEvaluation => false;

        /// <summary>
        /// Gets a value indicating whether this node is enable to group.
        /// </summary>
        public bool IsEnableToGroup => true;

        /// <summary>
        /// Gets a value indicating whether this node is grouped.
        /// </summary>
        public bool IsGrouped => _groupingCondition != null;

        /// <summary>
        /// Gets a value indicating whether this node is under the search node or not.
        /// </summary>
        public bool IsUnderSearchNode => _isUnderSearchNode;

        /// <summary>
        /// Gets the grouping condition of this node.
        /// </summary>
        public NodeGroupingCondition GroupingCondition => _groupingCondition;

        /// <summary>
        /// Gets the unique data id of this node.
        /// </summary>
        public DataGUID InternalDataGUID => _internalDataGUID;

        /// <summary>
        /// Gets the name of this node on the tree view control.
        /// </summary>
        public string NameOnTreeView
        {
            get { return _nameOnTreeView; }
            set { SetProperty(ref _nameOnTreeView, value); }
        }

        /// <summary>
        /// Gets the tool tip string.
        /// </summary>
        public string ToolTipString => NameOnTreeView;

        /// <summary>
        /// Gets the color for Pseudo color mode.
        /// </summary>
        public SolidColorBrush PseudoColor => null;

        /// <summary>
        /// A flag which indicates whether this node image displayed "Data Warning".
        /// </summary>
        public bool IsDataWarning => false;

        /// <summary>
        /// Change parent node.
        /// </summary>
        public void ChangeParent(IDataTreeNode parent)
        {
            // This node is a tree root and cannot be moved under another parent.
            throw new InvalidOperationException();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Start to process "Visitor Pattern".
        /// </summary>
        /// <param name="visitor">The object of IEvaluationNodeVisitor.</param>
        /// <param name="recursive">A flag which indicates whether to do "Visitor Pattern" recursively or not.</param>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);

            if (recursive)
            {
                foreach (IDataTreeNode child in Children)
                {
                    child.Accept(visitor, recursive);
                }
            }
        }

        /// <summary>
        /// Add sample node.
        /// </summary>
        /// <param name="sample">The sample evaluation.</param>
        /// <returns>The reference for added sample node.</returns>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            return AddEvaluationNodeToChildren(sample);
        }

        /// <summary>
        /// Add sample node under the search node.
        /// </summary>
        /// <param name="sample">The sample evaluation.</param>
        /// <returns>The reference for added sample node.</returns>
        private IDataTreeNode AddSampleUnderSearchNode(Evaluation sample)
        {
            return AddEvaluationNodeToChildren(sample, true);
        }

        /// <summary>
        /// Add target node.
        /// </summary>
        /// <param name="target">The target evaluation.</param>
        /// <returns>The reference for added target node.</returns>
        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// Add working target node.
        /// </summary>
        /// <param name="workingTaget">The working target evaluation.</param>
        /// <returns>The reference for added target node.</returns>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            return null;
        }

        /// <summary>
        /// Add master target node.
        /// </summary>
        /// <param name="masterTarget">The master target evaluation.</param>
        /// <param name="evaluationToWorkingSamples">The dictionary of working target ID and sample evaluations list.</param>
        /// <returns>The reference for added target node.</returns>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
        }

        /// <summary>
        /// Delete sample node.
        /// </summary>
        /// <param name="sample">The sample evaluation.</param>
        /// <returns>The reference for deleted sample node.</returns>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            IDataTreeNode node = RemoveEvaluationNodeFromChildren(sample);

            // A null result from the removal is passed through unchanged, meaning the sample was
            // not found.
            if (node != null)
            {
                return node;
            }

            return null;
        }

        /// <summary>
        /// Delete target node.
        /// </summary>
        /// <param name="target">The target evaluation.</param>
        /// <returns>The reference for deleted target node.</returns>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// Add relation evaluation to the sample evaluation.
        /// </summary>
        /// <param name="relation">The target evaluation.</param>
        /// <param name="absoluteToSample">The sample evaluation.</param>
        /// <param name="doSort">A flag which indicates whether this method do the sort process or not.</param>
        /// <returns>The reference for added node.</returns>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            if (absoluteToSample == null)
            {
                return null;
            }

            // Adding a relation takes the sample out of this folder; no node is returned from
            // here.
            RemoveEvaluationNodeFromChildren(absoluteToSample);
            return null;
        }

        /// <summary>
        /// Add relation evaluation to the sample evaluation.
        /// </summary>
        /// <param name="relationToWorking">The working target evaluation.</param>
        /// <param name="relationToMaster">The master target evaluation.</param>
        /// <param name="absoluteToSample">The sample evaluation.</param>
        /// <param name="doSort">A flag which indicates whether this method do the sort process or not.</param>
        /// <returns>The reference for added node.</returns>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            if (absoluteToSample == null)
            {
                return null;
            }

            RemoveEvaluationNodeFromChildren(absoluteToSample);
            return null;
        }

        /// <summary>
        /// Delete relation.
        /// </summary>
        /// <param name="relation">The target evaluation.</param>
        /// <param name="sampleToAbsolute">The sample evaluation.</param>
        /// <returns>The reference for parent node of the deleted relation evaluation node.</returns>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            if (sampleToAbsolute == null)
            {
                return null;
            }

            // Deleting the relation returns the sample to this folder, and it goes into a group
            // folder if one claims it.
            AddEvaluationNodeToChildren(sampleToAbsolute);
            return null;
        }

        /// <summary>
        /// Add the grouping.
        /// </summary>
        /// <param name="groupingCondition">The grouping condition.</param>
        /// <returns>The reference for top of the added node.</returns>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            // The condition is stored before any folders are made, so IsGrouped is already true
            // while the folders are being filled.
            _groupingCondition = groupingCondition;
            foreach (IGroupingStrategy strategy in groupingCondition.GroupingConditions)
            {
                GroupFolderNode node = new GroupFolderNode(this, strategy);
                _childrenCollection.Add(node);
                _groupFolders.Add(node);
            }

            // Matching nodes are gathered first and removed after the loop, because removing from
            // Children while enumerating it would invalidate the enumeration.
            List<IDataTreeNode> moveNodes = new List<IDataTreeNode>();
            foreach (EvaluationNode node in Children.OfType<EvaluationNode>())
            {
                IDataTreeNode dispatched = null;
                // A sample may match more than one folder; it is added to every folder that claims
                // it. Nodes that match no folder stay directly under this node.
                foreach (GroupFolderNode group in _groupFolders)
                {
                    if (group.IsMyGroup(node.Sample))
                    {
                        group.AddNode(node);
                        dispatched = node;
                    }
                }

                if (dispatched != null)
                {
                    moveNodes.Add(node);
                }
            }

            foreach (IDataTreeNode node in moveNodes)
            {
                _childrenCollection.Remove(node);
            }

            _childrenCollection.SortChildrenBySampleCounter();

            // Returns null when the condition has no strategies; in that case no folders are
            // created and all samples stay at the top level.
            return _groupFolders.FirstOrDefault();
        }

        /// <summary>
        /// Remove the grouping.
        /// </summary>
        /// <returns>The reference for the absolute node itself.</returns>
        public IDataTreeNode RemoveGrouping()
        {
            List<GroupFolderNode> removeList = new List<GroupFolderNode>();
            // Nodes are reparented to this node and added here before their folders are removed.
            foreach (GroupFolderNode group in _groupFolders)
            {
                foreach (IDataTreeNode node in group.Children)
                {
                    // A node that matched several folders is added back once.
                    if (_childrenCollection.Children.Contains(node))
                    {
                        continue;
                    }
                    node.ChangeParent(this);
                    _childrenCollection.Add(node);
                }

                removeList.Add(group);
            }

            foreach (GroupFolderNode group in removeList)
            {
                _childrenCollection.Remove(group);
            }

            _childrenCollection.SortChildrenBySampleCounter();

            // The condition and folder list are cleared only after the nodes have moved, so a
            // repeated call finds an empty list and does nothing.
            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();
            return this;
        }

        /// <summary>
        /// Update the node data.
        /// </summary>
        public void UpdateGrouping()
        {
            // UpdateGrouping assumes the node is grouped; calling it on an ungrouped node
            // dereferences a null condition.
            if (_groupingCondition.HasGroupingTag())
            {
                // When the condition has a grouping tag, a new condition is built from that tag
                // against this node, so its strategies reflect the current samples. Otherwise the
                // same condition object is applied again.
                var copy = new NodeGroupingCondition(_groupingCondition.GroupingTag, this);
                RemoveGrouping();
                AddGrouping(copy);
            }
            else
            {
                var orignal = _groupingCondition;
                RemoveGrouping();
                AddGrouping(orignal);
            }
        }

        /// <summary>
        /// End to process this node.
        /// </summary>
        public void EndProcess()
        {
            foreach (IDataTreeNode node in Children)
            {
                node.EndProcess();
            }
        }

        /// <summary>
        /// Serch node.
        /// </summary>
        /// <returns>The searched node.</returns>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            // Any request for the absolute folder type returns this node without looking at the
            // IDs.
            if (dataTreeNodeTypeID == NodeType)
            {
                return this;
            }

            foreach (IDataTreeNode node in Children)
            {
                IDataTreeNode resultNode = node.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Output the debug text for children nodes.
        /// </summary>
        /// <param name="layerNum">The count of layer.</param>
        public void DebugPrint(int layerNum)
        {
            foreach (IDataTreeNode value in Children)
            {
                value.DebugPrint(layerNum + 1);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Add evaluation node to children nodes.
        /// </summary>
        /// <param name="e">The evaluation object.</param>
        /// <returns>The added evaluation node.</returns>
        private IDataTreeNode AddEvaluationNodeToChildren(Evaluation e, bool isUnderSearchNode = false)
        {
            EvaluationNode newNode = new EvaluationNode(e, this, isUnderSearchNode);

            // When the node is grouped, a new sample goes to the first folder that both claims it
            // and accepts it. If no folder takes it, it stays directly under this node.
            if (IsGrouped)
            {
                IDataTreeNode dispatched = null;
                IEnumerable<GroupFolderNode> rangeNodes = Children.OfType<GroupFolderNode>();
                foreach (GroupFolderNode group in rangeNodes)
                {
                    if (group.IsMyGroup(e.Sample))
                    {
                        dispatched = group.AddNode(newNode);
                        if (dispatched != null)
                        {
                            return dispatched;
                        }
                    }
                }
            }

            _childrenCollection.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Remove evaluation node from children nodes.
        /// </summary>
        /// <param name="e">The removed evaluation object.</param>
        /// <returns>Reference for removed node.</returns>
        private IDataTreeNode RemoveEvaluationNodeFromChildren(Evaluation e)
        {
            // Matching is by reference equality on the Evaluation. Only the first matching direct
            // child is removed.
            var resultNode = Children.OfType<EvaluationNode>().Where(node => node.Evaluation == e).FirstOrDefault();
            if (resultNode != null)
            {
                // The index is read before removal, so Children[index - 1] is the node that sat
                // just above the removed one. If the removed node was first, the index is 0 and
                // this node is returned.
                int index = Children.IndexOf(resultNode);

                _childrenCollection.Remove(resultNode);
                // The removed node is ended after it leaves the collection.
                resultNode.EndProcess();

                if (index > 0)
                {
                    return Children[index - 1];
                }
                else
                {
                    return this;
                }
            }

            // The group folders are searched only when the sample was not a direct child. Null
            // means no node was found for the Evaluation.
            if (IsGrouped)
            {
                var rangeNodes = Children.OfType<GroupFolderNode>();
                foreach (GroupFolderNode group in rangeNodes)
                {
                    IDataTreeNode result = group.RemoveEvaluationNode(e);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        #endregion

        public void Rename(string name)
        {
        }

        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            List<IDataTreeNode> nodes = new List<IDataTreeNode>();

            foreach (IDataTreeNode node in _childrenCollection.Children)
            {
                IDataTreeNode result = node.GetSearchResult(setting);
                if (result != null)
                {
                    nodes.Add(result);
                }
            }

            // No match anywhere gives null rather than an empty folder, so a search result never
            // holds an empty absolute node.
            if (nodes.Any())
            {
                // The copy gets the same parent as this node but a new DataGUID, and is flagged as
                // under the search node.
                AbsoluteFolderNode searchNode = new AbsoluteFolderNode(Parent, true);
                foreach (IDataTreeNode node in nodes)
                {
                    searchNode.AddUnderSearchNode(node);
                }

                return searchNode;
            }

            return null;
        }

        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
        }

        private IDataTreeNode AddUnderSearchNode(IDataTreeNode node)
        {
            // The node is reparented before it is placed, so a group folder taken from a search
            // result points at the copy rather than at this node.
            node.ChangeParent(this);
            // Group folders are attached as they stand, with their filtered children. Any other
            // node is re-added by its Evaluation, which builds a new EvaluationNode flagged as
            // under the search node.
            if (node is GroupFolderNode)
            {
                _childrenCollection.Add(node);
            }
            else
            {
                AddSampleUnderSearchNode(node.Evaluation);
            }

            return node;
        }

        private void OnChildrenChanged(object sender, EventArgs e)
        {
            if (!_updating)
            {
                UpdateNameOnTreeView();
            }
        }

        /// <summary>
        /// Samples inside group folders count one level deep, so with 3 loose samples and two
        /// folders holding 4 and 5, the display name is Name followed by " 12".
        /// </summary>
        private void UpdateNameOnTreeView()
        {
            int count = 0;
            foreach (IDataTreeNode node in Children)
            {
                if (node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
                {
                    count += node.Children.Count;
                }
                else
                {
                    count++;
                }
            }

            // The count is appended after the localised name, with a single space between them.
            NameOnTreeView = Name + " " + count.ToString();
        }

        public void SortNodes()
        {
            foreach (IDataTreeNode node in _childrenCollection.Children)
            {
                node.SortNodes();
            }
        }

        /// <summary>
        /// While a batch is open, child changes do not recount the name; EndBatchDataUpdate
        /// recounts once. The two calls must be paired, or the name stops updating.
        /// </summary>
        public void BeginBatchDataUpdate()
        {
            _updating = true;
            _childrenCollection.StartBatch();
        }

        public void EndBatchDataUpdate()
        {
            // The batch is closed before the flag is cleared, so change events raised when the
            // batch ends are skipped and the name is counted only once, by the explicit call
            // below.
            _childrenCollection.EndBatch();
            _updating = false;
            UpdateNameOnTreeView();
        }

        public IDataTreeNode TopParent()
        {
            return this;
        }
    }
}
