/*
 * Runs a two-sided wizard that moves a protection-key license from one PC to another, with this PC
 * acting as either the sending side or the receiving side. CMSALicenseTransferViewModel builds
 * four TransferPageViewModel pages once and swaps CurrentViewModel among them. Each page's Prism
 * commands call back into the view model's handlers. Mode is the shared state that gates those
 * commands: Sender or Recipient enables Next, and Finished enables the Finish buttons. The
 * constructor runs OpenPortLT.bat, and each cancel or finish handler except the initial page's
 * runs DeletePortLT.bat and then Reset, which returns the wizard to the initial page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;
using System.Windows.Data;
using System.Globalization;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Licensing
{
    /// <summary>
    /// Owns the license service, the sender or recipient used by the current transfer, and the page
    /// objects. The constructor first runs OpenPortLT.bat. It then initializes the service, falling
    /// back to CreateLicenseService when Initialize throws WelrevelLicenseException, and calls
    /// Reset last.
    /// </summary>
    internal class CMSALicenseTransferViewModel : BindableBase
    {
        public CMSALicenseTransferViewModel()
        {
            // The arguments are positional: no transfer command, then Next, then Cancel.
            // ObservesProperty makes Prism re-query Next's CanExecute whenever Mode raises
            // PropertyChanged, so choosing a side enables it.
            _InitialPage = new TransferPageViewModel(
                                LicenseTransferPageID.InitialPage,
                                null,
                                new Prism.Commands.DelegateCommand(() =>
                                {
                                    OnNext_Initial();
                                }, () =>
                                {
                                    return (Mode == TransferMode.Sender) || (Mode == TransferMode.Recipient);
                                }).ObservesProperty(() => Mode),
                                new Prism.Commands.DelegateCommand(() =>
                                {
                                    OnCancel_Initial();
                                }));

            // This page has only a Transfer command. In Prism, ObservesCanExecute replaces the
            // lambda's null check with IsInputProtectionKeyAndIp. That property is computed on
            // each read, so the three ObservesProperty calls are what make Prism re-query it when
            // the key, the typed address or the selected address changes.
            _SenderConfirm = new TransferPageViewModel(LicenseTransferPageID.SenderConfirm,
                                    new Prism.Commands.DelegateCommand(() =>
                                    {
                                        OnTransfer_SenderConfirm();
                                    }, () =>
                                    {
                                        return (Sender_ProtectionKey != null);
                                    }).ObservesProperty(() => Sender_ProtectionKey).ObservesProperty(() => Sender_RecipientAddress_Text).ObservesProperty(() => Sender_RecipientAddress).ObservesCanExecute(() => IsInputProtectionKeyAndIp),
                                    null,
                                    new Prism.Commands.DelegateCommand(() =>
                                    {
                                        OnCancel_SenderConfirm();
                                    }));

            // Arguments are Cancel and Finish, with no Transfer or Next command. Cancel works only
            // while Mode is still Sender. Finish works only once OnTransfer_SenderConfirm sets
            // Mode to Finished, which it does after success or after a caught failure.
            _SenderInProgress = new TransferPageViewModel(LicenseTransferPageID.SenderInProgress,
                                    null,
                                    null,
                                    new Prism.Commands.DelegateCommand(() =>
                                    {
                                        OnCancel_SenderInProgress();
                                    }, () =>
                                    {
                                        return Mode == TransferMode.Sender;
                                    }).ObservesProperty(() => Mode),
                                    new Prism.Commands.DelegateCommand(() =>
                                    {
                                        OnFinished_SenderFinished();
                                    }, () =>
                                    {
                                        return Mode == TransferMode.Finished;
                                    }).ObservesProperty(() => Mode)
                                    );

            // Cancel works while waiting in Recipient mode. Finish becomes available when
            // IsRunning sees the recipient stop and sets Mode to Finished.
            _RecipientWaiting = new TransferPageViewModel(LicenseTransferPageID.RecipientWaiting,
                                    null,
                                    null,
                                    new Prism.Commands.DelegateCommand(() =>
                                    {
                                        OnCancel_RecipientWaiting();
                                    }, () =>
                                    {
                                        return Mode == TransferMode.Recipient;
                                    }).ObservesProperty(() => Mode),
                                        new Prism.Commands.DelegateCommand(() =>
                                        {
                                            OnFinish_RecipientFinished();
                                        }, () =>
                                        {
                                            return Mode == TransferMode.Finished;
                                        }).ObservesProperty(() => Mode)
                                    );

            // Both lists are created once here and filled later by SetupSenderPage.
            _protectionKeys = new ObservableCollection<WelrevelComboBoxItem<HaspProtectionKey>>();
            _sender_recipient_addresses = new ObservableCollection<WelrevelComboBoxItem<string>>();
            // The view model listens to its own change notifications, so setting
            // Sender_ProtectionKey refreshes Sender_ProtectionKeyDetail.
            this.PropertyChanged += OnProtectionKeyChanged;
            // This one token source serves the view model's whole lifetime, and
            // OnCancel_SenderInProgress is what cancels it.
            _canclellationTokenSource = new CancellationTokenSource();

            // ExecBatProcess is synchronous, so the constructor can block for up to 30 seconds
            // while the script runs.
            ExecBatProcess("OpenPortLT.bat");

            try
            {
                _cmsaLicenseService = CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null);
            }
            catch (WelrevelLicenseException)
            {
                CreateLicenseService();
                _cmsaLicenseService = CMSALicenseService.GetInstance();
            }
            // Reset sets the default port and shows the initial page.
            Reset();
        }
        
        /// <summary>
        /// Mode starts as Init, the default enum value, and the initial page's Next command is
        /// disabled under it.
        /// </summary>
        private TransferMode _mode;
        public TransferMode Mode
        {
            get { return _mode; }
            set { SetProperty(ref _mode, value); }
        }

        #region Sender

        private WelrevelComboBoxItem<HaspProtectionKey> _sender_protectionKey;
        public WelrevelComboBoxItem<HaspProtectionKey> Sender_ProtectionKey
        {
            get { return _sender_protectionKey; }
            set { SetProperty(ref _sender_protectionKey, value); }
        }

        /// <summary>
        /// Handles every property change of this object but acts only on Sender_ProtectionKey. It
        /// looks up the installed key's details by the item's display string.
        /// </summary>
        private void OnProtectionKeyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(Sender_ProtectionKey))
            {
                Sender_ProtectionKeyDetail = _cmsaLicenseService.GetInstalledKeyInfo(Sender_ProtectionKey.DispString);
            }
        }

        private WelrevelComboBoxItem<string> _sender_recipient_address;
        public WelrevelComboBoxItem<string> Sender_RecipientAddress
        {
            get { return _sender_recipient_address; }
            set { SetProperty(ref _sender_recipient_address, value); }
        }

        /// <summary>
        /// When this typed address is non-empty, OnTransfer_SenderConfirm uses it in place of the
        /// combo selection.
        /// </summary>
        private string _sender_recipient_address_text;
        public string Sender_RecipientAddress_Text
        {
            get { return _sender_recipient_address_text; }
            set { SetProperty(ref _sender_recipient_address_text, value); }
        }

        private ObservableCollection<WelrevelComboBoxItem<string>> _sender_recipient_addresses;
        public ObservableCollection<WelrevelComboBoxItem<string>> Sender_RecipientAddresses
        {
            get { return _sender_recipient_addresses; }
            set { SetProperty(ref _sender_recipient_addresses, value); }
        }

        /// <summary>
        /// Reset writes the backing field directly, so restoring LicenseRecipient.DefaultPort
        /// raises no change notification.
        /// </summary>
        private int _sender_recipient_port;
        public int Sender_RecipientPort
        {
            get { return _sender_recipient_port; }
            set { SetProperty(ref _sender_recipient_port, value); }
        }

        private string _sender_protectionKeyDetail;
        public string Sender_ProtectionKeyDetail
        {
            get { return _sender_protectionKeyDetail; }
            set { SetProperty(ref _sender_protectionKeyDetail, value); }
        }
        #endregion

        #region Common
        private string _common_finishedMessage;
        public string Common_FinishedMessage
        {
            get { return _common_finishedMessage; }
            set { SetProperty(ref _common_finishedMessage, value); }
        }
        #endregion

        private CMSALicenseService _cmsaLicenseService;
        private CancellationTokenSource _canclellationTokenSource;
        private ObservableCollection<WelrevelComboBoxItem<HaspProtectionKey>> _protectionKeys;
        private TransferPageViewModel _currentViewModel;

        /// <summary>
        /// These four pages are built once in the constructor and reused whenever the wizard moves
        /// between steps.
        /// </summary>
        private TransferPageViewModel _InitialPage;
        private TransferPageViewModel _SenderConfirm;
        private TransferPageViewModel _SenderInProgress;
        private TransferPageViewModel _RecipientWaiting;
        private LicenseSender _sender;
        private LicenseRecipient _recipient;
        public LicenseRecipient Recipient {
            get { return _recipient; }
            private set { SetProperty(ref _recipient, value); }
        }
        public LicenseSender Sender {
            get { return _sender; }
            private set { SetProperty(ref _sender, value); }
        }
        public ObservableCollection<WelrevelComboBoxItem<HaspProtectionKey>> Sender_ProtectionKeys {
            get { return _protectionKeys; }
            private set { SetProperty(ref _protectionKeys, value); }
        }
        public TransferPageViewModel CurrentViewModel {
            get { return _currentViewModel; }
            private set { SetProperty(ref _currentViewModel, value); }
        }
        /// <summary>
        /// This value is recomputed on every read from the sender fields and has no stored state of
        /// its own.
        /// </summary>
        public bool IsInputProtectionKeyAndIp
        {
            get
            {
                return IsInputProtectionKeyIP();
            }
        }
        /// <summary>
        /// Reset returns the wizard to its initial page. It detaches the IsRunning handler before
        /// the recipient is stopped and dropped, so a stale recipient cannot later switch Mode to
        /// Finished, and its port is free for the next start. Mode itself is left unchanged.
        /// </summary>
        private void Reset()
        {
            // Sender
            _sender = null;
            // Sender-Recipient
            _sender_recipient_port = LicenseRecipient.DefaultPort;

            // Recipient
            if (_recipient != null) {
                _recipient.PropertyChanged -= IsRunning;
                _recipient.Dispose();
            }
            _recipient = null;

            // Assigning through the property raises PropertyChanged, so the bound view switches to
            // the initial page.
            CurrentViewModel = _InitialPage;
        }
        /// <summary>
        /// On the Sender path, the key and address lists are filled before the confirm page is
        /// shown. On the Recipient path, a listener starts on port 2067 and the waiting page is
        /// shown.
        /// </summary>
        private void OnNext_Initial()
        {
            if (Mode == TransferMode.Sender)
            {
                SetupSenderPage();
                CurrentViewModel = _SenderConfirm;
            }
            else if (Mode == TransferMode.Recipient)
            {
                // Receiving is allowed only when this PC's product state is not ENABLE. For
                // example, TRIAL or DISABLE starts the recipient, while ENABLE shows the
                // duplication error and leaves the wizard on the initial page.
                if (_cmsaLicenseService.ProductState != NewCMSA_ProductState.ENABLE)
                {
                    _recipient = LicenseRecipient.Start(port: 2067);
                    // The recipient's PropertyChanged handler is attached here, and Reset detaches
                    // it before disposing the recipient.
                    _recipient.PropertyChanged += IsRunning;
                    CurrentViewModel = _RecipientWaiting;
                }
                else
                {
                    MessageWindowFactory.ShowErrorMessage("IDS_CMSA_LICENSE_TRANSFER_DUPPLICATION_ERROR", Application.Current.MainWindow, "IDS_COMMON_ERROR");
                }
            }
        }

        /// <summary>
        /// nameof(_recipient.IsRunning) evaluates to "IsRunning". When the recipient reports it has
        /// stopped, Mode becomes Finished, which disables the waiting page's Cancel and enables its
        /// Finish.
        /// </summary>
        private void IsRunning(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(_recipient.IsRunning))
            {
                if (!_recipient.IsRunning)
                {
                    Mode = TransferMode.Finished;
                }
            }
        }

        /// <summary>
        /// Fills the key list with non-trial keys that have at least one product, then fills the
        /// address list. A "---" entry with an empty value comes first, followed by the other PCs
        /// reported by the runtime.
        /// </summary>
        private void SetupSenderPage()
        {
            var apiKeyRecords = _cmsaLicenseService.GetKeyInfoWithoutTrial();
            apiKeyRecords.ForEach(k => 
            {
                if (k.products.Count != 0){
                    _protectionKeys.Add(
                        new WelrevelComboBoxItem<HaspProtectionKey>(k, k.ID));
                }
            });
            // Setting the first key through the property raises PropertyChanged, so
            // OnProtectionKeyChanged fills the detail text right away.
            Sender_ProtectionKey = _protectionKeys.FirstOrDefault();

            // List PC info
            var pcInfo = HaspRuntime.GetInstance().GetOtherPCInfo();
            _sender_recipient_addresses.Add(new WelrevelComboBoxItem<string>("", "---"));
            foreach (var addr in pcInfo)
            {
                // Only the first key/value pair of each reported PC entry is used to build its
                // combo item.
                _sender_recipient_addresses.Add(new WelrevelComboBoxItem<string>(addr.FirstOrDefault().Key, addr.FirstOrDefault().Value));
            }
        }

        #region Validation

        /// <summary>
        /// The result is true when a key with a non-empty display string is selected and an address
        /// is given, either as a non-empty combo value or as typed text. For example, a selected
        /// key with "---" chosen and no text gives false; typing an address then gives true.
        /// </summary>
        private bool IsInputProtectionKeyIP()
        {
            var isIP = (_sender_protectionKey != null && !string.IsNullOrEmpty(_sender_protectionKey.DispString))
                    && ((_sender_recipient_address != null && !string.IsNullOrEmpty(_sender_recipient_address.Value))
                    || (!string.IsNullOrEmpty(_sender_recipient_address_text)));

            return isIP;
        }
#endregion


        #region CommandHandlers
        /// <summary>
        /// Clears the current page without calling Reset, so CurrentViewModel stays null.
        /// </summary>
        private void OnCancel_Initial()
        {
            CurrentViewModel = null;
        }
        /// <summary>
        /// A typed address takes priority over the combo selection. The in-progress page is shown
        /// before the transfer runs on the thread pool. The token passed to Task.Run can only stop
        /// the delegate from starting, and a cancelled wait surfaces as TaskCanceledException.
        /// After success, or after any of the three caught exception types, Mode ends as Finished,
        /// and the caught cases also set Common_FinishedMessage.
        /// </summary>
        private async void OnTransfer_SenderConfirm()
        {
            if (string.IsNullOrEmpty(_sender_recipient_address_text))
            {
                _sender = LicenseSender.Create(_sender_recipient_address.Value, _sender_recipient_port);
            }
            else
            {
                _sender = LicenseSender.Create(_sender_recipient_address_text, _sender_recipient_port);
            }
            
            CurrentViewModel = _SenderInProgress;

            try
            {
                await Task.Run(() => { _sender.StartTransferSequence(_sender_protectionKey.Value.ID); }, _canclellationTokenSource.Token);

                // Mode is set here on success and set again after the catch blocks. Because
                // SetProperty skips equal values, the second assignment raises no further
                // notification.
                Mode = TransferMode.Finished;
            }
            catch (LicenseTransferException e)
            {
                TheLogger.Info(e.DispMessage);
                // The exception's display text becomes the finished message shown to the user.
                Common_FinishedMessage = e.DispMessage;
            }
            catch (System.Net.Http.HttpRequestException e)
            {
                TheLogger.Info(e.Message);
                Common_FinishedMessage = TheGlobalization.Default.T(string.Empty);
            }
            catch (TaskCanceledException e)
            {
                TheLogger.Info(e.Message);
                Common_FinishedMessage = TheGlobalization.Default.T(string.Empty);
            }
            // Notify Finished.
            Mode = TransferMode.Finished;
        }
        /// <summary>
        /// Every handler from here on runs DeletePortLT.bat, clears the page and then calls Reset.
        /// Reset returns CurrentViewModel to the initial page and disposes any recipient.
        /// </summary>
        private void OnCancel_SenderConfirm()
        {
            ExecBatProcess("DeletePortLT.bat");
            CurrentViewModel = null;
            Reset();
        }
        private void OnCancel_SenderInProgress()
        {
            ExecBatProcess("DeletePortLT.bat");
            // The token is cancelled before Reset clears the sender, so an awaited transfer that
            // has not yet started ends with TaskCanceledException.
            _canclellationTokenSource.Cancel();
            CurrentViewModel = null;
            Reset();
        }
        private void OnFinished_SenderFinished()
        {
            ExecBatProcess("DeletePortLT.bat");
            CurrentViewModel = null;
            Reset();
        }

        private void OnCancel_RecipientWaiting()
        {
    
            ExecBatProcess("DeletePortLT.bat");
            CurrentViewModel = null;
            Reset();
        }
        private void OnFinish_RecipientFinished()
        {
            ExecBatProcess("DeletePortLT.bat");
            CurrentViewModel = null;
            Reset();
        }

        /// <summary>
        /// Initializes the shared WelrevelLicenseService, substituting fixed default hosts when the
        /// configured EMS or LMS hostname is empty.
        /// </summary>
        private void CreateLicenseService()
        {
            string licenseEms = WelrevelLicenseService.GetEmsHostname();
            string licenseLms = WelrevelLicenseService.GetLmsHostname();

            if (string.IsNullOrEmpty(licenseEms))
            {
                licenseEms = "https://ems.licensing.example";   
            }

            if (string.IsNullOrEmpty(licenseLms))
            {
                licenseLms = "https://lms.licensing.example";
            }

            WelrevelLicenseService.Initialize(licenseEms, licenseLms);
        }

        /// <summary>
        /// Runs the command through "cmd.exe /c" with no window and with both output streams
        /// redirected, then waits for it to exit.
        /// </summary>
        public void ExecBatProcess(string executeCommand)
        {
            Process proc = new Process();
            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c " + executeCommand);
            procStartInfo.CreateNoWindow = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.RedirectStandardOutput = true;
            procStartInfo.RedirectStandardError = true;

            try
            {
                // If starting throws Win32Exception, proc is still the unstarted Process created
                // above. WaitForExit on it then throws InvalidOperationException, which is caught,
                // so exited stays false.
                proc = System.Diagnostics.Process.Start(procStartInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }

            bool exited = false;

            try
            {
                // The wait is 30000 ms, which is 30 seconds, and it returns false if the process
                // is still running at that point.
                exited = proc.WaitForExit(30000);
            }
            catch (System.InvalidOperationException)
            {
            }

            // The warning is logged both when the script times out and when it never started.
            if (!exited)
            {
                // handle timeout 
                TheLogger.Warning("Failed Opening or Deleting Port 2067");
            }

            proc.Close();
        }
#endregion
    }

    /// <summary>
    /// Describes one wizard page as an ID plus up to four optional commands.
    /// CommandToVisibilityConverter maps a null command to Collapsed.
    /// </summary>
    internal class TransferPageViewModel : BindableBase
    {

        public TransferPageViewModel(LicenseTransferPageID id,
            ICommand transferCommand = null, ICommand nextCommand = null, ICommand cancelCommand = null,
            ICommand finishCommand = null)
        {
            ID = id;
            TransferCommand = transferCommand;
            NextCommand = nextCommand;
            CancelCommand = cancelCommand;
            FinishCommand = finishCommand;
        }
        private LicenseTransferPageID _ID;
        private ICommand _TransferCommand;
        private ICommand _NextCommand;
        private ICommand _CancelCommand;
        private ICommand _FinishCommand;

        public LicenseTransferPageID ID {
            get { return _ID; }
            set { SetProperty(ref _ID, value); }
        }
        public ICommand TransferCommand {
            get { return _TransferCommand; }
            set { SetProperty(ref _TransferCommand, value); }
        }
        public ICommand NextCommand {
            get { return _NextCommand; }
            set { SetProperty(ref _NextCommand, value); }
        }
        public ICommand CancelCommand {
            get { return _CancelCommand; }
            set { SetProperty(ref _CancelCommand, value); }
        }
        public ICommand FinishCommand
        {
            get { return _FinishCommand; }
            set { SetProperty(ref _FinishCommand, value); }
        }
    }

    /// <summary>
    /// There is one value for each page built in the CMSALicenseTransferViewModel constructor.
    /// </summary>
    internal enum LicenseTransferPageID
    {
        InitialPage,
        SenderConfirm,
        SenderInProgress,
        RecipientWaiting,
    }

    /// <summary>
    /// Init is the default value, and under it the initial page's Next command is disabled.
    /// </summary>
    public enum TransferMode
    {
        Init,
        Sender,
        Recipient,
        Finished,
    }

    /// <summary>
    /// Returns Visible for any ICommand and Collapsed for null or for any other value. It converts
    /// one way only, and ConvertBack throws.
    /// </summary>
    internal class CommandToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is ICommand)
            {
                return Visibility.Visible;
            }

            else
            {
                return Visibility.Collapsed;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
