namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定器との接続失敗
    /// </summary>
	public class WelrevelWifiConnectException : Libs.Infrastructure.WelrevelRuntimeException
	{
		/// <summary>
		/// 測定器との接続失敗
		/// </summary>
		/// <param name="message"> エラーメッセージ </param>
		public WelrevelWifiConnectException(string message): base(message)  
		{
        }
    }
}
