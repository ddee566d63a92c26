namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 装置異常（エラー２）
	/// </summary>
	public class InstrumentAbnormalitySensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// 装置異常（エラー２） 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public InstrumentAbnormalitySensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 装置異常（エラー２） 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public InstrumentAbnormalitySensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
