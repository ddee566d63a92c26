/*
 * Runs a small TCP server that answers JSON requests against one SQLite database file. The
 * constructor binds and starts the listener; Start then runs an accept loop on a task, and Stop
 * cancels a token whose registration stops the listener. Each accepted client is stored in the
 * shared client field, read once, and answered with one JSON reply chosen by command number:
 * connect, disconnect or query. Password checks, query text and query results pass through the
 * cipher singleton, so the client and server must share the same cipher.
 */
using System;
using System.Net;
using System.Net.Sockets;

using System.Threading;
using System.Threading.Tasks;


namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    public class NodeServer : Node
    {
        /// <summary>
        /// Decrypts the incoming password and query text and encrypts query results; it is fetched
        /// once in the constructor and reused for every request.
        /// </summary>
        private readonly WelrevelCipher htSqliteCipher;
        private Task serverTask;
        /// <summary>
        /// Created by Start and read by Stop and Acception, so both of those depend on Start having
        /// run first.
        /// </summary>
        private CancellationTokenSource tokenSource;
        private TcpListener listener;
        private string ipaddr;
        private int port;
        /// <summary>
        /// Holds the most recently accepted connection; Acception overwrites it and ServerResponse
        /// reads it, so requests are served one at a time.
        /// </summary>
        private TcpClient client;
        private string clientIpaddr;
        private int clientPort;
        private string _databaseFilepath;
        /// <summary>
        /// Holds the hash of the connect password; while it is empty, PasswordAuthentication
        /// accepts every request.
        /// </summary>
        private string _connectPassword;

        /// <summary>
        /// Construction already binds and starts the listener via NetworkSettings, so it throws
        /// when the port is unavailable or no local IP address is found.
        /// </summary>
        public NodeServer(int port, string databaseFilepath)

        {
            ipaddr = string.Empty;
            this.port = -1;
            clientIpaddr = string.Empty;
            clientPort = -1;
            _databaseFilepath = string.Empty;
            _connectPassword = string.Empty;

            htSqliteCipher = WelrevelCipher.GetInstance();

            // Assigns the real port and address, replacing the defaults set just above.
            NetworkSettings(port);
            _databaseFilepath = databaseFilepath;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override void Dispose()
        {
            // Null-conditional calls let Dispose run even when Start was never called or no client
            // ever connected.
            client?.Close();
            listener?.Stop();
            serverTask?.Dispose();
        }

        ///<summary>
        /// ネットワーク設定
        ///</summary>
        ///<param name="port">ポート番号</param>
        public void NetworkSettings(int port)
        {
            // Refuses a port that IsAvailablePort reports as taken, before any listener is
            // created.
            if (IsAvailablePort(port) == false)
            {
                throw new Exception(Resources.NodeServerReusedPort + port);
            }
            this.port = port;

            // This address is used only for reporting through GetServerInfo; the listener itself
            // binds to every interface.
            ipaddr = GetLocalIPAddress();
            if (ipaddr == string.Empty)
            {
                throw new Exception(Resources.NodeServerNoIPAddress);
            }

            listener = new TcpListener(IPAddress.Any, this.port);
            listener.Start();
        }

        /// <summary>
        /// サーバー情報
        /// </summary>
        ///<returns>ipaddr:port</returns>
        public string GetServerInfo()
        {
            // An empty address means the network settings never completed, so a not-ready message
            // is returned instead of an endpoint.
            if (ipaddr == string.Empty)
            {
                return Resources.NodeServerServiceIsNotReady;
            }
            else
            {
                // The endpoint is built as the address, then Resources.Colon, then the port
                // number, e.g. an address followed by the separator and 5000.
                return ipaddr + Resources.Colon + port.ToString();
            }
        }

        ///<summary>
        /// 接続パスワードの設定
        /// </summary>
        ///<param name="connectPassword">接続パスワード</param>
        public void SetConnectPassword(string connectPassword)
        {
            // Only the hash is kept; later checks compare it with the decrypted password a client
            // sends, so clients must send the encrypted hash rather than the plain password.
            _connectPassword = Misc.GetHashString(connectPassword);
            if (string.IsNullOrEmpty(_connectPassword))
            {
                throw new Exception(Resources.NodeServerInvalidPassword);
            }
        }

        ///<summary>
        /// サーバー開始
        ///</summary>
        ///<returns>true: 成功, false: 失敗</returns>
        public bool Start()
        {
            try
            {
                tokenSource = new CancellationTokenSource();
                CancellationToken token = tokenSource.Token;

                // Stopping the listener on cancellation is what unblocks a pending
                // AcceptTcpClientAsync, which then throws ObjectDisposedException inside
                // Acception.
                token.Register(listener.Stop);
                serverTask = Task.Run(() => RunServer(token));
                return true;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return false;
            }
        }

        ///<summary>
        /// サーバー終了
        ///</summary>
        ///<returns>true: 成功, false: 失敗</returns>
        public bool Stop()
        {
            try
            {
                // A second call finds the token already cancelled, throws, and returns false;
                // calling before Start hits a null tokenSource and also returns false through the
                // catch.
                tokenSource.Token.ThrowIfCancellationRequested();
                tokenSource.Cancel();
                return true;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// サーバー実体
        ///</summary>
        ///<param name="token">中断用CancellationToken</param>
        public async void RunServer(CancellationToken token)
        {
            bool isRunning = true;
            int counter = 0;
            // Each pass waits for exactly one connection; the loop ends on cancellation or after
            // too many consecutive accept failures.
            while (isRunning)
            {
                // Acception returns 0 for an accepted client, +1 when stopped by cancellation, and
                // -1 for any other failure.
                int acceptnum = await Acception();
                if (acceptnum == 0)
                {
                    // Only a successful accept leads to a reply and resets the failure count.
                    ServerResponse();
                    counter = 0;
                }
                else if (acceptnum < 0)
                {
                    // A +1 result neither counts as a failure nor resets the count; the
                    // cancellation check below ends the loop instead.
                    counter++;
                }
                if (token.IsCancellationRequested) isRunning = false;

                // The limit is passed on the 31st failure in a row; for example 31 consecutive -1
                // results end the loop, while one success in between restarts the count at zero.
                if (counter > 30)
                {
                    TheLogger.Error(Resources.NodeServerNoResponse);
                    isRunning = false;
                }
            }
        }

        #region "listener.AcceptTcpClientAsync".
        private async Task<int> Acception()
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run on any thread instead of the
                // caller's context.
                client = await listener.AcceptTcpClientAsync().ConfigureAwait(false);

                IPEndPoint remoteEP = (IPEndPoint)client.Client.RemoteEndPoint;
                clientIpaddr = remoteEP.Address.ToString();
                clientPort = remoteEP.Port;

                TheLogger.Info(Resources.NodeServerAccepted + clientIpaddr + Resources.Colon + clientPort.ToString());
                return 0;
            }
            catch (ObjectDisposedException) when (tokenSource.IsCancellationRequested)
            {
                // アプリの終了時にlistener.AcceptTcpClientAsync()で待機状態の場合はObjectDisposedExceptionが発生するのでエラーログは出さない.
                TheLogger.Info(Resources.NodeServerStopped);
                // Tells RunServer the wait ended because of Stop rather than an error, so no
                // failure is counted.
                return +1;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                // Any other accept error is logged and counted as a failure by RunServer.
                return -1;
            }
        }
        #endregion

        #region "ServerResponse".

        /// <summary>
        /// Handles exactly one request and one reply per connection; disposing the stream at the
        /// end of the using block ends the exchange.
        /// </summary>
        private void ServerResponse()
        {
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    string recvdata = RecvRequest(stream);
                    if (string.IsNullOrEmpty(recvdata))
                    {
                        TheLogger.Error(Resources.NodeServerInvalidRecvData);
                        return;
                    }

                    // An empty result stands for an unknown command, a parse failure or a
                    // serialization failure, and in each case nothing is sent back.
                    string sendata = InterpretationProcess(recvdata);
                    if (string.IsNullOrEmpty(sendata))
                    {
                        TheLogger.Error(Resources.NodeServerInvalidSendData);
                        return;
                    }

                    if (SendRequest(stream, sendata) == false)
                    {
                        TheLogger.Error(Resources.NodeServerFailedSend);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Dispatches on the command number; each handler parses the raw text again as its own
        /// request type.
        /// </summary>
        private string InterpretationProcess(string recvdata)
        {
            NodeCommand.CommandNumber cmdnumber = ParseNodeCommandNumber(recvdata);
            string sendata;
            switch (cmdnumber)
            {
                case NodeCommand.CommandNumber.Connect:
                    sendata = ResponseConnect(recvdata);
                    break;

                case NodeCommand.CommandNumber.Disconnect:
                    sendata = ResponseDisconnect(recvdata);
                    break;

                case NodeCommand.CommandNumber.Query:
                    sendata = ResponseQuery(recvdata);
                    break;

                case NodeCommand.CommandNumber.Unknown:
                default:
                    sendata = string.Empty;
                    break;
            }

            return sendata;
        }

        private NodeCommand.CommandNumber ParseNodeCommandNumber(string recvdata)
        {
            // First parse reads only the common fields to find the command; a null result means
            // the text is not a usable request.
            NodeCommand.CommonRequest jsonRequest = Misc.JsonParse<NodeCommand.CommonRequest>(recvdata);
            if (jsonRequest == null)
            {
                return NodeCommand.CommandNumber.Unknown;
            }

            // The numeric command is turned into text and parsed as the enum; a value with no
            // matching member becomes Unknown.
            if (Misc.EnumParse<NodeCommand.CommandNumber>(jsonRequest.Cmdnumber.ToString(), out NodeCommand.CommandNumber cmdnumber) == false)
            {
                return NodeCommand.CommandNumber.Unknown;
            }
            return cmdnumber;
        }

        /// <summary>
        /// Returns 0 for success and 1 for failure; for example an empty stored hash returns 0 at
        /// once, while a stored hash with a missing client password returns 1.
        /// </summary>
        private int PasswordAuthentication(string password)
        {
            if (string.IsNullOrEmpty(_connectPassword))
            {
                return 0;
            }

            if (string.IsNullOrEmpty(password))
            {
                TheLogger.Error(Resources.NodeServerPasswordIsNull);
                return 1;   // NG
            }

            // A value that fails to decrypt yields an empty string and is rejected without an
            // error log.
            string decryptedPW = htSqliteCipher.Decrypt(password);
            if (string.IsNullOrEmpty(decryptedPW))
            {
                return 1;   // NG
            }

            // パスワード認証.
            if (string.Compare(_connectPassword, decryptedPW) != 0)
            {
                TheLogger.Error(Resources.NodeServerFailedToConnect);
                return 1;   // NG
            }

            return 0;    // OK
        }

        /// <summary>
        /// Answers with the client's own address and port echoed back plus the authentication
        /// result; no server state changes here.
        /// </summary>
        private string ResponseConnect(string recvdata)
        {
            try
            {
                NodeCommand.ConnectRequest jsonRequest = Misc.JsonParse<NodeCommand.ConnectRequest>(recvdata);
                if (jsonRequest == null)
                {
                    return string.Empty;
                }

                NodeCommand.ConnectResponse jsonResponse = new NodeCommand.ConnectResponse()
                {
                    Version = NodeCommand.Version,
                    Cmdnumber = 1,
                    Ipaddress = jsonRequest.Ipaddress,
                    Port = jsonRequest.Port,
                    Rc = PasswordAuthentication(jsonRequest.Password)
                };

                string sendData = Misc.JsonStringify<NodeCommand.ConnectResponse>(jsonResponse);
                if (string.IsNullOrEmpty(sendData))
                {
                    return string.Empty;
                }

                return sendData;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reports only whether the password is accepted; the connection and server state are left
        /// as they are.
        /// </summary>
        private string ResponseDisconnect(string recvdata)
        {
            try
            {
                NodeCommand.DisconnectRequest jsonRequest = Misc.JsonParse<NodeCommand.DisconnectRequest>(recvdata);
                if (jsonRequest == null)
                {
                    return string.Empty;
                }

                NodeCommand.DisconnectResponse jsonResponse = new NodeCommand.DisconnectResponse()
                {
                    Version = NodeCommand.Version,
                    Cmdnumber = 2,
                    Rc = PasswordAuthentication(jsonRequest.Password)
                };

                string sendData = Misc.JsonStringify<NodeCommand.DisconnectResponse>(jsonResponse);
                if (string.IsNullOrEmpty(sendData))
                {
                    return string.Empty;
                }

                return sendData;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Results come back through ref parameters: rc 0 with the query output, or rc 1 with the
        /// exception message as the result text.
        /// </summary>
        private void ExecQuery(string query, ref int rc, ref string result)
        {
            try
            {
                // A new database object is opened for each query and disposed right after it.
                using (HtSqliteDatabase db = new HtSqliteDatabase(_databaseFilepath, ""))
                {
                    result = db.ExecQuery(query);
                    rc = 0;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
                rc = 1;
            }
        }

        /// <summary>
        /// Without a cipher instance the query text is used exactly as received.
        /// </summary>
        private string GetQueryString(NodeCommand.QueryRequest reqJson)
        {
            if (htSqliteCipher == null)
            {
                return reqJson.Query;
            }

            return htSqliteCipher.Decrypt(reqJson.Query);
        }

        /// <summary>
        /// Without a cipher instance the result is sent back as plain text.
        /// </summary>
        private string FormatResultString(string result)
        {
            if (htSqliteCipher == null)
            {
                return result;
            }

            return htSqliteCipher.Encrypt(result);
        }

        private string ResponseQuery(string recvdata)
        {
            try
            {
                NodeCommand.QueryRequest jsonRequest = Misc.JsonParse<NodeCommand.QueryRequest>(recvdata);
                if (jsonRequest == null)
                {
                    return string.Empty;
                }

                NodeCommand.QueryResponse jsonResponse = ExecuteRequestedQuery(jsonRequest);
                string sendData = Misc.JsonStringify<NodeCommand.QueryResponse>(jsonResponse);
                if (string.IsNullOrEmpty(sendData))
                {
                    return string.Empty;
                }

                return sendData;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return string.Empty;
            }
        }

        private NodeCommand.QueryResponse ExecuteRequestedQuery(NodeCommand.QueryRequest reqJson)
        {
            int rc = 3;
            // A rejected password stops here with Rc 1 and an encrypted mismatch message, so the
            // query is never decrypted or run.
            if (PasswordAuthentication(reqJson.Password) != 0)
            {
                NodeCommand.QueryResponse reponse = new NodeCommand.QueryResponse()
                {
                    Version = NodeCommand.Version,
                    Cmdnumber = 3,
                    Rc = 1,
                    Result = FormatResultString(Resources.NodeServerPasswordMismatch)
                };
                return reponse;
            }

            // DBへのクエリ実行処理
            string query = GetQueryString(reqJson);
            string result = string.Empty;
            // The result is encrypted below whether it holds query output or an error message, so
            // the client must decrypt both.
            ExecQuery(query, ref rc, ref result);

            // 実行結果.
            NodeCommand.QueryResponse sendata = new NodeCommand.QueryResponse()
            {
                Version = NodeCommand.Version,
                Cmdnumber = 3,
                Rc = rc,
                Result = FormatResultString(result)
            };

            return sendata;
        }

        #endregion "ServerResponse".
    }
}
