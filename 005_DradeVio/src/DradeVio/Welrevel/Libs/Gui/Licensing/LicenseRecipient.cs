/*
 * Runs a small HTTP server that lets another machine read this machine's protection-key recipient
 * information and then push a protection key to install here. Start builds the instance, opens an
 * HttpListener under /license/ and loops on a background task. Each request is matched against the
 * route list, the chosen handler sets the status and body, and the loop closes the response. A
 * successful install sets TransferedKey, which ends the loop after that request and stops the
 * listener. LogMessage and IsRunning raise change notifications for bound UI and are set both from
 * the caller's thread and from the background task.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Text;
using System.IO;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// 転送された要求を受け取る処理。
    /// </summary>
    public class LicenseRecipient : BindableBase, IDisposable
    {
        /// <summary>
        /// デフォルトで使用するポート番号。
        /// </summary>
        public static readonly int DefaultPort = 2067;

        private string _prefix;
        private HttpListener _listener;
        /// <summary>
        /// Key operations used by the handlers; the Sentinel-backed implementation unless a test
        /// passes its own.
        /// </summary>
        private IHaspMock _hasp;
        /// <summary>
        /// Routes are checked in order and the first match wins: a GET for license/install still
        /// matches the "license" route, because only the method and the path prefix are compared.
        /// </summary>
        private List<LicenseApi> _apis;
        private Task _task;
        /// <summary>
        /// Non-empty once a key has been installed; the server loop checks it before each wait and
        /// exits when it is set.
        /// </summary>
        private string _transferedKey = String.Empty;
        private string _logMessage = String.Empty;
        private bool _running;
        /// <summary>
        /// Guards Dispose so the listener is stopped at most once through it.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// プライベートコンストラクタ。 <see cref="Start(int, IHaspMock)"/>からインスタンス生成する。
        /// </summary>
        /// <param name="port">待ち受けを行うポート番号。</param>
        /// <param name="hasp">HASPHL本体のインスタンス。テスト用。</param>
        private LicenseRecipient(int port, IHaspMock hasp)
        {
            _hasp = hasp;
            _prefix = String.Format("http://*:{0}/license/", port);
            _apis = new List<LicenseApi>
            {
                // HASPHL識別情報を返すAPI
                new LicenseApi
                {
                    // The lambdas capture this, so the handlers work on this instance's state
                    // while running on the server task.
                    Method = "GET", Url = "license", Func = (request, response) => this.Get_host(request, response)
                },
                // プロテクションキーを書き込むAPI
                new LicenseApi
                {
                    Method = "POST", Url = "license/install", Func = (request, response) => this.Post_license(request, response)
                }
            };
        }

        /// <summary>
        /// 転送された要求内容。
        /// </summary>
        public string TransferedKey
        {
            get => _transferedKey;
            // Any non-empty value set from outside also ends the loop, but only after the next
            // request completes, since the loop is blocked waiting for it.
            set => SetProperty(ref _transferedKey, value);
        }

        /// <summary>
        /// Text for display: the listening URLs written at start, then lines appended by the
        /// handlers as requests arrive.
        /// </summary>
        public string LogMessage
        {
            get => _logMessage;
            private set => SetProperty(ref _logMessage, value);
        }

        /// <summary>
        /// True from StartServer until the loop ends; the final false is set on the background
        /// task.
        /// </summary>
        public bool IsRunning
        {
            get => _running;
            private set => SetProperty(ref _running, value);
        }

        /// <summary>
        /// 要求を受信するサーバを起動する。待受けはバックグラウンドで行う。
        /// </summary>
        /// <param name="port">待ち受けポート。</param>
        /// <param name="hasp">待ち受けを使用するプロテクションキーの実装。テスト用の引数で実行時に指定不要。</param>
        /// <returns>待ち受けを開始したインスタンス。</returns>
        public static LicenseRecipient Start(int port = 2067, IHaspMock hasp = null)
        {
            // A null hasp selects the implementation over the Sentinel runtime singleton.
            var instance = new LicenseRecipient(port, hasp ?? new TheHaspInterface());
            try
            {
                instance.StartServer();
                TheLogger.Info("license transfer recipient started.");
                var logStr = TheGlobalization.Default.T((IDString)"HATHORLICENJ1010") + Symbols.NewLine;
                foreach (var ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
                {
                    if (!IPAddress.IsLoopback(ip))
                    {
                        logStr += $"http://{ip.ToString()}:{port}" + Symbols.NewLine;
                        TheLogger.Info($"http://{ip.ToString()}:{port} is waiting.");
                    }
                }
                // Assigned only after the listener is already running.
                instance.LogMessage = logStr;
            }
            catch (System.Exception)
            {
                throw;
            }
            return instance;
        }

        /// <summary>
        /// The listener is started before the task is created, so the loop's first GetContext finds
        /// a started listener; a failure to register the prefix throws out of Start to its caller.
        /// </summary>
        private void StartServer()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(_prefix);
            _listener.Start();

            // The loop itself decides when it ends; the task handle is only kept.
            _task = Task.Factory.StartNew(() => ServerTask());
            IsRunning = true;
        }

        private bool IsProtectionKeyTransfered()
        {
            return !String.IsNullOrEmpty(_transferedKey);
        }

        private void ServerTask()
        {
            // Checked only between requests: GetContext blocks, so a key set elsewhere takes
            // effect after the next request arrives.
            while (IsProtectionKeyTransfered() == false)
            {
                HttpListenerContext context = null;
                try
                {
                    // Blocks until a request arrives or the listener is stopped.
                    context = _listener.GetContext();
                }
                catch (HttpListenerException e)
                {
                    if (e.ErrorCode == 995)
                    {
                        // 995はStopServerが発行され正常にEndが取れなくなったエラー
                        break;
                    }
                }

                var request = context.Request;

                TheLogger.Info("-- request from " + request.UserHostAddress);
                TheLogger.Info($"-- {request.Url} --");

                // Method is compared case-sensitively; the path is lowercased and trimmed of
                // slashes, e.g. /License/Install/ becomes license/install, which a POST matches to
                // the install route.
                var api = _apis.FirstOrDefault(e => request.HttpMethod == e.Method && request.RawUrl.Trim('/').ToLower().StartsWith(e.Url));
                HttpListenerResponse response;
                if (api == null)
                {
                    response = NotFound(request, context.Response);
                }
                else
                {
                    // The handler sets the status and body and returns the same response object
                    // for the loop to close.
                    response = api.Func?.Invoke(request, context.Response);
                }
                TheLogger.Info($"-- response {response.StatusCode} --");
                
                // Closing sends the response; the install handler writes no body, so only its
                // status goes out.
                response.Close();
            }
            // Reached either after a key has been installed or when a stop cancelled the wait.
            StopServer();
            IsRunning = false;
        }

        /// <summary>
        /// サーバを終了する。
        /// </summary>
        private void StopServer()
        {
            // Stops accepting requests; a thread blocked in GetContext then gets the error the
            // loop treats as a stop.
            _listener.Stop();
        }

        /// <summary>
        /// Used for any request no route matches; StreamString writes the body and closes the
        /// output stream.
        /// </summary>
        private HttpListenerResponse NotFound(HttpListenerRequest request, HttpListenerResponse response)
        {
            // レスポンスの作成を行う
            response.StatusCode = 404;
            string body = "undefindes request.";
            StreamString(response, body);
            return response;
        }

        /// <summary>
        /// Get_host API。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private HttpListenerResponse Get_host(HttpListenerRequest request, HttpListenerResponse response)
        {
            // Appends a localized line with the caller's endpoint to LogMessage, then replies 200
            // with the recipient information as a UTF-8 body; a HaspRuntimeException becomes a 500
            // carrying the exception message.
            try
            {
                // コールバックしてきたのでメッセージを作る
                LogMessage += string.Format(TheGlobalization.Default.T((IDString)"HATHORLICENJ1014") + Symbols.NewLine, request.RemoteEndPoint);
                // リクエストを発行したクライアントの情報が送り返すこと
                var body = _hasp.GenerateRecipientId();
                response.StatusCode = 200;
                StreamString(response, body);
                return response;
            }
            catch (HaspRuntimeException e)
            {
                response.StatusCode = 500;
                StreamString(response, e.Message);
                return response;
            }
        }

        /// <summary>
        /// Post_license API。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private HttpListenerResponse Post_license(HttpListenerRequest request, HttpListenerResponse response)
        {
            try
            {
                // The key is installed before TransferedKey is set, so a failed install leaves
                // TransferedKey empty, keeps the loop running and answers 500.
                LogMessage += TheGlobalization.Default.T((IDString)"HATHORLICENJ1019") + Symbols.ReceivedProtectionKey;
                // リクエストボディはそのままプロテクションキー
                var body = ReadBodyFromRequest(request);
                _hasp.InstallH2H(body);

                // 202 with no body; once this returns, the loop sees TransferedKey set and stops
                // the server after closing this response.
                response.StatusCode = 202;
                TransferedKey = body;
                LogMessage += TheGlobalization.Default.T((IDString)"HATHORLICENJ1023") + Symbols.NewLine;
                return response;
            }
            catch (HaspRuntimeException e)
            {
                response.StatusCode = 500;
                StreamString(response, e.Message);
                return response;
            }
        }

        /// <summary>
        /// リクエストボディを文字列として読み出す。
        /// </summary>
        /// <param name="request">リクエスト。</param>
        /// <returns>リクエストボディ。</returns>
        private static string ReadBodyFromRequest(HttpListenerRequest request)
        {
            // Reads the whole body with StreamReader's default UTF-8 decoding; disposing the
            // reader also closes the request stream.
            using (var s = request.InputStream)
            using (var sr = new StreamReader(s))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// 指定した文字列を指定したレスポンスのストリームに書き込む。
        /// </summary>
        /// <param name="response">レスポンス。</param>
        /// <param name="str">ストリームに書き込む文字列。</param>
        private static void StreamString(HttpListenerResponse response, string str)
        {
            // Headers go out with the first write and the stream is closed here, so callers must
            // set the status code before calling this.
            byte[] b = Encoding.UTF8.GetBytes(str);
            Stream s = response.OutputStream;
            s.Write(b, 0, b.Length);
            s.Close();
        }
        /// <summary>
        /// Stops the listener on the first call only; later calls do nothing because of the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposedValue == false)
            {
                if (disposing)
                {
                    // マネージド状態を破棄します (マネージド オブジェクト)
                    StopServer();
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// テスト用のプロテクションキー実装のインターフェース
        /// </summary>
        public interface IHaspMock
        {
            /// <summary>
            /// Returns the text the GET route sends back as this machine's identification.
            /// </summary>
            string GenerateRecipientId();
            /// <summary>
            /// Installs the given key text; the handlers expect failures as HaspRuntimeException
            /// and turn them into 500.
            /// </summary>
            void InstallH2H(string h2h);
        }

        /// <summary>
        /// プロテクションキーの実装
        /// </summary>
        internal class TheHaspInterface : IHaspMock
        {
            /// <summary>
            /// Both members only delegate to the Sentinel runtime singleton.
            /// </summary>
            public string GenerateRecipientId()
            {
                return DradeVio.Welrevel.Libs.Sentinel.HaspRuntime.GetInstance().GetRecipientInfo();
            }

            public void InstallH2H(string h2h)
            {
                DradeVio.Welrevel.Libs.Sentinel.HaspRuntime.GetInstance().InstallH2H(h2h);
            }
        }
    }
}
