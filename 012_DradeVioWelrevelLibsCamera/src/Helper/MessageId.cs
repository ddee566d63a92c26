namespace DradeVio.Welrevel.Libs.Infrastructure.Helper
{
    /// <summary>
    /// ログメッセージID
    /// </summary>
    public enum MessageId
    {
        /// <summary>
        /// カメラを適用した ({0}: カメラ)
        /// </summary>
        I018,

        /// <summary>
        /// カメラが見つからない
        /// </summary>
        I019,

        /// <summary>
        /// カメラSDKを読み込めない ({0}: ベンダー, {1}: 例外)
        /// </summary>
        W028,

        /// <summary>
        /// カメラ検出に失敗した ({0}: 例外)
        /// </summary>
        W029,
    }

    /// <summary>
    /// ログメッセージIDの拡張
    /// </summary>
    public static class MessageIdExtensions
    {
        /// <summary>
        /// メッセージIDの書式文字列を返す
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <returns>書式文字列</returns>
        public static string GetMessage(this MessageId id)
        {
            switch (id)
            {
                case MessageId.I018:
                    return "[I018] Camera applied: {0}";
                case MessageId.I019:
                    return "[I019] No camera found.";
                case MessageId.W028:
                    return "[W028] The {0} camera SDK could not be loaded: {1}";
                case MessageId.W029:
                    return "[W029] Camera detection failed: {0}";
                default:
                    return id.ToString();
            }
        }
    }
}
