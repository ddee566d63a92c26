/*
 * A tree node for one working target's evaluation that keeps two parallel child collections of
 * evaluation nodes: one for relations to the working target and one for relations to its master
 * target. It exposes whichever collection the current relation mode selects. Adding or deleting a
 * relation updates both collections, sorts them by sample counter and recomputes statistics from
 * the working side. Grouping moves matching children into folder nodes, one per grouping strategy,
 * and changes to the sample's tags or user-defined information make the nearest grouped ancestor
 * regroup. BeginBatchDataUpdate suppresses name and statistics refreshes until EndBatchDataUpdate
 * recomputes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC;

/// <summary>
/// The sample and target add/delete members return null without touching anything; children change
/// only through relation, grouping, master-target and search calls.
/// </summary>
public class WorkingTargetEvaluationNode : BindableBase, IDataTreeNode, INotifyPropertyChanged
{
  private WorkingTarget _target;
  private Evaluation _evaluation;
  private StatisticsEvaluation _statisticsEvaluation;
  /// <summary>
  /// True between BeginBatchDataUpdate and EndBatchDataUpdate; while set, name refreshes from child
  /// changes and statistics recalculation are skipped.
  /// </summary>
  private bool _updating;
  private IDataTreeNode _parent;
  /// <summary>
  /// Children relating samples to this working target; only this collection's change event
  /// refreshes the displayed name.
  /// </summary>
  private DataTreeNodeChildrenCollection _childrenCollectionToWorking;
  private DataTreeNodeChildrenCollection _childrenCollectionToMaster;
  /// <summary>
  /// Points at one of the two collections, chosen by ChangeTargetRelationMode; Children, Accept and
  /// SearchNode follow it.
  /// </summary>
  private DataTreeNodeChildrenCollection _children;
  private bool _isEvaluateToMasterTarget;
  private bool _isExistMasterTarget;
  private DataTreeTargetRelationMode _currentMode;
  private NodeGroupingCondition _groupingCondition;
  /// <summary>
  /// Folders created by AddGrouping, one per grouping strategy in each collection; RemoveGrouping
  /// replaces these with empty lists.
  /// </summary>
  private List<GroupFolderNode> _groupFoldersToWorking;
  private List<GroupFolderNode> _groupFoldersToMaster;
  /// <summary>
  /// The delegates are kept so UnregisterTargetEvaluationNodeEvent can detach exactly the handlers
  /// that were attached.
  /// </summary>
  private EventHandler _dataTagCollectionChanged;
  private EventHandler _userDefinedInformationChanged;
  private bool _isSelected;
  /// <summary>
  /// True for the copies built by GetSearchResult.
  /// </summary>
  private readonly bool _isUnderSearchNode;
  /// <summary>
  /// Backing field of NameOnTreeView, rebuilt on every read.
  /// </summary>
  private string _nameWithDataCount;
  private SolidColorBrush _pseudoColor;
  private readonly bool _isDataWarning;

  public WorkingTargetEvaluationNode(
    Evaluation e,
    IDataTreeNode parentNode,
    bool isUnderSearchNode = false)
  {
    // The evaluation's sample must be a WorkingTarget; the as cast leaves _target null otherwise.
    this._target = e.Sample as WorkingTarget;
    this._evaluation = e;
    this._isUnderSearchNode = isUnderSearchNode;
    // Must run before the initial name update below, because that update reads Parent.NodeType.
    this.ChangeParent(parentNode);
    this._isDataWarning = this._target.Data.HasWarning;
    this._childrenCollectionToWorking = new DataTreeNodeChildrenCollection();
    this._childrenCollectionToMaster = new DataTreeNodeChildrenCollection();
    this._children = this._childrenCollectionToWorking;
    this._groupFoldersToWorking = new List<GroupFolderNode>();
    this._groupFoldersToMaster = new List<GroupFolderNode>();
    this.IsSelected = false;
    this.IsEvaluateToMaster = false;
    // Computes the initial displayed name directly, since the change handler is only subscribed on
    // the next line.
    this.OnChildrenChanged(this, null);
    this._childrenCollectionToWorking.OnChildrenChanged += this.OnChildrenChanged;
    // These subscriptions stay in place until EndProcess detaches them.
    this.RegisterTargetEvaluationNodeEvent();
    this.SetPseudoColor();
  }

  public int NodeType => DataTreeNodeTypeID.WorkingTargetEvaluationNodeID;

  public string Name => this._target.Name;

  public IDataTreeNode Parent
  {
    get => this._parent;
    private set => this._parent = value;
  }

  public ReadOnlyObservableCollection<IDataTreeNode> Children => this._children.Children;

  public ReadOnlyObservableCollection<IDataTreeNode> ChildrenToWorking
  {
    get => this._childrenCollectionToWorking.Children;
  }

  public ReadOnlyObservableCollection<IDataTreeNode> ChildrenToMaster
  {
    get => this._childrenCollectionToMaster.Children;
  }

  public bool IsEvaluateToMaster
  {
    get => this._isEvaluateToMasterTarget;
    set
    {
      // Turning master evaluation on requires IsExistMasterTarget; setting false is always
      // allowed.
      if (!this.IsExistMasterTarget & value)
        throw new InvalidOperationException("master target wasn't set");
      this.SetProperty<bool>(ref this._isEvaluateToMasterTarget, value, nameof (IsEvaluateToMaster));
    }
  }

  public bool IsExistMasterTarget
  {
    get => this._isExistMasterTarget;
    private set => this._isExistMasterTarget = value;
  }

  public WorkingTarget Target => this._target;

  public Evaluation Evaluation => this._evaluation;

  public StatisticsEvaluation StatisticsEvaluation => this._statisticsEvaluation;

  public bool IsSelected
  {
    get => this._isSelected;
    set => this._isSelected = value;
  }

  public bool HasParent => this.Parent != null;

  public bool HasEvaluation => this.Evaluation != null;

  public bool IsEnableToGroup => true;

  public bool IsGrouped => this._groupingCondition != null;

  public bool IsUnderSearchNode => this._isUnderSearchNode;

  public NodeGroupingCondition GroupingCondition => this._groupingCondition;

  public DataGUID InternalDataGUID => this.Target.DataID;

  public string NameOnTreeView
  {
    get
    {
      // Every read recomputes the name, and the setter raises a change notification only when the
      // text differs.
      this.UpdateNameOnTreeView();
      return this._nameWithDataCount;
    }
    set => this.SetProperty<string>(ref this._nameWithDataCount, value, nameof (NameOnTreeView));
  }

  public string ToolTipString => this.GetToolTipString();

  public SolidColorBrush PseudoColor
  {
    get => this._pseudoColor;
    private set => this._pseudoColor = value;
  }

  public bool IsDataWarning => this._isDataWarning;

  /// <summary>
  /// Returns a negative value when d1's sample counter is lower; for example, counters 3 and 7 give
  /// -4. Both nodes must carry an evaluation, or this throws.
  /// </summary>
  public static int CompareBySampleCounter(IDataTreeNode d1, IDataTreeNode d2)
  {
    if (!d1.HasEvaluation || !d2.HasEvaluation)
      throw new InvalidOperationException("Trying to compare samples without evaluation");
    return d1.Evaluation.Sample.SampleCounter - d2.Evaluation.Sample.SampleCounter;
  }

  /// <summary>
  /// Under a master target node, reached directly or through a group folder, IsExistMasterTarget
  /// becomes true when that master's DataID equals this target's MasterTargetID. A different ID
  /// throws from IsSameMasterTarget. A group folder with no master parent leaves the previous
  /// value; any other parent resets it to false.
  /// </summary>
  public void ChangeParent(IDataTreeNode parent)
  {
    if (parent is MasterTargetEvaluationNode parentMaster)
    {
      if (this.IsSameMasterTarget(parentMaster))
        this.IsExistMasterTarget = true;
    }
    else if (parent is GroupFolderNode)
    {
      if (parent.Parent is MasterTargetEvaluationNode grandparentMaster && this.IsSameMasterTarget(grandparentMaster))
        this.IsExistMasterTarget = true;
    }
    else
      this.IsExistMasterTarget = false;
    this.Parent = parent;
  }

  /// <summary>
  /// Each evaluation must target this working target's master. The first one that does not throws,
  /// and any evaluations before it have already been added.
  /// </summary>
  public void MasterTargetAdded(List<Evaluation> evaluationsToMaster)
  {
    foreach (Evaluation evaluation in evaluationsToMaster)
    {
      if (!evaluation.Target.DataID.Equals(this.Target.MasterTargetID))
        throw new InvalidOperationException();
      this.AddEvaluationNodeToMasterChildren(evaluation);
    }
  }

  public IDataTreeNode AddSample(Evaluation sample) => null;

  public IDataTreeNode AddTarget(Evaluation target) => null;

  public IDataTreeNode AddWorkingTarget(Evaluation workingTaget) => null;

  public IDataTreeNode AddMasterTarget(
    Evaluation masterTarget,
    Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
  {
    return null;
  }

  public IDataTreeNode DeleteSample(Evaluation sample) => null;

  public IDataTreeNode DeleteTarget(Evaluation target) => null;

  /// <summary>
  /// Relations for another target, compared by reference, return null. The same relation evaluation
  /// goes into both collections, each time as a new EvaluationNode that may land in a matching
  /// group folder. The result is the node added on the side that the current mode shows.
  /// </summary>
  public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
  {
    if ((object) relation.Target != (object) this.Target)
      return null;
    IDataTreeNode workingNode = this.AddEvaluationNodeToWorkingChildren(relation);
    IDataTreeNode masterNode = this.AddEvaluationNodeToMasterChildren(relation);
    if (doSort)
    {
      this._childrenCollectionToWorking.SortChildrenBySampleCounter();
      this._childrenCollectionToMaster.SortChildrenBySampleCounter();
    }
    this.UpdateStatisticsEvaluation();
    return this._currentMode != DataTreeTargetRelationMode.MasterTarget ? workingNode : masterNode;
  }

  /// <summary>
  /// Like the single-relation overload, except that the master collection gets its own evaluation,
  /// and a master target must exist.
  /// </summary>
  public IDataTreeNode AddRelation(
    Evaluation relationToWorking,
    Evaluation relationToMaster,
    Evaluation absoluteToSample,
    bool doSort = true)
  {
    if ((object) relationToWorking.Target != (object) this.Target)
      return null;
    if (!this.IsExistMasterTarget)
      throw new InvalidOperationException("master target wasn't set");
    IDataTreeNode workingNode = this.AddEvaluationNodeToWorkingChildren(relationToWorking);
    IDataTreeNode masterNode = this.AddEvaluationNodeToMasterChildren(relationToMaster);
    if (doSort)
    {
      this._childrenCollectionToWorking.SortChildrenBySampleCounter();
      this._childrenCollectionToMaster.SortChildrenBySampleCounter();
    }
    this.UpdateStatisticsEvaluation();
    return this._currentMode != DataTreeTargetRelationMode.MasterTarget ? workingNode : masterNode;
  }

  /// <summary>
  /// Removes the sample's node from both collections and returns, for the current mode, what
  /// RemoveSampleFromChildren yields: the preceding node, this node, a folder result, or null.
  /// </summary>
  public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
  {
    if ((object) relation.Target != (object) this.Target)
      return null;
    IDataTreeNode workingNode = this.RemoveSampleFromChildren(this._childrenCollectionToWorking, relation);
    IDataTreeNode masterNode = this.RemoveSampleFromChildren(this._childrenCollectionToMaster, relation);
    this.UpdateStatisticsEvaluation();
    return this._currentMode != DataTreeTargetRelationMode.MasterTarget ? workingNode : masterNode;
  }

  /// <summary>
  /// Creates one working folder and one master folder per strategy and adds them as children, then
  /// moves every matching evaluation node into them. Returns the first folder of the current mode's
  /// list, or null when the condition has no strategies. To regroup, remove the old grouping first,
  /// as UpdateGrouping does.
  /// </summary>
  public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
  {
    this._groupingCondition = groupingCondition;
    foreach (IGroupingStrategy groupingStrategy in groupingCondition.GroupingConditions)
    {
      GroupFolderNode workingFolder = new GroupFolderNode(this, groupingStrategy, false);
      GroupFolderNode masterFolder = new GroupFolderNode(this, groupingStrategy, false);
      this._childrenCollectionToWorking.Add(workingFolder);
      this._childrenCollectionToMaster.Add(masterFolder);
      this._groupFoldersToWorking.Add(workingFolder);
      this._groupFoldersToMaster.Add(masterFolder);
    }
    this.AddGroupingToChildren(this._childrenCollectionToWorking, this._groupFoldersToWorking);
    this.AddGroupingToChildren(this._childrenCollectionToMaster, this._groupFoldersToMaster);
    this._childrenCollectionToWorking.SortChildrenBySampleCounter();
    this._childrenCollectionToMaster.SortChildrenBySampleCounter();
    return this._currentMode != DataTreeTargetRelationMode.MasterTarget ? this._groupFoldersToWorking.FirstOrDefault<GroupFolderNode>() : this._groupFoldersToMaster.FirstOrDefault<GroupFolderNode>();
  }

  /// <summary>
  /// Moves folder contents back to direct children, drops the folders and clears the condition, so
  /// IsGrouped becomes false.
  /// </summary>
  public IDataTreeNode RemoveGrouping()
  {
    this.RemoveGroupingToChildren(this._childrenCollectionToWorking, this._groupFoldersToWorking);
    this.RemoveGroupingToChildren(this._childrenCollectionToMaster, this._groupFoldersToMaster);
    this._childrenCollectionToWorking.SortChildrenBySampleCounter();
    this._childrenCollectionToMaster.SortChildrenBySampleCounter();
    this._groupFoldersToWorking = new List<GroupFolderNode>();
    this._groupFoldersToMaster = new List<GroupFolderNode>();
    this._groupingCondition = null;
    return this;
  }

  /// <summary>
  /// Must only be called while grouped, because the condition is read without a null check. The
  /// grouping is rebuilt from scratch: with a grouping tag, a fresh condition is made from that tag
  /// for this node; otherwise the existing condition object is reused. Either way, the condition is
  /// taken before RemoveGrouping clears the field.
  /// </summary>
  public void UpdateGrouping()
  {
    if (this._groupingCondition.HasGroupingTag())
    {
      NodeGroupingCondition groupingCondition = new NodeGroupingCondition(this._groupingCondition.GroupingTag, this);
      this.RemoveGrouping();
      this.AddGrouping(groupingCondition);
    }
    else
    {
      NodeGroupingCondition groupingCondition = this._groupingCondition;
      this.RemoveGrouping();
      this.AddGrouping(groupingCondition);
    }
  }

  /// <summary>
  /// Visits this node first, then recurses only into the children the current mode shows.
  /// </summary>
  public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
  {
    visitor.Visit(this);
    if (!recursive)
      return;
    foreach (IDataTreeNode child in this.Children)
      child.Accept(visitor, true);
  }

  /// <summary>
  /// Detaches the sample event handlers and ends processing for the children of both collections,
  /// not only the visible one.
  /// </summary>
  public void EndProcess()
  {
    this.UnregisterTargetEvaluationNodeEvent();
    foreach (IDataTreeNode child in this._childrenCollectionToWorking.Children)
      child.EndProcess();
    foreach (IDataTreeNode child in this._childrenCollectionToMaster.Children)
      child.EndProcess();
  }

  /// <summary>
  /// This node matches when the node type, target DataID and parent type all agree; targetDataID is
  /// only passed on to the children. Otherwise the first depth-first match among the current mode's
  /// children is returned.
  /// </summary>
  public IDataTreeNode SearchNode(
    int dataTreeNodeTypeID,
    int parentTreeNodeTypeID,
    DataGUID sampleDataID,
    DataGUID targetDataID)
  {
    if (dataTreeNodeTypeID == this.NodeType && this.Target.DataID.Equals(sampleDataID) && this.Parent.NodeType == parentTreeNodeTypeID)
      return this;
    foreach (IDataTreeNode child in this.Children)
    {
      IDataTreeNode dataTreeNode = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
      if (dataTreeNode != null)
        return dataTreeNode;
    }
    return null;
  }

  public void DebugPrint(int layerNum)
  {
    foreach (IDataTreeNode child in this.Children)
      child.DebugPrint(layerNum + 1);
  }

  /// <summary>
  /// Working-side nodes get this node as parent. When a group folder accepts the node, the folder's
  /// returned node is used and nothing is added directly.
  /// </summary>
  private IDataTreeNode AddEvaluationNodeToWorkingChildren(Evaluation e)
  {
    IDataTreeNode node = null;
    EvaluationNode en = new EvaluationNode(e, this);
    IDataTreeNode nodeToGroupingFolder = this.AddEvaluationNodeToGroupingFolder(this._childrenCollectionToWorking.Children.OfType<GroupFolderNode>(), en);
    if (nodeToGroupingFolder == null)
    {
      this._childrenCollectionToWorking.Add(en);
      node = en;
    }
    else
      node = nodeToGroupingFolder;
    return node;
  }

  private IDataTreeNode AddEvaluationNodeToMasterChildren(Evaluation e)
  {
    IDataTreeNode node = null;
    // The master-side node is parented to this node's parent, not to this node.
    EvaluationNode en = new EvaluationNode(e, this.Parent);
    IDataTreeNode nodeToGroupingFolder = this.AddEvaluationNodeToGroupingFolder(this._childrenCollectionToMaster.Children.OfType<GroupFolderNode>(), en);
    if (nodeToGroupingFolder == null)
    {
      this._childrenCollectionToMaster.Add(en);
      node = en;
    }
    else
      node = nodeToGroupingFolder;
    return node;
  }

  /// <summary>
  /// Folders are tried in order. The first folder whose IsMyGroup matches and whose AddNode returns
  /// non-null wins, so a new sample goes into at most one folder.
  /// </summary>
  private IDataTreeNode AddEvaluationNodeToGroupingFolder(
    IEnumerable<GroupFolderNode> groupFolders,
    EvaluationNode en)
  {
    foreach (GroupFolderNode groupFolder in groupFolders)
    {
      if (groupFolder.IsMyGroup(en.Evaluation.Sample))
      {
        IDataTreeNode addedNode = groupFolder.AddNode(en);
        if (addedNode != null)
          return addedNode;
      }
    }
    return null;
  }

  /// <summary>
  /// A direct child with the same sample, compared by reference, is looked for first. Removing it
  /// ends its processing and returns its previous sibling; for example, removing index 2 returns
  /// the node now at index 1, and removing index 0 returns this node. A sample found only inside a
  /// folder while grouped is removed through RemoveSampleFromGroupFolder; otherwise null is
  /// returned.
  /// </summary>
  private IDataTreeNode RemoveSampleFromChildren(
    DataTreeNodeChildrenCollection collection,
    Evaluation e)
  {
    EvaluationNode evaluationNode = collection.Children.OfType<EvaluationNode>().Where<EvaluationNode>(n => n.Evaluation.Sample == e.Sample).FirstOrDefault<EvaluationNode>();
    if (evaluationNode == null)
    {
      foreach (IDataTreeNode child in collection.Children.Where<IDataTreeNode>(node => node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID))
      {
        evaluationNode = child.Children.OfType<EvaluationNode>().Where<EvaluationNode>(n => n.Evaluation.Sample == e.Sample).FirstOrDefault<EvaluationNode>();
        if (evaluationNode != null)
          break;
      }
      if (evaluationNode != null && this.IsGrouped)
        return this.RemoveSampleFromGroupFolder(collection.Children.OfType<GroupFolderNode>(), e);
    }
    else
    {
      int index = collection.Children.IndexOf(evaluationNode);
      collection.Remove(evaluationNode);
      evaluationNode.EndProcess();
      return index > 0 ? collection.Children[index - 1] : this;
    }
    return null;
  }

  private IDataTreeNode RemoveSampleFromGroupFolder(
    IEnumerable<GroupFolderNode> groupFolders,
    Evaluation e)
  {
    foreach (GroupFolderNode groupFolder in groupFolders)
    {
      EvaluationNode evaluationNode = groupFolder.Children.OfType<EvaluationNode>().Where<EvaluationNode>(n => n.Evaluation.Sample == e.Sample).FirstOrDefault<EvaluationNode>();
      if (evaluationNode != null)
        return groupFolder.RemoveEvaluationNode(evaluationNode.Evaluation);
    }
    return null;
  }

  /// <summary>
  /// A node matching several folders is added to each of them but removed from the collection once.
  /// The removals wait until after the loop so the collection is not changed while it is being
  /// enumerated.
  /// </summary>
  private void AddGroupingToChildren(
    DataTreeNodeChildrenCollection collection,
    List<GroupFolderNode> groupFolders)
  {
    List<IDataTreeNode> groupedNodes = new List<IDataTreeNode>();
    foreach (EvaluationNode evaluationNode in collection.Children.OfType<EvaluationNode>())
    {
      IDataTreeNode dataTreeNode = null;
      foreach (GroupFolderNode groupFolder in groupFolders)
      {
        if (groupFolder.IsMyGroup(evaluationNode.Sample))
        {
          groupFolder.AddNode(evaluationNode);
          dataTreeNode = evaluationNode;
        }
      }
      if (dataTreeNode != null)
        groupedNodes.Add(evaluationNode);
    }
    foreach (IDataTreeNode child in groupedNodes)
      collection.Remove(child);
  }

  /// <summary>
  /// Returns each folder's children to the collection with this node as parent, then removes the
  /// folders themselves.
  /// </summary>
  private void RemoveGroupingToChildren(
    DataTreeNodeChildrenCollection collection,
    List<GroupFolderNode> groupFolders)
  {
    List<GroupFolderNode> foldersToRemove = new List<GroupFolderNode>();
    foreach (GroupFolderNode groupFolder in groupFolders)
    {
      foreach (IDataTreeNode child in groupFolder.Children)
      {
        // A node that matched several folders is added back once.
        if (collection.Children.Contains(child))
          continue;
        child.ChangeParent(this);
        collection.Add(child);
      }
      foldersToRemove.Add(groupFolder);
    }
    foreach (GroupFolderNode child in foldersToRemove)
      collection.Remove(child);
  }

  private void TagCollectionChanged() => this.UpdateParentGrouping();

  private void UserDefinedInformationChanged() => this.UpdateParentGrouping();

  /// <summary>
  /// Regroups the nearest grouped ancestor: the parent when it is grouped, else the grandparent
  /// when the parent is a group folder. In any other case nothing happens.
  /// </summary>
  private void UpdateParentGrouping()
  {
    if (this.Parent.IsGrouped)
      this.Parent.UpdateGrouping();
    else
    {
      if (!(this.Parent is GroupFolderNode) || !this.Parent.Parent.IsGrouped)
        return;
      this.Parent.Parent.UpdateGrouping();
    }
  }

  private void RegisterTargetEvaluationNodeEvent()
  {
    this._dataTagCollectionChanged = (sender, _e) => this.TagCollectionChanged();
    this.Evaluation.Sample.DataTags.TagCollectionChanged += this._dataTagCollectionChanged;
    this._userDefinedInformationChanged = (sender, e) => this.UserDefinedInformationChanged();
    this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged += this._userDefinedInformationChanged;
  }

  private void UnregisterTargetEvaluationNodeEvent()
  {
    this.Evaluation.Sample.DataTags.TagCollectionChanged -= this._dataTagCollectionChanged;
    this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged -= this._userDefinedInformationChanged;
  }

  /// <summary>
  /// Statistics use only the working-side children whose Evaluation is non-null. With none, the
  /// previous result is kept rather than cleared, and during a batch update nothing is computed.
  /// </summary>
  public void UpdateStatisticsEvaluation()
  {
    if (this._updating)
      return;
    IEnumerable<IDataTreeNode> source = this._childrenCollectionToWorking.Children.Where<IDataTreeNode>(item => item.Evaluation != null);
    if (!source.Any<IDataTreeNode>())
      return;
    this._statisticsEvaluation = new StatisticsEvaluator(source.Select<IDataTreeNode, Evaluation>(item => item.Evaluation)).Evaluate();
  }

  public void Rename(string name) => this._target.Name = new DataName(name);

  /// <summary>
  /// Returns null outside the search range, or when neither this evaluation nor any child result
  /// matches. Otherwise it builds a new node marked as under a search node, with the same
  /// evaluation and parent, moves the child results under it, sorts both collections and computes
  /// its statistics. The copy subscribes to the sample's events in its constructor like any other
  /// node.
  /// </summary>
  public IDataTreeNode GetSearchResult(SearchDataSetting setting)
  {
    if (!this.IsSearchRange(setting))
      return null;
    List<IDataTreeNode> masterResults = new List<IDataTreeNode>();
    List<IDataTreeNode> workingResults = new List<IDataTreeNode>();
    foreach (IDataTreeNode child in this._childrenCollectionToMaster.Children)
    {
      IDataTreeNode searchResult = child.GetSearchResult(setting);
      if (searchResult != null)
        masterResults.Add(searchResult);
    }
    foreach (IDataTreeNode child in this._childrenCollectionToWorking.Children)
    {
      IDataTreeNode searchResult = child.GetSearchResult(setting);
      if (searchResult != null)
        workingResults.Add(searchResult);
    }
    if (!setting.IsMatch(this.Evaluation) && !masterResults.Any<IDataTreeNode>() && !workingResults.Any<IDataTreeNode>())
      return null;
    WorkingTargetEvaluationNode treeNode = new WorkingTargetEvaluationNode(this.Evaluation, this.Parent, true);
    foreach (IDataTreeNode child in masterResults)
    {
      child.ChangeParent(treeNode);
      treeNode._childrenCollectionToMaster.Add(child);
    }
    foreach (IDataTreeNode child in workingResults)
    {
      child.ChangeParent(treeNode);
      treeNode._childrenCollectionToWorking.Add(child);
    }
    treeNode._childrenCollectionToWorking.SortChildrenBySampleCounter();
    treeNode._childrenCollectionToMaster.SortChildrenBySampleCounter();
    treeNode.UpdateStatisticsEvaluation();
    return treeNode;
  }

  /// <summary>
  /// For a Target_Sample range, a GUID equal to this target's passes. Under a master target node,
  /// reached directly or through a group folder, the master's GUID decides, and a group folder with
  /// no master parent fails. Other parents and other range kinds pass.
  /// </summary>
  private bool IsSearchRange(SearchDataSetting setting)
  {
    if (setting.SearchRange.ItemValue == SearchRangeAreaEnum.Target_Sample)
    {
      if (setting.SearchRange.Guid.Equals(this.InternalDataGUID))
        return true;
      if (this.Parent is MasterTargetEvaluationNode)
        return this.Parent.InternalDataGUID.Equals(setting.SearchRange.Guid);
      if (this.Parent is GroupFolderNode)
      {
        if (this.Parent.HasParent && this.Parent.Parent is MasterTargetEvaluationNode)
          return this.Parent.Parent.InternalDataGUID.Equals(setting.SearchRange.Guid);
        return false;
      }
    }
    return true;
  }

  /// <summary>
  /// Called only from the constructor, so the brush reflects the data at creation. It uses the
  /// 2-degree observer and D65. Without spectra and colors no result is requested and the brush
  /// stays null.
  /// </summary>
  private void SetPseudoColor()
  {
    ColorListItem pseudoColor = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D65);
    PseudoColorEvaluationResult evaluationResult = this.Target.Data.Spectrums.Count == 0 && this.Target.Data.Colors.Count == 0 ? null : this._evaluation.GetOrCalculateResult(0, pseudoColor) as PseudoColorEvaluationResult;
    if (evaluationResult != null)
      this.PseudoColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(evaluationResult.Value.A, evaluationResult.Value.R, evaluationResult.Value.G, evaluationResult.Value.B));
    else
      this.PseudoColor = null;
  }

  /// <summary>
  /// Any mode other than MasterTarget selects the working collection.
  /// </summary>
  public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
  {
    this._currentMode = targetRelationMode;
    this._children = targetRelationMode != DataTreeTargetRelationMode.MasterTarget ? this._childrenCollectionToWorking : this._childrenCollectionToMaster;
  }

  private void OnChildrenChanged(object sender, EventArgs e)
  {
    if (this._updating)
      return;
    this.UpdateNameOnTreeView();
  }

  /// <summary>
  /// Under the all-targets folder only the name is shown. Elsewhere the name is followed by a
  /// working-side sample count that includes each group folder's children; for example, two direct
  /// nodes plus a folder of three give "Name 5".
  /// </summary>
  private void UpdateNameOnTreeView()
  {
    if (this.Parent.NodeType == DataTreeNodeTypeID.AllTargetFolderNodeID)
    {
      this.NameOnTreeView = this.Name;
    }
    else
    {
      int sampleCount = 0;
      foreach (IDataTreeNode itemsToWorking in this.ChildrenToWorking)
      {
        if (itemsToWorking.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
          sampleCount += itemsToWorking.Children.Count;
        else
          ++sampleCount;
      }
      this.NameOnTreeView = this.Name + " " + sampleCount.ToString();
    }
  }

  private string GetToolTipString()
  {
    // With a data warning the tooltip shows the warning message; otherwise it shows the displayed
    // name.
    return this.IsDataWarning ? this._target.Data.GetWarningMessage() : this.NameOnTreeView;
  }

  /// <summary>
  /// Returns false only for null; a master with a different DataID throws instead of returning
  /// false.
  /// </summary>
  private bool IsSameMasterTarget(MasterTargetEvaluationNode masterTarget)
  {
    if (masterTarget == null)
      return false;
    return masterTarget.Target.DataID.Equals(this._target.MasterTargetID) ? true : throw new InvalidOperationException();
  }

  public void SortNodes()
  {
    this._childrenCollectionToWorking.SortChildrenBySampleCounter();
    this._childrenCollectionToMaster.SortChildrenBySampleCounter();
  }

  /// <summary>
  /// Pair each call with EndBatchDataUpdate, which clears the flag and recomputes the name and
  /// statistics once.
  /// </summary>
  public void BeginBatchDataUpdate() => this._updating = true;

  public void EndBatchDataUpdate()
  {
    this._updating = false;
    this.UpdateNameOnTreeView();
    this.UpdateStatisticsEvaluation();
  }

  /// <summary>
  /// Delegates upward, so it requires a parent.
  /// </summary>
  public IDataTreeNode TopParent() => this.Parent.TopParent();
}
