namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 蛍光測定未実施
    /// </summary>
	public class NotExhibitFluorescenceSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 蛍光測定未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public NotExhibitFluorescenceSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 蛍光測定未実施 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NotExhibitFluorescenceSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
