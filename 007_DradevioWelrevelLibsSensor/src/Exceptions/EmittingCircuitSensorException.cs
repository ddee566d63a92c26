namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 発光回路異常（エラー１）
	/// </summary>
	public class EmittingCircuitSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// 発光回路異常（エラー１） 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public EmittingCircuitSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 発光回路異常（エラー１） 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public EmittingCircuitSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
