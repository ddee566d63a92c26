namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// データ保護
    /// </summary>
    public class DataProtectedSensorException : WelrevelSensorException
    {
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// データ保護 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public DataProtectedSensorException(string message) : base(message)
        {
        }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// データ保護 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public DataProtectedSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
