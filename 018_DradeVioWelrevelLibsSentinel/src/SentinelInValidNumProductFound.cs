/*
 * Exception for an invalid product count, with a fixed English message placed in errorMessage.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelInvalidNumProductFound : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelInvalidNumProductFound()
        {
            errorMessage = "Number of Product is invalid.";
        }
    }
}
