/*
 * Tests the licensing layer when no protection key is present: the licence service's states, its
 * activation check, the activation wizard, licence transfer between a sender and a recipient over
 * a local TCP port, and online activation against a local HTTP listener that plays the licence
 * server. FreeLocalPort supplies ports that nothing listens on, and each transfer test starts its
 * recipient on that port before creating the sender. The conf.xml path in the working directory is
 * shared between tests: the tests that write it delete it in finally, so the other tests read no
 * setting.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;
using Xunit;

namespace CMSA.Tests
{
    public class Part005LicensingTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port. The listener is stopped before
        /// the number is returned, so the port is free for a recipient to take, and unanswered when
        /// no recipient starts.
        /// </summary>
        private static int FreeLocalPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Setting => Path.Combine(Directory.GetCurrentDirectory(), "conf.xml");

        // The recipient's key as the transfer's test seam takes it: it gives an ID, and installs through the
        // HASP stand-in, which finds no key.
        private sealed class RecipientKey : LicenseRecipient.IHaspMock
        {
            public string GenerateRecipientId() => "RECIPIENT";
            /// <summary>
            /// Passes the licence to the shared HaspRuntime instance, which cannot install it
            /// without a key. The transfer test below expects the sender to see this as an
            /// InternalServerError.
            /// </summary>
            public void InstallH2H(string h2h) => HaspRuntime.GetInstance().InstallH2H(h2h);
        }

        /// <summary>
        /// An empty ID and a licence made by joining the recipient ID to the protection key let the
        /// sender reach the send step without a key. For example, "RECIPIENT" joined to
        /// "PROTECTKEY" gives "RECIPIENTPROTECTKEY".
        /// </summary>
        private sealed class SenderKey : LicenseSender.IHaspMock
        {
            public string GenerateId() => string.Empty;
            public string GenerateH2H(string recipientId, string protectKey) => recipientId + protectKey;
        }

        /// <summary>
        /// With no key, the service is expected to fall back to an invalid product, expired
        /// maintenance, feature ID -1 and empty key information.
        /// </summary>
        [Fact]
        public void LicenceServiceWithNoKeyEndsUnlicensed()
        {
            var service = WelrevelLicenseService.Initialize("localhost", "127.0.0.1");

            Assert.Equal(WelrevelProductState.Invalid, service.ProductState);
            Assert.Equal(WelrevelMaintenanceState.Expired, service.MaintenanceState);
            Assert.Equal(-1, service.FeatureId);
            Assert.Empty(service.GetKeyInfo());
            Assert.Equal(string.Empty, service.GetHLKeyInfo());
        }

        [Fact]
        public void SoftwareActivationIsRefusedWithoutApplicationLicenceOrOverATimeBasedOne()
        {
            var service = WelrevelLicenseService.Initialize("localhost", "127.0.0.1");

            // Nothing installed and the new key holds no application feature: only an update licence.
            Assert.Equal(ActivationDisableReason.ONLYUPDATELICENSE,
                service.ActivationCheckerForNewSL(-1, 6080, 0, 0, WelrevelProductState.Invalid));
            // A time-based edition (6120) is installed: a further software product is a duplicate.
            Assert.Equal(ActivationDisableReason.DUPLICATION,
                service.ActivationCheckerForNewSL(6120, 6080, 6100, 6010, WelrevelProductState.Pro));
        }

        [Fact]
        public void ActivationWizardStartsAtProductKeyEntryAndCancelEndsIt()
        {
            WelrevelLicenseService.Initialize("localhost", "127.0.0.1");
            var wizard = new WelrevelLicenseActivationWizardViewModel();

            Assert.Equal(ActivationPageID.InputProductKey, wizard.CurrentViewModel.ID);
            Assert.Equal(string.Empty, wizard.ProductKey);
            wizard.CurrentViewModel.CancelCommand.Execute(null);
            Assert.Null(wizard.CurrentViewModel);
        }

        [Fact]
        public void TransferToAnUnreachableRecipientFailsAndLogsTheFailure()
        {
            // Nothing listens on a port from FreeLocalPort, so the sender's connection fails
            // before any progress is made.
            var sender = LicenseSender.Create("localhost", FreeLocalPort());

            Assert.Throws<LicenseTransferException>(() => sender.StartTransferSequence("PROTECTKEY"));
            Assert.Equal(0, sender.Progress);
            // The log is expected to end with the localised text of the TRF_Failure key.
            Assert.EndsWith(TheGlobalization.Default.T("TRF_Failure"), sender.LogMessage);
        }

        [Fact]
        public async Task OnlineActivationAsksTheServerTheSettingNamesAndReportsItsRefusal()
        {
            int port = FreeLocalPort();
            File.WriteAllText(Setting, $"<configure><emsHostname>http://127.0.0.1:{port}/</emsHostname></configure>");
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            try
            {
                // The server refuses, as the licence server refuses an unknown product key.
                string asked = null;
                // GetContext blocks until a request arrives, so the single reply is served on
                // another task while CustomerLogin runs on the test thread. The login is expected
                // to turn the 403 reply, with error code header 0, into
                // SentinelEmsProductKeyInvaridException.
                var refusal = Task.Run(() =>
                {
                    var context = server.GetContext();
                    asked = context.Request.HttpMethod + " " + context.Request.RawUrl;
                    context.Response.StatusCode = 403;
                    context.Response.Headers.Add("x-borland-errcode", "0");
                    context.Response.Close();
                });

                Assert.Throws<SentinelEmsProductKeyInvaridException>(() => SentinelEmsService.CustomerLogin(
                    WelrevelLicenseService.GetEmsHostname(), Encoding.UTF8.GetBytes("AAAA-BBBB"), string.Empty, string.Empty));
                // Awaiting the task ensures asked is set, and rethrows any failure inside the
                // listener task, before the request line is checked.
                await refusal;
                // The host comes from the conf.xml written above, and the product key travels in
                // the query string.
                Assert.Equal("POST /ems/api/v5/partnerLogin?productKey=AAAA-BBBB", asked);
            }
            finally
            {
                server.Close();
                File.Delete(Setting);
            }
        }

        [Fact]
        public void LicenceServerSettingNamingAnotherMachineIsNotTaken()
        {
            File.WriteAllText(Setting, "<configure><emsHostname>https://ems.example</emsHostname><kmHostname>https://lms.example/</kmHostname></configure>");
            try
            {
                Assert.Equal("http://localhost", WelrevelLicenseService.GetEmsHostname());
                Assert.Equal("http://127.0.0.1/", WelrevelLicenseService.GetLmsHostname());
            }
            finally
            {
                File.Delete(Setting);
            }
        }

        [Fact]
        public void TransferToARecipientWithNoKeyStopsAtItsId()
        {
            int port = FreeLocalPort();
            // Neither side gets its key seam here, so the transfer fails at the recipient's ID
            // with an InternalServerError. Leaving the using block disposes the recipient and
            // frees the port.
            using (var recipient = LicenseRecipient.Start(port))
            {
                var sender = LicenseSender.Create("localhost", port);

                var error = Assert.Throws<LicenseTransferException>(() => sender.StartTransferSequence("PROTECTKEY"));
                Assert.Contains("InternalServerError", error.Message);
                Assert.Equal(0, sender.Progress);
                Assert.Equal(string.Empty, recipient.TransferedKey);
            }
        }

        [Fact]
        public void TransferReachesTheRecipientWhoseKeyRefusesTheInstallAndTheSenderReportsIt()
        {
            int port = FreeLocalPort();
            var recipient = LicenseRecipient.Start(port, new RecipientKey());
            var sender = LicenseSender.Create("localhost", port, null, new SenderKey());
            // A failed send saves the licence to the desktop, named after the protection key.
            string saved = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\PROTECTKEY.xml";
            try
            {
                var error = Assert.Throws<LicenseTransferException>(() => sender.StartTransferSequence("PROTECTKEY"));

                // Progress 50 is expected because the licence reached the recipient, whose key
                // then refused the install.
                Assert.Equal(50, sender.Progress);
                Assert.Contains("InternalServerError", error.Message);
                // The exception's DispMessage is expected to be the last entry of the sender's
                // log.
                Assert.EndsWith(error.DispMessage, sender.LogMessage);
                Assert.Equal(string.Empty, recipient.TransferedKey);
            }
            finally
            {
                recipient.Dispose();
                File.Delete(saved);
            }
            // Stopped, as the wizard's Cancel stops it, the recipient leaves its port to a new start.
            LicenseRecipient.Start(port).Dispose();
        }
    }
}
