namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	/// <summary>
	/// 引数範囲外
	/// </summary>
	public class WelrevelArgumentOutOfRangeSensorException : WelrevelSensorException
	{
		/// <summary>
		/// 実行コマンド
		/// </summary>
		private string _command;

		/// <summary>
        /// ＜コンストラクタ＞<BR/>
		/// 引数範囲外 例外初期化
		/// </summary>
		/// <param name="message"> メッセージ </param>
		public WelrevelArgumentOutOfRangeSensorException(string message): base(message)  
		{ }


		/// <summary>
		/// 実行コマンド
		/// </summary>
		public string Command
		{
			// Nothing in this class assigns Command, so it stays null and is never part of the
			// message.
			get { return this._command; }
			private set { this._command = value; }
		}
	}
}
