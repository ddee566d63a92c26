namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 実行不可
	/// </summary>
	public class DisableCommandSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// 実行不可 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public DisableCommandSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 実行不可 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public DisableCommandSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
