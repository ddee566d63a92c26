namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// ファインダ異常（エラー３）
	/// </summary>
	public class FinderSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// ファインダ異常（エラー３） 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public FinderSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ファインダ異常（エラー３） 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public FinderSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
