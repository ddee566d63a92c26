namespace DradeVio.Welrevel.Libs.Core.Exceptions
{
    /// <summary>
    /// 異なる属性が選ばれた
    /// </summary>
    /// <remarks>通常のCalculationFailedApplicationExceptionと同様だが、
    /// spec適合性テストに使用されている</remarks>
    public class DifferentAttributeApplicationException : CalculationFailedApplicationException
    {
        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="idString"></param>
        public DifferentAttributeApplicationException(string message, string idString = "") : base(message, idString)
        {
        }
    }
}
