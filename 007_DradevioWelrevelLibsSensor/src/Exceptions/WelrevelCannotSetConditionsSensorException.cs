namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 設定操作が完了できない状態の場合の例外
    /// </summary>
	public class WelrevelCannotSetConditionsSensorException : WelrevelSensorException
	{
        /// <summary>
        /// 設定操作が完了できない状態の場合の例外
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
		public WelrevelCannotSetConditionsSensorException(string message) : base(message)
		{
        }

        /// <summary>
        /// 設定操作が完了できない状態の場合の例外
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public WelrevelCannotSetConditionsSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
