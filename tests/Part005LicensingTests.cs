using System.Net;
using System.Net.Sockets;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;
using Xunit;

namespace CMSA.Tests
{
    public class Part005LicensingTests
    {
        private static int FreeLocalPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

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
            var sender = LicenseSender.Create("localhost", FreeLocalPort());

            Assert.Throws<LicenseTransferException>(() => sender.StartTransferSequence("PROTECTKEY"));
            Assert.Equal(0, sender.Progress);
            Assert.EndsWith(TheGlobalization.Default.T("TRF_Failure"), sender.LogMessage);
        }

        [Fact]
        public void RecipientWithNoKeyAnswersTheIdRequestWithAnError()
        {
            int port = FreeLocalPort();
            using (var recipient = LicenseRecipient.Start(port))
            {
                Assert.True(recipient.IsRunning);
                var error = Assert.Throws<WebException>(() => new WebClient().DownloadString($"http://localhost:{port}/license/"));
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
                Assert.Equal(string.Empty, recipient.TransferedKey);
            }
        }
    }
}
