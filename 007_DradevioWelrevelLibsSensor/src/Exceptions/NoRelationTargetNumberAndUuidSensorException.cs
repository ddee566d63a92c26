namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// データ格納エラー
	/// </summary>
	public class NoRelationTargetNumberAndUuidSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// データ格納エラー 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public NoRelationTargetNumberAndUuidSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// データ格納エラー 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public NoRelationTargetNumberAndUuidSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
