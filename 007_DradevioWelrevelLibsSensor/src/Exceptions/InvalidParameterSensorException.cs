namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// パラメータエラー
	/// </summary>
	public class InvalidParameterSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// パラメータエラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public InvalidParameterSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// パラメータエラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public InvalidParameterSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
