using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// Z=0平均化処理で、異なるグループのIDマネージャデータ同士を混合した。
    /// </summary>
    public class DataAverageDifferentGroupTraitException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DataAverageDifferentGroupTraitException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
