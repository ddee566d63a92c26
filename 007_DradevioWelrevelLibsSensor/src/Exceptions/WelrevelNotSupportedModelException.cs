namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 世代間またいだ接続が発生した場合はエラー
    /// </summary>
    public class WelrevelNotSupportedModelException : Libs.Infrastructure.WelrevelApplicationException
    {
        /// <summary>
        /// 世代間またいだ接続が発生した場合
        /// </summary>
        /// <param name="message"> エラーメッセージ </param>
        public WelrevelNotSupportedModelException(string message) :
            base(message, "")
        {
        }
    }
}
