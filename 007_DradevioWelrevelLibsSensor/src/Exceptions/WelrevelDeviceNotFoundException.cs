namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定器が見つからない
    /// </summary>
    public class WelrevelDeviceNotFoundException : Libs.Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// 例外初期化
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelDeviceNotFoundException(string message) : base(message)
        {
        }
    }
}
