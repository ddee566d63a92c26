namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// CQSのテンプレート設定の不正を防ぐための例外
    /// </summary>
	public class WelrevelNotMatchedQCTemplateSettingsException: Libs.Infrastructure.WelrevelApplicationException
	{
        /// <summary>
        /// CQSのテンプレート設定の不正を防ぐための例外
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
		public WelrevelNotMatchedQCTemplateSettingsException(string message) :
			base(message, "")
		{
		}
	}
}
