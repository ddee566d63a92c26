/*
 * Represents one target's evaluation as a node in a data tree. Its children are relation nodes for
 * the target's samples, and it can also sort those children into group folders. Relations come in
 * through AddRelation and go either straight into the child collection, kept sorted by sample
 * counter, or into the first matching group folder; they leave through DeleteRelation, and each
 * change made directly to the child list refreshes a statistics evaluation over the children that
 * carry an evaluation. AddGrouping builds folders, RemoveGrouping undoes them and UpdateGrouping
 * rebuilds them, and a change to the sample's tags or user-defined information asks the parent or
 * grandparent to rebuild its grouping. BeginBatchDataUpdate and EndBatchDataUpdate bracket bulk
 * changes so the name and statistics are refreshed once at the end.
 */
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ターゲットの評価フォルダ
    /// </summary>
    public class TargetEvaluationNode : BindableBase, IDataTreeNode
    {
        #region フィールドメンバ
        private Target _target;
        private Evaluation _evaluation;
        private StatisticsEvaluation _statisticsEvaluation;
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;
        /// <summary>
        /// Set between BeginBatchDataUpdate and EndBatchDataUpdate; while true, OnChildrenChanged
        /// and UpdateStatisticsEvaluation return without doing anything.
        /// </summary>
        private bool _updating;
        private NodeGroupingCondition _groupingCondition;
        /// <summary>
        /// Holds the same GroupFolderNode instances that AddGrouping also puts into the child
        /// collection, so RemoveGrouping can find them without scanning the children.
        /// </summary>
        private List<GroupFolderNode> _groupFolders;
        /// <summary>
        /// The handler delegates are kept in fields so that UnregisterTargetEvaluationNodeEvent can
        /// remove exactly the instances that were added.
        /// </summary>
        private EventHandler _dataTagCollectionChanged;
        private EventHandler _userDefinedInformationChanged;
        private IDataTreeNode _parent = null;
        private readonly bool _isUnderSearchNode = false;
        private string _nameWithDataCount;
        private SolidColorBrush _pseudoColor;
        private readonly bool _isDataWarning = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 検索結果ノードの下にいるかを指定して、ターゲットノードを構築する
        /// </summary>
        /// <param name="e"></param>
        /// <param name="parentNode"></param>
        /// <param name="isUnderSearchNode">検索結果ノードの下にいる場合はtrue</param>
        public TargetEvaluationNode(Evaluation e, IDataTreeNode parentNode, bool isUnderSearchNode) : this(e, parentNode)
        {
            // Runs after the chained constructor has finished, so every registration and name
            // computation there has already happened with the flag still false.
            _isUnderSearchNode = isUnderSearchNode;
        }

        /// <summary>
        /// ターゲットノードの構築
        /// </summary>
        /// <param name="e"></param>
        /// <param name="parentNode"></param>
        public TargetEvaluationNode(Evaluation e, IDataTreeNode parentNode)
        {
            // The evaluation's sample must be a Target: the `as` cast yields null otherwise, and
            // the very next use of _target.Data would then throw.
            _target = e.Sample as Target;
            _evaluation = e;
            // Parent must be set, and non-null, before OnChildrenChanged below, because
            // UpdateNameOnTreeView reads Parent.NodeType.
            Parent = parentNode;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            IsSelected = false;
            // The warning flag is read once here and never refreshed, so later changes to the
            // data's warning state do not reach IsDataWarning or the tooltip.
            _isDataWarning = _target.Data.HasWarning;

            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();
            //イベント処理
            OnChildrenChanged(this, null);
            // Subscribes to the sample's tag and user-information changes and to child-list
            // changes; EndProcess is what removes the sample subscriptions again.
            RegisterTargetEvaluationNodeEvent();
            // The pseudo color is computed only here; PseudoColor has a private setter that raises
            // no change notification.
            SetPseudoColor();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ノードのタイプ
        /// </summary>
        public int NodeType { get { return DataTreeNodeTypeID.TargetEvaluationNodeID; } }

        /// <summary>
        /// ターゲットの名前
        /// </summary>
        public string Name { get { return _target.Name; } }

        /// <summary>
        ///親ノードの取得
        /// </summary>
        public IDataTreeNode Parent
        {
            get { return _parent; }
            private set  {_parent = value; }
        }

        /// <summary>
        /// ノードの子ノードの取得
        /// </summary>
        public ReadOnlyObservableCollection<IDataTreeNode> Children { get { return _childrenCollection.Children; } }

        /// <summary>
        /// ノードのもっているターゲット
        /// </summary>
        public Target Target { get { return _target; } }

        /// <summary>
        /// ノードの持つ評価
        /// </summary>
        public Evaluation Evaluation { get { return _evaluation; } }

        /// <summary>
        /// ノードの統計的評価
        /// </summary>
        public StatisticsEvaluation StatisticsEvaluation { get { return _statisticsEvaluation; } }

        /// <summary>
        /// 選択状態
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// 親を持つかを表す
        /// </summary>
        public bool HasParent { get { return Parent != null; } }

        /// <summary>
        /// 評価を持つかを表す
        /// </summary>
        public bool HasEvaluation { get { return this.Evaluation != null; } }

        /// <summary>
        /// グループ化可能かを示す
        /// （TreeNodeを分けるとき、グループ化が掛かっていたノードを分けたときなどが該当する）
        /// </summary>
        public bool IsEnableToGroup { get { return true; } }

        /// <summary>
        /// グループ化されているかを示す
        /// </summary>
        public bool IsGrouped { get { return _groupingCondition != null; } }

        /// <summary>
        /// 検索結果ノードの下にいるかを示す
        /// </summary>
        public bool IsUnderSearchNode { get { return _isUnderSearchNode; } }

        /// <summary>
        /// ノードのグループ化条件
        /// </summary>
        public NodeGroupingCondition GroupingCondition { get { return _groupingCondition; } }

        /// <summary>
        /// ノードのデータID
        /// </summary>
        public DataGUID InternalDataGUID { get { return Target.DataID; } }

        /// <summary>
        /// TreeView上に表示する名前
        /// </summary>
        public string NameOnTreeView
        {
            get
            {
                // The display name is recomputed on every read, so it reflects the current
                // children even when no change event has fired.
                UpdateNameOnTreeView();
                return _nameWithDataCount;
            }
            set
            {
                // Prism's SetProperty stores the value and raises PropertyChanged only when it
                // differs from the stored one.
                SetProperty(ref _nameWithDataCount, value);
            }
        }

        /// <summary>
        /// ノードの説明
        /// </summary>
        public string ToolTipString { get { return GetToolTipString(); } }

        /// <summary>
        /// 擬似色
        /// </summary>
        public SolidColorBrush PseudoColor
        {
            get { return _pseudoColor; }
            private set { _pseudoColor = value; }
        }

        /// <summary>
        /// データの警告表示フラグ
        /// </summary>
        public bool IsDataWarning { get { return _isDataWarning; } }
        #endregion

        #region メソッド
        /// <summary>
        /// サンプルカウンタでの比較
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static int CompareBySampleCounter(IDataTreeNode d1, IDataTreeNode d2)
        {
            // Both nodes must carry an evaluation; the comparison is undefined without one, so the
            // method throws instead of guessing an order.
            if (!d1.HasEvaluation || !d2.HasEvaluation)
            {
                throw new InvalidOperationException();
            }

            // The sign of the difference gives the order. For counters 5 and 3 the result is 2,
            // which places d1 after d2.
            return d1.Evaluation.Sample.SampleCounter - d2.Evaluation.Sample.SampleCounter;
        }

        /// <summary>
        /// 親ノードを変更
        /// </summary>
        /// <param name="parent"></param>
        public void ChangeParent(IDataTreeNode parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// ターゲットノードの取得
        /// サンプルの引数を取るので、何も処理しない
        /// （SampleFolderされている場合は、AttachedEvaluationNodeFolderNodeで処理する）
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            // Returning null tells the caller that nothing was added at this level.
            return null;
        }

        /// <summary>
        /// ターゲットノードの取得
        /// ターゲットの引数を取るので、何も処理しない
        /// </summary>
        /// <param name="target"></param>
        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// 子ターゲットノードの追加
        /// </summary>
        /// <param name="node"></param>
        public void AddTargetEvaluationNode(IDataTreeNode node)
        {
            // Appends without sorting or refreshing statistics. GetSearchResult uses this to
            // attach matching children to a search-result copy.
            _childrenCollection.Add(node);
        }

        /// <summary>
        /// ワークング測定データの追加
        /// ワーキングは消えてなくなる予定なので処理しない
        /// </summary>
        /// <param name="workingTaget"></param>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            return null;
        }

        /// <summary>
        /// マスター測定データの追加
        /// マスターは消えてなくなる予定なので処理しない
        /// </summary>
        /// <param name="masterTarget"></param>
        /// <param name="evaluationToWorkingSamples"></param>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
        }

        /// <summary>
        /// サンプルノードの削除
        /// サンプルの引数を取るので、何も処理しない
        /// （SampleFolderされている場合は、AttachedEvaluationNodeFolderNodeで処理する）
        /// </summary>
        /// <param name="sample"></param>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            return null;
        }

        /// <summary>
        /// ターゲットノードの削除
        /// ターゲットの引数を取るので、何も処理しない
        /// </summary>
        /// <param name="target"></param>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// 関連付けしてからノードの取得
        /// </summary>
        /// <param name="relation"></param>
        /// <param name="absoluteToSample"></param>
        /// <returns></returns>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            //Node(ターゲット)のチェック
            if (relation.Target != Target) return null;

            //新規に相対関係ノードを構築
            EvaluationNode relationNode = new EvaluationNode(relation, this);

            //グループ化されていなければ、相対関係ノードを追加して終了
            if (!IsGrouped)
            {
                // Ungrouped case: the new node goes directly under this target. The list is
                // re-sorted by sample counter unless the caller defers sorting, and the statistics
                // then include the new evaluation.
                _childrenCollection.Add(relationNode);
                if (doSort)
                {
                    _childrenCollection.SortChildrenBySampleCounter();
                }
                UpdateStatisticsEvaluation();
                return relationNode;
            }

            //グループフォルダを探して追加
            IDataTreeNode addedNode = null;
            // Folders are tried in child order, and the first one whose IsMyGroup accepts the
            // sample and whose AddNode returns a node wins. That path returns at once, without
            // sorting this list or refreshing the statistics here.
            foreach (var folder in Children.OfType<GroupFolderNode>())
            {
                if (folder.IsMyGroup(relation.Sample))
                {
                    addedNode = folder.AddNode(relationNode);
                    if (addedNode != null)
                    {
                        return (addedNode);
                    }
                }
            }

            //グルーピングされているが、条件に適合しない
            _childrenCollection.Add(relationNode);
            if (doSort)
            {
                _childrenCollection.SortChildrenBySampleCounter();
            }
            UpdateStatisticsEvaluation();
            return relationNode;
        }

        /// <summary>
        /// ワーキング相対関係の追加
        /// </summary>
        /// <param name="relationToWorking"></param>
        /// <param name="relationToMaster"></param>
        /// <param name="absoluteToSample"></param>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            //Node(ターゲット)のチェック
            if (relationToWorking.Target != Target) return null;

            //ワーキング測定データなら、ワーキング相対関係の追加処理
            if (Target is WorkingTarget)
            {
                ////新規に相対関係ノードを構築
                EvaluationNode relationNode = new EvaluationNode(relationToWorking, this);

                //グループ化されていなければ、相対関係ノードを追加して終了
                if (!IsGrouped)
                {
                    _childrenCollection.Add(relationNode);
                    if (doSort)
                    {
                        _childrenCollection.SortChildrenBySampleCounter();
                    }
                    UpdateStatisticsEvaluation();
                    return relationNode;
                }
                //グループフォルダを探して追加
                IDataTreeNode addedNode = null;
                // Same folder placement as the two-argument overload, with group membership
                // decided by the working relation's sample.
                foreach (var folder in Children.OfType<GroupFolderNode>())
                {
                    if (folder.IsMyGroup(relationToWorking.Sample))
                    {
                        addedNode = folder.AddNode(relationNode);
                        if (addedNode != null)
                        {
                            return (addedNode);
                        }
                    }
                }
                //グループフォルダに適合しない
                _childrenCollection.Add(relationNode);
                if (doSort)
                {
                    _childrenCollection.SortChildrenBySampleCounter();
                }
                UpdateStatisticsEvaluation();
                return relationNode;
            }
            return null;
        }

        /// <summary>
        /// 相対関係の削除
        /// </summary>
        /// <param name="relation"></param>
        /// <param name="sampleToAbsolute"></param>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            //Node(ターゲット)のチェック
            if (relation.Target != Target) return null;

            //直下に該当ノードがあれば削除
            var searchedNode = Children.OfType<EvaluationNode>().Where(node => node.Evaluation == relation).FirstOrDefault();
            if (searchedNode != null)
            {
                // The index is taken before removal so that index - 1 afterwards points at the
                // node that preceded the removed one. For example, removing the child at index 2
                // returns the node now at index 1, and removing the child at index 0 returns this
                // target node.
                var index = Children.IndexOf(searchedNode);
                _childrenCollection.Remove(searchedNode);
                // The removed node is ended so it drops its own subscriptions before it is
                // discarded.
                searchedNode.EndProcess();
                UpdateStatisticsEvaluation();
                if (0 < index)
                {
                    return Children[index - 1];
                }
                else
                {
                    return this;
                }
            }

            if (IsGrouped)
            {
                //全部のグループフォルダの下を探索する
                foreach (var folder in Children.OfType<GroupFolderNode>())
                {
                    // Each folder removes the node if it holds it and returns a node to select;
                    // the first non-null answer ends the search.
                    IDataTreeNode seachedNodeToSelect = folder.RemoveEvaluationNode(relation);
                    if (seachedNodeToSelect != null)
                    {
                        return seachedNodeToSelect;
                    }
                }
            }
            // Reached when no direct child matched and no folder returned a node; the statistics
            // are refreshed and null tells the caller nothing was found at this level.
            UpdateStatisticsEvaluation();
            return null;
        }

        /// <summary>
        /// グループ化の追加
        /// </summary>
        /// <param name="groupingCondition"></param>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            _groupingCondition = groupingCondition;
            // Creates one folder per grouping strategy and appends it after the existing children;
            // an empty strategy list creates no folders, although IsGrouped still becomes true.
            foreach (IGroupingStrategy gi in groupingCondition.GroupingConditions)
            {
                GroupFolderNode folder = new GroupFolderNode(this, gi, false);
                _childrenCollection.Add(folder);
                _groupFolders.Add(folder);
            }

            List<IDataTreeNode> removeNodes = new List<IDataTreeNode>();
            // A node that matches several folders is added to each of them as the same instance.
            // It is removed from the direct children once it has matched at least one folder, and
            // nodes that match none stay where they are.
            foreach (var node in Children.OfType<EvaluationNode>())
            {
                IDataTreeNode addedNode = null;
                //もしターゲットノードが保有するグループフォルダ分だけループし、条件に一致するノードから処理
                //->複数の条件に合致する場合は、両方のグループを追加。ただし、該当ノードは両方に追加（コピーではない）
                foreach (var folder in _groupFolders)
                {
                    if (folder.IsMyGroup(node.Sample))
                    {
                        folder.AddNode(node);
                        addedNode = node;
                    }
                }
                //条件に不適合は変更なし
                if (addedNode != null)
                {
                    removeNodes.Add(node);
                }
            }
            //削除
            foreach (var node in removeNodes)
            {
                // Removal happens in a second loop because changing the collection while
                // enumerating Children would invalidate the enumeration.
                _childrenCollection.Remove(node);
            }

            _childrenCollection.SortChildrenBySampleCounter();

            //グループ化されているかをIsGroupedで確認してください。
            return _groupFolders.FirstOrDefault();
        }

        /// <summary>
        /// グループ化の解除
        /// </summary>
        public IDataTreeNode RemoveGrouping()
        {
            //グループフォルダを削除して、子要素をツリーのターゲットリストの下に移動する
            List<GroupFolderNode> removeFolderNodes = new List<GroupFolderNode>();
            foreach (GroupFolderNode groupNode in _groupFolders)
            {
                //グループフォルダの子をターゲットノードの子に移動する
                foreach (IDataTreeNode child in groupNode.Children)
                {
                    // Each child is re-parented to this node before it is added back, so its
                    // Parent no longer points at the folder being dropped. A node that matched
                    // several folders is added back once.
                    if (_childrenCollection.Children.Contains(child))
                    {
                        continue;
                    }
                    child.ChangeParent(this);
                    _childrenCollection.Add(child);
                }
                removeFolderNodes.Add(groupNode);
            }

            // Folders are dropped only after every child has been moved out, so no child is lost
            // while the folders are still being enumerated.
            foreach (var folder in removeFolderNodes)
            {
                _childrenCollection.Remove(folder);
            }

            _childrenCollection.SortChildrenBySampleCounter();

            // Clearing the condition and replacing the folder list makes IsGrouped false and
            // leaves no stale folders for a later AddGrouping to reuse.
            _groupingCondition = null;
            _groupFolders = new List<GroupFolderNode>();
            return (this);
        }

        /// <summary>
        /// グループ化の条件を更新する
        /// ※グループ化条件の更新は、ターゲットノードの更新になるため、以下の処理に限る。
        ///    　①対象ノードのグループ解除する
        ///    　②対象ノードのグループ化する
        /// </summary>
        public void UpdateGrouping()
        {
            // Requires an active grouping, since _groupingCondition is dereferenced directly. With
            // a grouping tag, a fresh condition is built from that tag for this node before the
            // current grouping is removed.
            if (_groupingCondition.HasGroupingTag())
            {
                NodeGroupingCondition groupingCondition = new NodeGroupingCondition(_groupingCondition.GroupingTag, this);
                RemoveGrouping();
                AddGrouping(groupingCondition);
            }
            else
            {
                // The condition is captured before RemoveGrouping, which sets _groupingCondition
                // to null, and is then reapplied so nodes are redistributed according to their
                // current data.
                NodeGroupingCondition tmpGroupingCondition = _groupingCondition;
                RemoveGrouping();
                AddGrouping(tmpGroupingCondition);
            }
        }

        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            // Pre-order traversal: this node is visited before any child, and children are visited
            // only when recursive is true.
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
        /// ノードをデタッチする
        /// 下位に登録しているノードを含めて、Detachする処理
        /// </summary>
        public void EndProcess()
        {
            //TargetEvaluationNodeEvent
            UnregisterTargetEvaluationNodeEvent();

            //下位に登録しているノードを含めて終了処理
            foreach (IDataTreeNode childNode in Children)
            {
                childNode.EndProcess();
            }
        }

        /// <summary>
        /// targetNodeを探すメソッド
        /// </summary>
        /// <param name="dataTreeNodeTypeID"></param>
        /// <param name="parentTreeNodeType"></param>
        /// <param name="sampleDataID"></param>
        /// <param name="targetDataID"></param>
        /// <returns></returns>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeType, DataGUID sampleDataID, DataGUID targetDataID)
        {
            //自身のチェック
            if (dataTreeNodeTypeID == this.NodeType && this.Target.DataID.Equals(sampleDataID) && this.Parent.NodeType == parentTreeNodeType)
            {
                return (this);
            }
            //子へ再起の処理
            else
            {
                // Depth-first search in child order; the first non-null hit from any subtree is
                // returned.
                foreach (var node in Children)
                {
                    IDataTreeNode searchedNode = node.SearchNode(dataTreeNodeTypeID, parentTreeNodeType, sampleDataID, targetDataID);
                    if (searchedNode != null)
                    {
                        return searchedNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// デバッグ用<br/>
        /// すべてのノード構成にあるターゲットノードを処理する
        /// </summary>
        public void DebugPrint(int layerNum)
        {
            // Builds a dash prefix whose length equals the depth and then recurses into every
            // child one level deeper.
            string layerStr = "TargetEvaluation:";
            for (int i = 0; i < layerNum; i++)
            {
                layerStr += "-";
            }

            foreach (var childnode in Children)
            {
                childnode.DebugPrint(layerNum + 1);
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

        private void UpdateParentGrouping()
        {
            // A tag or user-information change can alter which group this node belongs to, so the
            // grouping that contains it is rebuilt. That is the parent's own grouping, or, when
            // the parent is a group folder, the grandparent's.
            if (Parent.IsGrouped)
            {
                Parent.UpdateGrouping();
            }
            //親がグループフォルダで、グループフォルダの親がグループ化済みなら
            else if (Parent is GroupFolderNode && Parent.Parent.IsGrouped)
            {
                Parent.Parent.UpdateGrouping();
            }
        }

        private void RegisterTargetEvaluationNodeEvent()
        {
            _dataTagCollectionChanged = TagCollectionChangedEventHandler;
            // Subscribes to the tag and user-defined-information events of the evaluation's
            // sample, both of which lead to UpdateParentGrouping.
            this.Evaluation.Sample.DataTags.TagCollectionChanged += _dataTagCollectionChanged;
            _userDefinedInformationChanged = UserDefinedInformationChangedEventHandler;
            this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged += _userDefinedInformationChanged;

            // Child-list changes refresh the tree name through OnChildrenChanged.
            _childrenCollection.OnChildrenChanged += OnChildrenChanged;
        }

        private void UnregisterTargetEvaluationNodeEvent()
        {
            this.Evaluation.Sample.DataTags.TagCollectionChanged -= _dataTagCollectionChanged;
            this.Evaluation.Sample.AdditionalInfomation.UserDefinedInformations.UserDefinedInformationChanged -= _userDefinedInformationChanged;
        }

        /// <summary>
        /// 統計評価を更新する処理を行います。
        /// 一括更新中の場合は何も行いません。
        /// </summary>
        public void UpdateStatisticsEvaluation()
        {
            if (_updating)
            {
                return;
            }

            //評価の持つノードのコレクションを取得
            IEnumerable<IDataTreeNode> nodesWithEvaluation = _childrenCollection.Children.Where(item => item.Evaluation != null);
            //コレクションの必要数がある場合
            if (nodesWithEvaluation.Any())
            {
                //統計的評価を作成
                StatisticsEvaluator evaluator = new StatisticsEvaluator(nodesWithEvaluation.Select(item => item.Evaluation));
                //平均値求めて
                _statisticsEvaluation = evaluator.Evaluate();
            }
        }

        /// <summary>
        /// 擬似色を設定する
        /// </summary>
        private void SetPseudoColor()
        {
            // display_profileに複数プロファイルが登録されている想定していないので、一旦Deg2とD65に固執。
            ColorListItem item = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D65);
                
            //分光データも測色値もない場合は擬似色なし。
            PseudoColorEvaluationResult result;
            // With neither spectra nor color measurements there is nothing to derive a color from,
            // so the evaluation is not asked at all.
            if (Target.Data.Spectrums.Count == 0 && Target.Data.Colors.Count == 0)
            {
                result = null;
            }
            else
            {
                // Asks the evaluation for its result at index 0 for the displayed pseudo-color
                // item. A result of any other type becomes null through the `as` cast and leaves
                // PseudoColor unset.
                result = _evaluation.GetOrCalculateResult(0, item) as PseudoColorEvaluationResult;
            }

            //結果があれば擬似色にそのまま登録
            if (result != null)
            {
                // The brush takes the alpha, red, green and blue channels straight from the
                // result's color value.
                PseudoColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(result.Value.A, result.Value.R, result.Value.G, result.Value.B));
            }
            else
            {
                PseudoColor = null;
            }
        }
        /// <summary>
        /// ノードに登録されているターゲットの名前を変える
        /// </summary>
        /// <param name="name"></param>
        public void Rename(string name)
        {
            // The name is changed on the shared target itself, so every node that shows this
            // target sees the new name.
            _target.Name = new DataName(name);
        }

        /// <summary>
        /// 入力された検索条件にマッチするdataSearchIDを持つTreeNodeのTreeを探索する
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            // Nothing matches when no search range is given, or when the range is limited to one
            // target and sample and its GUID is not this node's data ID.
            if (setting.SearchRange == null || (setting.SearchRange.ItemValue == SearchRangeAreaEnum.Target_Sample && 
                !setting.SearchRange.Guid.Equals(InternalDataGUID)))
            {
                return null;
            }

            List<IDataTreeNode> resultList = new List<IDataTreeNode>();
            foreach (var child in _childrenCollection.Children)
            {
                // Each child is searched first, so a child can match even when this target itself
                // does not.
                var result = child.GetSearchResult(setting);
                if (result != null)
                {
                    resultList.Add(result);
                }
            }

            // The target is kept in the results if it matches the setting itself or if any
            // descendant matched.
            if (!setting.IsMatch(this.Evaluation) && !resultList.Any())
            {
                return null;
            }

            // The result is a new node for the same evaluation under the original parent, marked
            // as under a search node. Its constructor subscribes to the same sample events as this
            // node.
            var searchResultTargetNode = new TargetEvaluationNode(this.Evaluation, Parent, true);
            if (resultList.Any())
            {
                foreach (var resultNode in resultList)
                {
                    // Matching children are re-parented to the copy so their Parent points into
                    // the result tree rather than into this node.
                    resultNode.ChangeParent(searchResultTargetNode);
                    searchResultTargetNode.AddTargetEvaluationNode(resultNode);
                }
            }

            return searchResultTargetNode;
        }

        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            // TargetEvaluationNode does not handle DataTreeTargetRelationMode.
        }

        private void OnChildrenChanged(object sender, EventArgs e)
        {
            // Child changes during a batch are ignored; EndBatchDataUpdate refreshes the name once
            // at the end.
            if(_updating) { return; }

            UpdateNameOnTreeView();
        }

        private void UpdateNameOnTreeView()
        {
            // Under the all-target folder only the plain target name is shown, with no count.
            if (Parent.NodeType == DataTreeNodeTypeID.AllTargetFolderNodeID)
            {
                NameOnTreeView = Name;
                return;
            }
            
            // A group folder contributes the count of its own children, and any other child counts
            // as one. For example, a folder holding 3 nodes plus 2 direct nodes gives 5, appended
            // after " [". A node that sits in two folders is counted once for each folder.
            var countNode = 0;
            foreach (var node in Children)
            {
                if (node.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
                {
                    countNode += node.Children.Count;
                }
                else
                {
                    countNode++;
                }
            }
            NameOnTreeView = Name + " [" + countNode.ToString();
        }

        private string GetToolTipString()
        {
            // 警告を持つ場合はデータクラスから警告メッセージを取得する。
            // 持たない場合は、表示と同じ内容を返す。
            if (IsDataWarning)
            {
                // The tooltip shows the data's warning message when the warning flag was set at
                // construction, and otherwise the same text as the tree name.
                return _target.Data.GetWarningMessage();
            }
            else
            {
                return NameOnTreeView;
            }
        }

        /// <summary>
        /// 直下の子を並べ替える
        /// </summary>
        public void SortNodes()
        {
            // Re-sorts only the direct children, using the same sample-counter order that
            // AddRelation applies.
            _childrenCollection.SortChildrenBySampleCounter();
        }

        public void BeginBatchDataUpdate()
        {
            // StartBatch on the collection is paired with the flag so that both the collection and
            // this node defer their work until EndBatchDataUpdate.
            _updating = true;
            _childrenCollection.StartBatch();
        }
        public void EndBatchDataUpdate()
        {
            // The flag is cleared before the refresh calls below, because
            // UpdateStatisticsEvaluation would return immediately while it is still set.
            _updating = false;
            _childrenCollection.EndBatch();
            UpdateNameOnTreeView();
            UpdateStatisticsEvaluation();
        }

        public IDataTreeNode TopParent()
        {
            // Delegates to the parent, so this node must have a non-null Parent when it is called.
            return Parent.TopParent();
        }

        private void TagCollectionChangedEventHandler(object sender, EventArgs e)
        {
            // The sender and event arguments are ignored; any tag change leads to the same rebuild
            // of the parent's grouping.
            TagCollectionChanged();
        }

        private void UserDefinedInformationChangedEventHandler(object sender, EventArgs e)
        {
            UserDefinedInformationChanged();
        }
        #endregion
    }
}
