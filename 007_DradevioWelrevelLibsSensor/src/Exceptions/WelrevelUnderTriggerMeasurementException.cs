namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// トリガー測定中に装置異常を検知した
    /// </summary>
    public class WelrevelUnderTriggerMeasurementException : Libs.Infrastructure.WelrevelRuntimeException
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
        /// 例外初期化
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="messageId">ダイアログ表示用メッセージID</param>
        /// <param name="errorCode">エラーコード</param>
        public WelrevelUnderTriggerMeasurementException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message)
        {
            // This is the only constructor, so a message id and error code are always supplied; a
            // null errorCode replaces the empty default.
            this._errorCode = string.Empty;
            this._messageId = messageId;
            this._errorCode = errorCode;
        }

        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        public Infrastructure.IDString MessageId
        {
            // Not a WelrevelSensorException, so callers must catch it separately from device errors
            // and read these values here.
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
