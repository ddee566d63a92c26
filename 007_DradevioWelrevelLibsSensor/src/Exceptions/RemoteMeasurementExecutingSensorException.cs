namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// Remote測定実行中
	/// </summary>
	public class RemoteMeasurementExecutingSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// Remote測定実行中 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public RemoteMeasurementExecutingSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// Remote測定実行中 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public RemoteMeasurementExecutingSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
