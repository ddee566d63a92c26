namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// データ受信エラー
	/// </summary>
	public class ReceivedDataEndFuncSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// データ受信エラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public ReceivedDataEndFuncSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// データ受信エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public ReceivedDataEndFuncSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
