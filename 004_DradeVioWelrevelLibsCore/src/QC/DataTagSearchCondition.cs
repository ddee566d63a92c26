namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// How tag filters are combined in a search.
    /// </summary>
    public enum DataTagSearchCondition
    {
        /// <summary>
        /// 全フィル項目がANDで検索される
        /// </summary>
        AND,

        /// <summary>
        /// 全フィル項目がORで検索される
        /// </summary>
        OR
    }
}
