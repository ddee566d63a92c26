/*
 * Builds and maintains the folder node that holds all sample evaluations in a data tree. Samples
 * enter through AddSample, AddNode or AddSampleNode and sit either directly under the folder or,
 * once AddGrouping has run, inside GroupFolderNode children chosen by IsMyGroup. RemoveGrouping
 * moves them back up, and UpdateGrouping rebuilds the folders by removing and reapplying the
 * grouping. Each change to the child collection refreshes NameOnTreeView with a sample count
 * unless a batch update is open. GetSearchResult builds a separate copy of the folder, flagged as
 * under a search node, that holds only the children whose own search returned a result.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Folder node for samples. It has no evaluation, colour or warning of its own, refuses to be
    /// moved to another parent, and reports itself as its own top node.
    /// </summary>
    public class AllSampleFolderNode : BindableBase, IDataTreeNode
    {
        /// <summary>ツリーノードの子集合</summary>
        DataTreeNodeChildrenCollection _childrenCollection;
        /// <summary>ツリーノード名</summary>
        private string name;
        /// <summary>親ノード</summary>
        private readonly IDataTreeNode parentTreeNode;
        /// <summary>ツリーノードが選択状態であればtrue</summary>
        bool _isSelected;
        /// <summary>グループフォルダの一括更新状態</summary>
        bool _updating;
        /// <summary>
        /// True only for folders created by GetSearchResult, and fixed at construction.
        /// </summary>
        bool _isUnderSearchNode;

        /// <summary>
        /// サンプルグループノードのグループ化条件
        /// ※なら null
        /// </summary>
        NodeGroupingCondition _groupingCondition;
        /// <summary>
        /// サンプルグループノードのグループフォルダノード
        /// ※なら空
        /// </summary>
        List<GroupFolderNode> _groupFolders;

        /// <summary>内部データID</summary>
        readonly DataGUID _dataGUID;

        /// <summary>ツリーノードの名前</summary>
        public string Name
        {
            get { return name; }
            // Only the constructor assigns the name, and it stays the fixed prefix that
            // UpdateNameOnTreeView puts before the count.
            private set { name = value; }
        }

        /// <summary>親ノード</summary>
        public IDataTreeNode Parent
        {
            get { return parentTreeNode; }
        }

        /// <summary>ツリーノードのノードタイプID</summary>
        public int NodeType
        {
            // Fixed type ID that SearchNode compares against, both for this folder and when this
            // folder is a child's parent.
            get { return DataTreeNodeTypeID.AllSampleFolderNodeID; }
        }

        /// <summary>ツリーノードの子ノード一覧</summary>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<IDataTreeNode> Children
        {
            // Read-only view of _childrenCollection. Every change this class makes goes through
            // that collection, whose OnChildrenChanged event drives the name refresh.
            get { return _childrenCollection.Children; }
        }

        /// <summary>ツリーノードの評価値</summary>
        public Evaluation Evaluation
        {
            get { return null; }
        }

        /// <summary>ツリーノードの評価値</summary>
        public StatisticsEvaluation StatisticsEvaluation
        {
            get { return null; }
        }

        /// <summary>ツリーノードが選択状態であればtrue</summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Stored without change notification, unlike NameOnTreeView.
                _isSelected = value;
            }
        }

        /// <summary>あればtrue</summary>
        public bool HasParent
        {
            // False for a folder built with a null parent, which SearchNode checks before it reads
            // Parent.NodeType.
            get { return Parent != null; }
        }

        /// <summary>評価値があればtrue</summary>
        public bool HasEvaluation
        {
            get { return false; }
        }

        /// <summary>作成可能状態ならtrue</summary>
        public bool IsEnableToGroup
        {
            get { return true; }
        }

        /// <summary>グループ化されているならtrue</summary>
        public bool IsGrouped
        {
            // Grouping state is carried only by _groupingCondition: AddGrouping sets it and
            // RemoveGrouping sets it back to null.
            get { return _groupingCondition != null; }
        }

        /// <summary>検索結果用ツリーであればtrue</summary>
        public bool IsUnderSearchNode
        {
            get { return _isUnderSearchNode; }
        }

        /// <summary>サンプルグループノードのグループ化条件</summary>
        public NodeGroupingCondition GroupingCondition
        {
            get { return _groupingCondition; }
        }

        /// <summary>
        /// A new ID is generated in every constructor call, so a search copy gets an ID different
        /// from the folder it was built from.
        /// </summary>
        public DataGUID InternalDataGUID
        {
            get { return _dataGUID; }
        }

        /// <summary>
        /// Backing field for the displayed name. It is written through SetProperty so that bound
        /// views are notified.
        /// </summary>
        string _nameOnTreeView;

        /// <summary>
        /// 表示用ノード名
        /// </summary>
        /// <remarks>
        /// グローバライズ対象</remarks>
        public string NameOnTreeView
        {
            get { return _nameOnTreeView; }
            set { this.SetProperty<string>(ref this._nameOnTreeView, value); }
        }

        /// <summary>
        /// ツリー上のToolTip
        /// </summary>
        /// <remarks>
        /// グローバライズ対象</remarks>
        public string ToolTipString
        {
            // The tool tip is the same text as the displayed name, count included.
            get { return NameOnTreeView; }
        }

        /// <summary>疑似カラー設定用色情報（疑似カラーではサンプルとしては使用しない）</summary>
        public SolidColorBrush PseudoColor
        {
            get { return null; }
        }

        /// <summary>
        /// データ警告を返却する。
        /// </summary>
        /// <returns>
        /// データ警告がある場合：true
        /// データ警告がない場合：false
        /// </returns>
        public bool IsDataWarning
        {
            get { return false; }
        }

        /// <summary>
        /// The order matters. Fields and the child collection are set up first, and then
        /// OnChildrenChanged is called once by hand so that NameOnTreeView starts as the name
        /// followed by " 0". Only after that is the handler attached for later collection changes.
        /// </summary>
        public AllSampleFolderNode(IDataTreeNode parentNode, bool isUnderSearch = false)
        {
            // The display name is looked up through the globalization service once here, and
            // UpdateNameOnTreeView later appends the count to it.
            Name = TheGlobalization.Default.T(Resources._1_0430);
            parentTreeNode = parentNode;
            _childrenCollection = new DataTreeNodeChildrenCollection();

            _isUnderSearchNode = isUnderSearch;
            IsSelected = false;
            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();

            _dataGUID = DataGUID.Generate();

            OnChildrenChanged(this, null);
            _childrenCollection.OnChildrenChanged += OnChildrenChanged;
        }

        /// <summary>
        /// 親ノードを設定する
        /// </summary>
        /// <param name="parent">変更する親ノード</param>
        public void ChangeParent(IDataTreeNode parent)
        {
            // This folder cannot be moved under another parent, and any call throws.
            throw new InvalidOperationException();
        }

        /// <summary>EvaluationNodeに訪問する</summary>
        /// <param name="visitor">EvaluationNodeに訪問する訪問者</param>
        /// <param name="recursive">再帰的に親ノードの子を訪問するかどうか(true: する, false: しない)</param>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            // Pre-order walk: the visitor sees this folder before any child, and each child passes
            // the same recursive flag down.
            visitor.Visit(this);
            if (recursive)
            {
                foreach (var child in Children)
                {
                    child.Accept(visitor, recursive);
                }
            }
        }

        /// <summary>サンプルを追加する</summary>
        /// <param name="sample">追加するサンプル</param>
        /// <returns>サンプルが追加されたノード</returns>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            // The new node starts with this folder as its parent. If a group folder takes it, that
            // folder's AddNode decides where it finally goes.
            var sampleNode = new EvaluationNode(sample, this);

            if (IsGrouped)
            {
                // グループ化されていたら適切なフォルダに追加
                IDataTreeNode addedNode = null;
                // The first group folder whose IsMyGroup accepts the sample and whose AddNode
                // returns a node gets the sample. A folder that accepts the sample but returns
                // null lets the search move on to the next folder.
                foreach (var groupFolder in _childrenCollection.Children.OfType<GroupFolderNode>())
                {
                    if (groupFolder.IsMyGroup(sample.Sample))
                    {
                        addedNode = groupFolder.AddNode(sampleNode);
                        if (addedNode != null)
                        {
                            return addedNode;
                        }
                    }
                }
            }

            // Reached when the folder is not grouped or no group folder took the sample, so the
            // sample lands directly under this folder.
            _childrenCollection.Add(sampleNode);

            return sampleNode;
        }

        /// <summary>
        /// サンプルノードを追加する
        /// </summary>
        /// <remarks>
        /// SearchConditions向けに使用する。
        /// </remarks>
        /// <param name="node">追加したいノード</param>
        /// <returns>追加されたノード</returns>
        public IDataTreeNode AddSampleNode(IDataTreeNode node)
        {
            // Unlike AddSample, the given node itself is placed directly under this folder with no
            // grouping check. GetSearchResult uses this to fill search copies.
            node.ChangeParent(this);
            _childrenCollection.Add(node);

            return node;
        }

        /// <summary>ターゲットを追加する</summary>
        /// <param name="target">追加するターゲット</param>
        /// <returns>ターゲットが追加されたノード</returns>
        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            return null;
        }

        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
        }

        /// <summary>
        /// ノードを追加する
        /// </summary>
        /// <remarks>
        /// RebuildTreeだけが使用する。
        /// </remarks>
        /// <param name="node">追加したいノード</param>
        /// <returns>追加されたノード</returns>
        public IDataTreeNode AddNode(IDataTreeNode node)
        {
            // The caller's node is reparented here, but for anything other than a GroupFolderNode
            // only its Evaluation is used. AddSample builds a new EvaluationNode from it, so the
            // node returned is not the one placed in the tree.
            node.ChangeParent(this);

            if(node is GroupFolderNode)
            {
                _childrenCollection.Add(node);
            }
            else
            {
                AddSample(node.Evaluation);
            }

            return node;
        }

        /// <summary>サンプルを削除する</summary>
        /// <param name="sample">削除するサンプル</param>
        /// <returns>サンプルが削除されたノード</returns>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            {
                // Only direct EvaluationNode children are searched first, matched with == on the
                // Evaluation, and the first match wins.
                var node = _childrenCollection.Children.OfType<EvaluationNode>().Where(n => n.Evaluation == sample).FirstOrDefault();
                if (node != null)
                {
                    // The index is taken before removal so that the node returned can be the
                    // sibling that came before the removed one.
                    int index = _childrenCollection.Children.IndexOf(node);
                    _childrenCollection.Remove(node);
                    node.EndProcess();
                    // Example: removing the child at index 2 returns Children[1], the earlier
                    // neighbour, whose position the removal does not change. Removing index 0
                    // returns the folder itself.
                    if (index > 0)
                    {
                        return Children[index - 1];
                    }
                    else
                    {
                        return this;
                    }
                }
            }

            // A sample not found at the top level is looked for inside each group folder, and the
            // first folder that removes it supplies the return value.
            foreach (var groupFolder in _childrenCollection.Children.OfType<GroupFolderNode>())
            {
                var deletedNode = groupFolder.RemoveEvaluationNode(sample);
                if (deletedNode != null)
                {
                    return deletedNode;
                }
            }

            // Reaching here means the sample was in neither place, so the assert fires and null is
            // returned.
            WelrevelAssert.Assert(false, GetType().FullName, "Should not reach this line.", 197);
            return null;
        }

        /// <summary>ターゲットを削除する</summary>
        /// <param name="target">削除するターゲット</param>
        /// <returns>ターゲットが削除されたノード</returns>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>リレーションを追加する</summary>
        /// <param name="relation">リレーション情報</param>
        /// <param name="absoluteToSample">Absolute-Sampleのリレーション情報</param>
        /// <param name="doSort">ノードをソートするかどうか</param>
        /// <returns>ターゲットが追加されたノード</returns>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        /// <summary>リレーションを削除する</summary>
        /// <param name="relation">リレーション情報</param>
        /// <param name="sampleToAbsolute">absolute情報</param>
        /// <returns>ターゲットが削除されたノード</returns>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            return null;
        }

        /// <summary>
        /// 受け取った条件でグルーピングする
        /// </summary>
        /// <param name="groupingConditions">子ノードのグルーピング条件</param>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingConditions)
        {
            // The condition is set before anything else, so IsGrouped reports true from this point
            // on.
            _groupingCondition = groupingConditions;

            // グループ化フォルダを作成
            foreach (var groupingStrategy in groupingConditions.GroupingConditions)
            {
                // フォルダを作って追加(この時点では名前は普通なのでソートしない)
                var groupFolder = new GroupFolderNode(this, groupingStrategy, false);
                // Each folder is kept both in the child collection, where the tree shows it, and
                // in _groupFolders, which the sorting loop below and RemoveGrouping walk.
                _childrenCollection.Add(groupFolder);
                _groupFolders.Add(groupFolder);
            }

            // 子ノードのうち、GroupFolderではないEvaluationNodeをグループ化フォルダに入れる
            var movedNodes = new List<IDataTreeNode>();
            // OfType<EvaluationNode> skips the group folders just added, so only loose samples are
            // considered.
            foreach (var evaluationNode in _childrenCollection.Children.OfType<EvaluationNode>())
            {
                IDataTreeNode movedNode =null;
                // There is no break, so every folder whose IsMyGroup accepts the sample receives
                // it. The node is then listed once for removal from the top level.
                foreach (var groupFolder in _groupFolders)
                {
                    if (groupFolder.IsMyGroup(evaluationNode.Sample))
                    {
                        groupFolder.AddNode(evaluationNode);
                        movedNode = evaluationNode;
                    }
                }
                if(movedNode != null)
                {
                    movedNodes.Add(evaluationNode);
                }
            }
            // Removal waits until the enumeration of Children has finished, because changing the
            // collection while enumerating it would throw.
            foreach (var movedNode in movedNodes)
            {
                _childrenCollection.Remove(movedNode);
            }

            _childrenCollection.SortChildrenBySampleCounter();         //Sampleにカウンタで並び替え

            // Returns the first group folder created, or null when the condition yields no
            // grouping strategies.
            return _groupFolders.FirstOrDefault(); // グループ化フォルダを返す
        }

        /// <summary>
        /// グルーピングを解除する
        /// </summary>
        public IDataTreeNode RemoveGrouping()
        {
            // グループ化フォルダ内のノードを自分の直下に移動させる、グループ化解除
            // 処理中にChildrenが書き換わってしまうので、まずは自分の直下に移動させてから
            // 一度にフォルダを削除するようにしている。
            var removedFolders = new List<GroupFolderNode>();
            foreach (var groupFolder in _groupFolders)
            {
                foreach (var node in groupFolder.Children)
                {
                    // Each child is reparented before it is added, so it points to this folder
                    // once its group folder is gone.
                    node.ChangeParent(this);
                    _childrenCollection.Add(node);
                }
                removedFolders.Add(groupFolder);
            }
            foreach (var groupFolder in removedFolders)
            {
                _childrenCollection.Remove((IDataTreeNode)groupFolder);
            }

            // Children are sorted once, after every folder has been emptied and removed.
            _childrenCollection.SortChildrenBySampleCounter();

            // 初期化
            _groupFolders = new List<GroupFolderNode>();
            // Clearing the condition makes IsGrouped false, so later AddSample calls go straight
            // to the top level.
            _groupingCondition = null;

            return this as IDataTreeNode;
        }
        
        /// <summary>
        /// グルーピングを更新する
        /// </summary>
        /// <remarks>グルーピングタグが変わっていたら、新しいものを取得する</remarks>
        public void UpdateGrouping()
        {
            // _groupingCondition is read without a null check, so this method is only valid while
            // IsGrouped is true.
            if (_groupingCondition.HasGroupingTag())
            {
                // The condition to reapply is captured before RemoveGrouping in both branches,
                // because RemoveGrouping sets _groupingCondition to null.
                NodeGroupingCondition newGroupingCondition = new NodeGroupingCondition(_groupingCondition.GroupingTag, this);
                RemoveGrouping();
                AddGrouping(newGroupingCondition);
            }
            else
            {
                // DisplaySettingは変わらないはずなので、同じ条件で再作成。
                NodeGroupingCondition newGroupingCondition = _groupingCondition;
                RemoveGrouping();
                AddGrouping(newGroupingCondition);
            }

        }

        /// <summary>
        /// TreeNode処理を終了する
        /// </summary>
        public void EndProcess()
        {
            // 子ノードの終了処理を呼び出す
            foreach (var child in Children)
            {
                // Calls EndProcess on each direct child. Deeper levels rely on the children's own
                // EndProcess.
                child.EndProcess();
            }
        }


        /// <summary>
        /// 自身と子ノード配下を含んだノードを探す
        /// </summary>
        /// <param name="dataTreeNodeTypeID">対象となるノードタイプID</param>
        /// <param name="parentTreeNodeTypeID">親となるノードタイプID</param>
        /// <param name="sampleDataID">サンプルデータID</param>
        /// <param name="targetDataID">ターゲットデータID</param>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            // Parent is checked before use, so a node built with a null parent does not match
            // here and its children are searched instead.
            if (dataTreeNodeTypeID == NodeType && HasParent && parentTreeNodeTypeID == Parent.NodeType)
            {
                return this;
            }

            // The sample and target IDs are not examined at this level and are only passed down.
            // The first child that returns a node ends the depth-first search.
            foreach (var child in Children)
            {
                var ret = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// チャートツリーのデバッグ表示
        /// </summary>
        /// <param name="layerNum">階層数</param>
        public void DebugPrint(int layerNum)
        {
            int offset = 0;
            string spacer = "";
            for (offset = 0; offset < layerNum; offset++)
            {
                spacer += "　";
            }

            // Nothing is printed for the folder itself here; each child is asked to print one
            // level deeper.
            foreach (var child in Children)
            {
                child.DebugPrint(layerNum + 1);
            }
        }

        /// <summary>
        /// ツリーノード名を変更する
        /// </summary>
        /// <param name="name">ツリーノード名</param>
        public void Rename(string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 検索結果を返します
        /// </summary>
        /// <param name="setting">検索時に使用する設定</param>
        /// <returns>検索結果を格納したノード</returns>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            // Each direct child runs its own search, and children that return null drop out.
            List<IDataTreeNode> result = new List<IDataTreeNode>();
            foreach (var child in _childrenCollection.Children)
            {
                var searchResult = child.GetSearchResult(setting);
                if (searchResult != null)
                {
                    result.Add(searchResult);
                }
            }
            if (result.Any())
            {
                // The copy has this folder's Parent but is not added to it, is flagged as under a
                // search node, and carries no grouping. It takes the results through
                // AddSampleNode, which reparents each one to the copy.
                var searchedNode = new AllSampleFolderNode(Parent, true);
                foreach (var node in result)
                {
                    searchedNode.AddSampleNode(node);
                }
                return searchedNode;
            }
            // Null, not an empty folder, signals that nothing matched.
            return null;
        }

        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            // Target relation modes do not affect this folder, so the call does nothing.
            return;
        }

        /// <summary>
        /// _childrenCollectionが更新された時に、表示用ノード名を更新する
        /// </summary>
        /// <param name="sender">変更元のCollection</param>
        /// <param name="e">未使用</param>
        void OnChildrenChanged(object sender, EventArgs e)
        {
            // While a batch is open the recount is skipped, and EndBatchDataUpdate recounts once
            // at the end.
            if(!_updating)
            {
                UpdateNameOnTreeView();
            }
        }

        /// <summary>
        /// ツリー上のノード名を更新する
        /// </summary>
        private void UpdateNameOnTreeView()
        {
            // Samples are counted one level into group folders: each GroupFolderNode adds its own
            // child count and every other child adds one. Example: two loose samples plus a folder
            // of three give the name followed by " 5".
            int count=0;
            foreach (var child in Children)
            {
                if(child.NodeType==DataTreeNodeTypeID.GroupFolderNodeID )
                {
                    count += child.Children.Count;
                }
                else
                {
                    count++;
                }

            }
            NameOnTreeView = Name + " " + count.ToString();
        }

        /// <summary>
        /// 子ノードをソート処理する
        /// </summary>
        public void SortNodes()
        {
            // Sorting is handed to the children, and this folder's own child order is not changed
            // here.
            foreach (var child in _childrenCollection.Children)
            {
                child.SortNodes();
            }
        }

        /// <summary>
        /// 一括データ更新開始
        /// </summary>
        /// <remarks>ノード名を変更するイベントでノード名表示が重くなるため、一定間隔で表示を更新する</remarks>
        public void BeginBatchDataUpdate()
        {
            // Set before StartBatch so that OnChildrenChanged ignores notifications from this
            // point on.
            _updating = true;
            _childrenCollection.StartBatch();
        }

        /// <summary>
        /// 一括データ更新終了
        /// </summary>
        public void EndBatchDataUpdate()
        {
            // The flag is cleared before EndBatch, and then UpdateNameOnTreeView runs directly, so
            // the count is refreshed once whatever events EndBatch raises.
            _updating = false;
            _childrenCollection.EndBatch();
            UpdateNameOnTreeView();
        }

        public IDataTreeNode TopParent()
        {
            // The folder counts as its own top node even when it has a Parent.
            return this;
        }
    }
}
