/*
 * Root of the tree that shows all measured data. The constructor adds a target folder and then a
 * sample folder as children. A search-result folder is appended when the first search result is
 * registered and removed again once it is empty. Sample and target add/delete calls first go to
 * the entries of _searchNodes, then go to the children in order, and the first non-null node a
 * child returns is the result. Grouping, selection, renaming, reparenting and Evaluation throw
 * here, because those operations belong to descendant nodes. Searches ask the target and/or sample
 * folder and wrap their results in a new SearchResultNode, which RefreshSearchResult rebuilds from
 * each stored condition.
 */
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
	/// 全サンプル系データツリー表示用の所属名フォルダ
	/// </summary>
	/// <remarks>
	/// <p><b>[2010年9月10日現在] ユーザ操作禁止制約：</b></p>
	/// <para>
	/// このノードに対して以下のユーザ操作を行ってはならない．<br />
	/// ・WorkSetType のノードや子孫ノードのドラッグアンドドロップ<br />
	/// ・WorkSetType のノードや子孫ノードへのドラッグアンドドロップ
	/// </para>
	/// <p><b>[2010年9月10日現在] ユーザ挙動制約：</b></p>
	/// <para>
	/// このノードに対して以下のユーザ操作が行われた際は，それぞれ該当の動作（ダイアログ表示など）を行わなければならない．<br />
	/// ・マウス右クリック → 該当するアイテム一覧（ただしこのノードは含まない）のダイアログ表示<br />
	/// ・マウス左ダブルクリック → 該当するアイテム一覧（ただしこのノードは含まない）のダイアログ表示
	/// </para>
	/// <p><b>[2010年9月10日現在] コード記述注意：</b></p>
	/// <para>
	/// これのインスタンス生成はGUIDなどを正しく処理できない．<br />
	/// 本ノードのインスタンス生成は測定データファイル情報の読み込み時にのみ行うこと．
	/// </para>
	/// </remarks>
	public class AllDataRootNode : BindableBase, IRootDataTreeNode
    {
        #region フィールド

        /// <summary>
        /// Children of the root in insertion order: AllTargetFolderNode, then AllSampleFolderNode,
        /// then a SearchResultFolderNode while one exists. Children exposes a read-only view of
        /// this collection.
        /// </summary>
        private readonly DataTreeNodeChildrenCollection _childrenCollection;
        /// <summary>
        /// Nodes that AddSample, AddTarget, DeleteSample and DeleteTarget call before offering the
        /// item to the children.
        /// </summary>
        private readonly List<IDataTreeNode> _searchNodes;

        // ベース
        private string _name;
        /// <summary>
        /// Set only to null in the constructor, matching HasParent returning false.
        /// </summary>
        private readonly IDataTreeNode _parent;

        // データ保持領域
        private readonly DataGUID _internalDataGUID;

        #endregion フィールド

        #region 公開メソッド（コンストラクタ）

        /// <summary>
        /// Adding the target folder before the sample folder fixes the order in which every child
        /// loop below offers items and searches, so the target folder is always asked first.
        /// </summary>
        public AllDataRootNode()
        {
            // The name comes from resources and the setter is private; Rename throws, so the name
            // stays fixed for the life of the node.
            Name = Resources.AllDataName;
            _parent = null;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            _childrenCollection.Add(new AllTargetFolderNode(this, false));
            _childrenCollection.Add(new AllSampleFolderNode(this, false));
            _searchNodes = new List<IDataTreeNode>();
            _internalDataGUID = DataGUID.Generate();
        }

        #endregion 公開メソッド（コンストラクタ）

        #region 公開プロパティ

        /// <summary>
        /// IsInAllDataTree and SearchNode compare against this ID to recognise the root.
        /// </summary>
        public int NodeType => DataTreeNodeTypeID.AllDataRootNodeID;

        public string Name
        {
            get => _name;

            private set => _name = value;
        }

        public IDataTreeNode Parent => _parent;

        public ReadOnlyObservableCollection<IDataTreeNode> Children => _childrenCollection.Children;

        /// <summary>
        /// HasEvaluation is false, so reading Evaluation on the root raises
        /// InvalidOperationException rather than returning null.
        /// </summary>
        public Evaluation Evaluation => throw new InvalidOperationException();

        public StatisticsEvaluation StatisticsEvaluation => null;

        /// <summary>
        /// The root reads as unselected and rejects any attempt to select it.
        /// </summary>
        public bool IsSelected
        {
            get => false;

            set => throw new InvalidOperationException();
        }

        /// <summary>
        /// Fixed answers: the root has no parent and no evaluation, cannot be grouped, and is never
        /// under a search node.
        /// </summary>
        public bool HasParent => false;

        public bool HasEvaluation => false;

        public bool IsEnableToGroup => false;

        public bool IsGrouped => false;

        public bool IsUnderSearchNode => false;

        /// <summary>
        /// Consistent with IsEnableToGroup being false, asking for a grouping condition throws.
        /// </summary>
        public NodeGroupingCondition GroupingCondition => throw new InvalidOperationException();

        public DataGUID InternalDataGUID => _internalDataGUID;

        /// <summary>
        /// Both the tree label and the tooltip resolve to the resource name.
        /// </summary>
        public string NameOnTreeView => Name;

        public string ToolTipString => NameOnTreeView;

        public SolidColorBrush PseudoColor => null;

        public bool IsDataWarning => false;

        #endregion 公開プロパティ

        #region 公開メソッド（静的）

        /// <summary>
        /// Walks up through Parent links and stops at whichever root type appears first. Example:
        /// for a chain item → AllTargetFolderNode → AllDataRootNode, the third step matches and the
        /// method returns true. A chain that reaches a target classification root, or runs out of
        /// parents, returns false, and so does a null argument.
        /// </summary>
        public static bool IsInAllDataTree(IDataTreeNode currentNode)
        {
            var node = currentNode;
            while (node != null)
            {
                if (node.NodeType == DataTreeNodeTypeID.AllDataRootNodeID)
                {
                    return true;
                }
                if (node.NodeType == DataTreeNodeTypeID.TargetClassificationRootNodeID)
                {
                    return false;
                }
                node = node.Parent;
            }
            return false;
        }

        #endregion 公開メソッド（静的）

        #region 公開メソッド

        public void ChangeParent(IDataTreeNode parent)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Pre-order traversal: the visitor sees the root before any child, and children are
        /// visited in collection order only when recursive is true.
        /// </summary>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            visitor.Visit(this);
            if (recursive)
            {
                foreach (var child in Children)
                {
                    child.Accept(visitor, recursive);
                }
            }
        }

        /// <summary>
        /// Every entry in _searchNodes receives the sample whatever it returns. The children are
        /// then tried in order until one returns a node.
        /// </summary>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            foreach (var searchNode in _searchNodes)
            {
                searchNode.AddSample(sample);
            }
            IDataTreeNode addNode = null;
            foreach (var child in Children)
            {
                addNode = child.AddSample(sample);
                if (addNode != null)
                {
                    return addNode;
                }
            }

            // Reached only when no child accepted the item; the assert reports it and the method
            // returns null.
            WelrevelAssert.Assert(false, "子フォルダの数が定数と不一致", Resources.Category);
            return addNode;
        }

        public IDataTreeNode AddTarget(Evaluation target)
        {
            foreach (var searchNode in _searchNodes)
            {
                searchNode.AddTarget(target);
            }
            IDataTreeNode addNode = null;
            foreach (var child in Children)
            {
                addNode = child.AddTarget(target);
                if (addNode != null)
                {
                    return addNode;
                }
            }

            WelrevelAssert.Assert(false, "子フォルダの数が定数と不一致", Resources.Category);
            return addNode;
        }

        /// <summary>
        /// Only search-result folders and the target folder take part; the sample folder is not
        /// asked. The constructor always adds an AllTargetFolderNode, so FirstOrDefault finds one
        /// here.
        /// </summary>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            foreach (var searchNode in Children.OfType<SearchResultFolderNode>())
            {
                searchNode.AddWorkingTarget(workingTaget);
            }
            var addNode = Children.OfType<AllTargetFolderNode>().FirstOrDefault().AddWorkingTarget(workingTaget);
            if (addNode != null)
            {
                return addNode;
            }

            WelrevelAssert.Assert(false, "子フォルダの数が定数と不一致", Resources.Category);
            return null;
        }

        /// <summary>
        /// The dictionary is passed unchanged to the search-result folders and to the target
        /// folder.
        /// </summary>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            foreach (var searchNode in Children.OfType<SearchResultFolderNode>())
            {
                searchNode.AddMasterTarget(masterTarget, evaluationToWorkingSamples);
            }
            var addNode = Children.OfType<AllTargetFolderNode>().FirstOrDefault().AddMasterTarget(masterTarget, evaluationToWorkingSamples);
            if (addNode != null)
            {
                return addNode;
            }

            WelrevelAssert.Assert(false, "子フォルダの数が定数と不一致", Resources.Category);
            return null;
        }

        /// <summary>
        /// Mirrors AddSample: the search nodes are updated first, then the first child that reports
        /// a deleted node ends the loop.
        /// </summary>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            foreach (var searchNode in _searchNodes)
            {
                searchNode.DeleteSample(sample);
            }
            IDataTreeNode deleteNode = null;
            foreach (var child in Children)
            {
                deleteNode = child.DeleteSample(sample);
                if (deleteNode != null)
                {
                    return deleteNode;
                }
            }

            WelrevelAssert.Assert(false, "内部データが不一致", Resources.Category);
            return deleteNode;
        }

        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            foreach (var searchNode in _searchNodes)
            {
                searchNode.DeleteTarget(target);
            }
            IDataTreeNode deleteNode = null;
            foreach (var child in Children)
            {
                deleteNode = child.DeleteTarget(target);
                if (deleteNode != null)
                {
                    return deleteNode;
                }
            }

            WelrevelAssert.Assert(false, "内部データが不一致", Resources.Category);
            return deleteNode;
        }

        /// <summary>
        /// Adds nothing. It picks the target folder when relation.Sample is a Target, otherwise the
        /// sample folder, and returns that folder's direct child whose evaluation sample has the
        /// same DataID. It returns null when no child matches.
        /// </summary>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            return (relation.Sample is Target)
                ? Children.OfType<AllTargetFolderNode>().First().Children.FirstOrDefault(i => (i.Evaluation != null) && (i.Evaluation.Sample.DataID == relation.Sample.DataID))
                : Children.OfType<AllSampleFolderNode>().First().Children.FirstOrDefault(i => (i.Evaluation != null) && (i.Evaluation.Sample.DataID == relation.Sample.DataID));
        }

        /// <summary>
        /// Returns null for every input, as DeleteRelation below does.
        /// </summary>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            return null;
        }

        /// <summary>
        /// Grouping is not available at the root; this and the two methods after it throw.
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

        /// <summary>
        /// Forwards end-of-processing to every current child, including a search-result folder if
        /// present.
        /// </summary>
        public void EndProcess()
        {
            foreach (var child in Children)
            {
                child.EndProcess();
            }
        }

        /// <summary>
        /// Depth-first search that returns the root itself when the requested type is its own.
        /// Otherwise children are searched in order (target folder, sample folder, search folder)
        /// and the first hit wins. The parent type and GUID arguments matter only to descendants.
        /// </summary>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeType, DataGUID sampleDataID, DataGUID targetDataID)
        {
            if (dataTreeNodeTypeID == NodeType)
            {
                return this;
            }

            foreach (var child in Children)
            {
                var retNode = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeType, sampleDataID, targetDataID);
                if (retNode != null)
                {
                    return retNode;
                }
            }

            return null;
        }

        /// <summary>
        /// When the saved selection was under a search node, only the search-result folder is
        /// searched, and the result is null if that folder no longer exists. Otherwise the whole
        /// tree is searched from the root.
        /// </summary>
        public IDataTreeNode SearchNodeForRestoreSelection(NodeSelectionInfo info, DataTreeDisplayMode mode)
        {
            if (info.UnderSearchNode)
            {
                return Children.Any(i => i is SearchResultFolderNode) ? Children.FirstOrDefault(i => i is SearchResultFolderNode).SearchNode(info.SelectedNodeType, info.ParentNodeType, info.SelectedNodeGUID, info.ParentNodeGUID) : null;
            }
            else
            {
                return SearchNode(info.SelectedNodeType, info.ParentNodeType, info.SelectedNodeGUID, info.ParentNodeGUID);
            }
        }

        /// <summary>
        /// Each child is called with layerNum + 1, one level deeper than the root.
        /// </summary>
        public void DebugPrint(int layerNum)
        {
            string layer = "¥¥t";
            for (int i = 0; i < layerNum; i++)
            {
                layer += "¥¥t";
            }
            foreach (var child in Children)
            {
                child.DebugPrint(layerNum + 1);
            }
        }

        public void Rename(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The root has no parent target, so both the return value and the out parameter are null.
        /// </summary>
        public Target GetCurrentParentTarget(IDataTreeNode currentSelectedNode, IDataTreeNode currentParentNode, out IDataTreeNode currentParentTargetNode)
        {
            currentParentTargetNode = null;
            return null;
        }

        /// <summary>
        /// Reuses the existing search-result folder or creates one with a localized name; appending
        /// it keeps it after the target and sample folders. The node is related to the folder
        /// before being added to it.
        /// </summary>
        public void RegisterSearchResultNode(SearchResultNode node)
        {
            var folderNode = _childrenCollection.Children.Where(t => t is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;
            if (folderNode == null)
            {
                folderNode = new SearchResultFolderNode(this, TheGlobalization.Default.T("IDS_SearchResultFolderName"));
                _childrenCollection.Add(folderNode);
            }

            node.RelateParent(folderNode);
            folderNode.AddSearchResult(node);
        }

        /// <summary>
        /// Removing the last result also removes the folder from the tree, so the next
        /// RegisterSearchResultNode creates a new one. Without a folder nothing happens.
        /// </summary>
        public void DeleteSearchResultNode(SearchResultNode node)
        {
            var folderNode = _childrenCollection.Children.Where(t => t is SearchResultFolderNode).FirstOrDefault() as SearchResultFolderNode;
            if (folderNode != null)
            {
                folderNode.RemoveSearchResult(node);
                if (!folderNode.Children.Any())
                {
                    _childrenCollection.Remove(folderNode);
                }
            }
        }

        /// <summary>
        /// The search range selects which folders are queried. AllData queries the target folder
        /// first, so its result becomes the first child of the returned node.
        /// </summary>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            var nodeList = new List<IDataTreeNode>();
            switch (setting.SearchRange.ItemValue)
            {
                case SearchRangeAreaEnum.AllData:
                    SearchAndAddAllTargetNodeResult(setting, nodeList);
                    SearchAndAddAllSampleNodeResult(setting, nodeList);
                    break;
                case SearchRangeAreaEnum.Target:
                    SearchAndAddAllTargetNodeResult(setting, nodeList);
                    break;
                case SearchRangeAreaEnum.Sample:
                    SearchAndAddAllSampleNodeResult(setting, nodeList);
                    break;
            }

            // Example: with range Target, a non-null result from the target folder yields a
            // SearchResultNode named after setting.Name that has one child. When no folder returns
            // a result, or the range matches no case, the method returns null.
            if (nodeList.Any())
            {
                var node = new SearchResultNode(setting.Name, setting);
                foreach (var resultNode in nodeList)
                {
                    node.AddResultChildren(resultNode);
                }
                return node;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards the new relation mode to every current child.
        /// </summary>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            foreach (var child in Children)
            {
                child.ChangeTargetRelationMode(targetRelationMode);
            }
        }

        /// <summary>
        /// First() relies on the sample folder added by the constructor; a null search result is
        /// not added to the list.
        /// </summary>
        private void SearchAndAddAllSampleNodeResult(SearchDataSetting setting, List<IDataTreeNode> resultNodeList)
        {
            var sampleNode = _childrenCollection.Children.OfType<AllSampleFolderNode>().First().GetSearchResult(setting);
            if (sampleNode != null)
            {
                resultNodeList.Add(sampleNode);
            }
        }

        /// <summary>
        /// Same as the sample helper, but for the target folder.
        /// </summary>
        private void SearchAndAddAllTargetNodeResult(SearchDataSetting setting, List<IDataTreeNode> resultNodeList)
        {
            var targetNode = _childrenCollection.Children.OfType<AllTargetFolderNode>().First().GetSearchResult(setting);
            if (targetNode != null)
            {
                resultNodeList.Add(targetNode);
            }
        }

        /// <summary>
        /// Returns false when no search-result folder exists, so the caller can tell that there was
        /// nothing to refresh.
        /// </summary>
        public bool RefreshSearchResult()
        {
            var hasSearchNode = _childrenCollection.Children.Any(i => i is SearchResultFolderNode);
            if (!hasSearchNode)
            {
                return false;
            }
            var searchFolderNode = _childrenCollection.Children.Where(i => i is SearchResultFolderNode).First() as SearchResultFolderNode;
            var oldSearchNodes = searchFolderNode.Children.ToList(); // いったん用意しておくこととしないと，最初の項目の削除時にforeachループが壊れるので注意が必要
            foreach (var node in oldSearchNodes)
            {
                // Each child of the search folder is treated as a SearchResultNode whose
                // SearchCondition is the setting it was built from. The new result is computed
                // before the old node is removed.
                var condition = (node as SearchResultNode).SearchCondition;
                var updatedNode = GetSearchResult(condition);
                searchFolderNode.RemoveSearchResult(node as SearchResultNode);
                // When the condition now matches nothing, an empty SearchResultNode with the same
                // name and condition is added, so the saved search stays listed.
                if (updatedNode == null)
                {
                    var r = new SearchResultNode(condition.Name, condition);
                    r.ChangeParent(searchFolderNode);
                    searchFolderNode.AddSearchResult(r);
                }
                else
                {
                    updatedNode.ChangeParent(searchFolderNode);
                    searchFolderNode.AddSearchResult(updatedNode as SearchResultNode);
                }
            }
            return true;
        }

        /// <summary>
        /// Sorting, like the two batch calls below, is forwarded to every current child.
        /// </summary>
        public void SortNodes()
        {
            foreach (var child in _childrenCollection.Children)
            {
                child.SortNodes();
            }
        }

        public void BeginBatchDataUpdate()
        {
            foreach (var child in _childrenCollection.Children)
            {
                child.BeginBatchDataUpdate();
            }
        }

        public void EndBatchDataUpdate()
        {
            foreach (var child in _childrenCollection.Children)
            {
                child.EndBatchDataUpdate();
            }
        }

        /// <summary>
        /// The root rejects TopParent with NotSupportedException instead of returning itself.
        /// </summary>
        public IDataTreeNode TopParent()
        {
            throw new NotSupportedException();
        }

        #endregion 公開メソッド
    }
}
