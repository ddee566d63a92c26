/*
 * Reminds the user to activate the product by showing a window with the trial days left and two
 * commands. The view model initializes the license service, computes the remaining days once and
 * formats the message. SkipCommand always raises CloseView. ActivateCommand raises it only when
 * the wizard leaves an installed, enabled or trial license. The window handles CloseView by
 * closing itself and unsubscribing.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Licensing;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Windows;
using System.Windows.Input;

namespace DradeVio.NewCMSA.WPF {
    /// <summary>
    /// RemindActivation.xaml の相互作用ロジック
    /// </summary>
    public partial class RemindActivation : HtWindow {
            /// <summary>
            /// Held in a field so the lambda can unsubscribe itself from the view model after
            /// closing the window.
            /// </summary>
            private EventHandler<EventArgs> _closeViewHandler;
        public RemindActivation() {
             {
                                InitializeComponent()                ;
                CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(),CMSALicenseService.GetLmsHostname(), null);
                var vm = new RemindActivationViewModel();
                DataContext = vm;
                this.Title = TheGlobalization.Default.T(IDS.IDS_CMSA_LICENSE_ACTIVATION_RECOMMEND);
                this.CanCloseWindow = false;
                _closeViewHandler = (object sender, EventArgs arg) => { 
                    Close();
                    vm.CloseView -= _closeViewHandler;
                };
                vm.CloseView += _closeViewHandler;
            }
        }
    }

    public class RemindActivationViewModel : BindableBase {

        CMSALicenseService _cmsaLicenseService = null;

        public RemindActivationViewModel() {
            _cmsaLicenseService = CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null);
            // The day count and message are computed once here, and nothing shown here recomputes
            // them later.
            _days = CalcDaysLeft();
            _message = MakeText(_days);
            ActivateCommand = new DelegateCommand(Transfer2ActivationWizard, () => {
                return true;
            });
            SkipCommand = new DelegateCommand(Skip, () => {
                return true;
            });
        }
        public event EventHandler<EventArgs> CloseView;

        public ICommand ActivateCommand {
            get;
        }
        public ICommand SkipCommand {
            get;
        }

        private string _message = String.Empty;
        public string Message {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }
        private int _days = 0;
        /// <summary>
        /// Returns whole days left in the trial, or zero without a license or after expiry.
        /// Otherwise TimeSpan.Days truncates, so a term ending 36 hours from now gives 1.
        /// </summary>
        private int CalcDaysLeft() {
            NewCMSA_ProductState licensingSubState = _cmsaLicenseService.ProductState;
            if (licensingSubState == NewCMSA_ProductState.DISABLE) return 0;//no license
            DateTime trialTerm = _cmsaLicenseService.GetTrialLicenseTerm();
            DateTime now = DateTime.UtcNow;
            if (trialTerm < now) return 0;//expired
            return (trialTerm - now).Days;
        }

        private string MakeText(int days) {
            string message = String.Format(TheGlobalization.Default.T(IDS.IDS_REMIND_ACTIVATION_TRIAL_EXPIRATION_DATE), days);
            return message;
        }
        private void Transfer2ActivationWizard() {
            NewCMSA_ProductState state = _cmsaLicenseService.ProductState;
            CMSALicenseActivationWizard activationWizard = new CMSALicenseActivationWizard();
            bool ? result = activationWizard.ShowDialog();
            // Only a false dialog result is checked, so true or null leaves the reminder open.
            if (result == false) {
                activationWizard.Close();
                NewCMSA_ProductState licensingSubState = _cmsaLicenseService.ProductState;
                // The reminder closes only when the license is enabled or in trial and its install
                // is reported complete. Otherwise it stays open, and Activate or Skip can still be
                // used.
                if (licensingSubState == NewCMSA_ProductState.ENABLE || licensingSubState == NewCMSA_ProductState.TRIAL) {
                    if (_cmsaLicenseService.GetLicenseInstallComplete()) {
                        CloseView(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void Skip() {
            CloseView(this, EventArgs.Empty);
        }
    }
}
