namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// ハード初期化エラー
	/// </summary>
	public class HardwareInitializationSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// ハード初期化エラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public HardwareInitializationSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ハード初期化エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public HardwareInitializationSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
