using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// 計算に失敗
    /// </summary>
    public class CalculationFailedApplicationException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public CalculationFailedApplicationException(string message, string idString = "") : base(message, idString)
        {
        }
    }

    /// <summary>
    /// 計算が出来ない状態(ex. ベンチマーキングは実行されていない）
    /// </summary>
    public class CalculationNotAvailableApplicationException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public CalculationNotAvailableApplicationException(string message, string idString = "") : base(message, idString)
        {
        }
    }

}
