/*
 * Exception raised when no HLKey is found, storing a fixed message in errorMessage.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsNotFoundHLKeyException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsNotFoundHLKeyException()
        {
            errorMessage = "Not found HLKey";
        }
    }
}
