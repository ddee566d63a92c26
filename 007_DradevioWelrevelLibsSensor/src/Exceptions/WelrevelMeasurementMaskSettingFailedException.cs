namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定条件に沿ったマスク指定に失敗した
    /// </summary>
    public class WelrevelMeasurementMaskSettingFailedException : Infrastructure.WelrevelRuntimeException
    {
        /// <summary>
        /// 測定条件に沿ったマスク指定に失敗した
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelMeasurementMaskSettingFailedException(string message) : base(message)
        {
        }
    }
}
