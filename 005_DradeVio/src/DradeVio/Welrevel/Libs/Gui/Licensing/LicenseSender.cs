/*
 * Runs a license transfer to a recipient over HTTP. It fetches the recipient's ID with a GET, has
 * the HASP layer build an H2H string from that ID and a protect key, and keeps a temp-file copy of
 * the result. It then POSTs the H2H to the recipient for installation. StartTransferSequence
 * drives these steps in order on one HttpClient, updating the bindable Progress and LogMessage
 * properties as it goes, and the HTTP and H2H steps turn the errors they catch into
 * LicenseTransferException. Instances come only from Create, which supplies default HTTP and HASP
 * implementations.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using Prism.Mvvm;

using DradeVio.Welrevel.Libs.Sentinel;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// This class implements a license transfer sender. A sender obtains an h2h for the given H2H 
    /// string and transfers it to a waiting receiver.
    /// </summary>
    public class LicenseSender : BindableBase, IDisposable
    {

        /// <summary>
        /// Seam for the HASP calls the sender makes; Create falls back to TheHaspInterface when
        /// none is given.
        /// </summary>
        public interface IHaspMock
        {
            string GenerateId();

            string GenerateH2H(string recipientId, string protectKey);
        }

        /// <summary>
        /// Default IHaspMock that forwards each call to the HaspRuntime singleton; GenerateId
        /// returns its fingerprint.
        /// </summary>
        class TheHaspInterface : IHaspMock
        {
            public string GenerateH2H(string recipientId, string protectKey)
            {
                return HaspRuntime.GetInstance().GenerateH2H(recipientId, protectKey);
            }

            public string GenerateId()
            {
                return HaspRuntime.GetInstance().GenerateFingerprint();
            }
        }

        private IHaspMock _hasp;
        private HttpMessageHandler _httpmessageHandler;
        /// <summary>
        /// Holds the host name or address only, without scheme or port; RecipientAddress builds the
        /// base URL from it, and the transfer log shows it as is.
        /// </summary>
        private string _recipientAddress;
        private int _recipientPort;
        private int _progress;
        private string _message;

        /// <summary>
        /// Private so instances come only from Create, which has already replaced null handler and
        /// HASP arguments with defaults.
        /// </summary>
        private LicenseSender(string recipient, int port, HttpMessageHandler handler, IHaspMock haspMock)
        {
            _hasp = haspMock;
            _httpmessageHandler = handler;
            _recipientAddress = recipient;
            _recipientPort = port;
            _progress = 0;
            _message = string.Empty;
        }

        /// <summary>
        /// Progress indication in percent
        /// </summary>
        public int Progress
        {
            get { return _progress; }
            set
            {
                // SetProperty raises PropertyChanged only when the value actually changes, so
                // bound progress views update once per finished step.
                SetProperty(ref _progress, value);
            }
        }

        /// <summary>
        /// Accumulated transfer log for display; StartTransferSequence only appends to it and never
        /// clears it, so text from earlier runs stays.
        /// </summary>
        public string LogMessage
        {
            get { return _message; }
            private set
            {
                this.SetProperty(ref _message, value);
            }
        }

        string RecipientAddress
        {
            get
            {
                return $"http://{_recipientAddress}:{_recipientPort}/";
            }
        }

        /// <summary>
        /// A null handler becomes a new HttpClientHandler and a null haspMock becomes
        /// TheHaspInterface, so callers pass only the pieces they want to replace.
        /// </summary>
        public static LicenseSender Create(string recipient = "localhost",
                                           int recipientPort = 2067,
                                           HttpMessageHandler handler = null,
                                           IHaspMock haspMock = null)
        {
            return new LicenseSender(recipient,
                                     recipientPort,
                                     handler ?? new HttpClientHandler(),
                                     haspMock       ?? new TheHaspInterface());
        }

        /// <summary>
        /// Starts the license transfer transaction (synchronous), that includes these steps:
        ///    1) Obtain an ID from the recipient
        ///    2) Generate a compressed H2H, using the recipient ID and the given protectKey
        ///    3) Transfer and install H2H
        ///    
        /// After this method returns, the progess indicates 100%.
        /// </summary>
        /// <param name="protectKey">The protect key used to generate the h2h</param>
        public void StartTransferSequence(string protectKey)
        {
            // Reset so a repeated run starts from zero; it then moves to 25, 50, 75 and 100 as
            // each step finishes, and stays at the last reached value if a step throws.
            Progress = 0;

            try
            {
                // One client serves both requests, so the 30-second timeout set during the ID
                // download also applies to the install POST.
                using (HttpClient client = new HttpClient(_httpmessageHandler))
                {
                    LogMessage += TheGlobalization.Default.T("TRF_LogDownloadLicClient") + TheGlobalization.Default.T("TRF_LogLicBlockStart");
                    TheLogger.Info("Starting license transfer");
                    string recipientId = DownloadRecipientId(client);
                    TheLogger.Info("Downloading license for recipient completed");
                    Progress = 25;

                    LogMessage += TheGlobalization.Default.T("TRF_LogDownloadLicClientSuccess") + TheGlobalization.Default.T("TRF_LogLicBlockEnd");
                    TheLogger.Info("Generate H2H for recipient");
                    string h2h = GenerateH2H(recipientId, protectKey);
                    // GetTempFileName creates an empty file and returns its path; the H2H is
                    // written there before the transfer so it can be copied out if installation
                    // fails.
                    string storeH2H = Path.GetTempFileName();
                    SaveH2HFileForBackup(h2h, storeH2H);
                    Progress = 50;

                    TheLogger.Info("Generating H2H Block completed");

                    // Only the install step has this inner handler: failures in the ID download or
                    // H2H generation skip the desktop copy and go straight to the outer catch.
                    try
                    {
                        LogMessage += $"{TheGlobalization.Default.T("TRF_LogWaitBeforeLicTransfer")}" + string.Format(TheGlobalization.Default.T("TRF_LogTransferLicRecipient"), _recipientAddress) + TheGlobalization.Default.T("TRF_LogLicBlockStart");
                        TheLogger.Info("Waiting before licensing. Recipient is " + _recipientAddress);
                        TransferAndInstallH2H(h2h, client);
                        TheLogger.Info("Waiting for licensing completed");
                        Progress = 75;
                    }
                    catch (LicenseTransferException)
                    {
                        // The backup lands on the desktop as the protect key plus ".xml", e.g. key
                        // ABC gives ABC.xml, overwriting any earlier file of that name; the
                        // rethrow then reaches the outer catch, which logs the failure as well.
                        string file = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + protectKey + ".xml";
                        File.Copy(storeH2H, file, true);
                        LogMessage += $"{TheGlobalization.Default.T("TRF_StoreLicenseFailure")} " + file;
                        throw;
                    }

                    LogMessage += $"{TheGlobalization.Default.T("TRF_StoreLicenseSuccess")}" + TheGlobalization.Default.T("TRF_LogLicBlockEnd");
                    TheLogger.Info("Installation of license on eSServer completed");
                    Progress = 100;
                }
            }
            catch (LicenseTransferException e)
            {
                // Logs the technical message and appends the user-facing DispMessage, then
                // rethrows so the caller still sees the failure.
                TheLogger.Info(e.Message);
                LogMessage += e.DispMessage;
                throw;
            }
        }

        /// <summary>
        /// Overwrites any file at path; Encoding.ASCII writes each non-ASCII character as '?'.
        /// </summary>
        void SaveH2HFileForBackup( string h2h, string path)
        {
            // Write ASCII text file
            StreamWriter outputFile = new StreamWriter(path, false, Encoding.ASCII);
            outputFile.Write(h2h);
            outputFile.Close();
        }

        /// <summary>
        /// Downloads recipient ID, i.e. hardware and system fingerprint from the recipient
        /// over HTTP.
        /// </summary>
        /// <param name="client">HTTP client to be used for the transfer</param>
        /// <returns>The recipient fingerprint</returns>
        string DownloadRecipientId(HttpClient client)
        {
            // HttpClient rejects Timeout changes once it has sent a request, so this must be set
            // here, before the GET that is the first request on this client.
            client.Timeout = TimeSpan.FromSeconds(30);
            string requestUri = RecipientAddress + "license/";

            try
            {
                // Blocking on .Result wraps transport errors and timeouts in AggregateException,
                // handled below; a non-200 status becomes a LicenseTransferException, which is not
                // an AggregateException and so passes that catch unchanged.
                HttpResponseMessage response = client.GetAsync(requestUri).Result;
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new LicenseTransferException(TheGlobalization.Default.T("TRF_Failure"),
                                                       string.Format("Download recipient ID failed with: ResponseStatusCode={0}", response.StatusCode));
                else
                    return response.Content.ReadAsStringAsync().Result;
            }
            catch (AggregateException e)
            {
                string innerException = String.Empty;

                // collect one/more exceptions
                foreach (Exception inner in e.InnerExceptions)
                {
                    // Only HttpRequestException and TaskCanceledException, which HttpClient also
                    // raises on timeout, add text; other inner exceptions leave the detail string
                    // without them.
                    if (inner is HttpRequestException)
                    {
                        innerException += inner.ToString();
                    }
                    else if (inner is TaskCanceledException)
                    {
                        innerException += inner.ToString();//Handle Cancellation
                    }
                }
                throw new LicenseTransferException(TheGlobalization.Default.T("TRF_Failure"), innerException);
            }
        }

        /// <summary>
        /// Generates the H2H i.e. compressed H2H, using the given recipient ID and protect key
        /// </summary>
        /// <param name="recipientId">The ID of the recipients environment</param>
        /// <param name="protectKey">The protection key</param>
        /// <returns>The H2H as a string</returns>
        string GenerateH2H(string recipientId, string protectKey)
        {
            try
            {
                // Exceptions not derived from HaspRuntimeException pass through unwrapped.
                return _hasp.GenerateH2H(recipientId, protectKey);
            }
            catch (HaspRuntimeException e)
            {
                // Generic failure text; the other-error and fallback cases append detail to it,
                // while rehost-not-allowed and duplicate-login replace it with text translated
                // from the exception's errorMessage key.
                string reason = TheGlobalization.Default.T("TRF_GenerateH2HFailure");
                if (e is HaspRuntimeOtherException)
                    reason += string.Format(TheGlobalization.Default.T("TRF_GenerateH2HHaspFailure"), (e as HaspRuntimeOtherException).HaspError);
                else if (e is HaspRuntimeRehostNotAllowed)
                    reason = TheGlobalization.Default.T((e as HaspRuntimeRehostNotAllowed).errorMessage);
                else if (e is HaspRuntimeDuplicateLogin)
                    reason = TheGlobalization.Default.T((e as HaspRuntimeDuplicateLogin).errorMessage);
                else
                    reason += e.Message;

                // Keeps the HASP exception as the inner exception; the technical detail argument
                // is empty here.
                throw new LicenseTransferException(reason, string.Empty, e);
            }
        }

        /// <summary>
        /// Transfers h2h to the recipient and waits for the install of it.
        /// Requires succesful ID download.
        /// </summary>
        /// <param name="h2h">License data as h2h</param>
        /// <param name="client">The HTTP client used for the transfer</param>
        void TransferAndInstallH2H(string h2h, HttpClient client)
        {
            string requestUri = RecipientAddress + "license/install";
            // The H2H is sent as the raw request body, with StringContent's default encoding and
            // media type.
            StringContent content = new StringContent(h2h);
            try
            {
                HttpResponseMessage response = client.PostAsync(requestUri, content).Result;
                // The recipient signals install success with 202 Accepted, not 200; on any other
                // code its response body is read into the detail text.
                if (response.StatusCode != HttpStatusCode.Accepted)
                    throw new LicenseTransferException($"{TheGlobalization.Default.T("TRF_Failure")} {TheGlobalization.Default.T("TRF_LookIntoLogsHint")}",
                                                       string.Format("Transfer h2h failed with: ResponseStatusCode={0}, Reason = {1}", response.StatusCode, response.Content.ReadAsStringAsync().Result));
            }

            catch (AggregateException e)
            {
                // Collects inner exceptions as in DownloadRecipientId; the user message here adds
                // the hint to look into the logs.
                string innerException = String.Empty;

                // collect one/more exceptions
                foreach (Exception inner in e.InnerExceptions)
                {
                    if (inner is HttpRequestException)
                    {
                        innerException += inner.ToString();
                    }
                    else if (inner is TaskCanceledException)
                    {
                        innerException += inner.ToString();//Handle Cancellation
                    }
                }
                throw new LicenseTransferException($"{TheGlobalization.Default.T("TRF_Failure")} {TheGlobalization.Default.T("TRF_LookIntoLogsHint")}", innerException);
            }
        }

        public void SearchRecipients()
        {

        }

        #region IDisposable

        /// <summary>
        /// Set by the first Dispose call so later calls do nothing further.
        /// </summary>
        bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
