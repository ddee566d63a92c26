namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 光沢校正未実行
	/// </summary>
	public class GlossCalibrationUnexecutedSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// 光沢校正未実行 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public GlossCalibrationUnexecutedSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 光沢校正未実行 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public GlossCalibrationUnexecutedSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
