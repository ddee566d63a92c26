/*
 * Exception signalling that no valid update key exists, holding a fixed message in errorMessage.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelNoUpdateKeyException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelNoUpdateKeyException()
        {
            errorMessage = "No Valid Key Update";
        }
    }
}
