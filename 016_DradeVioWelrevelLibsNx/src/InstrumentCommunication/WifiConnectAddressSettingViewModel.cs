/*
 * Backs the dialog for choosing how to reach an instrument over Wi-Fi: by a typed IP address or by
 * searching a broadcast address. The constructor loads both addresses and the chosen mode from the
 * shared WifiConnectSetting. OnPropertyChanged recomputes CanOK after every property change from
 * the mode and the matching CanConnect or CanSearch flag. OK either connects directly through the
 * model, saving the mode and IP address back into the Wi-Fi setting on success, or raises a
 * selection dialog for the broadcast search. DialogResult becomes true only after a successful
 * connect or selection; success and Cancel close the window through CloseAction.
 */
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Nx.Resources;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// The instrument setting passed in is changed in place before any connection attempt, so its
    /// ComPortNumber or IPAddress keeps the new value even when the attempt fails or the dialog is
    /// then cancelled.
    /// </summary>
    public class WifiConnectAddressSettingViewModel : BindableBase
    {
        /// <summary>
        /// 機器設定
        /// </summary>
        private InstrumentCommunicationSetting _setting;
        /// <summary>
        /// Wifi設定
        /// </summary>
        private WifiConnectSetting _wifisetting;

        /// <summary>
        /// モデル
        /// </summary>
        private InstrumentCommunicationModel _model;
        /// <summary>
        /// ダイアログ戻り値
        /// </summary>
        private bool _dialogResult;

        /// <summary>
        /// 「OK」ボタンが押下できるかどうか
        /// </summary>
        private bool _canOK = false;

        /// <summary>
        /// IPアドレス
        /// </summary>
        private string _ipAddress;

        /// <summary>
        /// ブロードキャストアドレスで検索を実行できるか
        /// </summary>
        private bool _canSearch;

        /// <summary>
        /// ブロードキャストアドレス
        /// </summary>
        private string _broadcastAddress;

        /// <summary>
        /// アドレスの指定でＷiFiが接続可能か
        /// </summary>
        private bool _canConnect = false;

        /// <summary>
        /// ＷｉＦｉ時の接続先設定
        /// </summary>
        private WifiAddressSettingEnum _wifiAddressSetting;

        /// <summary>
        /// 「OK」ボタンのコマンド
        /// </summary>
        private readonly ICommand _okButtonCommand;

        /// <summary>
        /// 「キャンセル」ボタンのコマンド
        /// </summary>
        private readonly ICommand _cancelCommand;

        /// <summary>
        /// WifiConnectAddressSettingのViewModel
        /// </summary>
        public WifiConnectAddressSettingViewModel(InstrumentCommunicationModel model, InstrumentCommunicationSetting setting, WifiConnectSetting wifiSetting)
        {
            _setting = setting;
            _wifisetting = wifiSetting;
            _model = model;
            //ウィンドウ表示用のリクエスト
            _instrumentSelectDialogForWifiRequest = new WelrevelInteractionRequest<InstrumentSelectDialogForWifiRequest>();
            //コマンドの定義
            _okButtonCommand = new DelegateCommand(WifiConnectInstrumentSelect, () => CanOK)
                .ObservesProperty(() => CanOK);
            // OK follows CanOK, which its command observes, while Cancel is always available.
            _cancelCommand = new DelegateCommand(Cancel, () => true);
            //ダイアログ戻り値初期化
            DialogResult = false;
            //画面初期値設定
            SetInitialParameter();
        }

        #region プロパティ
        /// <summary>
        /// 「OK」ボタンのコマンド
        /// </summary>
        public ICommand OkButtonCommand
        {
            get
            {
                return _okButtonCommand;
            }
        }
        /// <summary>
        /// 「キャンセル」ボタンのコマンド
        /// </summary>
        public ICommand CancelCommand { get { return _cancelCommand; } }

        /// <summary>
        /// ＷＩＮＤＯＷ閉じる処理
        /// </summary>
        private Action _closeAction;
        public Action CloseAction
        {
            get
            {
                return _closeAction;
            }
            set
            {
                _closeAction = value;
            }
        }
        /// <summary>
        /// Wi-Fi機器選択ウィンドウ表示用のリクエスト
        /// </summary>
        private WelrevelInteractionRequest<InstrumentSelectDialogForWifiRequest> _instrumentSelectDialogForWifiRequest;
        public WelrevelInteractionRequest<InstrumentSelectDialogForWifiRequest> InstrumentSelectDialogForWifiRequest
        {
            get
            {
                return _instrumentSelectDialogForWifiRequest;
            }
            private set
            {
                _instrumentSelectDialogForWifiRequest = value;
            }
        }

        /// <summary>
        /// ＷＩＮＤＯＷ戻り値
        /// </summary>
        public bool DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                // Read by the caller after the window closes; true means a connection or selection
                // was made.
                SetProperty(ref _dialogResult, value, nameof(DialogResult));
            }
        }

        /// <summary>
        /// 「OK」ボタンが押下できるかどうか
        /// </summary>
        public bool CanOK
        {
            get
            {
                return _canOK;
            }
            set
            {
                // Assigned only from OnPropertyChanged; the change notification re-enters
                // OnPropertyChanged once, computes the same value, and SetProperty then raises
                // nothing, which ends the loop.
                SetProperty(ref _canOK, value, nameof(CanOK));
            }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress { get { return _ipAddress; } set { SetProperty(ref _ipAddress, value, nameof(IpAddress)); } }

        /// <summary>
        /// ブロードキャストアドレス
        /// </summary>
        public string BroadcastAddress { get { return _broadcastAddress; } set { SetProperty(ref _broadcastAddress, value, nameof(BroadcastAddress)); } }

        /// <summary>
        /// アドレスの指定で接続を実行できるか
        /// </summary>
        public bool CanConnect
        {
            get
            {
                return _canConnect;
            }
            set
            {
                // Gates OK in direct-connect mode; while it is false, OK stays disabled in that
                // mode.
                SetProperty(ref _canConnect, value, nameof(CanConnect));
            }
        }

        /// <summary>
        /// ブロードキャストアドレスで検索可能か
        /// </summary>
        public bool CanSearch
        {
            get
            {
                return _canSearch;
            }
            set
            {
                // Gates OK in search mode the same way CanConnect does for direct connect.
                SetProperty(ref _canSearch, value, nameof(CanSearch));
            }
        }

        /// <summary>
        /// ＷｉＦｉ時の接続先設定
        /// </summary>
        public WifiAddressSettingEnum WifiAddressSetting
        {
            get
            {
                return _wifiAddressSetting;
            }
            set
            {
                // Changing the mode re-runs the CanOK check, switching which flag gates the OK
                // button.
                SetProperty(ref _wifiAddressSetting, value, nameof(WifiAddressSetting));
            }
        }

        #endregion

        /// <summary>
        /// ＯＫボタン実行処理
        /// </summary>
        private void WifiConnectInstrumentSelect()
        {
            // Any other mode value does nothing and leaves the dialog open.
            switch (WifiAddressSetting)
            {
                case WifiAddressSettingEnum.WifiConnect:
                    //実行メソッド
                    WifiConnect();
                    break;
                case WifiAddressSettingEnum.WifiInstrumentSearch:
                    //機器のポート番号にIPアドレスを代入してBroadcastCommand実行。
                    _setting.IPAddress = BroadcastAddress;
                    var request = new InstrumentSelectDialogForWifiRequest(_model, _setting, _wifisetting);
                    InstrumentSelectDialogForWifiRequest.Raise(request);
                    // Only a confirmed selection closes this dialog with true; unlike the direct
                    // path, the mode and addresses are not saved back into the Wi-Fi setting here.
                    if (request.DialogResult)
                    {
                        DialogResult = true;
                        CloseAction?.Invoke();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// WIFI接続
        /// </summary>
        private void WifiConnect()
        {
            // Set before the try, so the prefixed address remains in the setting even when the
            // device query or connection fails.
            _setting.ComPortNumber = "IP" + IpAddress;
            try
            {
                var instruments = _model.GetConnectedDevices(_setting, false, true);
                // Exactly one device must answer; zero or several both raise
                // WelrevelWifiConnectException, which the general catch below turns into a
                // message.
                if (instruments.Count() == 1)
                {
                    // The serial number and Wi-Fi flag are taken from the answering device before
                    // connecting, so the model connects with what the device reported.
                    _setting.SerialNumber = instruments.FirstOrDefault().SerialNumber;
                    _setting.IsWifiConnect = instruments.FirstOrDefault().IsWifiConnect;
                    _model.Connect(new List<InstrumentCommunicationSetting> { _setting });
                }
                else
                {
                    throw new WelrevelWifiConnectException("");
                }
                // Saved to the shared Wi-Fi setting only after Connect succeeds, so the next time
                // this dialog opens SetInitialParameter preselects them.
                _wifisetting.WifiAddressSetting = WifiAddressSetting;
                _wifisetting.IPAddress = IpAddress;
                DialogResult = true;
                CloseAction?.Invoke();
            }
            catch (WelrevelApplicationException ex) when (ex is Infrastructure.Exceptions.FileLockApplicationException || ex is Infrastructure.Exceptions.SaveDirectoryNotFoundApplicationException)
            {
                // The error text comes from the model, given the exception, the setting and its
                // sensor plugin; the dialog stays open so the user can edit the address and retry.
                var message = _model.GetCommunicationErrorString(ex, _setting, _model.GetSensorPlugin(_setting), null);
                _model.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message));
            }
            catch (Exception ex)
            {
                // Any other failure, including the device count mismatch above, is reported the
                // same way and also leaves the dialog open.
                var message = _model.GetCommunicationErrorString(ex, _setting, _model.GetSensorPlugin(_setting), null);
                _model.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message));
            }
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void Cancel()
        {
            // Reports false to the caller; changes already written into the instrument setting
            // remain.
            DialogResult = false;
            CloseAction?.Invoke();
        }

        /// <summary>
        /// ＷｉＦｉ接続設定画面表示パラメータを設定
        /// </summary>
        private void SetInitialParameter()
        {
            //IP設定
            IpAddress = _wifisetting.IPAddress;
            //ブロードキャスト設定
            BroadcastAddress = _wifisetting.BroadcastAddress;
            //どちらが選択されている状態だったかはWi-Fi設定から取ってくる
            WifiAddressSetting = _wifisetting.WifiAddressSetting;
        }

        /// <summary>
        /// Runs after every property change, including those made from the constructor, so CanOK
        /// stays in step with the mode and both flags without each setter updating it.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // && binds tighter than ||, so OK is enabled for direct connect with CanConnect true
            // or for search with CanSearch true; for example, search mode with only CanConnect
            // true leaves it disabled.
            if(WifiAddressSetting == WifiAddressSettingEnum.WifiConnect && CanConnect || WifiAddressSetting == WifiAddressSettingEnum.WifiInstrumentSearch && CanSearch)
            {
                CanOK = true;
            }
            else
            {
                CanOK = false;
            }
        }
    }
}
