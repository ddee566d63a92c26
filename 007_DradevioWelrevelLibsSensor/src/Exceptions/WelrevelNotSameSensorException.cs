namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 接続してきた測定器が前回までの測定器と異なる場合
    /// </summary>
    public class WelrevelNotSameSensorException : Libs.Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// 接続してきた測定器が前回までの測定器と異なる場合
        /// 例外初期化
        /// </summary>
        /// <param name="message"> エラーメッセージ </param>
        public WelrevelNotSameSensorException(string message) : base(message)
        {
        }
    }
}
