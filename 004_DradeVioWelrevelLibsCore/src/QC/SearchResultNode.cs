/*
 * Data tree node for one search result, holding the search condition that produced it and the
 * nodes it found. Found nodes are added with AddResultChildren, and the parent is attached
 * afterwards with RelateParent or ChangeParent; TopParent climbs through that parent. The tree
 * label NameOnTreeView is rebuilt on every read and at the end of a batch as the name plus a data
 * count. GetAllNodeCount works out that count by walking the child subtree and leaving out
 * folder-type nodes that have children. Selection and label changes are raised through
 * BindableBase.SetProperty. Visiting, searching, sorting, relation-mode changes and batch updates
 * are forwarded to the children, while most edit methods return null or throw.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

using Prism.Mvvm;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// データツリー上の測定結果検索結果を表すノードクラス
    /// </summary>
    public class SearchResultNode : BindableBase, IDataTreeNode
    {
        #region フィールド
        /// <summary>
        /// Backing store for the found nodes; Children exposes a read-only view, so additions go
        /// through AddResultChildren.
        /// </summary>
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;
        private string _nodeName;
        /// <summary>
        /// Null until RelateParent or ChangeParent is called; TopParent dereferences it, so it must
        /// be set before TopParent is used.
        /// </summary>
        private IDataTreeNode _parent;
        private readonly StatisticsEvaluation _statistics;
        /// <summary>
        /// The setting given at construction, kept for the life of the node and exposed through
        /// SearchCondition.
        /// </summary>
        private readonly SearchDataSetting _searchCondition;
        /// <summary>
        /// Set to true by the constructor and never changed afterwards.
        /// </summary>
        private readonly bool _isUnderSearchNode;
        private readonly DataGUID _guid;
        /// <summary>
        /// Cached label of the form "Name : count", rewritten by UpdateNameOnTreeView whenever the
        /// label is read or a batch ends.
        /// </summary>
        private string _nameWithDataCount;
        #endregion


        #region パブリックメソッド

        /// <summary>
        /// SearchResultNode クラスのパブリック コンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="setting">検索時の条件</param>
        public SearchResultNode(string name, SearchDataSetting setting)
        {
            Name = name;
            _searchCondition = setting;
            _childrenCollection = new DataTreeNodeChildrenCollection();
            // Marks the node as lying in the search-result branch, the same answer
            // SearchResultFolderNode gives.
            _isUnderSearchNode = true;
        }
        #endregion


        #region デフォルト実装のプロパティ
        /// <summary>ノードの種類を表すID</summary>
        public int NodeType { get { return DataTreeNodeTypeID.SearchResultNodeID; } }

        /// <summary>ノードの名前</summary>
        public string Name { get { return _nodeName; } set { _nodeName = value; } }

        /// <summary>親のデータツリーノード</summary>
        public IDataTreeNode Parent { get { return _parent; } private set { _parent = value; } }

        /// <summary>管理する子ノードのコレクション</summary>
        public ReadOnlyObservableCollection<IDataTreeNode> Children { get { return _childrenCollection.Children; } }

        /// <summary>評価</summary>
        public Evaluation Evaluation { get { return null; } }

        /// <summary>統計計算評価</summary>
        public StatisticsEvaluation StatisticsEvaluation { get { return _statistics; } }

        /// <summary>検索時の条件</summary>
        public SearchDataSetting SearchCondition { get { return _searchCondition; } }

        /// <summary>選択状態</summary>
        public bool IsSelected { get { return _isSelected; } set { SetProperty(ref _isSelected, value); } }

        /// <summary>親を持っているか？</summary>
        public bool HasParent { get { return Parent != null; } }

        /// <summary>評価があるか</summary>
        public bool HasEvaluation { get { return false; } }

        /// <summary>　グループ化条件を有効化</summary>
        public bool IsEnableToGroup { get { return false; } }

        /// <summary>　グルーピングされているか</summary>
        public bool IsGrouped { get { return false; } }

        /// <summary>　測定結果検索ノードの先にあるノードか</summary>
        public bool IsUnderSearchNode { get { return _isUnderSearchNode; } }

        /// <summary>　グループ化条件</summary>
        public NodeGroupingCondition GroupingCondition { get { throw new InvalidOperationException(); } }

        /// <summary>内部的に生成したデータGUID</summary>
        public DataGUID InternalDataGUID { get { return _guid; } }
        #endregion

        #region 追加したプロパティ

        /// <summary>表示する名前</summary>
        public string NameOnTreeView { get { UpdateNameOnTreeView(); return _nameWithDataCount; } set { SetProperty(ref _nameWithDataCount, value); } }

        /// <summary>表示する名前</summary>
        public string ToolTipString { get { return NameOnTreeView; } }
        
        /// <summary>レイティング条件疑似色</summary>
        public SolidColorBrush PseudoColor { get { return null; } }

        /// <summary>データ警告</summary>
        public bool IsDataWarning { get { return false; } }
        #endregion

        #region デフォルト実装のメソッド
        /// <summary>
        /// 親ノードを変更
        /// </summary>
        /// <param name="parent">変更する親ノード</param>
        public void ChangeParent(IDataTreeNode parent)
        {
            // Does the same as RelateParent: only this node's Parent changes, and the old parent's
            // children are not touched.
            Parent = parent;
        }

        /// <summary>
        /// ビジター
        /// </summary>
        /// <param name="visitor">訪問者</param>
        /// <param name="recursive">子に対しても探索を行うか</param>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            // Visits this node first, then each child with the same recursive flag, giving a
            // depth-first pre-order walk.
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
        /// サンプル追加
        /// </summary>
        /// <param name="sample">追加する評価</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddSample(Evaluation sample)
        {
            // Like AddTarget and both AddRelation overloads, this returns null and leaves the
            // children unchanged.
            return null;
        }

        /// <summary>
        /// 作業標準試料追加
        /// </summary>
        /// <param name="target">追加する評価</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// 関係追加
        /// </summary>
        /// <param name="relation">追加する評価</param>
        /// <param name="absoluteToSample">絶対値-標準試料間の評価</param>
        /// <param name="doSort">追加後にソートを行うか</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        /// <summary>
        /// 作業標準試料-マスタ標準試料関係追加
        /// </summary>
        /// <param name="relationToWorking">作業標準試料間の評価</param>
        /// <param name="relationToMaster">マスタ標準試料間の評価</param>
        /// <param name="absoluteToSample">絶対値-標準試料間の評価</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }

        /// <summary>
        /// 関係削除
        /// </summary>
        /// <param name="relation">削除する関係</param>
        /// <param name="sampleToAbsolute">標準試料-絶対値間の評価</param>
        /// <returns>削除後のノード</returns>
        public IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleToAbsolute)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// サンプル削除
        /// </summary>
        /// <param name="sample">削除する評価</param>
        /// <returns>削除後のノード</returns>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            // The delete and working or master target methods here throw, unlike the folder node's
            // versions, which return null.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 作業標準試料削除
        /// </summary>
        /// <param name="target">削除する標準試料</param>
        /// <returns>削除後の作業標準試料ノード</returns>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 作業標準試料関係追加
        /// </summary>
        /// <param name="workingTaget">作業標準試料評価</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// マスタ標準試料関係追加
        /// </summary>
        /// <param name="masterTarget">マスタ標準試料評価</param>
        /// <param name="evaluationToWorkingSamples">作業標準試料に紐づいたサンプル</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ノードグループ化る
        /// </summary>
        /// <param name="groupingCondition">グルーピング条件</param>
        /// <returns>グルーピング後のノード</returns>
        public IDataTreeNode AddGrouping(NodeGroupingCondition groupingCondition)
        {
            // Grouping is not available for this node type, matching IsEnableToGroup being false.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// ノードグループ解除
        /// </summary>
        /// <returns>ノードグループ解除後のノード</returns>
        public IDataTreeNode RemoveGrouping()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// ノードグループ更新
        /// </summary>
        public void UpdateGrouping()
        {
            throw new InvalidOperationException();
        }
        /// <summary>
        /// 処理終了
        /// </summary>
        public void EndProcess()
        {
            // Unlike the folder node, whose EndProcess does nothing, this one throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 子ノードに対してデバッグ用のデータツリー表示を呼び出す
        /// </summary>
        public void DebugPrint(int layerNum)
        {
            // Builds two spaces per layer; each child is then printed one layer deeper with
            // layerNum + 1.
            string space = "";
            for (int i = 0; i < layerNum; i++)
            {
                space += "  ";
            }
            foreach (var child in Children)
            {
                child.DebugPrint(layerNum + 1);
            }
        }

        /// <summary>
        /// パラメータで指定したノードを検索する
        /// <para>親・子の関係を辿れるノード以外は検索対象にならない</para>
        /// </summary>
        /// <param name="dataTreeNodeTypeID">検索するノードのタイプ</param>
        /// <param name="parentTreeNodeTypeID">親ノードのタイプ</param>
        /// <param name="sampleDataID">標準試料データGUID</param>
        /// <param name="targetDataID">作業標準試料データGUID</param>
        /// <returns>条件に合致したノード</returns>
        public IDataTreeNode SearchNode(int dataTreeNodeTypeID, int parentTreeNodeTypeID, DataGUID sampleDataID, DataGUID targetDataID)
        {
            // Matches on node type only; asking for SearchResultNodeID returns this node, and any
            // other type returns the first non-null result from the children in Children order, or
            // null.
            if (dataTreeNodeTypeID == NodeType)
            {
                return this;
            }

            foreach (var child in Children)
            {
                var node = child.SearchNode(dataTreeNodeTypeID, parentTreeNodeTypeID, sampleDataID, targetDataID);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }
        public void Rename(string name)
        {
            throw new NotImplementedException();
        }

        #endregion
        #region 追加したパブリックメソッド
        /// <summary>
        /// 親の設定
        /// </summary>
        /// <param name="node">親ノード</param>
        public void RelateParent(IDataTreeNode node)
        {
            // Sets only this node's Parent; the parent's own children are not changed, so adding
            // this node to a folder needs a separate AddSearchResult.
            Parent = node;
        }
        /// <summary>
        /// 子ノード追加
        /// </summary>
        /// <param name="node">追加する子ノード</param>
        public void AddResultChildren(IDataTreeNode node)
        {
            // Adds the found node without setting its parent; the new count shows up the next time
            // NameOnTreeView is read or a batch ends.
            _childrenCollection.Add(node);
        }

        /// <summary>
        /// 子ノードの取得
        /// </summary>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            // Looking up a result by search setting is not supported on this node and always
            // throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 標準試料から作業標準試料への管理と作業標準試料からマスタ標準試料への管理の切り替え
        /// </summary>
        /// <param name="targetRelationMode">データツリーの作業標準試料の管理モード</param>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            // This node has no relation mode of its own and only passes the mode to each child.
            foreach (var child in Children)
            {
                child.ChangeTargetRelationMode(targetRelationMode);
            }
        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ノード名作成
        /// </summary>
        private void UpdateNameOnTreeView()
        {
            // Counts the whole subtree, not just the direct children, so a nested result adds to
            // this label.
            var childCount = GetAllNodeCount(Children);

            // Goes through the setter so a change raises PropertyChanged; for example, Name
            // "Result" with three leaf children gives "Result : 3".
            NameOnTreeView = Name + " : " + childCount;
        }


        /// <summary>
        /// 子ノード数から実データ数を取得
        /// </summary>
        /// <param name="children">子ノードのコレクション</param>
        /// <returns>実データ数</returns>
        private int GetAllNodeCount(ReadOnlyObservableCollection<IDataTreeNode> children)
        {
            // For example, children of a leaf A, a GroupFolder holding two leaves and a plain node
            // X holding one leaf give A 1, the folder 0 plus 2, and X 1 plus 1, so 5.
            int result = 0;


            foreach (var child in children)
            {



                // Any childless node is counted, including a folder-type node that happens to be
                // empty.
                if (child.Children.Count == 0)
                {
                    //子ノードが存在しないならば、実データとしてカウント
                    result++;
                }
                else
                {
                    // A node with children is counted itself only when it is not one of these five
                    // folder types; folder nodes are just descended into.
                    if (child.NodeType != DataTreeNodeTypeID.TargetClassificationFolderNodeID
                        && child.NodeType != DataTreeNodeTypeID.AllTargetFolderNodeID
                        && child.NodeType != DataTreeNodeTypeID.AllSampleFolderNodeID
                        && child.NodeType != DataTreeNodeTypeID.GroupFolderNodeID
                        && child.NodeType != DataTreeNodeTypeID.AbsoluteFolderNodeID
                        )
                    {
                        //フォルダノードでないならば、ここでのカウント数を 1 足す
                        result++;
                    }


                    // Recurses into every node with children, so the count covers all depths.
                    result += GetAllNodeCount(child.Children);
                }


            }

            return result;
        }


        #endregion

        /// <summary>
        /// Sorts inside each child only; the order of this node's own children is left unchanged.
        /// </summary>
        public void SortNodes()
        {
            foreach (var child in _childrenCollection.Children)
            {
                child.SortNodes();
            }
        }

        /// <summary>
        /// バッチデータ更新開始
        /// </summary>
        public void BeginBatchDataUpdate()
        {
            // Forwards the start of a batch to every child so they can defer work until
            // EndBatchDataUpdate.
            foreach (var child in _childrenCollection.Children)
            {
                child.BeginBatchDataUpdate();
            }
        }

        /// <summary>
        /// バッチデータ更新終了
        /// </summary>
        public void EndBatchDataUpdate()
        {
            foreach (var child in _childrenCollection.Children)
            {
                child.EndBatchDataUpdate();
            }

            // Rebuilt only after all children have ended their batch, so the count reflects the
            // finished update.
            UpdateNameOnTreeView();
        }

        /// <summary>
        /// 最上位ノードを取得する
        /// </summary>
        /// <returns>最上位ノード</returns>
        public IDataTreeNode TopParent()
        {
            // Climbs one parent at a time until a node returns itself, such as
            // SearchResultFolderNode; a null Parent here would fail with a NullReferenceException.
            return this.Parent.TopParent();
        }
    }
}
