namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 工場校正未実施
    /// </summary>
    public class NoCalibrationDataSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 工場校正未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public NoCalibrationDataSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 工場校正未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoCalibrationDataSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
