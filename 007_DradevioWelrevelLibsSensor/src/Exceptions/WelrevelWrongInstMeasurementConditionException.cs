namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 正しくない測定条件の場合の例外
    /// </summary>
	public class WelrevelWrongInstMeasurementConditionException : WelrevelSensorException
	{
        /// <summary>
        /// 正しくない測定条件の場合の例外
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelWrongInstMeasurementConditionException(string message) : base(message)
		{
        }

        /// <summary>
        /// 正しくない測定条件の場合の例外
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public WelrevelWrongInstMeasurementConditionException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
