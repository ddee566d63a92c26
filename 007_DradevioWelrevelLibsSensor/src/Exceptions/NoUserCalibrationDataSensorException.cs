namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// ユーザー校正未実施
    /// </summary>
    public class NoUserCalibrationDataSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ユーザー校正未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public NoUserCalibrationDataSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ユーザー校正未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoUserCalibrationDataSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
