using System.Globalization;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 文字列の比較等に使用
    /// </summary>
    /// <remarks>
    /// .NET FrameWorkとCore間で比較結果に差異があるため。
    /// </remarks>
    public class ManualCultureInfo
    {
        /// <summary>
        /// 使用するCultureInfoを取得
        /// </summary>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo()
        {
            // Always builds a new CultureInfo from the fixed name, so comparisons use the same
            // culture regardless of the machine's current culture.
            return new CultureInfo("ja-JP");
        }
    }
}
