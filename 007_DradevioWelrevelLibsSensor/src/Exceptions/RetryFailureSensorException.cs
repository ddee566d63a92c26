namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// リトライ失敗
	/// </summary>
	public class RetryFailureSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// リトライ失敗 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public RetryFailureSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// リトライ失敗 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public RetryFailureSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
