namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// データ未格納
	/// </summary>
	public class NoDataSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// データ未格納 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public NoDataSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// データ未格納 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoDataSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
