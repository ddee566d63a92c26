namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 取得したアラートの状態が設定した状態と違う場合
    /// </summary>
	public class StatusErrorApplicationException: Libs.Infrastructure.WelrevelApplicationException
	{
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 取得したアラートの状態が設定した状態と違う場合
        /// 例外初期化
        /// </summary>
        /// <param name="message"> エラーメッセージ </param>
        /// <param name="idString"> ダイアログ表示用メッセージID </param>
        public StatusErrorApplicationException(string message, string idString = "") :
			base(message, idString) 
		{
        }
    }
}
