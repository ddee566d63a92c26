/*
 * Client side of a JSON request/reply exchange with a node server over TCP. Each public request
 * builds a NodeCommand message, serializes it, sends it over a fresh connection opened by
 * RequestServerResponse, and parses the reply. Every request carries connectPassword, which stays
 * empty until SetConnectPassword succeeds, so that call belongs before the others. Query text is
 * encrypted on the way out and the result decrypted on the way back, using the cipher obtained in
 * the constructor. Errors come back as false or an empty string, and caught exceptions are logged
 * rather than rethrown.
 */
using System;
using System.Net.Sockets;

namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    /// <summary>
    /// SQLite Server Node Client class for WelrevelWS
    /// </summary>
    public class NodeClient : Node
    {
        /// <summary>
        /// Holds the TcpClient from the most recent request; each RequestServerResponse call
        /// assigns a new one, and Dispose closes whichever is held at that time.
        /// </summary>
        private TcpClient client = null;
        private readonly WelrevelCipher htSqliteCipher;
        private readonly int portNumber = -1;
        private readonly string ipAddress = string.Empty;
        /// <summary>
        /// Sent unchanged in connect, disconnect and query messages; it is the hashed, then
        /// encrypted form produced by SetConnectPassword.
        /// </summary>
        private string connectPassword = string.Empty;

        public override void Dispose()
        {
            client?.Close();
        }

        public NodeClient(string ipAddress, int port)
        {
            portNumber = port;
            this.ipAddress = ipAddress;
            htSqliteCipher = WelrevelCipher.GetInstance();
        }
        
        /// <summary>
        /// Opens a new connection for every call and performs exactly one send followed by one
        /// receive. Callers treat an empty return as failure, and an empty string is returned for a
        /// failed send, an empty reply or any exception.
        /// </summary>
        private string RequestServerResponse(string senddata)
        {
            try
            {
                client = new TcpClient(ipAddress, portNumber);

                using (NetworkStream stream = client.GetStream())
                {

                    // Timeouts are in milliseconds: 10 seconds to write the request, 15 seconds to
                    // wait for the reply.
                    stream.WriteTimeout = 10 * 1000;
                    stream.ReadTimeout = 15 * 1000;
                    if (!SendRequest(stream, senddata))
                    {
                        return string.Empty;
                    }
                    string recieveData = RecvRequest(stream);
                    if (string.IsNullOrEmpty(recieveData))
                    {
                        return string.Empty;
                    }
                    return recieveData;
                }
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// The password is hashed first and the hash is then encrypted. The field is assigned only
        /// when both steps give a non-empty string, so a failed call leaves any earlier password in
        /// place.
        /// </summary>
        public bool SetConnectPassword(string serverPassword)
        {
            string passwordHash = Misc.GetHashString(serverPassword);
            if (string.IsNullOrEmpty(passwordHash))
            {
                return false;
            }
            string encPassword = htSqliteCipher.Encrypt(passwordHash);
            if (string.IsNullOrEmpty(encPassword))
            {
                return false;
            }
            connectPassword = encPassword;
            return true;
        }

        public bool RequestConnection()
        {
            try
            {
                // The connect message reports this machine's address and a free local port to the
                // server, next to the protocol version and password.
                NodeCommand.ConnectRequest conreq = new NodeCommand.ConnectRequest
                {
                    Cmdnumber = (int)NodeCommand.CommandNumber.Connect,
                    Ipaddress = GetLocalIPAddress(),
                    Port = GetLocalFreePort(),
                    Version = NodeCommand.Version,
                    Password = connectPassword
                };
                string strJson = Misc.JsonStringify(conreq);
                if (string.IsNullOrEmpty(strJson))
                {
                    return false;
                }

                string recvBuf = RequestServerResponse(strJson);
                if (string.IsNullOrEmpty(recvBuf))
                {
                    return false;
                }
                // Success depends only on rc: a reply that parses and has rc 0 (CommandResult.OK)
                // returns true, while any other code returns false.
                NodeCommand.ConnectResponse conrsp = Misc.JsonParse<NodeCommand.ConnectResponse>(recvBuf);
                if (conrsp == null)
                {
                    return false;
                }
                if (conrsp.Rc != (int)NodeCommand.CommandResult.OK)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return false;
            }
        }

        public bool RequestDisconnection()
        {
            try
            {
                // Unlike the connect message, this one carries no port.
                NodeCommand.DisconnectRequest disreq = new NodeCommand.DisconnectRequest
                {
                    Cmdnumber = (int)NodeCommand.CommandNumber.Disconnect,
                    Ipaddress = GetLocalIPAddress(),
                    Version = NodeCommand.Version,
                    Password = connectPassword
                };
                string strJson = Misc.JsonStringify(disreq);
                if (string.IsNullOrEmpty(strJson))
                {
                    return false;
                }

                string recvBuf = RequestServerResponse(strJson);
                if (string.IsNullOrEmpty(recvBuf))
                {
                    return false;
                }
                // The reply is read with the ConnectResponse shape, and as with connecting, only
                // an rc equal to OK counts as success.
                NodeCommand.ConnectResponse disrsp = Misc.JsonParse<NodeCommand.ConnectResponse>(recvBuf);
                if (disrsp == null)
                {
                    return false;
                }
                if (disrsp.Rc != (int)NodeCommand.CommandResult.OK)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// With a cipher the query text is encrypted before it goes into the JSON, and without one
        /// it passes through unchanged. GetResponseString below applies the matching decryption to
        /// the reply.
        /// </summary>
        private string FormatQueryString(string result)
        {
            if (htSqliteCipher == null)
            {
                return result;
            }
            return htSqliteCipher.Encrypt(result);
        }

        private string GetResponseString(NodeCommand.QueryResponse resJson)
        {
            if (htSqliteCipher == null)
            {
                return resJson.Result;
            }
            return htSqliteCipher.Decrypt(resJson.Result);
        }

        /// <summary>
        /// Returns the decoded result field of the reply, or an empty string when serializing, the
        /// exchange or parsing fails. The reply's rc is not examined on this path.
        /// </summary>
        public string RequestQuery(string query)
        {
            try
            {
                NodeCommand.QueryRequest queryreq = new NodeCommand.QueryRequest
                {
                    Cmdnumber = (int)NodeCommand.CommandNumber.Query,
                    Version = NodeCommand.Version,
                    Query = FormatQueryString(query),
                    Password = connectPassword
                };

                string strJson = Misc.JsonStringify(queryreq);
                if (string.IsNullOrEmpty(strJson))
                {
                    return string.Empty;
                }
                string recvBuf = RequestServerResponse(strJson);
                if (string.IsNullOrEmpty(recvBuf))
                {
                    return string.Empty;
                }

                NodeCommand.QueryResponse queryrsp = Misc.JsonParse<NodeCommand.QueryResponse>(recvBuf);
                if (queryrsp == null)
                {
                    return string.Empty;
                }
                return GetResponseString(queryrsp);
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return string.Empty;
            }
        }

    } // end NodeClient

}
