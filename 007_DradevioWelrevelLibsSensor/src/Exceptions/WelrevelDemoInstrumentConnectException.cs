namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// デモモード中の接続に関するエラー
    /// 現状勝手切断の場合のみ対応
    /// </summary>
    public class WelrevelDemoInstrumentConnectException : Libs.Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        private Infrastructure.IDString _messageId;

        /// <summary>
        /// エラーコード
        /// </summary>
        private string _errorCode;
        /// <summary>
        /// 勝手切断
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelDemoInstrumentConnectException(string message) : base(message)
        {
            // The message-only constructor leaves ErrorCode empty and MessageId at its default.
            this._errorCode = string.Empty;
        }

        /// <summary>
        /// デモモード中のアラーム情報受信時にみなしRMT切断を検知した場合
        /// 例外初期化
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="messageId">ダイアログ表示用メッセージID</param>
        /// <param name="errorCode">エラーコード</param>
        public WelrevelDemoInstrumentConnectException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message)
        {
            // Empty is replaced by errorCode straight away; a null argument therefore gives a null
            // ErrorCode.
            this._errorCode = string.Empty;
            this._messageId = messageId;
            this._errorCode = errorCode;
        }

        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        public Infrastructure.IDString MessageId
        {
            // Derives from WelrevelRuntimeException, so a disconnect in demo mode is not reported by
            // IsCommunicationError even with an ErrorCode of "11a00000".
            get { return this._messageId; }
            set { this._messageId = value; }
        }

        /// <summary>
        /// エラーコード
        /// </summary>
        public string ErrorCode
        {
            get { return this._errorCode; }
            set { this._errorCode = value; }
        }
    }
}
