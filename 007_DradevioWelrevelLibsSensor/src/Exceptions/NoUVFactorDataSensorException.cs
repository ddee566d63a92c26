namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// UVファクター未格納エラー
    /// </summary>
    public class NoUVFactorDataSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// UVファクター未格納エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public NoUVFactorDataSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// UVファクター未格納エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoUVFactorDataSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
