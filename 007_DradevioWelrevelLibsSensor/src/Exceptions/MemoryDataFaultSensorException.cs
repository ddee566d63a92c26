namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// メモリーデータ異常
	/// </summary>
	public class MemoryDataFaultSensorException : WelrevelSensorException
	{
		/// <summary>
		/// ＜コンストラクタ＞<BR/>
		/// メモリーデータ異常 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public MemoryDataFaultSensorException(string message) : base(message) 
		{ }

        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// メモリーデータ異常 例外初期化
        /// </summary>
        /// <param name="message"> メッセージ </param>
        /// <param name="messageId"> ダイアログ表示用メッセージID </param>
        /// <param name="errorCode"> エラーコード </param>
        public MemoryDataFaultSensorException(string message, DradeVio.Welrevel.Libs.Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) 
		{ }
	}
}
