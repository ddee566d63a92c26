/*
 * Defines the JSON messages exchanged with the node server: command numbers, result codes, the
 * protocol version, and one class per request and reply. JsonProperty attributes fix the lowercase
 * keys used on the wire, such as "cmdnumber" and "rc". Every message carries version and
 * cmdnumber, requests add password, and replies add rc. The classes are flat rather than derived
 * from CommonRequest, so each one repeats the shared fields.
 */
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    /// <summary>
    /// SQLite Server Node Command class for Welrevel WS
    /// </summary>
    public class NodeCommand
    {
        #region Node Command

        /// <summary>
        /// Numbering starts at 1, so Disconnect is 2, Query is 3 and Unknown is 4. Values are cast
        /// to int before they go into cmdnumber.
        /// </summary>
        public enum CommandNumber : byte
        { 
            Connect = 1,
            Disconnect,
            Query,
            Unknown
        }

        /// <summary>
        /// OK is 0, NG 1, ERROR 2 and FATAL 3. NodeClient treats only 0 as success.
        /// </summary>
        public enum CommandResult : byte
        {
            OK = 0,
            NG,
            ERROR,
            FATAL
        }

        /// <summary>
        /// Starts at 1 and is copied into every outgoing request. The private setter limits changes
        /// to this class.
        /// </summary>
        public static uint Version { get; private set; }= 1;

        /// <summary>
        /// Carries just the three fields that every request class repeats: version, cmdnumber and
        /// password.
        /// </summary>
        [JsonObject("CommonRequest")]
        public class CommonRequest
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }
        }

        /// <summary>
        /// On top of the common fields, the sender's IP address and port, which NodeClient fills
        /// from the local machine.
        /// </summary>
        [JsonObject("ConnectRequest")]
        public class ConnectRequest
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }

            [JsonProperty("ipaddress")]
            public string Ipaddress { get; set; }

            [JsonProperty("port")]
            public int Port { get; set; }
        }

        /// <summary>
        /// Mirrors the connect request's address and port and adds rc. NodeClient also uses this
        /// shape to read disconnect replies.
        /// </summary>
        [JsonObject("ConnectResponse")]
        public class ConnectResponse
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            /// <summary>
            /// A CommandResult value carried as an int; 0 means OK.
            /// </summary>
            [JsonProperty("rc")]
            public int Rc { get; set; }

            [JsonProperty("ipaddress")]
            public string Ipaddress { get; set; }

            [JsonProperty("port")]
            public int Port { get; set; }
        }

        [JsonObject("DisconnectRequest")]
        public class DisconnectRequest
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("ipaddress")]
            public string Ipaddress { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }
        }

        /// <summary>
        /// Only version, cmdnumber and rc, with no address fields.
        /// </summary>
        [JsonObject("DisconnectResponse")]
        public class DisconnectResponse
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("rc")]
            public int Rc { get; set; }
        }


        [JsonObject("QueryRequest")]
        public class QueryRequest
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }

            /// <summary>
            /// Holds the query text, already encrypted by NodeClient when a cipher is available.
            /// </summary>
            [JsonProperty("query")]
            public string Query { get; set; }
        }

        [JsonObject("QueryResponse")]
        public class QueryResponse
        {
            [JsonProperty("version")]
            public uint Version { get; set; }

            [JsonProperty("cmdnumber")]
            public int Cmdnumber { get; set; }

            [JsonProperty("rc")]
            public int Rc { get; set; }

            /// <summary>
            /// Holds the query result in the form the server sends it; NodeClient decrypts it
            /// before returning it to the caller.
            /// </summary>
            [JsonProperty("result")]
            public string Result { get; set; }
        }
        #endregion Node Command
    } // end NodeCommand
}
