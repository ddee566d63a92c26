namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 光源オートパワーでレンズ位置を測定器を向けた被照射物に合わせるモードにした際に、
    /// 測定器が目的のレンズ位置に達しなかった場合に発生します。
    /// </summary>
	public class LensPositionSettingSensorException : WelrevelSensorException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// レンズ位置設定 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        public LensPositionSettingSensorException(string message) : base(message)
        { }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// レンズ位置設定 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public LensPositionSettingSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode)
        { }
    }
}
