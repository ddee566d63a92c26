/*
 * Runs a licence activation window around a wizard view model. The window reacts to the model's
 * property changes: it closes itself once no wizard step remains, and on every change it removes
 * unwanted characters from the product key.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Microsoft.Win32;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Text.RegularExpressions;

namespace DradeVio.NewCMSA.Licensing
{
    public partial class CMSALicenseActivationWizard : HtWindow
    {
        public CMSALicenseActivationWizard()
        {
            InitializeComponent();

            // The window creates its own view model and makes it the data context, so the bindings
            // and this handler share one instance.
            var ovm = new WelrevelLicenseActivationWizardViewModel();

            this.DataContext = ovm;

            ovm.PropertyChanged += Vm_PropertyChanged;

            ShowInTaskbar = true;

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Title = TheGlobalization.Default.T((IDString)"IDS_LICENSE_MANAGEMENT_TITLE");
            this.CanCloseWindow = false;
        }

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var vm = sender as WelrevelLicenseActivationWizardViewModel;

            if (e.PropertyName == nameof(WelrevelLicenseActivationWizardViewModel.CurrentViewModel))
            {
                if ((this.DataContext as WelrevelLicenseActivationWizardViewModel).CurrentViewModel == null)
                {
                    // No current step means the wizard has finished, so the window closes itself. The
                    // program's licence state is read anew from the keys first, so whoever opened the
                    // wizard sees what it installed.
                    CMSALicenseService.GetInstance().UpdateState();
                    this.Close();
                }
            }

            // This runs after every property change, not only key edits, and ProductKey must not
            // be null here. Characters outside the listed letters, digits and punctuation are
            // dropped, so "AB 12-c" becomes "AB12-c".
            vm.ProductKey = Regex.Replace(vm.ProductKey, @"[^a-zA-Z0-9!#$%&'()*+,-./;<=>?@\[\]^_`{|}~\\]", "");
        }  
    }
}
