namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// トリガーモード時以外で実施できない操作を
    /// 実施しようとした時の例外
    /// </summary>
	public class WelrevelCalibrationUnexecutedInTriggerModeException : WelrevelSensorException
	{
        /// <summary>
        /// トリガーモード時以外で実施できない操作を
        /// 実施しようとした時の例外
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
		public WelrevelCalibrationUnexecutedInTriggerModeException(string message) : base(message)
		{
        }
        /// <summary>
        /// トリガーモード時以外で実施できない操作を
        /// 実施しようとした時の例外
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public WelrevelCalibrationUnexecutedInTriggerModeException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
