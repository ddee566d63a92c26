/*
 * Checks the licensing layer with no licence key installed. A licence service initialised with a
 * null key leaves the product disabled and reports no key information. The transfer wizard's first
 * page allows Next only once a transfer mode is chosen, and Cancel closes the wizard.
 */
using DradeVio.NewCMSA.Licensing;
using Xunit;

namespace CMSA.Tests
{
    public class Part010NewCmsaLicensingTests
    {
        [Fact]
        public void LicenceServiceWithNoKeyIsDisabled()
        {
            var service = CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null);

            Assert.Equal(NewCMSA_ProductState.DISABLE, service.ProductState);
            Assert.Empty(service.GetKeyInfoWithoutTrial());
            Assert.Equal(string.Empty, service.GetInstalledKeyInfo("1234"));
        }

        [Fact]
        public void TransferWizardGoesOnOnlyOnceSenderOrRecipientIsChosen()
        {
            // Its pages' Next handlers open message windows, which need WPF; only the page rules run here.
            var wizard = new CMSALicenseTransferViewModel();

            Assert.Equal(LicenseTransferPageID.InitialPage, wizard.CurrentViewModel.ID);
            Assert.False(wizard.CurrentViewModel.NextCommand.CanExecute(null));
            wizard.Mode = TransferMode.Recipient;
            Assert.True(wizard.CurrentViewModel.NextCommand.CanExecute(null));
            // Cancel ends the wizard by leaving no current page rather than moving to another
            // page.
            wizard.CurrentViewModel.CancelCommand.Execute(null);
            Assert.Null(wizard.CurrentViewModel);
        }
    }
}
