namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 計測中エラー
	/// </summary>
	public class MeasuringSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// 計測中エラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public MeasuringSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 計測中エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public MeasuringSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
