namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データ集の操作enum
    /// </summary>
    public enum SkinDataCollectionOperation
    {
        /// <summary>
        /// 測定データの追加
        /// </summary>
        Add,

        /// <summary>
        /// 測定データの削除
        /// </summary>
        Delete,

        /// <summary>
        /// 測定データの更新
        /// </summary>
        Update
    }
}
