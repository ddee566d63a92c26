using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// データ平均化処理で共通の測定条件が無い
    /// </summary>
    public class DataAverageNoCommonObservationConditionException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DataAverageNoCommonObservationConditionException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
