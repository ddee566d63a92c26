/*
 * Drives a dialog that searches the wireless LAN for instruments and connects to the one the user
 * picks. The constructor sets the broadcast address, runs the search and fills
 * DeviceListForDisplay with one entry per device found, each keyed by its IP address. A
 * WelrevelSensorException during the search is swallowed, so the list is simply left empty.
 * ConnectCommand is enabled only while devices were found and an item is selected. WifiConnect
 * writes the chosen address into the shared setting, checks that exactly one device answers,
 * connects, records the address in the WifiConnectSetting and closes through CloseWindow, which
 * the view must assign.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// SD3075 Wifi設定画面用ViewModel
    /// </summary>
    public class InstrumentSelectDialogForWifiViewModel : BindableBase
    {
        // 変数
        private InstrumentCommunicationSetting _setting;
        private InstrumentCommunicationModel _model;
        private WifiConnectSetting _wifiSetting;
        private int _selectedIndex;
        private bool _dialogResult;

        // コマンド
        private readonly ICommand _operationCommand;
        private readonly ICommand _cancelCommand;
        private readonly ICommand _connectCommand;

        // ダイアログを閉じる。
        private Action _closeWindow;

        // 要求
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;

        private ObservableCollection<WelrevelComboBoxItem<string>> _deviceListForDisplay;

        private bool _isWifiConnect;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public InstrumentSelectDialogForWifiViewModel(InstrumentCommunicationModel model, InstrumentCommunicationSetting setting, WifiConnectSetting wifiSetting)
        {
            // -1 means no selection, so ConnectCommand starts disabled until the view selects an
            // entry.
            _selectedIndex = -1;

            _setting = setting;
            _wifiSetting = wifiSetting;
            // Stays 0 when the search throws, which makes CreateComboBox build an empty list.
            int outCount = 0;
            _model = model;
            try
            {
                // The broadcast address comes from the setting's IP string and is set before
                // SearchWLanDevice, which returns the number of devices found through outCount.
                _model.SetWLANBroadcast(setting.ConvertIPAddressStringToIntArray());
                _model.GetWLANBroadcast(setting.ConvertIPAddressStringToIntArray());
                // SD3075を探す
                _model.SearchWLanDevice(ref outCount);
            }
            catch (WelrevelSensorException)
            {
                // SD3075が見つからなかった
            }

            // Stays false until a connection succeeds in WifiConnect.
            DialogResult = false;

            // チェック無しの選択用ComboBox
            // SD3075が検出されない場合、台数0として選択用ComboBoxを作る
            CreateComboBox(outCount);
            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // ObservesProperty re-queries CanExecute whenever IsWifiConnect or SelectedIndex changes,
            // so the button follows the number of devices found and the current selection.
            _connectCommand = new DelegateCommand(WifiConnect, ()=>IsWifiConnect && SelectedIndex >= 0).ObservesProperty(()=>IsWifiConnect).ObservesProperty(()=>SelectedIndex);
            // Cancel has no condition and can always run, even when no device was found.
            _cancelCommand = new DelegateCommand(Cancel, () => true);
            _wifiSetting = wifiSetting;
        }

        /// <summary>
        /// 処理実行用コマンドを取得します。
        /// </summary>
        public ICommand OperationCommand
        {
            get
            {
                return _operationCommand;
            }
        }

        /// <summary>
        /// キャンセル用コマンドを取得します。
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        /// <summary>
        /// 接続用コマンドを取得します。
        /// </summary>
        public ICommand ConnectCommand => _connectCommand;


        /// <summary>
        /// ダイアログを閉じるアクションを取得/設定します。
        /// </summary>
        public Action CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                _closeWindow = value;
            }
        }

        /// <summary>
        /// メッセージウィンドウ要求オブジェクトを取得します。
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return _myMessageWindowRequest;
            }
        }

        /// <summary>
        ///  選択されたIndexを設定します。
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                SetProperty(ref _selectedIndex, value);
            }
        }

        /// <summary>
        /// DialogResultを取得/設定します。
        /// </summary>
        public bool DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }

        /// <summary>
        /// 選択されたIndexのデバイスにwifiConnectするを取得/設定します。
        /// </summary>
        public bool IsWifiConnect
        {
            get
            {
                return _isWifiConnect;
            }
            set
            {
                SetProperty(ref _isWifiConnect, value);
            }
        }

        /// <summary>
        /// 表示用のデバイスリストを取得/設定します。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<string>> DeviceListForDisplay
        {
            private set
            {
                _deviceListForDisplay = value;
            }
            get
            {
                return _deviceListForDisplay;
            }
        }
        #region private methods

        /// <summary>
        /// Wifi接続用のデバイス選択コンボボックスを作る
        /// </summary>
        /// <param name="outCount">アナライザの台数</param>
        private void CreateComboBox(int outCount)
        {
            // The private setter raises no PropertyChanged, so the collection is created once
            // here, in the constructor, and then filled.
            DeviceListForDisplay = new ObservableCollection<WelrevelComboBoxItem<string>>();

            for (int i = 0; i < outCount; i++)
            {
                // Indexes run from 0 to outCount - 1, matching the count the search reported.
                InstrumentCommunicationSetting setting = _model.GetWLanCommunicationSetting(i);

                string serialNumber = setting.InstrumentName + " - " + setting.SerialNumber + " [" + setting.IPAddress + "]";

                // The item's Value is the bare IP address, which WifiConnect later reads back by
                // SelectedIndex.
                WelrevelComboBoxItem<string> welrevelComboBoxItem = new WelrevelComboBoxItem<string>(setting.IPAddress, serialNumber);

                DeviceListForDisplay.Add(welrevelComboBoxItem);
            }
            // IsWifiConnect is true only when at least one device was found; with zero,
            // ConnectCommand stays disabled whatever SelectedIndex is.
            if (outCount > 0)
            {
                IsWifiConnect = true;
                return;
            }
            IsWifiConnect = false;
        }

        /// <summary>
        /// Runs only through ConnectCommand, whose CanExecute guarantees SelectedIndex &gt;= 0 and
        /// a non-empty list.
        /// </summary>
        private void WifiConnect()
        {
            // The connection target is the "IpAddress." prefix plus the chosen address, e.g.
            // "IpAddress.10.0.0.5"; it is written into the shared _setting before the device check
            // uses it.
            _setting.ComPortNumber = "IpAddress." + DeviceListForDisplay[SelectedIndex].Value;

            // File lock or missing save directory errors get a message built by the model from the
            // exception and the sensor plugin. Any other exception sets DialogResult false and
            // shows a generic error. This includes the one thrown below when the device count is
            // not one. In neither case is the window closed.
            try
            {
                IEnumerable<InstrumentCommunicationSetting> connectedDeviceSettingList = _model.GetConnectedDevices(_setting, false, true);
                // Exactly one answering device is required; zero or several throw
                // WelrevelWifiConnectException, which the general catch turns into an error
                // message.
                if (connectedDeviceSettingList.Count() == 1)
                {
                    // シリアナルナンバー設定を取得
                    _setting.SerialNumber = connectedDeviceSettingList.FirstOrDefault().SerialNumber;
                    // The serial number and Wi-Fi flag are copied from the answering device into
                    // _setting so that Connect receives them.
                    _setting.IsWifiConnect = connectedDeviceSettingList.FirstOrDefault().IsWifiConnect;
                    // 通信経路チェック通過
                    _model.Connect(new List<InstrumentCommunicationSetting>() { _setting });
                }
                else
                {
                    // エラー
                    throw new WelrevelWifiConnectException("");
                }
                // エラーが発生しなかったらDialogResultをtrueにする
                DialogResult = true;
                // wifi通信有効にする
                _wifiSetting.WifiAddressSetting = WifiAddressSettingEnum.WifiConnect;
                // ブロードキャストアドレスをセットする
                _wifiSetting.BroadcastAddress =_setting.IPAddress;
                // IPアドレスをセットする
                _wifiSetting.IPAddress = DeviceListForDisplay[SelectedIndex].Value;
                // Closing comes last, after the WifiConnectSetting has been updated; if
                // CloseWindow was never assigned, the dialog stays open.
                _closeWindow?.Invoke();
            }
            catch (WelrevelApplicationException ex)
                when (ex is FileLockApplicationException || ex is SaveDirectoryNotFoundApplicationException)
            {
                // エラー表示 エラーメッセージを設定
                string message = _model.GetCommunicationErrorString(ex, _setting, _model.GetSensorPlugin(_setting));
                // 起動失敗画面を表示する
                _myMessageWindowRequest.Raise(MessageWindowRequest.Error(message, "Error",
                    WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
            }
            catch (Exception e)
            {
                // 通信経路チェック不通過
                DialogResult = false;
                _myMessageWindowRequest.Raise(MessageWindowRequestFactory.CreateErrorMessageWindowRequest(e));
            }
        }
        /// <summary>
        /// Marks the dialog as not confirmed and closes it without touching either setting.
        /// </summary>
        private void Cancel()
        {
            DialogResult = false;
            _closeWindow?.Invoke();
        }
        #endregion
    }
}
