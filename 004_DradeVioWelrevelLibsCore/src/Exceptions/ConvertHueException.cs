using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// 色相変換に失敗
    /// </summary>
    /// <remarks>メッセージのみ</remarks>
    public class ConvertHueException : WelrevelRuntimeException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        public ConvertHueException(string message) : base(message)
        {
        }
    }
}
