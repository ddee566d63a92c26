/*
 * Exception signalling that too few activations remain, with a fixed message in its own
 * errorMessage property.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsActivationNumberInsuffucientException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsActivationNumberInsuffucientException()
        {
            errorMessage = "Activation number is insufficient";
        }
    }
}
