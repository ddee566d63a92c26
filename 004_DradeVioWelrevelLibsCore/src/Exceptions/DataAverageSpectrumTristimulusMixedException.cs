using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// Z=0平均化処理で、測定データが三刺激値とSPD測定データが混在
    /// </summary>
    public class DataAverageSpectrumTristimulusMixedException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DataAverageSpectrumTristimulusMixedException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
