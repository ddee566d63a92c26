namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定条件設定フロー実行中にキャンセルされる例外
    /// </summary>
    public class WelrevelSetMeasurementConditionCancelException : Infrastructure.WelrevelApplicationException
    {
        /// <summary>
        /// 測定条件設定フロー実行中にキャンセルされる例外
        /// </summary>
        /// <param name="message"> エラーメッセージ </param>
        public WelrevelSetMeasurementConditionCancelException(string message) :
            base(message, "")
        {
        }
    }
}
