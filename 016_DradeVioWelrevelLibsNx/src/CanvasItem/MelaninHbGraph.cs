/*
 * Builds what a MelaninHb graph on the canvas needs: a style with fixed descriptors, a view model
 * that holds the graph model, and static extraction that turns data tree nodes into plotted
 * points, tolerance bands and judgements. ExtractNodeData drives the extraction. It resets its
 * outputs and flags target-folder context, then reads target points and tolerances from the parent
 * target node through GetTargetData and GetToleranceData. It then reads evaluation points and
 * judgements from the selected node through GetNodeData, and falls back to NotApplicable
 * judgements when that yields none. Every evaluation row that maps to a display group takes the
 * next x slot, so all the lists share one slot numbering.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Every value is fixed in the constructor and exposed through read-only getters, so a style
    /// instance never changes after creation.
    /// </summary>
    public class MelaninHbGraphStyle : ICanvasItemStyle
    {
        /// <summary>
        /// アイテム ID・アイコン・コンストラクタ
        /// </summary>
        private readonly CanvasItemCode _itemId;
        private readonly string _itemIconStyleId;
        private readonly string _itemCustomStyleId;
        private readonly string _displayString;
        private readonly CanvasObjectType _objectType;

        public MelaninHbGraphStyle() {
            _itemId = CanvasItemCode.MelaninHb;
            // Both style ids are set to empty strings here, and the class offers no way to change
            // them.
            _itemIconStyleId = "";
            _itemCustomStyleId = "";
            // The display name is translated once, at construction, so it follows the language
            // that is active when the style is created.
            _displayString = TheGlobalization.Default.T((IDString)"Id_EvaluationResultUI_MelaninHbGraphItem");
            _objectType = CanvasObjectType.Graph;
        }

        /// <summary>
        /// アイテム ID
        /// </summary>
        public CanvasItemCode ItemId
        {
            get { return _itemId; }
        }

        /// <summary>
        /// アイテム アイコン用のStyle タグ
        /// </summary>
        public string ItemIconStyleId
        {
            get { return _itemIconStyleId; }
        }

        /// <summary>
        /// Custom style
        /// </summary>
        public string ItemCustomStyleId
        {
            get { return _itemCustomStyleId; }
        }

        /// <summary>
        /// アイテム名
        /// </summary>
        public string DisplayString
        {
            get { return _displayString; }
        }

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return _objectType;
            }
        }
    }

    /// <summary>
    /// The view model starts with a fresh model, so GraphModel and GetCanvasItemModel return a
    /// usable instance until SetGraphModel replaces it.
    /// </summary>
    public class MelaninHbGraphViewModel
    {
        private MelaninHbGraphModel _melaninHbGraphModel;

        public MelaninHbGraphViewModel()
        {
            _melaninHbGraphModel = new MelaninHbGraphModel();
        }
        /// <summary>
        /// 設定遷移用グラフモデルの設定
        /// </summary>
        /// <param name="graphModel">メラニンヘモグロビングラフモデル</param>
        public void SetGraphModel(MelaninHbGraphModel graphModel)
        {
            // The reference is stored as given; passing null makes GraphModel and
            // GetCanvasItemModel return null afterwards.
            _melaninHbGraphModel = graphModel;
        }
        /// <summary>
        /// グラフデータ
        /// </summary>
        public MelaninHbGraphModel GraphModel { get { return _melaninHbGraphModel; } }
        /// <summary>
        /// 保存用グラフデータを取得
        /// </summary>
        /// <returns>保存用グラフデータ</returns>
        public ICanvasItemModel GetCanvasItemModel()
        {
            // Returns the same instance that GraphModel exposes, typed as a canvas item model for
            // saving.
            return _melaninHbGraphModel;
        }
    }

    public class MultiChannelData
    {
        /// <summary>
        /// Pairs a grouped tolerance band with the x slot of the evaluation row it came from.
        /// </summary>
        public class MultiChannelToleranceData
        {
            private GraphDataUtil.GroupedToleranceData _toleranceData;
            public GraphDataUtil.GroupedToleranceData ToleranceData { get { return _toleranceData; } set { _toleranceData = value; } }
            private int _axisX;
            public int AxisX { get { return _axisX; } set { _axisX = value; } }

            public MultiChannelToleranceData(GraphDataUtil.GroupedToleranceData toleranceData, int axisX)
            {
                this.ToleranceData = toleranceData;
                this.AxisX = axisX;
            }
        }

        /// <summary>
        /// Holds one value for a group at an x slot.
        /// </summary>
        public class MultiChannelGroupedItemValue
        {
            private GroupTrait _groupTrait;
            public GroupTrait GroupTrait { get { return _groupTrait; } set { _groupTrait = value; } }
            private double _value;
            public double Value { get { return _value; } set { _value = value; } }
            private int _axisX;
            public int AxisX { get { return _axisX; } set { _axisX = value; } }

            public MultiChannelGroupedItemValue(GroupTrait groupTrait, double value, int axisX)
            {
                this.GroupTrait = groupTrait;
                this.Value = value;
                this.AxisX = axisX;
            }
        }

        /// <summary>
        /// Holds the judgement for one display group at the x slot that its evaluation row
        /// occupies.
        /// </summary>
        public class MultiChannelJudgementData
        {
            private GroupTrait _groupTrait;
            public GroupTrait GroupTrait { get { return _groupTrait; } set { _groupTrait = value; } }
            private int _axisX;
            public int AxisX { get { return _axisX; } set { _axisX = value; } }
            private Judgement _judgement;
            public Judgement Judgement { get { return _judgement; } set { _judgement = value; } }

            public MultiChannelJudgementData(GroupTrait groupTrait, int axisX, Judgement judgement)
            {
                this.GroupTrait = groupTrait;
                this.AxisX = axisX;
                this.Judgement = judgement;
            }
        }

        /// <summary>
        /// Nodeのリスト内のデータを抽出する
        /// <param name="dataTree">データツリー</param>
        /// <param name="groupList">表示するグループリスト</param>
        /// <param name="listItem">リスト</param>
        /// <param name="targetDataList">Target点データ</param>
        /// <param name="nodeDataList">Evaluation点データ</param>
        /// <param name="toleranceDataList">許容差データ</param>
        /// <param name="judgementDataList">判定結果データ</param>
        /// <param name="isAllTargetFolder">ターゲットフォルダ選択フラグ</param>
        /// </summary>
        public static void ExtractNodeData(
            DataTree dataTree, IList<GroupTrait> groupList, IListItem listItem,
            out IList<GraphLineData.LineData> targetDataList,
            out IList<GraphLineData.LineData> nodeDataList,
            out IList<MultiChannelToleranceData> toleranceDataList,
            out IList<MultiChannelJudgementData> judgementDataList,
            out bool isAllTargetFolder
        ) {
            // All outputs are assigned before any early return, so callers always get empty lists
            // and false rather than null.
            targetDataList = new List<GraphLineData.LineData>();
            nodeDataList = new List<GraphLineData.LineData>();
            toleranceDataList = new List<MultiChannelToleranceData>();
            judgementDataList = new List<MultiChannelJudgementData>();
            isAllTargetFolder = false;
            
            // Without a list item nothing is extracted, and the graph receives only empty data.
            if (listItem == null)
            {
                // リストが見つからない場合は非表示
                return;
            }
            // リストアイテム変更で選択されたリストを逐次取得するため、フォルダ判定できていない
            var currentNode = dataTree.TheCurrentSelectedNode;
            var parent = dataTree.CurrentParentNode;
            var current = dataTree.TheCurrentSelectedNode;
            if (currentNode is AllTargetFolderNode ||
                parent is AllTargetFolderNode ||
                current is TargetClassificationFolderNode
            ) {
                isAllTargetFolder = true;
            }

            // This stays null when no parent target is found, and it is still handed to
            // CreateJudgementNotApplicableData below.
            IDataTreeNode parentTargetNode = null;
            if (DisplayNodeSelector.TryGetParentTargetNode(dataTree, out parentTargetNode)) {
                // targetの解析データ格納
                GetTargetData(parentTargetNode, groupList, listItem, out targetDataList, out toleranceDataList);
            }

            // 選択されているノードから解析データ読分を仕分け
            GetNodeData(dataTree.TheCurrentSelectedNode, groupList, listItem, out nodeDataList, out judgementDataList);
            // The fallback numbers its slots over the target's rows, so its NotApplicable entries
            // line up with the target points from GetTargetData.
            if (judgementDataList.Count == 0) {
                // 判定なし
                CreateJudgementNotApplicableData(parentTargetNode, groupList, out judgementDataList);
            }
        }

        /// <summary>
        /// ターゲット解析データの読分処理
        /// <param name="node">Node情報</param>
        /// <param name="groupList">表示するグループリスト</param>
        /// <param name="listItem">リスト</param>
        /// <param name="targetDataList">Target点データ</param>    
        /// <param name="toleranceDataList">許容差データ</param>        
        /// </summary>
        public static void GetTargetData(
            IDataTreeNode node,
            IList<GroupTrait> groupList,
            IListItem listItem,
            out IList<GraphLineData.LineData> targetDataList,
            out IList<MultiChannelToleranceData> toleranceDataList
        ) {
            // Both outputs are created before the target check, so a node without a target yields
            // empty lists.
            targetDataList = new List<GraphLineData.LineData>();
            toleranceDataList = new List<MultiChannelToleranceData>();
            Target target;
            if (!GraphDataUtil.TryGetTarget(node, out target))
            {
                return;
            }

            // The slot advances only for rows that map to a display group. For example, with rows
            // 0 to 3 and row 1 unmatched, rows 0, 2 and 3 take slots 0, 1 and 2, with no gap.
            int axisX = 0;

            for (int row = 0; row < node.Evaluation.Rows; ++row) {
                // チャンネルリストから解分・読分

                GroupTrait dispGroup;
                GroupTrait evaluationGroup;
                // The evaluation group is used to look up tolerances and results, while the
                // display group labels the output.
                if (GraphDataUtil.TryGetGroupTrait(node.Evaluation, row, groupList, out evaluationGroup, out dispGroup))
                {
                    // 許容差データの解析
                    GetToleranceData(target, evaluationGroup, dispGroup, listItem, axisX, ref toleranceDataList);

                    // 解析データ読分
                    var target_data = targetDataList.Where(data => data.GroupTrait.Equals(dispGroup)).FirstOrDefault();
                    if (target_data == null) {
                        target_data = new GraphLineData.LineData(dispGroup, new List<GraphLineData.LinePointData>());
                        targetDataList.Add(target_data);
                    }

                    // 読分データに追記
                    var result = GraphDataUtil.GetEvaluationResult(node.Evaluation, evaluationGroup, listItem);
                    var numericalResult = result as NumericalEvaluationResult;
                    if (numericalResult != null) {
                        // Each point is centred in its slot; for example, slot 2 plots at x = 2.5.
                        target_data.PointDataList.Add(new GraphLineData.LinePointData(
                            new HtPoint(axisX + 0.5, numericalResult.Value), node.IsSelected));
                    }
                    else {
                        var colorimetricResult = result as ColorimetricEvaluationResult;
                        // A colorimetric value is plotted only if it parses as a double under the
                        // current culture; otherwise the slot is left empty.
                        if (colorimetricResult != null && double.TryParse(colorimetricResult.Value, out var _value)) {
                            target_data.PointDataList.Add(new GraphLineData.LinePointData(
                                new HtPoint(axisX + 0.5, _value), node.IsSelected));
                        }
                    }
                    // ラベル用カウンタ更新
                    ++axisX;
                }
            }
        }

        /// <summary>
        /// 解析データの読分処理
        /// <param name="node">Node情報</param>
        /// <param name="groupList">表示するグループリスト</param>
        /// <param name="listItem">リスト</param>
        /// <param name="nodeDataList">Evaluation点データ</param>
        /// <param name="judgementDataList">判定結果データ</param>        
        /// </summary>
        public static void GetNodeData(
            IDataTreeNode node, 
            IList<GroupTrait> groupList,
            IListItem listItem,
            out IList<GraphLineData.LineData> nodeDataList, 
            out IList<MultiChannelJudgementData> judgementDataList
        ) {
            // Both outputs start empty, so every early return below yields empty lists.
            nodeDataList = new List<GraphLineData.LineData>();
            judgementDataList = new List<MultiChannelJudgementData>();

            if (node == null)
            {
                return;
            }

            // A node that is not an evaluation type and has no children has nothing to plot.
            if (!IsAvailabletNodeData(node.NodeType) && node.Children.Count <= 0)
            {
                return;
            }

            // When the node has children, the first child is read whatever the node's type. The
            // node itself is read only when it is an evaluation-type leaf whose parent is not a
            // target classification folder.
            IDataTreeNode evaluationNode=null;
            if (!IsAvailabletNodeData(node.NodeType)) {
                if (node.Children.Count > 0) {
                    evaluationNode = node.Children.FirstOrDefault();
                }
            }
            else {
                if (node.Children.Count > 0) {
                    // 選択ノードの子供ノードを参照する
                    evaluationNode = node.Children.FirstOrDefault();
                }
                else {
                    if (node.HasParent &&
                        node.Parent.NodeType == DataTreeNodeTypeID.TargetClassificationFolderNodeID
                    ) {
                        return;
                    }
                    evaluationNode = node;
                }
            }

            // Search results, classification folders and nodes without an evaluation are rejected,
            // so only real evaluation data reaches the row loop.
            if (evaluationNode is SearchResultNode ||
                evaluationNode is TargetClassificationFolderNode ||
                evaluationNode.Evaluation == null
            ) {
                return;
            }

            int axisX = 0;
            for (int row = 0; row < evaluationNode.Evaluation.Rows; ++row) {
                // チャンネルリストから解分・読分
                GroupTrait dispGroup;
                GroupTrait evaluationGroup;
                if (GraphDataUtil.TryGetGroupTrait(evaluationNode.Evaluation, row, groupList, out evaluationGroup, out dispGroup)) {
                    // The judgement comes from GetOrCalculateResult and is recorded for every
                    // matched row, even when the plotted value below cannot be parsed.
                    var judgement = evaluationNode.Evaluation.GetOrCalculateResult(evaluationGroup, listItem).Judgement;
                    //　判定データ
                    judgementDataList.Add(new MultiChannelJudgementData(dispGroup, axisX, judgement));
                    // 解析データ読分
                    var nodeData = nodeDataList.Where(data => data.GroupTrait.Equals(dispGroup)).FirstOrDefault();
                    if (nodeData == null) {
                        nodeData = new GraphLineData.LineData(dispGroup, new List<GraphLineData.LinePointData>());
                        nodeDataList.Add(nodeData);
                    }

                    // 読分データに追記
                    var result = GraphDataUtil.GetEvaluationResult(evaluationNode.Evaluation, evaluationGroup, listItem);
                    var numericalResult = result as NumericalEvaluationResult;
                    if (numericalResult != null) {
                        nodeData.PointDataList.Add(new GraphLineData.LinePointData(
                            new HtPoint(axisX + 0.5, numericalResult.Value), evaluationNode.IsSelected));
                    }
                    else {
                        var colorimetricResult = result as ColorimetricEvaluationResult;
                        if (colorimetricResult != null && double.TryParse(colorimetricResult.Value, out var _value)) {
                            nodeData.PointDataList.Add(new GraphLineData.LinePointData(
                                new HtPoint(axisX + 0.5, _value), evaluationNode.IsSelected));
                        }
                    }
                    // ラベル用カウンタ更新
                    ++axisX;
                }
            }
        }
        /// <summary>
        /// ターゲットから判定がない場合のデータ生成
        /// <param name="node">Node情報</param>
        /// <param name="groupList">表示するグループリスト</param>
        /// <param name="judgementDataList">判定結果データ</param>        
        /// </summary>
        private static void CreateJudgementNotApplicableData(IDataTreeNode node, IList<GroupTrait> groupList, out IList<MultiChannelJudgementData> judgementDataList)
        {
            // The output is assigned before the target check, so a missing target leaves an empty
            // list.
            judgementDataList = new List<MultiChannelJudgementData>();
            Target target;
            if (!GraphDataUtil.TryGetTarget(node, out target)) return;
            int axisX = 0;
            // The slot numbering matches GetTargetData's loop, so each NotApplicable entry aligns
            // with the same target slot.
            for (int row = 0; row < node.Evaluation.Rows; ++row) {
                // チャンネルリストから解分・読分
                GroupTrait dispGroup, evaluationGroup;
                if (GraphDataUtil.TryGetGroupTrait(node.Evaluation, row, groupList, out evaluationGroup, out dispGroup)) {
                    judgementDataList.Add(new MultiChannelJudgementData(dispGroup, axisX, Judgement.NotApplicable));
                    ++axisX;
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// A tolerance is appended only when the target holds one for the evaluation group and the
        /// upper and lower limits can be derived. The entry is keyed by the display group at the
        /// caller's slot, and its last two constructor arguments are NaN.
        /// </summary>
        private static void GetToleranceData(
            Target target, GroupTrait evaluationGroup, GroupTrait dispGroup, IListItem listItem, int axisX,
            ref IList<MultiChannelToleranceData> toleranceDataList
            ) {
            BankTolerance bankTolerance;
            if (target.Tolerances.TryGetValue(evaluationGroup, out bankTolerance))
            {
                double dTolSpecMax, dTolSpecMin, dToleranceMax, dToleranceMin, dBaseValue, dReplacementValue;
                if (GraphDataUtil.TryGetUpperLowerTolerance(bankTolerance, listItem, out dTolSpecMax, out dTolSpecMin, out dToleranceMax, out dToleranceMin, out dBaseValue, out dReplacementValue))
                {
                    toleranceDataList.Add(new MultiChannelData.MultiChannelToleranceData(new GraphDataUtil.GroupedToleranceData(dispGroup, dTolSpecMax, dTolSpecMin, dToleranceMax, dToleranceMin, Double.NaN, Double.NaN), axisX));
                }
            }
        }

        /// <summary>
        /// Exactly these four node types count as carrying evaluation data of their own;
        /// GetNodeData uses this to decide whether to read the node or its first child.
        /// </summary>
        private static bool IsAvailabletNodeData(int nodeType) {
            return nodeType == DataTreeNodeTypeID.EvaluationNodeID ||
                    nodeType == DataTreeNodeTypeID.TargetEvaluationNodeID ||
                    nodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID ||
                    nodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID;
        }

        /// <summary>
        /// This is the same set as IsAvailabletNodeData without the plain evaluation node type.
        /// </summary>
        private static bool IsTargetNodeData(int nodeType)
        {
            return nodeType == DataTreeNodeTypeID.TargetEvaluationNodeID ||
                   nodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID ||
                   nodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID;
        }
        #endregion
    }
}
