namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// モータ駆動異常
	/// </summary>
	public class MotorDrivenSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// モータ駆動異常 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public MotorDrivenSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// モータ駆動異常 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public MotorDrivenSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
