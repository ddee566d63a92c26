namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DisplayItem Enum
    /// </summary>
    public enum DisplayItemEnum
    {
        /// <summary>
        /// Numeric
        /// </summary>
        Numeric,

        /// <summary>
        /// Judge
        /// </summary>
        Judgement,

        /// <summary>
        /// NumericJudge
        /// </summary>
        NumericJudgemnt,

        /// <summary>
        /// UpperToleranceDataの略号 ( Upper Tolerance Data ) 
        /// </summary>
        UpperToleranceData,

        /// <summary>
        /// LowerToleranceDataの略号 ( Lower Tolerance Data)
        /// </summary>
        LowerToleranceData,

        /// <summary>
        /// 表示項目なし
        /// </summary>
        None,

        /// <summary>
        /// ターゲットの値
        /// </summary>
        TargetChart,
    }
}
