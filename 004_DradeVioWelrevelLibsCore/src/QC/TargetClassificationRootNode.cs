/*
 * Acts as the root of a data tree whose constructor creates two fixed folder children: an absolute
 * folder and a target-classification folder. A search-result folder is added later, only when a
 * search result is registered. Most add and delete calls first forward the same data to any
 * search-result folder and ignore what it returns. They then hand the data to the fixed folder
 * that owns that kind of data and return the first non-null node it reports, asserting when none
 * is found. Searches query the two fixed folders and wrap what they find in a new
 * SearchResultNode, and RefreshSearchResult re-runs every stored search. The relation mode is kept
 * here and pushed down to every child, and members that make no sense for a root throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// The root has no parent, is never selected and carries no evaluation, so members about those
    /// either return fixed values or throw InvalidOperationException.
    /// </summary>
    public class TargetClassificationRootNode : BindableBase, IRootDataTreeNode
    {
        /// <summary>
        /// Holds the children in insertion order: the absolute folder at index 0, the
        /// classification folder at index 1, and the search-result folder after them once it
        /// exists.
        /// </summary>
        private readonly DataTreeNodeChildrenCollection _childrenCollection;

        private string _name;
        private readonly IDataTreeNode _parent;
        private readonly DataGUID _internalDataGUID;
        /// <summary>
        /// Starts at the enum's default value and changes only through ChangeTargetRelationMode;
        /// GetCurrentParentTarget reads it to decide how to resolve a working target.
        /// </summary>
        private DataTreeTargetRelationMode _relationMode;

        public TargetClassificationRootNode()
        {
            this.Name = "TargetClassificationRootNode";
            _parent = null;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            // The order of these two Add calls matters, because the Where filters below keep child
            // order, so the absolute folder is always tried before the classification folder.
            _childrenCollection.Add(new AbsoluteFolderNode(this, false));
            _childrenCollection.Add(new TargetClassificationFolderNode(this, false));

            // A fresh GUID is generated per instance and not restored from anywhere here, so two
            // roots never share an InternalDataGUID.
            _internalDataGUID = DataGUID.Generate();
        }

        public int NodeType { get { return DataTreeNodeTypeID.TargetClassificationRootNodeID; } }
        public string Name { get { return _name; } private set { _name = value; } }
        public IDataTreeNode Parent { get { return _parent; } }
        public ReadOnlyObservableCollection<IDataTreeNode> Children { get { return _childrenCollection.Children; } }
        /// <summary>
        /// Throws rather than returning null, unlike StatisticsEvaluation, so callers must check
        /// HasEvaluation (always false here) before reading it.
        /// </summary>
        public Evaluation Evaluation { get { throw new InvalidOperationException(); } }
        public StatisticsEvaluation StatisticsEvaluation { get { return null; } }
        public bool IsSelected
        {
            get { return false; }
            // Assigning this property throws, so nothing may try to select the root.
            set { throw new InvalidOperationException(); }
        }
        public bool HasParent { get { return false; } }
        public bool HasEvaluation { get { return false; } }
        public bool IsEnableToGroup { get { return false; } }
        public bool IsGrouped { get { return false; } }
        public bool IsUnderSearchNode { get { return false; } }
        public NodeGroupingCondition GroupingCondition { get { throw new InvalidOperationException(); } }
        public DataGUID InternalDataGUID { get { return _internalDataGUID; } }
        /// <summary>
        /// Both the tree text and the tooltip resolve to the fixed constructor name, because Name
        /// has only a private setter and Rename throws.
        /// </summary>
        public string NameOnTreeView { get { return this.Name; } }
        public string ToolTipString { get { return NameOnTreeView; } }
        public SolidColorBrush PseudoColor { get { return null; } }
        public bool IsDataWarning { get { return false; } }
        public DataTreeTargetRelationMode RelationMode { get { return _relationMode; } private set { _relationMode = value; } }

        #region Public Methods

        /// <summary>
        /// The root cannot be moved under another node, so Parent stays null for its whole life.
        /// </summary>
        public void ChangeParent(IDataTreeNode parent)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// The walk is pre-order: the visitor sees the root before any child, and with recursive
        /// false it sees only the root.
        /// </summary>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);

            if (recursive)
            {
                foreach (var child in this.Children)
                {
                    child.Accept(visitor, recursive);
                }
            }
        }

        /// <summary>
        /// Samples belong to the absolute folder; the search-result folders only mirror the
        /// addition, and their return values are discarded.
        /// </summary>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.AddSample(sample);
            }

            var absuluteFolder = this.Children.Where(n => n is AbsoluteFolderNode).FirstOrDefault();
            WelrevelAssert.Assert2(absuluteFolder != null, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            IDataTreeNode resultNode = null;
            resultNode = absuluteFolder.AddSample(sample);
            // A non-null node is the place where the sample was inserted; a null result falls
            // through to the assertion and is returned as null.
            if (resultNode != null) { return resultNode; }
            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return resultNode;
        }

        public IDataTreeNode AddTarget(Evaluation target)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.AddTarget(target);
            }

            // Targets, unlike samples, are owned by the classification folder, so only its result
            // decides the return value.
            var result = this.Children.OfType<TargetClassificationFolderNode>().FirstOrDefault().AddTarget(target);
            if (result != null) { return result; }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return null;
        }

        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.AddWorkingTarget(workingTaget);
            }

            // Same pattern as AddTarget, but the working target is passed to the folders'
            // AddWorkingTarget.
            var result = this.Children.OfType<TargetClassificationFolderNode>().FirstOrDefault().AddWorkingTarget(workingTaget);
            if (result != null) { return result; }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return null;
        }

        /// <summary>
        /// The dictionary is passed unchanged to every folder that receives the master target, both
        /// the search-result folders and the classification folder.
        /// </summary>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.AddMasterTarget(masterTarget, evaluationToWorkingSamples);
            }

            var result = this.Children.OfType<TargetClassificationFolderNode>().FirstOrDefault().AddMasterTarget(masterTarget, evaluationToWorkingSamples);
            if (result != null) { return result; }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return null;
        }

        /// <summary>
        /// Unlike DeleteTarget, an unmatched sample is not asserted: the method just returns null
        /// when no absolute folder reports a node.
        /// </summary>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.DeleteSample(sample);
            }

            var absuluteFolders = this.Children.Where(n => n is AbsoluteFolderNode);

            IDataTreeNode resultNode = null;
            foreach (var node in absuluteFolders)
            {
                resultNode = node.DeleteSample(sample);
                if (resultNode != null) { return resultNode; }
            }
            return resultNode;
        }

        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            foreach (var node in this.Children.OfType<SearchResultFolderNode>())
            {
                node.DeleteTarget(target);
            }

            var result = this.Children.OfType<TargetClassificationFolderNode>().FirstOrDefault().DeleteTarget(target);
            if (result != null) { return result; }

            // This is the only assertion here that uses the NoElement message, marking a target
            // missing from the classification folder.
            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.NoElement, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return null;
        }

        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            // The search-result folder is excluded, so relations are never mirrored into it; the
            // first folder to return a node wins, so a relation lands in one folder only.
            var classificationFolders = this.Children.Where(n => n is TargetClassificationFolderNode || n is AbsoluteFolderNode);

            IDataTreeNode resultNode = null;
            foreach (var classificationNode in classificationFolders)
            {
                resultNode = classificationNode.AddRelation(relation, absoluteToSample, doSort);
                if (resultNode != null) { return resultNode; }
            }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return resultNode;
        }

        /// <summary>
        /// Same first-non-null search as the two-argument overload, passing the working and master
        /// relations together so the folder can place both at once.
        /// </summary>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            var classificationFolders = this.Children.Where(n => n is TargetClassificationFolderNode || n is AbsoluteFolderNode);

            IDataTreeNode resultNode = null;
            foreach (var classificationNode in classificationFolders)
            {
                resultNode = classificationNode.AddRelation(relationToWorking, relationToMaster, absoluteToSample, doSort);
                if (resultNode != null) { return resultNode; }
            }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return resultNode;
        }

        /// <summary>
        /// The absolute folder is asked first, then the classification folder; the assertion fires
        /// when neither finds the relation.
        /// </summary>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            var classificationFolders = this.Children.Where(n => n is TargetClassificationFolderNode || n is AbsoluteFolderNode);

            IDataTreeNode resultNode = null;
            foreach (var classificationNode in classificationFolders)
            {
                resultNode = classificationNode.DeleteRelation(relation, sampleToAbsolute);
                if (resultNode != null) { return resultNode; }
            }

            WelrevelAssert.Assert2(false, Resources.Unexpectedly, Resources.Unexpectedly, path: @"DradeVio.Welrevel.Libs.Core\QC\Proofing\NodeType\TargetClassificationRootNode.cs");
            return resultNode;
        }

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

        /// <summary>
        /// Forwarded to every child, including the search-result folder when it exists.
        /// </summary>
        public void EndProcess()
        {
            foreach (var node in this.Children)
            {
                node.EndProcess();
            }
        }

        /// <summary>
        /// Matches on node type only at this level; the parent type and the two GUIDs are passed
        /// down for the children to compare. The search is depth-first in child order, so on a tie
        /// a match under the absolute folder wins.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            if (dataTreeNodeTypeID == this.NodeType) { return this; }

            foreach (var child in this.Children)
            {
                var result = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (result != null) { return result; }
            }

            return null;
        }

        public IDataTreeNode SearchNodeForRestoreSelection(NodeSelectionInfo info, DataTreeDisplayMode mode)
        {
            // A selection saved under a search node is looked up only inside the search-result
            // folder, with no fallback to the main tree; the selected GUID is passed as the sample
            // ID and the parent GUID as the target ID.
            if (info.UnderSearchNode)
            {
                if (this.Children.Any(i => i is SearchResultFolderNode))
                {
                    return this.Children.FirstOrDefault(i => i is SearchResultFolderNode).SearchNode(info.SelectedNodeType, info.ParentNodeType, info.SelectedNodeGUID, info.ParentNodeGUID);
                }
                return null;
            }

            return this.SearchNode(info.SelectedNodeType, info.ParentNodeType, info.SelectedNodeGUID, info.ParentNodeGUID);
        }

        public void DebugPrint(int layerNum)
        {
            string tabs = "";
            for (int i = 0; i < layerNum; i++)
            {
                tabs += "\t";
            }

            // Each child prints one layer deeper than the root's layer number.
            foreach (var node in this.Children)
            {
                node.DebugPrint(layerNum + 1);
            }
        }

        public void Rename(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 指定されているノードに関連しているParentのTarget情報を取得する
        /// </summary>
        public Target GetCurrentParentTarget(IDataTreeNode currentSelectedNode, IDataTreeNode currentParentNode, out IDataTreeNode currentParentTargetNode)
        {
            // Checks run in order of precedence: the selected node itself, then its parent, then
            // the parent of a group folder. On a match the node's sample is returned as a Target
            // along with that node through the out parameter; when nothing matches, both stay
            // null.
            Target ret = null;
            currentParentTargetNode = null;
            if (currentSelectedNode is TargetEvaluationNode || currentSelectedNode is MasterTargetEvaluationNode || currentSelectedNode is WorkingTargetEvaluationNode)
            {
                ret = currentSelectedNode.Evaluation.Sample as Target;
                currentParentTargetNode = currentSelectedNode;
                return ret;
            }
            if (currentParentNode is TargetEvaluationNode || currentParentNode is MasterTargetEvaluationNode || currentParentNode is WorkingTargetEvaluationNode)
            {
                ret = currentParentNode.Evaluation.Sample as Target;
                currentParentTargetNode = currentParentNode;
                return ret;
            }
            // Only one level of grouping is looked through: a group folder's own parent must be
            // the target node.
            if (currentParentNode is GroupFolderNode)
            {
                IDataTreeNode gpCurrentPaent = currentParentNode as IDataTreeNode;
                // For example, a node under a group folder under a WorkingTargetEvaluationNode
                // resolves to the working target's parent in MasterTarget mode, and to the working
                // target itself in any other mode.
                if (gpCurrentPaent.Parent is WorkingTargetEvaluationNode workingTarget)
                {
                    // マスターターゲットモードの時のみ親に設定する
                    if (this.RelationMode == DataTreeTargetRelationMode.MasterTarget)
                    {
                        ret = workingTarget.Parent.Evaluation.Sample as Target;
                        currentParentTargetNode = workingTarget.Parent;
                        return ret;
                    }
                }
                if (gpCurrentPaent.Parent is TargetEvaluationNode || gpCurrentPaent.Parent is MasterTargetEvaluationNode || gpCurrentPaent.Parent is WorkingTargetEvaluationNode)
                {
                    ret = gpCurrentPaent.Parent .Evaluation.Sample as Target;
                    currentParentTargetNode = gpCurrentPaent.Parent;
                    return ret;
                }
            }
            return ret;
        }

        public void RegisterSearchResultNode(SearchResultNode node)
        {
            // The folder is created lazily, with a localized title, on the first registration and
            // appended after the two fixed folders.
            var searchFolder = this._childrenCollection.Children.Where(t => t is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;
            if (searchFolder == null)
            {
                searchFolder = new SearchResultFolderNode(this, TheGlobalization.Default.T(Resources.ID_Analyze_092));
                _childrenCollection.Add(searchFolder);
            }

            // The result node is linked to the folder before it is added to the folder's children.
            node.RelateParent(searchFolder);

            searchFolder.AddSearchResult(node);
        }

        public void DeleteSearchResultNode(SearchResultNode node)
        {
            var searchFolder = this._childrenCollection.Children.Where(t => t is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;

            if (searchFolder != null)
            {
                searchFolder.RemoveSearchResult(node);

                // The folder is removed once its last result goes, so later mirroring loops skip
                // it and RefreshSearchResult returns false.
                if (!searchFolder.Children.Any())
                {
                    this._childrenCollection.Remove(searchFolder);
                }
            }
        }

        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            var result = new List<IDataTreeNode>();
            // AllData queries the absolute folder first, then the classification folder; a range
            // value not listed here adds nothing, and the method then returns null.
            switch (setting.SearchRange.ItemValue)
            {
                case SearchRangeAreaEnum.AllData:
                    SearchAndAddAbsoluteNodeResult(setting, result);
                    SearchAndAddSampleRelatedTargetNodeResult(setting, result);
                    break;
                case SearchRangeAreaEnum.Absolute:
                    SearchAndAddAbsoluteNodeResult(setting, result);
                    break;
                case SearchRangeAreaEnum.Target_Sample:
                    SearchAndAddSampleRelatedTargetNodeResult(setting, result);
                    break;
            }

            // Returns null when no folder found anything; otherwise each folder's result becomes a
            // child of one new node named after the setting.
            if (result.Any())
            {
                var searchResultNode = new SearchResultNode(setting.Name, setting);
                foreach (var node in result) 
                { 
                    searchResultNode.AddResultChildren(node);
                }

                return searchResultNode;
            }

            return null;
        }

        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            // The mode is stored here before being pushed to every child, so this node and its
            // subtree agree on it.
            this.RelationMode = targetRelationMode;

            foreach (var node in this.Children)
            {
                node.ChangeTargetRelationMode(targetRelationMode);
            }
        }
        private void SearchAndAddAbsoluteNodeResult(SearchDataSetting setting, List<IDataTreeNode> resultList)
        {
            // First() throws if there is no absolute folder; the constructor adds one, and only
            // the search-result folder is ever removed here.
            var nodeResult = this._childrenCollection.Children.OfType<AbsoluteFolderNode>().First().GetSearchResult(setting);
            if (nodeResult != null) { resultList.Add(nodeResult); }
        }
        private void SearchAndAddSampleRelatedTargetNodeResult(SearchDataSetting setting, List<IDataTreeNode> resultList)
        {
            var nodeResult = this._childrenCollection.Children.OfType<TargetClassificationFolderNode>().First().GetSearchResult(setting);
            if (nodeResult != null) { resultList.Add(nodeResult); }
        }

        public bool RefreshSearchResult()
        {
            if (!this._childrenCollection.Children.Any(n => n is SearchResultFolderNode))
            {
                return false;
            }

            var searchResultFolderNode = this._childrenCollection.Children.Where(n => n is SearchResultFolderNode).First() as SearchResultFolderNode;
            // The children are copied with ToList because the loop removes and re-adds entries in
            // this same folder while iterating over them.
            foreach (var storedResult in searchResultFolderNode.Children.ToList())
            {
                var searchResultNode = storedResult as SearchResultNode;
                var searchCondition = searchResultNode.SearchCondition;

                // GetSearchResult queries only the two fixed folders, so stored results never feed
                // back into their own refresh.
                var latestResult = this.GetSearchResult(searchCondition);

                searchResultFolderNode.RemoveSearchResult(storedResult as SearchResultNode);

                // When a search now finds nothing, an empty node with the same condition replaces
                // it, so the saved search stays listed.
                if (latestResult == null)
                {
                    var newNode = new SearchResultNode(searchCondition.Name, searchCondition);
                    newNode.ChangeParent(searchResultFolderNode);
                    searchResultFolderNode.AddSearchResult(newNode);
                }
                else
                {
                    latestResult.ChangeParent(searchResultFolderNode);
                    searchResultFolderNode.AddSearchResult(latestResult as SearchResultNode);
                }
            }

            return true;
        }

        /// <summary>
        /// ノードの状態に合わせてソートする
        /// </summary>
        public void SortNodes()
        {
            // Only the children sort their contents; the root keeps its own child order.
            foreach (var node in this._childrenCollection.Children)
            {
                node.SortNodes();
            }
        }

        #region BatchUpdate
        /// <summary>
        /// Forwarded to each child present at the time of the call, including the search-result
        /// folder if it exists.
        /// </summary>
        public void BeginBatchDataUpdate()
        {
            foreach (var node in this._childrenCollection.Children)
            {
                node.BeginBatchDataUpdate();
            }
        }

        /// <summary>
        /// Reaches the same set of children as BeginBatchDataUpdate as long as no folder was added
        /// or removed in between.
        /// </summary>
        public void EndBatchDataUpdate()
        {
            foreach (var node in this._childrenCollection.Children)
            {
                node.EndBatchDataUpdate();
            }
        }

        /// <summary>
        /// The root is the top of the tree, so asking it for its top parent throws instead of
        /// returning itself.
        /// </summary>
        public IDataTreeNode TopParent()
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion Public Methods
    }
}
