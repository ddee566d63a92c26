/*
 * Represents one folder in a data tree that collects child nodes under a grouping strategy, and
 * labels itself with the strategy's name and its direct child count. Most data operations
 * (add/delete sample, target, relation, master or working target) are passed to the children in
 * order, and the first non-null child result is returned. Grouping operations throw, because the
 * folder is itself a grouping level. The label is refreshed whenever the children collection
 * reports a change, except between BeginBatchDataUpdate and EndBatchDataUpdate, which must be
 * called as a pair; the label is refreshed once at the end of the batch.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
  public class GroupFolderNode : BindableBase, IDataTreeNode
  {
    /// <summary>
    /// Owns the children; its OnChildrenChanged event drives the NameOnTreeView refresh.
    /// </summary>
    private DataTreeNodeChildrenCollection _childrenCollection;

    private bool _isSelected;
    /// <summary>
    /// True only between BeginBatchDataUpdate and EndBatchDataUpdate; it stops per-change label
    /// refreshes during bulk edits.
    /// </summary>
    private bool _updating;
    private IGroupingStrategy _myGroup;

    public GroupFolderNode(IDataTreeNode parentNode, IGroupingStrategy myGroup, bool isUnderSearchNode = false)
    {
      _myGroup = myGroup;

      Name = myGroup.Name;
      IsUnderSearchNode = isUnderSearchNode;
      Parent = parentNode;
      _childrenCollection = new DataTreeNodeChildrenCollection();
      IsSelected = false;
      InternalDataGUID = DataGUID.Generate();

      // Called once by hand before subscribing so the label exists from the start, e.g. name
      // "Lot1" with no children gives "Lot1 0".
      OnChildrenChanged(this, null);
      _childrenCollection.OnChildrenChanged += OnChildrenChanged;
    }

    public int NodeType => DataTreeNodeTypeID.GroupFolderNodeID;
    public string Name { get; private set;}
    public IDataTreeNode Parent { get; private set;}
    public ReadOnlyObservableCollection<IDataTreeNode> Children => _childrenCollection.Children;

    public bool IsSelected
    {
      get => _isSelected;
      set => _isSelected = value;
    }

    public Evaluation Evaluation => null;

    public StatisticsEvaluation StatisticsEvaluation => null;

    public bool HasParent => Parent != null;

    public bool HasEvaluation => false;

    public bool IsEnableToGroup => false;

    public bool IsGrouped => false;

    public bool IsUnderSearchNode { get; }

    /// <summary>
    /// Folders are never grouped (IsGrouped is false), so asking for their condition throws instead
    /// of returning a value.
    /// </summary>
    public NodeGroupingCondition GroupingCondition => throw new InvalidOperationException();

    public void ChangeParent(IDataTreeNode parent) => Parent = parent;

    public IGroupingStrategy MyGroup => _myGroup;

    public DataGUID InternalDataGUID { get; }
    private string _nameWithDataCount;

    public string NameOnTreeView
    {
      get => _nameWithDataCount;
      set => SetProperty(ref _nameWithDataCount, value,nameof(NameOnTreeView));
    }

    public string ToolTipString => NameOnTreeView;
    public SolidColorBrush PseudoColor => null;
    public bool IsDataWarning => false;

    public bool IsMyGroup(Sample sample) => _myGroup.IsGroupingTarget(sample);

    public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
    {
      visitor.Visit(this);
      if (recursive)
      {
        foreach (var n in Children)
        {
          n.Accept(visitor, recursive);
        }
      }
    }

    /// <summary>
    /// The child is reparented first, then appended, then the whole list is re-sorted by sample
    /// counter, so the position it ends up in is not necessarily last.
    /// </summary>
    public IDataTreeNode AddNode(IDataTreeNode node)
    {
      node.ChangeParent(this);
      _childrenCollection.Add(node);
      _childrenCollection.SortChildrenBySampleCounter();
      return node;
    }

    /// <summary>
    /// Only the four evaluation node kinds whose Evaluation equals e are matched. After removal and
    /// EndProcess, the previous sibling is returned, or Parent if the removed node was first.
    /// Example: with children [A, B, C], removing B (index 1) returns A, which still sits at index
    /// 0 after removal.
    /// </summary>
    public IDataTreeNode RemoveEvaluationNode(Evaluation e)
    {
      var node = Children.Where(n => n is MasterTargetEvaluationNode ||
                                     n is TargetEvaluationNode ||
                                     n is WorkingTargetEvaluationNode ||
                                     n is EvaluationNode).Where(n => n.Evaluation == e).FirstOrDefault();
      if (node != null)
      {
        var index = Children.IndexOf(node);
        _childrenCollection.Remove(node);
        node.EndProcess();

        if (index > 0)
        {
          return Children[index-1];
        }
        else
        {
          return Parent;
        }
      }
      else
      {
        // なくても正常系
        return null;
      }
    }

    /// <summary>
    /// Each child is asked in turn and the first non-null result wins; null means no child handled
    /// it or there are no children. The methods below follow the same pattern.
    /// </summary>
    public IDataTreeNode AddSample(Evaluation sample)
    {
      foreach (var n in Children)
      {
        var result = n.AddSample(sample);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode AddTarget(Evaluation target)
    {
      foreach (var n in Children)
      {
        var result = n.AddTarget(target);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode DeleteSample(Evaluation sample)
    {
      foreach (var n in Children)
      {
        var result = n.DeleteSample(sample);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode DeleteTarget(Evaluation target)
    {
      foreach (var n in Children)
      {
        var result = n.DeleteTarget(target);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode AddWorkingTarget(Evaluation workingTarget)
    {
      foreach (var n in Children)
      {
        var result = n.AddWorkingTarget(workingTarget);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// The dictionary is passed unchanged to each child until one of them accepts the master
    /// target.
    /// </summary>
    public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
    {
      foreach (var n in Children)
      {
        var result = n.AddMasterTarget(masterTarget, evaluationToWorkingSamples);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
    {
      foreach (var n in Children)
      {
        var result = n.AddRelation(relation, absoluteToSample, doSort);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
    {
      foreach (var n in Children)
      {
        var result = n.AddRelation(relationToWorking,relationToMaster,absoluteToSample, doSort);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
    {
      foreach (var n in Children)
      {
        var result = n.DeleteRelation(relation, sampleToAbsolute);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// Grouping cannot be added, removed or updated on a folder; all three methods throw
    /// InvalidOperationException.
    /// </summary>
    public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
    {
      throw new InvalidOperationException();
    }

    public IDataTreeNode RemoveGrouping()
    {
      throw new InvalidOperationException();
    }

    public void UpdateGrouping()
    {
      throw new InvalidOperationException();
    }

    public void EndProcess()
    {
      foreach (var n in Children)
      {
        n.EndProcess();
      }
    }

    /// <summary>
    /// Matches itself when both its own type and its parent's type equal the requested IDs;
    /// otherwise it searches depth-first through the children. The sample and target IDs are only
    /// passed down.
    /// </summary>
    public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
    {
      if (NodeType == dataTreeNodeTypeID && parentTreeNodeTypeID == Parent.NodeType)
      {
        return this;
      }
      foreach (var n in Children)
      {
        var result = n.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
        if (result != null)
        {
          return result;
        }
      }
      return null;
    }

    public void DebugPrint(int layerNum)
    {
      var s = "Folder";
      for (int i = 0; i < layerNum; i++)
      {
        s += " ";
      }

      foreach (var n in Children)
      {
        n.DebugPrint(layerNum + 1);
      }
    }

    public void Rename(string name)
    {
      Name = name;
    }

    /// <summary>
    /// Builds a new folder with the same parent and strategy, marked as under a search node,
    /// holding the children's non-null results; this folder's own children are not touched. Returns
    /// null when no child matches. AddNode re-sorts the results as they are added.
    /// </summary>
    public IDataTreeNode GetSearchResult(SearchDataSetting setting)
    {
      var checkNodes = new List<IDataTreeNode>();
      foreach (var n in Children)
      {
        var result = n.GetSearchResult(setting);
        if (result != null)
        {
          checkNodes.Add(result);
        }
      }
      if (!checkNodes.Any())
      {
        return null;
      }
      var folderNode = new GroupFolderNode(Parent,MyGroup, true);
      foreach (var n in checkNodes)
      {
        n.ChangeParent(folderNode);
        folderNode.AddNode(n);
      }
      return folderNode;
    }

    public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
    {
      foreach (var n in Children)
      {
        n.ChangeTargetRelationMode(targetRelationMode);
      }
    }

    private void OnChildrenChanged(object sender, EventArgs e)
    {
      if(!_updating)
      {
        UpdateNameOnTreeView();
      }
    }

    private void UpdateNameOnTreeView()
    {
      // Counts only direct children, e.g. "Lot1" with 3 children gives "Lot1 3".
      NameOnTreeView = Name + " " + Children.Count.ToString();
    }

    public void SortNodes()
    {
      foreach (var child in _childrenCollection.Children)
      {
        child.SortNodes();
      }
    }

    /// <summary>
    /// The flag is set first so label refreshes stay suppressed, and the batch start is passed down
    /// through every descendant.
    /// </summary>
    public void BeginBatchDataUpdate()
    {
      _updating = true;
      _childrenCollection.StartBatch();
      foreach (var child in _childrenCollection.Children)
      {
        child.BeginBatchDataUpdate();
      }
    }

    /// <summary>
    /// The flag is cleared before the collection batch ends, and the label is rebuilt once at the
    /// end so that changes suppressed during the batch are shown.
    /// </summary>
    public void EndBatchDataUpdate()
    {
      _updating = false;
      _childrenCollection.EndBatch();
      foreach (var child in _childrenCollection.Children)
      {
        child.EndBatchDataUpdate();
      }

      UpdateNameOnTreeView();
    }

    /// <summary>
    /// A folder never ends the chain; the top node is found through its parent.
    /// </summary>
    public IDataTreeNode TopParent()
    {
      return Parent.TopParent();
    }
  }
}
