namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// データツリーの表示モード
    /// </summary>
    public enum DataTreeDisplayMode
    {
        /// <summary>
        /// Shows all data without classification.
        /// </summary>
        AllData,
        /// <summary>
        /// Groups data by target.
        /// </summary>
        TargetClassification,

        /// <summary>
        /// 案件分類
        /// </summary>
        JobClassification,
    }
}
