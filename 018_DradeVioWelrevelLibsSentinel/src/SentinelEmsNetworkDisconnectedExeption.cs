/*
 * Exception for a lost network connection, with a fixed English message stored in errorMessage.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsNetworkDisconnectedExeption : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsNetworkDisconnectedExeption()
        {
            errorMessage = "NetWork Disconnected";
        }
    }
}
