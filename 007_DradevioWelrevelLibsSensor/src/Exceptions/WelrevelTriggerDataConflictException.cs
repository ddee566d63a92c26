namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// トリガー解除→トリガー再起動時、
    /// 測定器から受け取ったトリガー測定結果と本体設定が競合した場合
    /// </summary>
	public class WelrevelTriggerDataConflictException : WelrevelSensorException
	{
        /// <summary>
        /// トリガー解除→トリガー再起動時、
        /// 測定器から受け取ったトリガー測定結果と本体設定が競合した場合
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
		public WelrevelTriggerDataConflictException(string message) : base(message)
		{
        }

        /// <summary>
        /// トリガー解除→トリガー再起動時、
        /// 測定器から受け取ったトリガー測定結果と本体設定が競合した場合 (メッセージなし)
        /// </summary>
        public WelrevelTriggerDataConflictException() : base(string.Empty)
        {
        }

        /// <summary>
        /// トリガー解除→トリガー再起動時、
        /// 測定器から受け取ったトリガー測定結果と本体設定が競合した場合
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public WelrevelTriggerDataConflictException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
    }
}
