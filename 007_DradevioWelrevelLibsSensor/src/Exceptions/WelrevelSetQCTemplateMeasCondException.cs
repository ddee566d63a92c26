namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// CQSのテンプレート測定条件の取得に失敗
    /// </summary>
    public class WelrevelSetQCTemplateMeasCondException : Libs.Infrastructure.WelrevelApplicationException
    {
        /// <summary>
        /// CQSのテンプレート測定条件の取得に失敗
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public WelrevelSetQCTemplateMeasCondException(string message) :
            base(message, "")
        {
        }
    }
}
