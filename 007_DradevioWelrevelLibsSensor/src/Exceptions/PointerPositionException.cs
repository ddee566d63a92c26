namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// ポインタ位置エラー
	/// </summary>
	public class PointerPositionException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// ポインタ位置エラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public PointerPositionException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ポインタ位置エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public PointerPositionException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
