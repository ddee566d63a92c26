namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// ファームバージョン非対応
    /// </summary>
    public class WelrevelNotSupportedFirmwareVersionException: Libs.Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// ＜コンストラクタ＞<BR/>
        /// ファームバージョン非対応
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelNotSupportedFirmwareVersionException(string message) :
            base(message)
        {
        }
    }
}
