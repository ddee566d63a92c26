/*
 * Drives the dialog in which the user picks a detected serial-port instrument and either connects
 * to it at once or opens a settings dialog for it. The constructor copies the port list into
 * DeviceList, builds one combo box item per port labelled with instrument name and serial number,
 * and preselects the first. A non-null selection enables the connect command; Connect looks the
 * port up again in DeviceList and connects through the shared model. The settings command raises
 * an interaction request and keeps its setting only if that dialog succeeds. Either success stores
 * ConnectedInstrumentCommunicationSetting and calls CloseAction if the view has set one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prism.Mvvm;
using System.Windows;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Nx.Resources;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// Holds state for one dialog session; after the window closes the caller reads
    /// ConnectedInstrumentCommunicationSetting, which stays null if neither path succeeded.
    /// </summary>
    public class SelectInstrumentDialogViewModel : BindableBase
    {
        /// <summary>
        /// 「接続」ボタンを押下可能かどうか
        /// </summary>
        private bool _canExecuteConnect = false;
        /// <summary>
        /// 使用可能な機器の情報リスト
        /// </summary>
        private List<SerialPortInfo> _deviceList;
        /// <summary>
        /// ポート番号
        /// </summary>
        private WelrevelComboBoxItem<int> _selectedPortNum;
        /// <summary>
        /// モデル
        /// </summary>
        private InstrumentCommunicationModel _model;
        /// <summary>
        /// Wi-Fi接続用設定クラス
        /// </summary>
        private WifiConnectSetting _wifiSetting;
        /// <summary>
        /// 「接続」ボタンのコマンド
        /// </summary>
        private readonly ICommand _connectCommand;
        /// <summary>
        /// 「機器設定」ボタンのコマンド
        /// </summary>
        private readonly ICommand _instrumentSettingCommand;
        /// <summary>
        /// ウィンドウを閉じるコマンド
        /// </summary>
        private ICommand _closeWindowCommand;
        /// <summary>
        /// ウィンドウを閉じる処理
        /// </summary>
        private Action _closeAction;

        /// <summary>
        /// 機器選択ダイアログのViewModel
        /// </summary>
        public SelectInstrumentDialogViewModel(InstrumentCommunicationModel model, IEnumerable<SerialPortInfo> serialPorts, WifiConnectSetting wifiConnectSetting)
        {
            _model = model;
            _deviceListForDisplay = new ObservableCollection<WelrevelComboBoxItem<int>>();
            // ToList builds a separate list, so later changes to the passed sequence do not alter
            // DeviceList; the loop below enumerates serialPorts a second time.
            DeviceList = serialPorts.ToList();
            _wifiSetting = wifiConnectSetting;

            foreach (SerialPortInfo i in serialPorts)
            {
                // The item value is the port number, which both Connect and
                // OpenInstrumentSettingDialog use to find the entry again; if two entries share a
                // port number, the first one in DeviceList is used.
                DeviceListForDisplay.Add(new WelrevelComboBoxItem<int>(i.PortNumber, $"{i.InstrumentName}({i.SerialNumber})"));
            }
            // Preselecting the first item enables connecting through the SelectedPortNum setter;
            // with no ports the selection is null and connecting stays disabled.
            SelectedPortNum = DeviceListForDisplay.FirstOrDefault();
            //コマンドの定義
            _connectCommand = new DelegateCommand(Connect, () => CanExecuteConnect)
                                .ObservesProperty(() => CanExecuteConnect);
            // The connect command above re-checks CanExecuteConnect whenever that property raises
            // a change; the settings command is always enabled, even with no port selected.
            _instrumentSettingCommand = new DelegateCommand(OpenInstrumentSettingDialog, () => true);
            // Both interaction requests are created here and only raised later by the two command
            // handlers; the view binds to them to show the windows.
            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            _instrumentCommunicationSettingRequest = new WelrevelInteractionRequest<InstrumentCommunicationSettingRequest>();
        }

        #region プロパティ

        /// <summary>
        /// 「接続」ボタンクリック時処理
        /// </summary>
        public ICommand ConnectCommand { get { return _connectCommand; } }
        /// <summary>
        /// Bound to the instrument settings button; runs OpenInstrumentSettingDialog.
        /// </summary>
        public ICommand InstrumentSettingCommand { get { return _instrumentSettingCommand; } }

        /// <summary>
        /// ウィンドウを閉じるコマンド
        /// </summary>
        public ICommand CloseWindowCommand
        {
            get
            {
                return _closeWindowCommand;
            }
            set
            {
                _closeWindowCommand = value;
            }
        }

        /// <summary>
        /// ウィンドウを閉じる処理
        /// </summary>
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
        /// 接続先リスト（画面表示用）
        /// </summary>
        private readonly ObservableCollection<WelrevelComboBoxItem<int>> _deviceListForDisplay;
        public ObservableCollection<WelrevelComboBoxItem<int>> DeviceListForDisplay { get { return _deviceListForDisplay; } }
        /// <summary>
        /// 「接続」ボタンの有効状態
        /// </summary>
        public bool CanExecuteConnect
        {
            get
            {
                return _canExecuteConnect;
            }
            set
            {
                // SetProperty raises a change only when the value differs, and that notification
                // is what makes the connect command re-evaluate.
                SetProperty(ref _canExecuteConnect, value, nameof(CanExecuteConnect));
            }
        }
        /// <summary>
        /// ウィンドウ表示用のリクエスト
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get { return _myMessageWindowRequest; } }
        /// <summary>
        /// 機器設定ウィンドウ表示用のリクエスト
        /// </summary>
        private readonly WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> _instrumentCommunicationSettingRequest;
        /// <summary>
        /// 機器設定ウィンドウ表示用のリクエスト
        /// </summary>
        public WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> InstrumentCommunicationSettingRequest { get { return _instrumentCommunicationSettingRequest; } }
        /// <summary>
        /// 接続先リスト
        /// </summary>
        public List<SerialPortInfo> DeviceList
        {
            get
            {
                return _deviceList;
            }
            set
            {
                SetProperty(ref _deviceList, value, nameof(DeviceList));
            }
        }
        /// <summary>
        /// ポート番号
        /// </summary>
        public WelrevelComboBoxItem<int> SelectedPortNum
        {
            set
            {
                SetProperty(ref _selectedPortNum, value, nameof(SelectedPortNum));
                // Recomputed on every assignment, so clearing the selection disables connecting
                // and any non-null item enables it.
                CanExecuteConnect = _selectedPortNum != null;
            }
            get
            {
                return _selectedPortNum;
            }
        }
        /// <summary>
        /// 接続に成功した機器の情報
        /// </summary>
        private InstrumentCommunicationSetting _connectedInstrumentCommunicationSetting;
        /// <summary>
        /// Set only by a successful Connect or settings dialog; it stays null after cancel or
        /// failure, which tells the caller nothing was chosen.
        /// </summary>
        public InstrumentCommunicationSetting ConnectedInstrumentCommunicationSetting
        {
            get
            {
                return _connectedInstrumentCommunicationSetting;
            }
            private set
            {
                _connectedInstrumentCommunicationSetting = value;
            }
        }

        #endregion


        private void Connect()
        {
            // SelectedPortNum is used without a null check; Connect is reached through the
            // command, which is disabled while nothing is selected.
            var deviceInfo = DeviceList.FirstOrDefault(x => x.PortNumber == SelectedPortNum.Value);
            // A selection whose port is not in DeviceList does nothing: no connection, no message,
            // and the dialog stays open.
            if (deviceInfo == null)
                return;

            try
            {
                // 機器の設定･通信情報をセット
                var settings = new InstrumentCommunicationSetting();
                settings.InstrumentName = deviceInfo.InstrumentName;
                settings.SerialNumber = deviceInfo.SerialNumber;
                // This path stores the port as COM plus the number, so port 3 gives COM3, while
                // the settings path below passes the bare number 3.
                settings.ComPortNumber = $"COM{ deviceInfo.PortNumber}";
                
                _model.Connect(new List<InstrumentCommunicationSetting> { settings });
                // Recorded and the window closed only after the model's Connect returns; if it
                // throws, ConnectedInstrumentCommunicationSetting keeps its previous value.
                ConnectedInstrumentCommunicationSetting = settings;
                CloseAction?.Invoke();
            }
            catch (WelrevelRuntimeException ex)
            {
                // Only WelrevelRuntimeException is shown to the user; any other exception propagates
                // out of the command.
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(ex.Message));
            }
        }

        /// <summary>
        /// 機器接続設定ＷＩＮＤＯＷ起動
        /// </summary>
        private void OpenInstrumentSettingDialog()
        {
            // With no port selected, the settings dialog opens with an empty setting, so the
            // instrument can still be set up by hand.
            var deviceInfo = DeviceList.FirstOrDefault(i => i.PortNumber == _selectedPortNum?.Value);
            //設定用クラスインスタンス化
            var _setting = deviceInfo == null ? new InstrumentCommunicationSetting() : new InstrumentCommunicationSetting()
            {
                InstrumentName = deviceInfo.InstrumentName,
                ComPortNumber = deviceInfo.PortNumber.ToString(),
                SerialNumber = deviceInfo.SerialNumber
            };
            // The setting object passed here is the same one stored below on success.
            var request = new InstrumentCommunicationSettingRequest(_model, _setting, _wifiSetting, InstrumentCommunicationSettingDialogViewModel.InstrumentSelectionListEnum.CMSA2SupportInstrumentList);

            // IsSuccess is read right after Raise, so the result depends on the dialog having
            // finished before Raise returns.
            InstrumentCommunicationSettingRequest.Raise(request);

            // On failure or cancel nothing is stored and this dialog stays open.
            if (request.IsSuccess)
            {
                //機器設定を行ったらクラスへ行った情報で接続する為のデータを保持しておく
                ConnectedInstrumentCommunicationSetting = _setting;
                CloseAction?.Invoke();
                return;
            }
        }
    }
}
