/*
 * Shows the license transfer wizard window, with a new transfer view model as its DataContext, and
 * closes the window once that view model's CurrentViewModel becomes null.
 */
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.ComponentModel;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.Licensing
{
    /// <summary>
    /// Interaction logic for CMSALicenseTransferWizard.xaml
    /// </summary>
    public partial class CMSALicenseTransferWizard : HtWindow
    {
        public CMSALicenseTransferWizard()
        {
            InitializeComponent();
            CanCloseWindow = false;
            Title = TheGlobalization.Default.T((IDString)"IDS_CMSA_LICENSE_TRANSFER_TOOL_TITLE");
            ShowInTaskbar = true;

            // create and assign view model
            var vm = new CMSALicenseTransferViewModel();
            DataContext = vm;
            // The window watches the view model's property changes so that it can react when the
            // current page changes.
            vm.PropertyChanged += Vm_PropertyChanged;


        }

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentViewModel")
            {
                // Relies on DataContext still being the view model assigned in the constructor.
                var currentVm = (DataContext as CMSALicenseTransferViewModel).CurrentViewModel;
                // A null current view model means the wizard has no page left to show, so the
                // window closes.
                if (currentVm == null)
                {
                    Close();
                    return;
                }
            }
        }


    }
}
