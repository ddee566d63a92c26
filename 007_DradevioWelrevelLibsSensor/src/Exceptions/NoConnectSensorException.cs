namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// COMMANDマテリアル通信エラー（通信不可）
	/// </summary>
	public class NoConnectSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// COMMANDマテリアル通信エラー（通信不可） 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public NoConnectSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// COMMANDマテリアル通信エラー（通信不可） 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoConnectSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
