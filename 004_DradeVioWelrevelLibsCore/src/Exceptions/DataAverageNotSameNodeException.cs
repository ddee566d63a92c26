using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// 同一ノードでない為、平均化できない
    /// </summary>
    public class DataAverageNotSameNodeException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DataAverageNotSameNodeException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
