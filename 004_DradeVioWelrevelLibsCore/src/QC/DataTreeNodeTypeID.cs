namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// These are fixed numbers for node types. The hundreds digit groups the kinds: 1xx roots, 2xx
    /// folders and targets, 3xx samples, 4xx groups, 5xx search, 6xx statistics.
    /// </summary>
    public static class DataTreeNodeTypeID
    {
        /// <summary>
        /// 不正ノードを表すID
        /// </summary>
        public static readonly int InvalidNodeID = 0;
        /// <summary>
        /// 「全測定データ」を表すID
        /// </summary>
        public static readonly int AllDataRootNodeID = 100;
        /// <summary>
        /// 「リファレンスターゲット」を表すID
        /// </summary>
        public static readonly int TargetClassificationRootNodeID = 101;
        /// <summary>
        /// 「全サンプル」を表すID
        /// </summary>
        public static readonly int AllSampleFolderNodeID = 200;
        /// <summary>
        /// 「全ターゲット」を表すID
        /// </summary>
        public static readonly int AllTargetFolderNodeID = 201;
        /// <summary>
        /// 「絶対値モード」を表すID
        /// </summary>
        public static readonly int AbsoluteFolderNodeID = 202;
        /// <summary>
        /// ターゲット区分ノードを表すID
        /// </summary>
        public static readonly int TargetClassificationFolderNodeID = 203;
        /// <summary>
        /// ターゲットを表すID
        /// </summary>
        public static readonly int TargetEvaluationNodeID = 204;
        /// <summary>
        /// 高度集計情報 マスターターゲットを表すID
        /// </summary>
        public static readonly int MasterTargetEvaluationNodeID = 205;
        /// <summary>
        /// 高度集計情報 作業ターゲットを表すID
        /// </summary>
        public static readonly int WorkingTargetEvaluationNodeID = 206;
        /// <summary>
        /// サンプルを表すID
        /// </summary>
        public static readonly int EvaluationNodeID = 300;
        /// <summary>
        /// グループフォルダを表すID
        /// </summary>
        public static readonly int GroupFolderNodeID = 400;
        /// <summary>
        /// 検索結果フォルダを表すID
        /// </summary>
        public static readonly int SearchFolderNodeID = 500;
        /// <summary>
        /// 集計情報を表すID
        /// </summary>
        public static readonly int StatisticNodeID = 600;
        /// <summary>
        /// 検索結果を表すID
        /// </summary>
        public static readonly int SearchResultNodeID = 501;
    }
}
