namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// データ名フォーマット種類
    /// </summary>
    public enum DataNameFormat
    {
        /// <summary>
        /// インデックスフォーマット
        ///   IndexPattern
        /// </summary>
        IndexFormat,

        /// <summary>
        /// 日時付けフォーマット
        ///   DateTimeFormat
        /// </summary>
        DateFormat,

        /// <summary>
        /// ユーザーフォーマット
        /// </summary>
        UserFormat1,

        /// <summary>
        /// ユーザーフォーマット
        /// </summary>
        UserFormat2,

        /// <summary>
        /// ユーザーフォーマット
        /// </summary>
        UserFormat3
    }
}
