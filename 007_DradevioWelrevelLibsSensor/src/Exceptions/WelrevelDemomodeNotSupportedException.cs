namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// デモモードの操作が対応していない
    /// </summary>
    public class WelrevelDemomodeNotSupportedException : Libs.Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// デモモードの操作が対応していない
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelDemomodeNotSupportedException(string message) : base(message)
        {
        }
    }
}
