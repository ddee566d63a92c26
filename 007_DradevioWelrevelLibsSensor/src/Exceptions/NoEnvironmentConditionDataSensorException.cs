namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 環境条件コード未格納
    /// </summary>
    public class NoEnvironmentConditionDataSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 環境条件コード未格納 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public NoEnvironmentConditionDataSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 環境条件コード未格納 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoEnvironmentConditionDataSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
