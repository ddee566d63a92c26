namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// COMMANDマテリアル通信エラー（通信的なエラー以外の検知）
	/// </summary>
	public class WelrevelCommandTimeoutException : WelrevelSensorException
	{
		/// <summary>
		/// COMMANDマテリアル通信エラー（通信的なエラー以外の検知） 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public WelrevelCommandTimeoutException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// COMMANDマテリアル通信エラー（通信的なエラー以外の検知） 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public WelrevelCommandTimeoutException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
