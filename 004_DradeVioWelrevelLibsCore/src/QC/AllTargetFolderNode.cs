/*
 * Turns the shared target-folder base into the folder that holds all targets. It supplies its own
 * node type, a display name with a target count, the search copy and the creation of working and
 * master target nodes. The child collection, the batch flag and AddTarget come from the base
 * class. Each change to the child collection recounts the displayed name unless a batch update is
 * open. GetSearchResult returns a separate folder flagged as under a search node.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Folder for all target evaluations, in which both AddRelation overloads and DeleteRelation
    /// return null without changing anything.
    /// </summary>
    public class AllTargetFolderNode : TargetFolderNodeBase
    {
        string _nameOnTreeView;

        /// <summary>
        /// 表示用ノード名
        /// </summary>
        /// <remarks>
        /// グローバライズ対象</remarks>
        public override string NameOnTreeView
        {
            get { return _nameOnTreeView; }
            set { this.SetProperty<string>(ref this._nameOnTreeView, value); }
        }

        /// <summary>
        /// Name is set before the first manual recount so that the initial NameOnTreeView already
        /// includes it. The handler is attached afterwards, for later changes only.
        /// </summary>
        public AllTargetFolderNode(IDataTreeNode parentNode, bool isUnderSearchNode = false)
            : base(parentNode, isUnderSearchNode)
        {
            Name = TheGlobalization.Default.T(Resources._1_0431);

            OnChildrenChanged(this, null);
            _childrenCollection.OnChildrenChanged += OnChildrenChanged;
        }

        /// <summary>
        /// ツリーノードのノードタイプID
        /// </summary>
        public override int NodeType
        {
            get { return DataTreeNodeTypeID.AllTargetFolderNodeID; }
        }

        /// <summary>EvaluationNodeに訪問する</summary>
        /// <param name="visitor">EvaluationNodeに訪問する訪問者</param>
        /// <param name="recursive">再帰的に親ノードの子を訪問するかどうか(true: する, false: しない)</param>
        public override void Accept(IEvaluationNodeVisitor visitor, bool recursive)
        {
            // Pre-order walk: the visitor sees this folder before its children, and the recursive
            // flag is passed down unchanged.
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
        /// 作業用ターゲットを追加する
        /// </summary>
        /// <param name="workingTarget">追加する作業用ターゲットの評価値</param>
        public override IDataTreeNode AddWorkingTarget(Evaluation workingTarget)
        {
            // The new node gets this folder as its parent and false as its last argument, and is
            // then added through the base's AddEvaluationNodeToChildren.
            var node = new WorkingTargetEvaluationNode(workingTarget, this, false);
            return AddEvaluationNodeToChildren(node);
        }

        /// <summary>
        /// マスターターゲットを追加する
        /// </summary>
        /// <param name="masterTarget">追加するターゲットの評価値</param>
        public override IDataTreeNode AddMasterTarget(Evaluation masterTarget, Dictionary<DataGUID, List<Evaluation>> evaluationToWorkingSamples)
        {

            // The evaluationToWorkingSamples map is not consulted, and the master node starts with
            // an empty list of working-target nodes.
            var node = new MasterTargetEvaluationNode(masterTarget, this, new List<WorkingTargetEvaluationNode>(), false);
            return AddEvaluationNodeToChildren(node);
        }

        /// <summary>
        /// このフォルダノードに含まれる子ノードを追加する
        /// </summary>
        /// <param name="node">追加したいノード</param>
        /// <returns>追加されたノード</returns>
        public IDataTreeNode AddNode(IDataTreeNode node)
        {
            // The node is reparented first, and the first matching type then decides the path.
            // Group folders are added as they are, while target nodes are rebuilt from their
            // Evaluation through the matching Add method, so the node returned is the caller's and
            // not the one placed in the tree. A node of any other type is reparented but not
            // added.
            node.ChangeParent(this);

            if (node is GroupFolderNode)
            {
                _childrenCollection.Add(node);
            }
            else if (node is TargetEvaluationNode)
            {
                AddTarget(node.Evaluation);
            }
            else if (node is MasterTargetEvaluationNode)
            {
                // Null is passed for the working-sample map, which AddMasterTarget does not read.
                AddMasterTarget(node.Evaluation,null);
            }
            else if (node is WorkingTargetEvaluationNode)
            {
                AddWorkingTarget(node.Evaluation);
            }

            return node;
        }
        
        /// <summary>
        /// このフォルダノードに含まれるリレーションを追加する
        /// </summary>
        /// <param name="relation">リレーション情報</param>
        /// <param name="absoluteToSample">Absolute-Sampleのリレーション情報</param>
        /// <returns>ターゲットが追加されたノード</returns>
        public override IDataTreeNode AddRelation(Evaluation relation, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }
        public override IDataTreeNode AddRelation(Evaluation relationToWorking, Evaluation relationToMaster, Evaluation absoluteToSample, bool doSort = true)
        {
            return null;
        }
        /// <summary>このフォルダノードに含まれるリレーションを削除する</summary>
        /// <param name="relation">リレーション情報</param>
        /// <param name="sampleTpAbsolute">absolute情報</param>
        /// <returns>ターゲットが削除されたノード</returns>
        public override IDataTreeNode DeleteRelation(Evaluation relation, Evaluation sampleTpAbsolute)
        {
            return null;
        }

        public override IDataTreeNode GetSearchResult(SearchDataSetting setting)
        {
            List<IDataTreeNode> result = new List<IDataTreeNode>();
            // Each child's result is kept only when it is not null, and no results at all give
            // null instead of an empty folder.
            foreach (var child in Children)
            {
                var searchResult = child.GetSearchResult(setting);
                if (searchResult != null)
                {
                    result.Add(searchResult);
                }
            }
            if (result.Any())
            {
                // The copy has this folder's Parent, is flagged as under a search node, and is
                // filled through the base's AddTargetNode.
                var searchedNode = new AllTargetFolderNode(Parent, true);
                foreach (var node in result)
                {
                    searchedNode.AddTargetNode(node);
                }
                return searchedNode;
            }
            return null;
        }

        /// <summary>
        /// _childrenCollectionが更新された時に、表示用ノード名を更新する
        /// </summary>
        /// <param name="sender">変更元のCollection</param>
        /// <param name="e">未使用</param>
        void OnChildrenChanged(object sender, EventArgs e)
        {
            // Recounting is held back while a batch is open.
            if (!_updating)
            {
                UpdateNameOnTreeView();
            }
        }

        /// <summary>
        /// ツリー上のノード名を更新する
        /// </summary>
        private void UpdateNameOnTreeView()
        {
            // Same rule as in the sample folder: a group folder adds its child count and any other
            // child adds one.
            int count = 0;
            foreach (var child in Children)
            {
                if (child.NodeType == DataTreeNodeTypeID.GroupFolderNodeID)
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
        /// 一括データ更新開始
        /// </summary>
        /// <remarks>ノード名を変更するイベントでノード名表示が重くなるため、一定間隔で表示を更新する</remarks>
        public override void BeginBatchDataUpdate()
        {
            // Set before StartBatch so that the recount is held back for the whole batch.
            _updating = true;
            _childrenCollection.StartBatch();
        }

        /// <summary>
        /// 一括データ更新終了
        /// </summary>
        public override void EndBatchDataUpdate()
        {
            // After the batch closes, the name is recounted once directly.
            _updating = false;
            _childrenCollection.EndBatch();
            UpdateNameOnTreeView();
        }

        public override IDataTreeNode TopParent()
        {
            // This folder is treated as its own top node.
            return this;
        }
    }
}
