/*
 * Wraps a remote licensing REST API behind a session object. The static Login and CustomerLogin
 * post an XML login body and pull a session id out of the reply. They then build an instance
 * through private constructors, which store that id as an EMSSessionId cookie in one
 * HttpClientHandler owned by the instance. Instance queries build URLs from the host, the shared
 * path prefix and a UTF-8 decoded key, send them through sendRequest on that handler so the cookie
 * goes with them, and parse the XML replies. FetchProductInfo and GetUpdateKey take an id from a
 * first query, then call Login again with the stored host and proxy credentials and query a second
 * resource on that new session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

using System.Xml.Linq;
using System.Net;
using System.Xml;
using System.IO;
using System.Web;
using System.Net.NetworkInformation;
using System.Threading.Tasks;


namespace DradeVio.Welrevel.Libs.Sentinel
{
    /// <summary>
    /// SentinelEms.Net 用REST API class
    /// サンプルコード
    /// </summary>
    public partial class SentinelEmsService
    {
        /// <summary>
        /// Base URL every request starts with. Since _apiAddress begins with a slash, a host that
        /// ends in one produces a double slash in each URL.
        /// </summary>
        readonly string _host;
        /// <summary>
        /// Session cookies as a list taken at construction. sendRequest sends the cookies held in
        /// _handler's CookieContainer, not the ones in this list.
        /// </summary>
        List<Cookie> _cookies;
        /// <summary>
        /// Path prefix shared by both logins and every instance query. It begins and ends with a
        /// slash, so hostname + prefix + resource joins without extra separators.
        /// </summary>
        static string _apiAddress = "/ems/api/v5/";

        /// <summary>
        /// The proxy credentials are kept so that FetchProductInfo and GetUpdateKey can call Login
        /// again through the same proxy.
        /// </summary>
        string _proxy_username = string.Empty;
        string _proxy_password = string.Empty;


        private string _hostname { get { return _host; } }

        /// <summary>
        /// One handler per instance, shared by every HttpClient that sendRequest creates, so the
        /// session cookie and proxy settings apply to all instance requests.
        /// </summary>
        readonly HttpClientHandler _clientHandler;
        private HttpClientHandler _handler { get { return _clientHandler; } }

        /// <summary>
        /// Chooses which HttpClient call sendRequest makes. The methods here only pass GET and
        /// POST.
        /// </summary>
        private enum METHOD
        {
            GET,
            PUT,
            POST,
            DELETE
        }


    
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostname">対象ホスト名</param>
        /// <param name="cookies">SentinelEMSから取得したCookie</param>
        SentinelEmsService(string hostname,string proxyusername, string proxypassword, IEnumerable<Cookie> cookies)
        {
                // The handler is built first because both this constructor and the string-cookie
                // one set their cookies through it.
                this._clientHandler = CreateHandler(proxyusername, proxypassword);
                this._host = hostname;
                // A null cookies argument throws here. The other constructor passes an empty
                // sequence and fills the container afterwards.
                this._cookies = cookies.ToList();
                _proxy_username = proxyusername;
                _proxy_password = proxypassword;

                // UseCookies has to be set before the handler sends its first request, because
                // HttpClientHandler rejects property changes after that point.
                _handler.UseCookies = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostname">対象ホスト名</param>
        /// <param name="cookie">SentinelEMSから取得したEMSSessionIdの値。以降のリクエストで送られる。</param>
        SentinelEmsService(string hostname, string proxyusername, string proxypassword, string cookie)
            : this(hostname, proxyusername, proxypassword, Enumerable.Empty<Cookie>())
        {
                // The text is parsed as a Set-Cookie header for the host URI. For a value from
                // Login such as "abc;Path=/", the id becomes "abc" and ";Path=/" becomes the
                // cookie's path attribute. A hostname that is not an absolute URI throws
                // UriFormatException.
                _handler.CookieContainer.SetCookies(new Uri(hostname), "EMSSessionId=" + cookie);
                // Reads the container back so that _cookies matches what requests for this host
                // will send.
                this._cookies = _handler.CookieContainer.GetCookies(new Uri(hostname)).Cast<Cookie>().ToList();
        }

        /// <summary>
        /// Create HttpClientHaindler with proxy settings
        /// </summary>
        /// <param name="proxyUserName">Proxy username</param>
        /// <param name="proxyPassword">Proxy password</param>
        private static HttpClientHandler CreateHandler(string proxyUserName, string proxyPassword)
        {
            var handler = new HttpClientHandler();
            // Without both proxy credentials, the handler keeps its default proxy behaviour. With
            // both, it uses the system proxy with those credentials attached.
            if (string.IsNullOrEmpty(proxyUserName) || string.IsNullOrEmpty(proxyPassword))
            {
                TheLogger.Info("enter", "CreateHandler", "SentinelEmsService", 80);
                return handler;
            }

            var proxyObj = System.Net.WebRequest.GetSystemWebProxy();
            var credentials = new NetworkCredential(proxyUserName, proxyPassword);

            try
            {
                // If GetSystemWebProxy returns null, the Credentials assignment throws
                // NullReferenceException. That exception is swallowed, and the handler is returned
                // with no proxy.
                handler.Proxy = proxyObj;
                handler.Proxy.Credentials = credentials;
            }
            catch (NullReferenceException)
            {
            }
            TheLogger.Info("handler_created", "CreateHandler", "SentinelEmsService", 95);
            return handler;
        }


        private static HttpClient CreateClient(string uri, string proxyUserName, string proxyPassword)
        {
            var handler = CreateHandler(proxyUserName, proxyPassword);
            // The proxy check below runs only when both credentials are given. Otherwise the
            // client is returned at once.
            if (string.IsNullOrEmpty(proxyUserName) || string.IsNullOrEmpty(proxyPassword))
            {
                TheLogger.Info("enter", "CreateClient", "SentinelEmsService", 105);
                var client1 = new HttpClient(handler);
                return client1;
            }

            var Uri = new Uri(uri);
            // GetProxy returns the target URI itself when the proxy would be bypassed for it. For
            // example, a login URL that comes back unchanged compares equal on the next line.
            var proxyUri = handler.Proxy.GetProxy(Uri);

            // When credentials were supplied but no proxy applies to the target, the method
            // reports a disconnected network instead of connecting directly.
            if (Uri == proxyUri)
            {
                TheLogger.Warning("NULL PROXY", "CreateClient", "SentinelEmsService", 113);
                throw new SentinelEmsNetworkDisconnectedExeption();
            }
            TheLogger.Info("client created", "CreateClient", "SentinelEmsService", 116);

            var client = new HttpClient(handler);
            return client;
           
        }

        /// <summary>
        /// SentinelEMS ログイン
        /// 
        /// </summary>
        /// <param name="hostname">接続先ホスト（Validation情報として使用します）</param>
        /// <param name="proxyusername">プロキシにて必要となる認証情報</param>
        /// <param name="proxypassword">プロキシにて必要となる認証情報</param>
        public static SentinelEmsService Login(string hostname, string proxyusername, string proxypassword, HttpClientHandler handler = null)
        {
            // No instance exists yet, so Login uses its own client from CreateClient, and the
            // session comes back only as a Set-Cookie header.
            var loginURIPath = _apiAddress + "login";

            var loginBody = "<EmsUsers><EmsUser><name>system</name>"
                + "<password>system</password></EmsUser></EmsUsers>";

            var loginURI = hostname + loginURIPath;
            HttpResponseMessage response = null;
            var client = CreateClient(loginURI, proxyusername, proxypassword);
            var content = new StringContent(loginBody, Encoding.UTF8, "application/xml");
            try
            {
                // .Result blocks until the post completes and wraps any failure in
                // AggregateException.
                response  = client.PostAsync(loginURI, content).Result;
            }
            catch (AggregateException ex)
            {


                // Logs each inner exception's own InnerException, then rethrows the
                // AggregateException itself. Callers of Login therefore see that exception, not
                // one of the mapped network exceptions.
                foreach (Exception inEx in ex.InnerExceptions)
                {
                    TheLogger.Warning(inEx.InnerException.ToString(), "Login", "SentinelEmsService", 141);
                }

                throw ex;


            }

            // Uses only the first Set-Cookie header. For example,
            // "EMSSessionId=abc;Path=/;HttpOnly" splits into three pieces, each piece gets
            // ";Path=/" appended, and each is split at its first '=' only. That gives the key
            // EMSSessionId with the value "abc;Path=/". A missing header throws
            // InvalidOperationException, a repeated key throws ArgumentException, and a missing
            // EMSSessionId throws KeyNotFoundException.
            string cookie = response.Headers.GetValues("Set-Cookie").First().Split(';')
                .Select(p => p.Contains(";Path=/") ? p : p + ";Path=/")
                .Select(trimedCookie => trimedCookie.Split(new[] { '=' }, 2))
                .ToDictionary(keyValue => keyValue[0], keyValue => keyValue[1])["EMSSessionId"];
            var service = new SentinelEmsService(hostname, proxyusername, proxypassword, cookie);
            TheLogger.Info("login_successful", "Login", "SentinelEmsService", 153);

            return service;


        }

        /// <summary>
        /// SentinelEMS ログイン(Customer専用）
        /// </summary>
        public static SentinelEmsService CustomerLogin(string hostname, byte[] key, string proxyusername, string proxypassword)
        {
            // The key bytes are decoded as UTF-8 and placed unencoded into the query string, so
            // the key must already be URL-safe. The XML body carries an empty name and password,
            // so only the key identifies the caller.
            var keyString = Encoding.UTF8.GetString(key);
            var loginURIPath = _apiAddress + "partnerLogin";
            var loginQuery = "?productKey=" + keyString;

            var loginBody = "<EmsUsers><EmsUser><name></name>"
                + "<password></password></EmsUser></EmsUsers>";

            var loginURI = hostname + loginURIPath + loginQuery;
            HttpResponseMessage response = null;
            var client = CreateClient(loginURI, proxyusername, proxypassword);
            var content = new StringContent(loginBody, Encoding.UTF8, "application/xml");

            try
            {
                response = client.PostAsync(loginURI, content).Result;
            }
            catch (AggregateException ex)
            {
                foreach (Exception inEx in ex.InnerExceptions)
                {
                    TheLogger.Error(inEx.InnerException.ToString(), "CustomerLogin", "SentinelEmsService", 182);
                }

                // Unlike Login, transport failures here are logged and then replaced by
                // SentinelEmsNetworkDisconnectedExeption.
                throw new SentinelEmsNetworkDisconnectedExeption();

            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                // The error-code response header selects the exception. 657 leads to
                // SentinelEmsLicenseExpiredException, 656 to SentinelEmsLicenseBeforeStartDate,
                // and any other value is logged and leads to
                // SentinelEmsProductKeyInvaridException. If the header is absent, GetValues throws
                // InvalidOperationException instead.
                var code = response.Headers.GetValues("x-borland-errcode").FirstOrDefault();
                if (code == 657.ToString())
                {
                    throw new SentinelEmsLicenseExpiredException();
                }
                else if (code == 656.ToString())
                {
                    throw new SentinelEmsLicenseBeforeStartDate();
                }
                else
                {
                    TheLogger.Error(response.ToString(), "CustomerLogin", "SentinelEmsService", 198);
                    throw new SentinelEmsProductKeyInvaridException();
                }
            }

            // On success, the session id is the text of the first sessionId element anywhere in
            // the XML body. A body with no such element leaves the indexer null and throws
            // NullReferenceException.
            var res = response.Content.ReadAsStringAsync().Result;
            var doc = new XmlDocument();
            doc.LoadXml(res);
            var cookie = doc.GetElementsByTagName("sessionId")[0].InnerText;



            var service = new SentinelEmsService(hostname, proxyusername, proxypassword, cookie);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                TheLogger.Info("login successful", "CustomerLogin", "SentinelEmsService", 210);

                return service;
            }
            else
            {
                throw new SentinelEmsOtherException(response);
            }



        }

        /// <summary>
        /// Get credentials for  Proxy function
        /// </summary>
        public string GetProxyUsername()
        {
            return _proxy_username;
        }


        /// <summary>
        /// Activation処理およびDownload処理の実行
        /// </summary>
        /// <param name="key">Update Key</param>
        /// <param name="c2v">ローカルでのHASP取得情報</param>
        public byte[] ActivationAndDownloadV2C(byte[] key, byte[] c2v)
        {
            TheLogger.Info("enter", "ActivationAndDownloadV2C", "SentinelEmsService", 226);

            // The key is decoded as UTF-8 into a path segment. The C2V bytes are decoded as UTF-8
            // and inserted into locData without escaping, so they must already be text that is
            // valid inside that element.
            var keyString = Encoding.UTF8.GetString(key);
            var queryURIPath = _apiAddress + "updateables/" + keyString + "/sentinelhasps";
            

            var postBodyTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><vendorCode><locData>";   //C2V部を挟み込む BODY
            var postBodyTailTemplate = "</locData></vendorCode>";

            string c2vString = Encoding.UTF8.GetString(c2v); //C2V part to sandwinch

            // Replace removes that substring from the built path. The prefix does not contain it,
            // so only the key text can be affected.
            var queryURI = _hostname + queryURIPath.Replace("service/license-administration", "");
            var postBody = postBodyTemplate + c2vString + postBodyTailTemplate; //Body of the payload inserted between body template

            // sendRequest returns non-success replies as ordinary responses, so the status is
            // checked here.
            var response = sendRequest(queryURI, postBody, METHOD.POST);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                //V2Cの発行数が指定以下の場合に返却されます。[http code : 400] *バージョン5.2.0から
                var code = response.Headers.GetValues("x-borland-errcode").FirstOrDefault();
                // Error code 831 maps to SentinelEmsActivationNumberInsuffucientException, and any
                // other code maps to SentinelEmsOtherException. If the header is missing,
                // GetValues throws InvalidOperationException first.
                if (code == 831.ToString())
                {
                    throw new SentinelEmsActivationNumberInsuffucientException();
                }
                throw new SentinelEmsOtherException(response);

            }
            // The parsed root must have a vendorCode child that holds a v2c element. Because
            // XElement.Value already decodes one level, the content is decoded twice. For example,
            // "&amp;lt;x&amp;gt;" becomes "&lt;x&gt;" and then "<x>" before being returned as
            // UTF-8 bytes.
            XElement xmlElement = XElement.Parse(response.Content.ReadAsStringAsync().Result);
            var v2c = System.Web.HttpUtility.HtmlDecode(xmlElement.Element("vendorCode").Element("v2c").Value);
            TheLogger.Info("Download done", "ActivationAndDownloadV2C", "SentinelEmsService", 255);
            return Encoding.UTF8.GetBytes(v2c);
        }

        /// <summary>
        /// Activation処理(for Hardlock)
        /// </summary>
        /// <param name="key">Update Key</param>
        /// <param name="C2V">ローカルでのHASP取得情報</param>
        public byte[] ActivationAndDownloadV2CforHL(byte[] key, string C2V)
        {

            // Follows the same exchange as ActivationAndDownloadV2C, with three differences. The
            // C2V arrives as a string, it is wrapped in a c2v element instead of locData, and
            // every non-OK reply becomes SentinelEmsOtherException without any error-code lookup.
            TheLogger.Info("enter", "ActivationAndDownloadV2C", "SentinelEmsService", 261);

            var keyString = Encoding.UTF8.GetString(key);
            var queryURIPath = _apiAddress + "updateables/" + keyString + "/sentinelhasps";
            

            var postBodyTemplate = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><vendorCode><c2v>";
            var postBodyTailTemplate = "</c2v></vendorCode>";

            string c2vString = C2V;

            var queryURI = _hostname + queryURIPath.Replace("service/license-administration", ""); ;
            var postBody = postBodyTemplate + c2vString + postBodyTailTemplate;
            var response = sendRequest(queryURI, postBody, METHOD.POST);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new SentinelEmsOtherException(response);
            }
            XElement xmlElement = XElement.Parse(response.Content.ReadAsStringAsync().Result);
            var v2c = System.Web.HttpUtility.HtmlDecode(xmlElement.Element("vendorCode").Element("v2c").Value);
            TheLogger.Info("Download done", "ActivationAndDownloadV2C", "SentinelEmsService", 278);

            return Encoding.UTF8.GetBytes(v2c);
        }

        /// <summary>
        /// Listup Products which can downnload V2C
        /// </summary>
        /// <param name="key">Update key</param>
        public List<SentinelProduct> FetchProductInfo(byte[] key)
        {
            var result = new List<SentinelProduct>();

            // Works as a two-step lookup. The key's products resource must list exactly one
            // EmsUpdateable, and that element's text names the sentinelhasps entry whose
            // challenges hold the products.
            var keyString = System.Text.Encoding.UTF8.GetString(key);
            var uriPath = _apiAddress + "updateables/" + keyString + "/products";
            var uri = _hostname + uriPath.Replace("service/license-administration", "");

            // The status is not checked before parsing here. A reply body that is not XML makes
            // LoadXml throw XmlException.
            var response = sendRequest(uri, string.Empty, METHOD.GET);
            var responseBody = response.Content.ReadAsStringAsync().Result;
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(responseBody);

            var uriList = xmlDocument.SelectNodes("/EmsUpdateables/EmsUpdateable");

            // Zero or several updateables are rejected, because only one target can be followed.
            if (uriList.Count != 1)
            {
                throw new SentinelEmsOtherException(response);
            }
            var targetURI = uriList[0].InnerText;

            //2回目の認証
            SentinelEmsService service = Login(this._hostname,this._proxy_username, this._proxy_password, _handler);

            uriPath = _apiAddress + "sentinelhasps/" + targetURI + "/challenges";
            uri = _hostname + uriPath;

            var postBody = ""; //空を渡す

            response = service.sendRequest(uri, postBody, METHOD.GET);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new SentinelEmsOtherException(response);
            }
            responseBody = response.Content.ReadAsStringAsync().Result;
            xmlDocument.LoadXml(responseBody);
            // Each EmsProduct element anywhere in the reply becomes one SentinelProduct, in
            // document order. A reply with none returns an empty list.
            var products = xmlDocument.GetElementsByTagName("EmsProduct");

            for (int i = 0; i < products.Count; i++)
            {
                var product = new SentinelProduct(products[i]);
                result.Add(product);
            }
            TheLogger.Info("Done", "FetchProductInfo", "SentinelEmsService", 327);

            return result;
        }

        /// <summary>
        /// Get Update key
        /// </summary>
        /// <param name="key">Update Key</param>
        public string GetUpdateKey(byte[] key)
        {
            var response = string.Empty;

            // Uses the same two-step lookup as FetchProductInfo. Here every failure maps to
            // SentinelNoUpdateKeyException, and the result is the text of the id element in the
            // challenges reply.
            var keyString = System.Text.Encoding.UTF8.GetString(key);
            var uriPath = _apiAddress + "updateables/" + keyString + "/products";
            var uri = _hostname + uriPath.Replace("service/license-administration", "");

            response = sendRequest(uri, string.Empty, METHOD.GET).Content.ReadAsStringAsync().Result;

            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(response);

            var uriList = xmlDocument.SelectNodes("/EmsUpdateables/EmsUpdateable");
            if (uriList.Count != 1)
            {
                throw new SentinelNoUpdateKeyException();
            }
            var targetURI = uriList[0].InnerText;

         

            SentinelEmsService service = Login(this._hostname,this._proxy_username, this._proxy_password, _handler);
            
            uriPath = _apiAddress + "sentinelhasps/" + targetURI + "/challenges";
            uri = _hostname + uriPath;
            
            var postBody = "";

            var response2 = service.sendRequest(uri, postBody, METHOD.GET);
            if (response2.StatusCode != HttpStatusCode.OK)
            {
                throw new SentinelNoUpdateKeyException();
            }
            response = response2.Content.ReadAsStringAsync().Result;
            xmlDocument.LoadXml(response);

            var id = xmlDocument.GetElementsByTagName("id");
            // GetElementsByTagName searches the whole document, so id elements nested anywhere
            // count. Anything other than exactly one is rejected.
            if (id.Count != 1)
            {
                throw new SentinelNoUpdateKeyException();
            }
            var updateKey = id[0].InnerText;
            TheLogger.Info("Done", "GetUpdateKey", "SentinelEmsService", 375);
            return updateKey;
        }

        /// <summary>
        /// 新規かどうかの判定
        /// </summary>
        /// <param name="key">Update Key</param>
        public bool QueryIfNewLicenseKey(byte[] key)
        {
            // Reads the single updateable the same way as the other key queries, except that a
            // non-OK status is rejected before parsing.
            var keyString = System.Text.Encoding.UTF8.GetString(key);
            var uriPath = _apiAddress + "updateables/" + keyString + "/products";
            var uri = _hostname + uriPath.Replace("service/license-administration", "");
            var response = sendRequest(uri, string.Empty, METHOD.GET);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new SentinelEmsOtherException(response);
            }
            var responseBody = response.Content.ReadAsStringAsync().Result;
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(responseBody);

            var uriList = xmlDocument.SelectNodes("/EmsUpdateables/EmsUpdateable");
            if (uriList.Count != 1)
            {
                throw new SentinelEmsOtherException(response);
            }
            var targetURI = uriList[0].InnerText;
            // Returns true only when the text exactly matches one of these two values, compared
            // case-sensitively. Any other text, including empty, gives false.
            if (targetURI == "LP1" || targetURI == "LA1")
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// ユーザー登録情報が存在するかの判定
        /// </summary>
        /// <param name="key">Update Key</param>
        public bool QueryIfUserRegistered(byte[] key)
        {
            var keyString = System.Text.Encoding.UTF8.GetString(key);
            var uriPath = _apiAddress + "updateables/" + keyString + "/products";
            var uri = _hostname + uriPath.Replace("service/license-administration", "");
            HttpResponseMessage response = null;
            response = sendRequest(uri, string.Empty, METHOD.GET);

            // The checks run in order. A 404 means an invalid product key, any other non-OK status
            // is logged and rejected, and only then is the body examined.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                throw new SentinelEmsProductKeyInvaridException();
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                TheLogger.Error(response.ToString(), "QueryIfUserRegistered", "SentinelEmsService", 430);

                throw new SentinelEmsOtherException(response);
            }
            var responseBody = response.Content.ReadAsStringAsync().Result;
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(responseBody);

            // A document with no text anywhere, such as "<EmsUpdateables/>", is treated as an
            // expired license.
            if (string.IsNullOrEmpty(xmlDocument.InnerText))
            {
                throw new SentinelEmsLicenseExpiredException();

            }

            // Only the text of the first parameters element is compared.
            var validationCheck = xmlDocument.SelectNodes("/EmsUpdateables/parameters");
            if (validationCheck[0].InnerText == "-493")
            {
                throw new SentinelEmsActivationNumberInsuffucientException();
            }

            var uriList = xmlDocument.SelectNodes("/EmsUpdateables/EmsUpdateable");
            if (uriList.Count != 1)
            {
                throw new SentinelInvalidNumProductFound();
            }
            var targetURI = uriList[0].InnerText;
            // Returns true only for the exact text NULL. Any other single updateable returns
            // false.
            if (targetURI == "NULL")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// SEに対するリクエストを実行する。
        /// Sentinelでは特定の条件の場合にエラーのレスポンスとして扱うものがあるので、統一的な処理を行う。
        /// </summary>
        /// <param name="uri">URL</param>
        /// <param name="body">XMLとしてのデータ</param>
        /// <param name="method">メソッド</param>
        private HttpResponseMessage sendRequest(string uri, string body, METHOD method)
        {
            // Each call makes a new HttpClient on the shared _handler, so every request carries
            // the session cookie and the proxy settings. The body is sent only for PUT and POST;
            // GET and DELETE ignore it.
            HttpResponseMessage response = null;
            HttpClient client = new HttpClient(_handler);
            var content = new StringContent(body, Encoding.UTF8, "application/xml");
            
            try
            {

                switch (method)
                {
                    case METHOD.GET:
                        response = client.GetAsync(uri).Result;
                        break;
                    case METHOD.PUT:
                        response = client.PutAsync(uri, content).Result;
                        break;
                    case METHOD.POST:
                        response = client.PostAsync(uri, content).Result;
                        break;
                    case METHOD.DELETE:
                        response = client.DeleteAsync(uri).Result;
                        break;
                }
            }
            catch (InvalidOperationException ex)
            {
                // The four caught exception types are logged and replaced by
                // SentinelEmsNetworkDisconnectedExeption. Any other exception propagates
                // unchanged.
                TheLogger.Error(ex.ToString(), "SendRequest", "SentinelEmsService", 497);
                throw new SentinelEmsNetworkDisconnectedExeption();
            }
            catch (UriFormatException ex)
            {
                TheLogger.Error(ex.ToString(), "SendRequest", "SentinelEmsService", 497);
                throw new SentinelEmsNetworkDisconnectedExeption();
            }
            catch (HttpRequestException ex)
            {
                TheLogger.Error(ex.ToString(), "SendRequest", "SentinelEmsService", 497);
                throw new SentinelEmsNetworkDisconnectedExeption();
            }
            catch (TaskCanceledException ex)
            {
                TheLogger.Error(ex.ToString(), "SendRequest", "SentinelEmsService", 497);
                throw new SentinelEmsNetworkDisconnectedExeption();

            }
            // Non-success status codes come back as normal responses, and each caller decides
            // which statuses count as errors.
            return response;
        }

        /// <summary>
        /// returns HTTP Status code
        /// url: Target.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private System.Net.HttpStatusCode GetStatusCode(string url)
        {
            // WebRequest.Create picks the request type from the URL scheme. The as-cast yields
            // null for a scheme that is not HTTP.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            HttpWebResponse response = null;

            System.Net.HttpStatusCode result;

            try
            {
                // GetResponse throws WebException for error statuses such as 404 or 500, rather
                // than returning the response.
                response = request.GetResponse() as HttpWebResponse;

                result = response.StatusCode;

            }
            catch (WebException we) // Exception Handling is must. 
            {
                // An HTTP error still carries a response, so its status is returned; for example,
                // a 404 yields NotFound. A failure with no response, such as a failed connection,
                // rethrows the WebException.
                response = we.Response as HttpWebResponse;
                if (response != null)
                {
                    result = response.StatusCode;
                }
                else
                {
                    throw;
                }

            }
            finally
            {
                // Closes whichever response was obtained, on both the success path and the error
                // path.
                if (response != null)
                {
                    response.Close();

                }
            }

            return result;
        }



    }
}
