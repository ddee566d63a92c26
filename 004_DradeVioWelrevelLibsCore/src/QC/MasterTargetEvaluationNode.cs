/*
 * Holds one master target's evaluation as a node of the data tree and keeps its children: working
 * target nodes, relation nodes (EvaluationNode) and group folders. Adding and deleting relations
 * or working targets change the children collection, which fires OnChildrenChanged and refreshes
 * the displayed name with its relation count. Grouping moves matching children into
 * GroupFolderNode instances and RemoveGrouping moves them back. Statistics are recomputed from
 * relation evaluations after each structural change, except while a batch update is open, when
 * both name and statistics wait for EndBatchDataUpdate. Changes to the sample's tags or
 * user-defined information make the parent or grandparent regroup, and search builds new detached
 * copies of matching subtrees.
 */
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Children sit directly under this node or, while grouped, one level down inside its group
    /// folders, so most lookups check both levels.
    /// </summary>
    public class MasterTargetEvaluationNode : BindableBase, IDataTreeNode, INotifyPropertyChanged
    {
        private MasterTarget _target;
        private Evaluation _evaluation;
        private StatisticsEvaluation _statisticsEvaluation;
        /// <summary>
        /// Owns the child list; its OnChildrenChanged event drives the displayed name, and
        /// StartBatch/EndBatch bracket bulk changes.
        /// </summary>
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;
        /// <summary>
        /// Set between BeginBatchDataUpdate and EndBatchDataUpdate; while true, name and statistics
        /// recomputation are skipped. It is a flag, not a counter, so one End call clears it
        /// whatever the number of Begin calls.
        /// </summary>
        private bool _updating;
        /// <summary>
        /// Non-null exactly while grouped; IsGrouped and UpdateGrouping depend on it.
        /// </summary>
        private NodeGroupingCondition _groupingCondition;
        /// <summary>
        /// Folders this node created in AddGrouping or attached in AddGroupNode; RemoveGrouping
        /// dissolves exactly these and then starts a new empty list.
        /// </summary>
        private List<GroupFolderNode> _groupFoldersToMaster;
        /// <summary>
        /// The two handlers are kept in fields so UnregisterMasterTargetEvaluationNodeEvent can
        /// remove the same delegate instances it added.
        /// </summary>
        private EventHandler _dataTagCollectionChanged;
        private EventHandler _userDefinedInformationChanged;
        /// <summary>
        /// Set only by ChangeTargetRelationMode; in MasterTarget mode the statistics also include
        /// evaluations held by working target children.
        /// </summary>
        private DataTreeTargetRelationMode _relationMode;

        /// <summary>
        /// Takes over the given working nodes as its children and subscribes to the sample's
        /// events. The evaluation's sample must be a MasterTarget, otherwise _target is null and
        /// reading its Data below throws.
        /// </summary>
        public MasterTargetEvaluationNode(Evaluation e, IDataTreeNode parentNode, IEnumerable<WorkingTargetEvaluationNode> workingNodes, bool isUnderSearch = false)
        {
            _target = e.Sample as MasterTarget;
            _evaluation = e;
            _IsDataWarning = true;
            Parent = parentNode;
            _isUnderSearchNode = isUnderSearch;

            // A readonly field may be assigned more than once in a constructor; this second
            // assignment decides the value, so the earlier true is never seen.
            this._IsDataWarning = this._target.Data.HasWarning;

            _childrenCollection = new DataTreeNodeChildrenCollection();

            foreach (var node in workingNodes)
            {
                // Each working node is re-parented before being added, so its Parent points here
                // even if it came from another tree, as the search copies do.
                node.ChangeParent(this);
                _childrenCollection.Add(node);
            }

            IsSelected = false;

            _groupFoldersToMaster = new List<GroupFolderNode>();

            // Called by hand because the children-changed handler is only subscribed below, after
            // the initial children are already in place; this computes the first tree name.
            OnChildrenChanged(this, null);

            RegisterMasterTargetEvaluationNodeEvent();
            SetPseudoColor();
        }

        public int NodeType
        {
            get { return DataTreeNodeTypeID.MasterTargetEvaluationNodeID; }
        }

        public string Name 
        { 
            get { return (string)_target.Name; } 
        }

        private IDataTreeNode _parent;
        public IDataTreeNode Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public ReadOnlyObservableCollection<IDataTreeNode> Children 
        { 
            get { return _childrenCollection.Children; } 
        }

        public MasterTarget Target 
        { 
            get { return _target; }  
        }

        public Evaluation Evaluation 
        { 
            get { return _evaluation; }  
        }

        public StatisticsEvaluation StatisticsEvaluation
        {
            get { return _statisticsEvaluation; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public bool HasParent
        {
            get { return Parent != null; }
        }

        public bool HasEvaluation
        {
            get { return Evaluation != null; }
        }

        public bool IsEnableToGroup
        {
            get { return true; }
        }

        public bool IsGrouped
        {
            get { return _groupingCondition != null; }
        }

        private bool _isUnderSearchNode;
        public bool IsUnderSearchNode
        {
            get { return _isUnderSearchNode; }
        }

        public NodeGroupingCondition GroupingCondition
        {
            get { return _groupingCondition; }
        }

        public DataGUID InternalDataGUID => Target.DataID;

        private string _nameOnTreeView;

        /// <summary>
        /// The getter recomputes the name on every read, so it reflects renames and child changes
        /// even when no event fired.
        /// </summary>
        public string NameOnTreeView
        {
            get
            {
                UpdateNameOnTreeView();
                return _nameOnTreeView;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the string actually changes.
                SetProperty(ref _nameOnTreeView, value);
            }
        }

        public string ToolTipString
        {
            get { return GetToolTipString(); }
        }

        private SolidColorBrush _pseudoColor;

        public SolidColorBrush PseudoColor
        {
            get { return _pseudoColor; }
            private set { _pseudoColor = value; }
        }

        /// <summary>
        /// Captured once in the constructor; later changes to the target's warning state are not
        /// picked up by this node.
        /// </summary>
        private readonly bool _IsDataWarning;
        public bool IsDataWarning { get { return _IsDataWarning; } }

        /// <summary>
        /// Orders two nodes by their samples' counters, ascending. Example: counters 3 and 7 give 3
        /// - 7 = -4, so the first node sorts before the second. Both nodes must carry evaluations
        /// or it throws.
        /// </summary>
        public static int CompareBySampleCounter(IDataTreeNode d1, IDataTreeNode d2)
        {
            if (!d1.HasEvaluation || !d2.HasEvaluation)
            {
                throw new InvalidOperationException("Compare samples has no evaluations.");
            }

            return (d1.Evaluation.Sample.SampleCounter - d2.Evaluation.Sample.SampleCounter);
        }

        public void ChangeParent(IDataTreeNode parent)
        {
            Parent = parent;
        }

        public IDataTreeNode AddSample(Evaluation sample)
        {
            return null;
        }

        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// Adds a working target node only when the working target belongs to this master, that is,
        /// its MasterTargetID equals this target's DataID; otherwise returns null. A sample that is
        /// not a WorkingTarget throws InvalidCastException.
        /// </summary>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            IDataTreeNode addedNode = null;

            WorkingTarget target = workingTaget.Sample as WorkingTarget;

            if (target is null)
            {
                throw new InvalidCastException("This is not working target");
            }

            if (target.MasterTargetID.Equals(_target.DataID))
            {
                addedNode = new WorkingTargetEvaluationNode(workingTaget, this);
                _childrenCollection.Add(addedNode);
            }

            // Children are re-sorted by sample counter whether or not a node was added.
            _childrenCollection.SortChildrenBySampleCounter();

            return addedNode;
        }

        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
        }

        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            return null;
        }

        /// <summary>
        /// Removes the working target node for the given evaluation and returns the node to select
        /// next: the preceding sibling, this node if the removed one was first, or null if nothing
        /// matched.
        /// </summary>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            var tmp = Children.OfType<WorkingTargetEvaluationNode>().Where(node => node.Evaluation == target);
            var removeNode = tmp.FirstOrDefault();

            if (removeNode == null)
            {
                var groups = Children.Where((node) => node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID);

                foreach (var item in groups)
                {
                    removeNode = item.Children.OfType<WorkingTargetEvaluationNode>().Where(node => node.Evaluation == target).FirstOrDefault();

                    if (removeNode != null)
                    {
                        // Once the node is found in some folder, removal is delegated across all
                        // folders, which match by sample rather than by evaluation.
                        return RemoveSampleOrWrokingTargetFromGroupFolder(Children.OfType<GroupFolderNode>(), target);
                    }
                }
            }

            if (removeNode != null)
            {
                // The index is read before removal, so Children[index - 1] afterwards is still the
                // preceding sibling. Example: children [A, B, C], removing B at index 1 returns A.
                int index = Children.IndexOf(removeNode);
                _childrenCollection.Remove(removeNode);
                removeNode.EndProcess();
                if (index > 0)
                {
                    return Children[index - 1];
                }
                else
                {
                    return this;
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the mode to every working target node, both direct children and those one level
        /// down inside group folders.
        /// </summary>
        private void ChangeParentOfWorkingNodeChildrenToMaster(DataTreeTargetRelationMode mode)
        {
            foreach (var node in Children)
            {
                var wNode = node as WorkingTargetEvaluationNode;

                if (wNode != null)
                {
                    wNode.ChangeTargetRelationMode(mode);
                }
                else
                {
                    var gNode = node as GroupFolderNode;

                    if (gNode != null)
                    {
                        foreach (var child in gNode.Children.Where(i => i is WorkingTargetEvaluationNode))
                        {
                            ((WorkingTargetEvaluationNode)child).ChangeTargetRelationMode(mode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the master variant: direct working target children and those inside group
        /// folders receive the mode.
        /// </summary>
        private void ChangeParentOfWorkingNodeChildrenToWorking(DataTreeTargetRelationMode mode)
        {
            foreach (var node in Children)
            {
                var wNode = node as WorkingTargetEvaluationNode;

                if (wNode != null)
                {
                    wNode.ChangeTargetRelationMode(mode);
                }
                else
                {
                    var gNode = node as GroupFolderNode;

                    if (gNode != null)
                    {
                        foreach (var child in gNode.Children.Where(i => i is WorkingTargetEvaluationNode))
                        {
                            ((WorkingTargetEvaluationNode)child).ChangeTargetRelationMode(mode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a relation node for an evaluation whose target is this node's master target,
        /// comparing the target by reference after the MasterTarget cast; any other relation
        /// returns null.
        /// </summary>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            if (relation.Target as MasterTarget != this.Target)
            {
                return null;
            }
            EvaluationNode newNode = new EvaluationNode(relation, this);

            // While grouped, the first folder that claims the sample and accepts the node wins,
            // and its result is returned at once.
            if (IsGrouped)
            {
                IDataTreeNode addedNode = null;
                var groups = Children.OfType<GroupFolderNode>();

                foreach (var group in groups)
                {
                    if (group.IsMyGroup(relation.Sample))
                    {
                        addedNode = group.AddNode(newNode);

                        if (addedNode != null)
                        {
                            return addedNode;
                        }
                    }
                }
            }

            // Reached when not grouped or when no folder took the node, so the relation then sits
            // directly under the master.
            _childrenCollection.Add(newNode);

            // Callers adding many relations can pass doSort false and call SortNodes once
            // afterwards.
            if (doSort)
            {
                _childrenCollection.SortChildrenBySampleCounter();
            }

            UpdateStatisticsEvaluation();

            return newNode;
        }

        /// <summary>
        /// Offers the relation to each child in order and stops at the first child that returns a
        /// node; statistics are recomputed whether or not any child accepted it.
        /// </summary>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            IDataTreeNode addedNode = null;

            foreach (var childNode in Children)
            {
                addedNode = childNode.AddRelation(relationToWorking, relationToMaster, absoluteToSample, doSort);

                if (addedNode != null)
                {
                    break;
                }
            }

            UpdateStatisticsEvaluation();

            return addedNode;
        }

        /// <summary>
        /// Deletes a relation node and returns the node to select next, following the same rule as
        /// DeleteTarget: preceding sibling, this node, or null.
        /// </summary>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            // A relation aimed at another target is not stored here directly, so the deletion is
            // forwarded to each child until one reports a removed node.
            if (relation.Target as MasterTarget != this.Target)
            {
                IDataTreeNode removedNode;

                foreach (var node in Children)
                {
                    removedNode = node.DeleteRelation(relation, sampleToAbsolute);

                    if (removedNode != null)
                    {
                        return removedNode;
                    }
                }

                return null;
            }

            var tmp = Children.OfType<EvaluationNode>().Where(node => node.Evaluation == relation);
            var removeNode = tmp.FirstOrDefault();
            
            // A relation not found among direct children may be inside a group folder; the first
            // folder holding it performs the removal and returns its result.
            if (removeNode == null)
            {
                var targets = Children.Where((node) => node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID);

                foreach (var target in targets)
                {
                    tmp = target.Children.OfType<EvaluationNode>().Where(node => node.Evaluation == relation);
                    removeNode = tmp.FirstOrDefault();

                    if (removeNode != null)
                    {
                        return ((GroupFolderNode)target).RemoveEvaluationNode(relation);
                    }
                }
            }

            if (removeNode != null)
            {
                // Index taken before removal, as in DeleteTarget, so index - 1 after removal still
                // names the previous sibling.
                int index = Children.IndexOf(removeNode);
                _childrenCollection.Remove(removeNode);
                removeNode.EndProcess();
                UpdateStatisticsEvaluation();

                if (index > 0)
                {
                    return Children[index - 1];
                }

                return this;
            }

            UpdateStatisticsEvaluation();

            return null;
        }
        
        /// <summary>
        /// Creates one folder per strategy in the condition, then moves every claimed relation or
        /// working target node from the direct children into its folders. Returns the first folder,
        /// or null when the condition has no strategies.
        /// </summary>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            _groupingCondition = groupingCondition;

            foreach (var strategy in groupingCondition.GroupingConditions)
            {
                var group = new GroupFolderNode(this, strategy);
                _childrenCollection.Add(group);
                _groupFoldersToMaster.Add(group);
            }

            // Must run after the folders are added, since it offers each direct relation and
            // working node to every folder in the list.
            AddGroupingToChildren(_childrenCollection, _groupFoldersToMaster);
            _childrenCollection.SortChildrenBySampleCounter();

            return _groupFoldersToMaster.FirstOrDefault();
        }

        public IDataTreeNode RemoveGrouping()
        {
            // Returns folder contents to this node before the folders themselves are removed, so
            // no child is lost with its folder.
            RemoveGroupingToChildren(_childrenCollection, _groupFoldersToMaster);
            _childrenCollection.SortChildrenBySampleCounter();

            // Replaced rather than cleared, so the next grouping starts with no stale folders.
            _groupFoldersToMaster = new List<GroupFolderNode>();
            _groupingCondition = null;

            return this;
        }

        /// <summary>
        /// Rebuilds the folders by removing and re-adding the grouping, which puts each child back
        /// into the folder that now claims it. Must only be called while grouped, since
        /// _groupingCondition is dereferenced.
        /// </summary>
        public void UpdateGrouping()
        {
            // With a grouping tag, a fresh condition is built from that tag and this node;
            // otherwise the existing condition object is reused as is.
            if (_groupingCondition.HasGroupingTag())
            {
                var newGroupingCondition = new NodeGroupingCondition(_groupingCondition.GroupingTag, this);
                RemoveGrouping();
                AddGrouping(newGroupingCondition);
            }
            else
            {
                NodeGroupingCondition tmp = _groupingCondition;
                RemoveGrouping();
                AddGrouping(tmp);
            }            
        }

        /// <summary>
        /// Drops the sample event subscriptions first so no regrouping is triggered while the
        /// children are being ended.
        /// </summary>
        public void EndProcess()
        {
            UnregisterMasterTargetEvaluationNodeEvent();
            foreach (var childNode in Children)
            {
                // Working nodes that a folder has taken over when this master was deleted stay in
                // the tree, so they are not ended.
                if (childNode is WorkingTargetEvaluationNode && childNode.Parent != this)
                {
                    continue;
                }
                childNode.EndProcess();
            }
        }

        /// <summary>
        /// Matches this node when the node type, the target's DataID and the parent's node type all
        /// agree; targetDataID is not checked at this level and is only passed down. Otherwise
        /// returns the first match found depth-first among the children, or null. Parent must not
        /// be null.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            if (dataTreeNodeTypeID == NodeType && Target.DataID.Equals(sampleDataID) && Parent.NodeType == parentTreeNodeTypeID)
            {
                return this;
            }

            foreach (var childNode in Children)
            {
                var node = childNode.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Visits this node before its children, a pre-order walk when recursive is true.
        /// </summary>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);

            if (recursive)
            {
                foreach (var childNode in Children)
                {
                    childNode.Accept(visitor, recursive);
                }
            }
        }

        private void TagCollectionChanged()
        {
            UpdateParentGrouping();
        }

        private void UserDefinedInformationChanged()
        {
            UpdateParentGrouping();
        }

        /// <summary>
        /// Regroups the nearest grouped ancestor so folder membership is recomputed after the
        /// sample's tags or user-defined information change: the parent if it is grouped, or the
        /// grandparent when this node sits inside a group folder.
        /// </summary>
        private void UpdateParentGrouping()
        {
            if (Parent.IsGrouped)
            {
                Parent.UpdateGrouping();
            }
            else if (Parent is GroupFolderNode && Parent.Parent.IsGrouped)
            {
                Parent.Parent.UpdateGrouping();
            }
        }

        /// <summary>
        /// Computes the display brush from the 2-degree observer and D65 illuminant pseudo color.
        /// With neither spectra nor colors there is nothing to calculate, and PseudoColor is null.
        /// </summary>
        private void SetPseudoColor()
        {
            ColorListItem colorItem = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D65);
            PseudoColorEvaluationResult pseudoColorEvaluationResult;

            if (this.Target.Data.Spectrums.Count == 0 && this.Target.Data.Colors.Count == 0)
            {
                pseudoColorEvaluationResult = null;
            }
            else
            {
                // Any result that is not a PseudoColorEvaluationResult is also treated as no
                // color, leaving the brush null.
                pseudoColorEvaluationResult = _evaluation.GetOrCalculateResult(0, colorItem) as PseudoColorEvaluationResult;
            }

            if (pseudoColorEvaluationResult != null)
            {
                this.PseudoColor = new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(pseudoColorEvaluationResult.Value.A,
                                                        pseudoColorEvaluationResult.Value.R,
                                                        pseudoColorEvaluationResult.Value.G,
                                                        pseudoColorEvaluationResult.Value.B));
            }
            else
            {
                PseudoColor = null;
            }
        }

        /// <summary>
        /// Hooks the sample's tag and user-defined information changes to regrouping, and child
        /// changes to the name refresh.
        /// </summary>
        private void RegisterMasterTargetEvaluationNodeEvent()
        {
            _dataTagCollectionChanged = (sender, e) => TagCollectionChanged();
            this.Evaluation.Sample.DataTags.TagCollectionChanged += _dataTagCollectionChanged;

            _userDefinedInformationChanged = (sender, e) => UserDefinedInformationChanged();
            this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged += _userDefinedInformationChanged;

            _childrenCollection.OnChildrenChanged += OnChildrenChanged;
        }

        private void UnregisterMasterTargetEvaluationNodeEvent()
        {
            this.Evaluation.Sample.DataTags.TagCollectionChanged -= _dataTagCollectionChanged;
            this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged -= _userDefinedInformationChanged;
        }

        /// <summary>
        /// Walks the subtree, passing each child a depth one greater than this node's.
        /// </summary>
        public void DebugPrint(int layerNum)
        {
            string print = "MTarget:";

            for (int i = 0; i < layerNum; i++)
            {
                print += "-";
            }

            foreach (var childNode in Children)
            {
                childNode.DebugPrint(layerNum + 1);
            }
        }

        /// <summary>
        /// Recomputes statistics over relation evaluations. Direct EvaluationNode children always
        /// count; in MasterTarget mode the evaluation-bearing children of direct working target
        /// nodes are added too. Nodes inside group folders are not gathered here, and with nothing
        /// gathered the statistics become null.
        /// </summary>
        public void UpdateStatisticsEvaluation()
        {
            if (_updating)
            {
                return;
            }
            List<IDataTreeNode> duplicatedNodeList = new List<IDataTreeNode>();

            if (_relationMode == DataTreeTargetRelationMode.MasterTarget)
            {
                var workingNodes = _childrenCollection.Children.OfType<WorkingTargetEvaluationNode>();

                foreach (WorkingTargetEvaluationNode wNode in workingNodes)
                {
                    if (wNode.Children.Any())
                    {
                        duplicatedNodeList.AddRange(wNode.Children.Where((i) => i.HasEvaluation));
                    }
                }
            }

            duplicatedNodeList.AddRange(_childrenCollection.Children.Where((item) => item.Evaluation != null
                                                                                    && item is EvaluationNode));

            // Example: two direct relation nodes plus, in MasterTarget mode, one working node
            // holding three evaluations give five evaluations to StatisticsEvaluator.
            if (duplicatedNodeList.Any())
            {
                var ev = new StatisticsEvaluator(duplicatedNodeList.Select((item) => item.Evaluation));
                _statisticsEvaluation = ev.Evaluate();
            }
            else
            {
                _statisticsEvaluation = null;
            }
        }

        /// <summary>
        /// NameOnTreeView picks up the new name on its next read, because its getter recomputes.
        /// </summary>
        public void Rename(string name)
        {
            _target.Name = new Property.DataName(name);
        }

        /// <summary>
        /// Builds a new search-result copy of this subtree, or returns null when neither this node
        /// nor any descendant matches.
        /// </summary>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            // For the Target_Sample range the subtree is pruned unless this node or one of its
            // direct children has the range's GUID.
            if (setting.SearchRange.ItemValue == SearchRangeAreaEnum.Target_Sample)
            {
                bool containsSearchTarget = _childrenCollection.Children.Any(n => n.InternalDataGUID.Equals(setting.SearchRange.Guid));
                if (!InternalDataGUID.Equals(setting.SearchRange.Guid) && !containsSearchTarget)
                {
                    return null;
                }
            }

            var wearchWorkingNodes = new List<WorkingTargetEvaluationNode>();
            var searchGroupingNodes = new List<GroupFolderNode>();
            var searchMasterNodes = new List<EvaluationNode>();

            // Children's results are sorted by type; a child with no match returns null and none
            // of the casts take it.
            foreach (var childNode in _childrenCollection.Children)
            {
                var result = childNode.GetSearchResult(setting);

                var wearchWorkingNode = result as WorkingTargetEvaluationNode;
                if (wearchWorkingNode != null)
                {
                    wearchWorkingNodes.Add(wearchWorkingNode);
                    continue;
                }

                var searchGroupingNode = result as GroupFolderNode;
                if (searchGroupingNode != null)
                {
                    searchGroupingNodes.Add(searchGroupingNode);
                    continue;
                }

                var searchMasterNode = result as EvaluationNode;
                if (searchMasterNode != null)
                {
                    searchMasterNodes.Add(searchMasterNode);
                    continue;
                }
            }

            if (wearchWorkingNodes.Any() || searchMasterNodes.Any() || searchGroupingNodes.Any())
            {
                // The copy is flagged as under search and takes the working result nodes as
                // children, re-parenting them to the copy.
                var searchMaster = new MasterTargetEvaluationNode(this.Evaluation, Parent, wearchWorkingNodes, true);

                foreach (var masterNode in searchMasterNodes)
                {
                    // Relation results are added again by evaluation, which creates new relation
                    // nodes under the copy and sorts them.
                    searchMaster.AddRelation(masterNode.Evaluation, null, true);
                }

                foreach (var groupNode in searchGroupingNodes)
                {
                    searchMaster.AddGroupNode(groupNode);
                }

                return searchMaster;
            }
            else
            {
                // When no child matched, the master itself can still match and is returned as a
                // copy with no children.
                if (setting.IsMatch(this.Evaluation))
                {
                    return new MasterTargetEvaluationNode(this.Evaluation, Parent, Enumerable.Empty<WorkingTargetEvaluationNode>(), true);
                }

                return null;
            }
        }

        /// <summary>
        /// Attaches an existing folder from a search result, then moves any direct children it
        /// claims into it and re-sorts.
        /// </summary>
        private void AddGroupNode(GroupFolderNode groupNode)
        {
            _childrenCollection.Add(groupNode);
            _groupFoldersToMaster.Add(groupNode);
            AddGroupingToChildren(_childrenCollection, _groupFoldersToMaster);
            _childrenCollection.SortChildrenBySampleCounter();
        }

        /// <summary>
        /// Stores the mode, passes it to all working target nodes and then recomputes statistics,
        /// since the mode decides whether working targets' evaluations are included.
        /// </summary>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            _relationMode = targetRelationMode;

            switch (targetRelationMode)
            {
                case DataTreeTargetRelationMode.WorkingTarget:
                    ChangeParentOfWorkingNodeChildrenToWorking(targetRelationMode);
                    break;

                case DataTreeTargetRelationMode.MasterTarget:
                    ChangeParentOfWorkingNodeChildrenToMaster(targetRelationMode);
                    break;

                default:
                    break;
            }

            UpdateStatisticsEvaluation();
        }

        /// <summary>
        /// True when a working target node is a direct child or sits one level down inside a group
        /// folder.
        /// </summary>
        public bool HasWorkingTarget()
        {
            foreach (IDataTreeNode node in Children)
            {
                if (node is WorkingTargetEvaluationNode) { return true; }
                if (node is GroupFolderNode) { if (node.Children.Any((c) => c is WorkingTargetEvaluationNode)) { return true; } }
            }

            return false;
        }

        /// <summary>
        /// Moves every child of the given folders back under this node, skipping any already a
        /// direct child so none is added twice, then removes the folders.
        /// </summary>
        private void RemoveGroupingToChildren(DataTreeNodeChildrenCollection collection, List<GroupFolderNode> groupFolders)
        {
            var removeFolders = new List<GroupFolderNode>();

            foreach (var folder in groupFolders)
            {
                foreach (var child in folder.Children)
                {
                    if (collection.Children.Contains(child))
                    {
                        continue;
                    }

                    child.ChangeParent(this);
                    collection.Add(child);
                }

                removeFolders.Add(folder);
            }

            foreach (var folder in removeFolders)
            {
                collection.Remove(folder);
            }
        }

        /// <summary>
        /// A node claimed by more than one folder is added to each of them but removed from the
        /// direct children only once. Removal waits until after the scan because the collection
        /// being enumerated must not change.
        /// </summary>
        private void AddGroupingToChildren(DataTreeNodeChildrenCollection collection, List<GroupFolderNode> groupFolders)
        {
            var removeNodes = new List<IDataTreeNode>();

            foreach (var node in collection.Children.Where(n => n is EvaluationNode || n is WorkingTargetEvaluationNode))
            {
                IDataTreeNode addedNode = null;

                foreach (var folder in groupFolders)
                {
                    if (folder.IsMyGroup(node.Evaluation.Sample))
                    {
                        folder.AddNode(node);
                        addedNode = node;
                    }
                }

                if (addedNode != null)
                {
                    removeNodes.Add(node);
                }
            }

            foreach (var node in removeNodes)
            {
                collection.Remove(node);
            }
        }

        /// <summary>
        /// Keeps the tree name in step with child changes, except during a batch, where
        /// EndBatchDataUpdate does it once.
        /// </summary>
        private void OnChildrenChanged(object sender, EventArgs e)
        {
            if(_updating)
            {
                return;
            }

            UpdateNameOnTreeView();
        }

        /// <summary>
        /// Finds the first folder holding a relation or working target node for the same sample
        /// (compared with ==) and lets that folder remove it, checking relation nodes before
        /// working target nodes in each folder.
        /// </summary>
        private IDataTreeNode RemoveSampleOrWrokingTargetFromGroupFolder(IEnumerable<GroupFolderNode> groupFolders, Evaluation e)
        {
            foreach (var group in groupFolders)
            {
                var removeSample = group.Children.OfType<EvaluationNode>().Where(n => n.Evaluation.Sample == e.Sample).FirstOrDefault();
                if (removeSample != null)
                {
                    return group.RemoveEvaluationNode(removeSample.Evaluation);
                }

                var removeWorkingTarget = group.Children.OfType<WorkingTargetEvaluationNode>().Where(n => n.Evaluation.Sample == e.Sample).FirstOrDefault();
                if (removeWorkingTarget != null)
                {
                    return group.RemoveEvaluationNode(removeWorkingTarget.Evaluation);
                }
            }
            return null;
        }

        /// <summary>
        /// Counts relation nodes directly under this node and one level down inside group folders;
        /// working target nodes and their children are not counted.
        /// </summary>
        private void UpdateNameOnTreeView()
        {
            int numberOfRelations = 0;
            foreach (var node in Children)
            {
                if (node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
                {
                    foreach(var childNode in node.Children)
                    {
                        if(childNode.NodeType == DataTreeNodeTypeID.EvaluationNodeID)
                        {
                            ++numberOfRelations;
                        }
                    }
                }
                else if (node.NodeType == DataTreeNodeTypeID.EvaluationNodeID)
                {
                    ++numberOfRelations;
                }
            }

            // Example: a master named M1 with two direct relations and three in folders shows "M1
            // : 5"; with none it shows just "M1".
            if (numberOfRelations == 0)
            {
                NameOnTreeView = this.Name;
            }
            else
            {
                NameOnTreeView = this.Name + " : " + numberOfRelations.ToString();
            }
        }

        /// <summary>
        /// The warning message takes priority over the name when the target data carries a warning.
        /// </summary>
        private string GetToolTipString()
        {
            if (IsDataWarning)
            {
                return _target.Data.GetWarningMessage();
            }            

            return NameOnTreeView;
        }

        public void SortNodes()
        {
            _childrenCollection.SortChildrenBySampleCounter();
        }

        /// <summary>
        /// Opens a batch on this node, its children collection and, recursively, every child, so
        /// bulk edits do not recompute names and statistics per change. Must be paired with
        /// EndBatchDataUpdate.
        /// </summary>
        public void BeginBatchDataUpdate()
        {
            _updating = true;
            _childrenCollection.StartBatch();

            foreach (var node in _childrenCollection.Children)
            {
                node.BeginBatchDataUpdate();
            }
        }

        /// <summary>
        /// Closes the batch top-down, then does the name and statistics recomputation that the
        /// batch suppressed.
        /// </summary>
        public void EndBatchDataUpdate()
        {
            _updating = false;
            _childrenCollection.EndBatch();

            foreach (var node in _childrenCollection.Children)
            {
                node.EndBatchDataUpdate();
            }

            UpdateNameOnTreeView();
            UpdateStatisticsEvaluation();
        }

        /// <summary>
        /// The root is found by asking the parent, so this node must have one.
        /// </summary>
        public IDataTreeNode TopParent()
        {
            return Parent.TopParent();
        }
    }
}
