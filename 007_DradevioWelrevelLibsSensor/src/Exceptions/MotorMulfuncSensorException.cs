namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// モータ駆動不良
	/// </summary>
	public class MotorMulfuncSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// モータ駆動不良 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public MotorMulfuncSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// モータ駆動不良 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public MotorMulfuncSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
