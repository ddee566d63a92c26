namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定領域のサイズ・位置が不正
    /// </summary>
    public class WelrevelInvalidMeasurementAreaSettingException : Libs.Infrastructure.WelrevelRuntimeException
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
        /// 測定領域のサイズ・位置が不正
        /// 例外初期化
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelInvalidMeasurementAreaSettingException(string message) : base(message)
        {
            // With only a message, ErrorCode is empty and MessageId is left at its default value.
            this._errorCode = string.Empty;
        }

        /// <summary>
        /// 測定領域のサイズ・位置が不正
        /// 例外初期化
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="messageId">ダイアログ表示用メッセージID</param>
        /// <param name="errorCode">エラーコード</param>
        public WelrevelInvalidMeasurementAreaSettingException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message)
        {
            // The empty value is overwritten at once by errorCode, so passing null still gives a
            // null ErrorCode.
            this._errorCode = string.Empty;
            this._messageId = messageId;
            this._errorCode = errorCode;
        }

        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        public Infrastructure.IDString MessageId
        {
            // This type derives from WelrevelRuntimeException, not WelrevelSensorException, so
            // IsCommunicationError cannot be called on it even though it carries the same two
            // values.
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
