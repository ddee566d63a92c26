namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// マスク外れ
	/// </summary>
	public class NoMaskException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// マスク外れ 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public NoMaskException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// マスク外れ 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoMaskException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
