using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// XYZに負の値が含まれています。
    /// </summary>
    public class XyzHasNegativeValueException : WelrevelApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public XyzHasNegativeValueException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
