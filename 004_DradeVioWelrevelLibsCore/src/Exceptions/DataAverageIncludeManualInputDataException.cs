using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// データ平均化処理で手入力データを含んでいる。平均化で削除する手入力情報は無いため
    /// </summary>
    public class DataAverageIncludeManualInputDataException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DataAverageIncludeManualInputDataException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
