/*
 * English messages for the SQLite node server, returned as literals. This class shares the name
 * Resources with VALLANOR.Common.Properties.Resources, so code that imports both namespaces must
 * qualify it.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    /// <summary>
    /// SQLiteサーバーのメッセージ
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// This is a plain ":" string to print. IDString.Colon has the same text but is a
        /// translation key.
        /// </summary>
        public static string Colon => ":";

        /// <summary>
        /// The text ends in ": " so a value can follow directly, giving for example "The port is
        /// already in use: 5000".
        /// </summary>
        public static string NodeServerReusedPort => "The port is already in use: ";

        public static string NodeServerNoIPAddress => "No IP address is available.";

        public static string NodeServerServiceIsNotReady => "The service is not ready.";

        public static string NodeServerInvalidPassword => "The password is invalid.";

        public static string NodeServerNoResponse => "No response.";

        public static string NodeServerAccepted => "Accepted: ";

        public static string NodeServerStopped => "The server has stopped.";

        public static string NodeServerInvalidRecvData => "The received data is invalid.";

        public static string NodeServerInvalidSendData => "The data to send is invalid.";

        public static string NodeServerFailedSend => "Failed to send.";

        public static string NodeServerPasswordIsNull => "The password is empty.";

        public static string NodeServerFailedToConnect => "Failed to connect.";

        public static string NodeServerPasswordMismatch => "The password does not match.";
    }
}
