namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// シリアルポートIOエラー、タイムアウトの場合に例外とする
    /// </summary>
    public class SerialPortSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// シリアルポートエラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public SerialPortSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// シリアルポートエラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public SerialPortSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
