namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 表示Enum
    /// </summary>
    public enum IsDisplayEnum
    {
        /// <summary>
        /// 操作不要
        /// </summary>
        None,       // 操作不要の場合

        /// <summary>
        /// 表示
        /// </summary>
        IsDisplay   // 表示の場合
    }
}
