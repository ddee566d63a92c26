namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// ターゲットデータ保護
	/// </summary>
	public class TargetDataProtectedSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// ターゲットデータ保護 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public TargetDataProtectedSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ターゲットデータ保護 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public TargetDataProtectedSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
