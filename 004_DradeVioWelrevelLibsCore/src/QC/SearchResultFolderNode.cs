/*
 * Folder node in the data tree that groups search result nodes under one parent. It owns its
 * children in a DataTreeNodeChildrenCollection and exposes only a read-only view. Children enter
 * through AddSearchResult and leave through RemoveSearchResult. The folder reports itself as its
 * own top node and as lying under a search node. Its sample, target and relation edit methods
 * return null without touching the children, while grouping, ChangeParent, Rename, DeleteRelation
 * and GetSearchResult throw. Visiting, searching, debug printing, relation-mode changes, sorting
 * and batch updates are forwarded to every child in Children order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

using DradeVio.Welrevel.Libs.Infrastructure;

using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    ///  データツリー上の測定結果検索フォルダを表すノードクラス
    /// </summary>
    public class SearchResultFolderNode : BindableBase, IDataTreeNode
    {

        #region フィールド
        /// <summary>
        /// Backing store for the children; Children hands out its read-only view, so changes go
        /// only through AddSearchResult and RemoveSearchResult.
        /// </summary>
        private DataTreeNodeChildrenCollection _childrenCollection;
        private bool _isSelected;
        private string _nodeName;
        /// <summary>
        /// Set once in the constructor; ChangeParent throws, so a folder keeps its parent for life.
        /// </summary>
        private readonly IDataTreeNode _parent;
        private readonly StatisticsEvaluation _statistics;
        /// <summary>
        /// Filled by DataGUID.Generate for each new instance, so two folders with the same name
        /// still have different InternalDataGUID values.
        /// </summary>
        private readonly DataGUID _guid;
        #endregion


        #region パブリックメソッド

        /// <summary>
        /// SearchResultFolderNode クラスのパブリック コンストラクタ
        /// </summary>
        /// <param name="parentNode">親のノード</param>
        /// <param name="name">名称</param>
        public SearchResultFolderNode(IDataTreeNode parentNode, string name)
        {
            // The collection is created before anything can read Children, which every traversal
            // method relies on.
            _childrenCollection = new DataTreeNodeChildrenCollection();
            _parent = parentNode;
            // A new folder starts unselected; the setter assigns the field directly.
            IsSelected = false;
            Name = name;
            _guid = DataGUID.Generate();
        }

        #endregion


        #region デフォルト実装のプロパティ
        /// <summary>ノードの種類を表すID</summary>
        public int NodeType { get { return DataTreeNodeTypeID.SearchFolderNodeID; } }

        /// <summary>ノードの名前</summary>
        public string Name { get { return _nodeName; } set { _nodeName = value; } }

        /// <summary>親のデータツリーノード</summary>
        public IDataTreeNode Parent { get { return _parent; } }

        /// <summary>管理する子ノードのコレクション</summary>
        public ReadOnlyObservableCollection<IDataTreeNode> Children { get { return _childrenCollection.Children; } }

        /// <summary>評価</summary>
        public Evaluation Evaluation { get { return null; } }

        /// <summary>統計計算評価</summary>
        public StatisticsEvaluation StatisticsEvaluation { get { return _statistics; } }

        /// <summary>選択状態</summary>
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; } }

        /// <summary>親を持っているか？</summary>
        public bool HasParent { get { return Parent != null; } }

        /// <summary>評価があるか</summary>
        public bool HasEvaluation { get { return false; } }
        /// <summary>　グループ化条件を有効化</summary>
        public bool IsEnableToGroup { get { return false; } }

        /// <summary>　グルーピングされているか</summary>
        public bool IsGrouped { get { return false; } }

        /// <summary>
        /// Always true for this folder, marking it as part of the search-result branch of the tree.
        /// </summary>
        public bool IsUnderSearchNode { get { return true; } }

        /// <summary>　グループ化条件</summary>
        public NodeGroupingCondition GroupingCondition { get { throw new InvalidOperationException(); } }

        /// <summary>内部的に生成したデータGUID</summary>
        public DataGUID InternalDataGUID { get { return _guid; } }
        #endregion

        #region 追加したプロパティ

        /// <summary>表示する名前</summary>
        public string NameOnTreeView { get { return Name; } }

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
            // The parent given to the constructor cannot be replaced; any call throws.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// ビジター
        /// </summary>
        /// <param name="visitor">訪問者</param>
        /// <param name="recursive">子に対しても探索を行うか</param>
        public void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            // Visits this node before its children, giving a depth-first pre-order walk; recursive
            // is passed on so the whole subtree is covered.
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
            // Like the other add and delete methods that return null here, this leaves the
            // children unchanged and gives the caller no target node.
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
            // Unlike the null-returning edit methods, deleting a relation on this folder throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// サンプル削除
        /// </summary>
        /// <param name="sample">削除する評価</param>
        /// <returns>削除後のノード</returns>
        public IDataTreeNode DeleteSample(Evaluation sample)
        {
            return null;
        }

        /// <summary>
        /// 作業標準試料削除
        /// </summary>
        /// <param name="target">削除する標準試料</param>
        /// <returns>削除後の作業標準試料ノード</returns>
        public IDataTreeNode DeleteTarget(Evaluation target)
        {
            return null;
        }

        /// <summary>
        /// 作業標準試料関係追加
        /// </summary>
        /// <param name="workingTaget">作業標準試料評価</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddWorkingTarget(Evaluation workingTaget)
        {
            return null;
        }

        /// <summary>
        /// マスタ標準試料関係追加
        /// </summary>
        /// <param name="masterTarget">マスタ標準試料評価</param>
        /// <param name="evaluationToWorkingSamples">作業標準試料に紐づいたサンプル</param>
        /// <returns>追加先のノード</returns>
        public IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {
            return null;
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
        /// 子ノードの検索結果を削除する
        /// </summary>
        /// <param name="node">削除する検索結果ノード</param>
        public void RemoveSearchResult(SearchResultNode node)
        {
            // The Contains check makes removing a node that is not in this folder a no-op.
            if (_childrenCollection.Children.Contains(node))
            {
                _childrenCollection.Remove(node);
            }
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
        }

        /// <summary>
        /// 子ノードに対してデバッグ用のデータツリー表示を呼び出す
        /// </summary>
        public void DebugPrint(int layerNum)
        {
            // Builds two spaces per layer; each child is then printed one layer deeper with
            // layerNum + 1.
            string space = Resources.Empty;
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
            // Matches on node type only; for example, asking for SearchFolderNodeID returns this
            // folder at once, and any other type returns the first non-null result from the
            // children in Children order, or null.
            if (dataTreeNodeTypeID == NodeType)
            {
                return this;
            }

            // The parent type and GUID arguments are passed down unchanged for the children to
            // use.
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
            // Renaming a folder is not supported; Name can still be assigned through its setter.
            throw new NotImplementedException();
        }
        #endregion

        #region 追加したパブリックメソッド
        /// <summary>
        /// 子ノード追加
        /// </summary>
        /// <param name="node">追加する検索結果ノード</param>
        public void AddSearchResult(SearchResultNode node)
        {
            // Adds the node as given; it does not set the child's Parent, which
            // SearchResultNode.RelateParent or ChangeParent does.
            _childrenCollection.Add(node);
        }
        /// <summary>
        /// 子ノードの取得
        /// </summary>
        public IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            // Looking up a result by search setting is not supported here and always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 標準試料から作業標準試料への管理と作業標準試料からマスタ標準試料への管理の切り替え
        /// </summary>
        /// <param name="targetRelationMode">データツリーの作業標準試料の管理モード</param>
        public void ChangeTargetRelationMode(DataTreeTargetRelationMode targetRelationMode)
        {
            // The folder has no relation mode of its own and only passes the mode to each child.
            foreach (var child in Children)
            {
                child.ChangeTargetRelationMode(targetRelationMode);
            }
        }
        /// <summary>
        /// Sorts inside each child only; the order of this folder's own children is left unchanged.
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
            // SearchResultNode refreshes its count label when its batch ends, so calling this
            // after a batch updates each child's displayed count.
            foreach (var child in _childrenCollection.Children)
            {
                child.EndBatchDataUpdate();
            }
        }

        /// <summary>
        /// 最上位ノードを取得する
        /// </summary>
        /// <returns>最上位ノード</returns>
        public IDataTreeNode TopParent()
        {
            // Returns itself whatever its parent is, so SearchResultNode.TopParent, which climbs
            // through its parent, stops at this folder.
            return this;
        }
        #endregion
    }





}
