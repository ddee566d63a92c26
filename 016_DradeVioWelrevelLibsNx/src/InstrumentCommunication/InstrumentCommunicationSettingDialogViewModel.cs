/*
 * Runs a dialog for picking an instrument plugin and connecting to it singly, as a group, or over
 * wireless LAN. The constructor builds the plugin list from the model's plugins, filtered by the
 * list kind and demo mode, and creates the commands and interaction requests.
 * SettingOptionViewModel must be assigned before Initialize, because selecting an instrument
 * writes the current setting into it and the connect state is read from it. After that, each
 * PropertyChanged from the option view model recomputes CanExecuteConnect, which ConnectCommand
 * observes. Each connect path shows its dialog or error through an interaction request and
 * executes CloseCommand only when it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// 接続情報設定ダイアログのViewModel。
    /// </summary>
    public class InstrumentCommunicationSettingDialogViewModel : BindableBase
    {
        #region フィールド
        /// <summary>
        /// 制御できる測色器のリスト。
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<ISensorPlugin>> _instrumentList;

        /// <summary>
        /// 選択された測色器。
        /// </summary>
        private ISensorPlugin _selectedInstrument;

        /// <summary>
        /// 測色器画像の一時データ。
        /// </summary>
        private Bitmap _instrumentImage;

        /// <summary>
        /// 測色器接続設定情報のオプション設定画面のViewModel。
        /// </summary>
        private IInstrumentCommunicationSettingsOptionViewModel _settingOptionViewModel;

        /// <summary>
        /// 測色器接続設定情報。
        /// </summary>
        private InstrumentCommunicationSetting _instrumentCommunicationSetting;

        /// <summary>
        /// 測色器通信設定画面連携用モデル。
        /// </summary>
        private InstrumentCommunicationModel _model;

        /// <summary>
        /// 無線LAN設定情報。
        /// </summary>
        private WifiConnectSetting _wifiSetting;

        /// <summary>
        /// 測色器への接続が可能かどうかを示す値。
        /// </summary>
        private bool _canExecuteConnect;

        /// <summary>
        /// 単体接続ボタンの表示状態。
        /// </summary>
        private bool _visibilityConnect;

        /// <summary>
        /// Bluetooth接続可能識別。
        /// </summary>
        private bool _visibilityCanBluetoothConnect;

        /// <summary>
        /// 同時測定接続ボタンの表示状態。
        /// </summary>
        private bool _visibilityMultipleConnect;
        /// <summary>
        /// Bluetooth接続するかどうかのチェックボックスの状態。
        /// </summary>
        private bool _isBluetoothChecked;

        /// <summary>
        /// 測色器接続設定情報のオプション設定画面の表示状態。
        /// </summary>
        private bool _isInstrumentOptionSetting;

        /// <summary>
        /// 無線LAN接続ボタンの表示状態。
        /// </summary>
        private bool _visibilityWifiConnect;

        /// <summary>
        /// 制限付き接続設定情報一覧。
        /// </summary>
        private InstrumentSelectionListEnum _limitedInstrumentCommunicationSettingInfo;

        /// <summary>
        /// 測色器一覧の使用可能状態。
        /// </summary>
        private bool _isEnabledInstrumentList;

        /// <summary>
        /// Bluetooth接続チェックボックスの使用可能状態。
        /// </summary>
        private bool _isEnabledBluetoothCheck;

        /// <summary>
        /// 接続編集情報の編集可能かどうかフラグ。
        /// </summary>
        private readonly bool _canEditSensorInfomation;

        /// <summary>
        /// 機器情報を読み込み可能かどうか。
        /// </summary>
        private readonly bool _canConnectSensor;

        /// <summary>
        /// 成功したかどうかのフラグ。
        /// </summary>
        private bool _isSuccess = false;

        /// <summary>
        /// 無線LANで接続するための情報を設定するウィンドウを開くリクエスト。
        /// </summary>
        private WelrevelInteractionRequest<WifiConnectAddressSettingRequest> _wifiConnectAddressSettingRequest;

        /// <summary>
        /// 接続コマンド。
        /// </summary>
        private ICommand _connectCommand;

        /// <summary>
        /// 同時測定接続コマンド。
        /// </summary>
        private ICommand _connectMultiCommand;

        /// <summary>
        /// 閉じるコマンド。
        /// </summary>
        private ICommand _closeCommand;

        /// <summary>
        /// 無線LAN接続コマンド。
        /// </summary>
        private ICommand _wifiConnectSettingCommand;

        /// <summary>
        /// メッセージボックスリクエスト。
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;

        /// <summary>
        /// 測色器同時接続設定実行リクエスト。
        /// </summary>
        private readonly WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest> _instrumentMultiConectionDialogRequest;

        /// <summary>
        /// 測色器シリアル番号設定リクエスト。
        /// </summary>
        private readonly WelrevelInteractionRequest<InstrumentSerialNumberSettingRequest> _instrumentSerialNumberSettingRequest;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// <see cref="InstrumentCommunicationSettingDialogViewModel"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="model">モデル。</param>
        /// <param name="setting">測定器接続情報設定。</param>
        /// <param name="wifiConnectSetting">無線LAN設定情報。</param>
        /// <param name="limitedInstrumentCommunicationSettingInfoEnum">制限付き接続設定情報Enum。</param>
        public InstrumentCommunicationSettingDialogViewModel(
            InstrumentCommunicationModel model,
            InstrumentCommunicationSetting setting,
            WifiConnectSetting wifiConnectSetting,
            InstrumentSelectionListEnum limitedInstrumentCommunicationSettingInfoEnum)
        {
            // Stored first because IsConnectSensorFeatureAvailable below and the plugin list built
            // later both read it through _model.
            _model = model;
            // This is fixed for the life of the dialog. UpdateAllButtonsVisibility copies it into
            // CanExecuteConnect, so when it is false the connect button stays disabled whatever
            // the option input holds.
            _canConnectSensor = _model.IsConnectSensorFeatureAvailable();
            // Assigned only here and readonly, so UpdateAllButtonsVisibility always pushes true
            // into the option view model's CanEditSettings.
            _canEditSensorInfomation = true;
            // Both enabled flags start true and nothing in this class lowers them; only their
            // public setters, used by a binding or the host, can change them.
            this.IsEnabledInstrumentList = true;
            this.IsEnabledBluetoothCheck = true;
            // Must be stored before the list is built and before any selection, since both the
            // list filter and the multi-connect visibility rule in SelectedInstrument read it.
            _limitedInstrumentCommunicationSettingInfo = limitedInstrumentCommunicationSettingInfoEnum;
            // May be null. The selection setters replace it with a fresh setting whenever it is
            // null or its InstrumentName differs from the selected plugin's, so a passed-in
            // setting survives only if its name matches the first instrument selected.
            _instrumentCommunicationSetting = setting;

            // 制御できる測色器のリストを作成する
            this.CreateSensorPluginComboBoxItems(_limitedInstrumentCommunicationSettingInfo);

            // Requestを生成
            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Created once here and exposed only through getters, so the view can bind its
            // triggers to fixed instances.
            _instrumentSerialNumberSettingRequest = new WelrevelInteractionRequest<InstrumentSerialNumberSettingRequest>();
            _instrumentMultiConectionDialogRequest = new WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest>();
            this.WifiConnectAddressSettingRequest = new WelrevelInteractionRequest<WifiConnectAddressSettingRequest>();

            // ObservesProperty makes Prism requery CanExecute whenever CanExecuteConnect raises
            // PropertyChanged, so the button follows UpdateAllButtonsVisibility without a manual
            // RaiseCanExecuteChanged call.
            this.ConnectCommand = new DelegateCommand(this.Connect, () => this.CanExecuteConnect).ObservesProperty(() => this.CanExecuteConnect);
            // Always executable; whether the multi-connect button appears at all is governed by
            // VisibilityMultipleConnect instead.
            this.ConnectMultiCommand = new DelegateCommand(this.MultiConnect, () => true);
            // Enabled exactly when the wireless LAN button is visible, and requeried whenever that
            // visibility changes.
            this.WifiConnectSettingCommand = new DelegateCommand(
                this.WifiConnectSetting,
                () => this.VisibilityWifiConnect)
                .ObservesProperty(() => this.VisibilityWifiConnect);

            // Kept only so WifiConnectSetting can hand it to the wireless LAN address dialog
            // request.
            _wifiSetting = wifiConnectSetting;
        }
        #endregion

        #region ViewBind
        /// <summary>
        /// 接続編集情報の編集可能かどうかフラグ。.
        /// </summary>
        public bool CanEditSensorInfomation
        {
            get { return _canEditSensorInfomation; }
        }

        /// <summary>
        /// 機器情報を読み込み可能かどうか。
        /// </summary>
        public bool CanConnectSensor
        {
            get { return _canConnectSensor; }
        }

        /// <summary>
        /// 成功したかどうかのフラグ。
        /// </summary>
        public bool IsSuccess
        {
            // No change notification is raised for this flag. Connect and WifiConnectSetting set
            // it before executing CloseCommand, so the caller reads it after the dialog has
            // closed.
            get { return _isSuccess; }
            private set
            {
                _isSuccess = value;
            }
        }

        /// <summary>
        /// 制御できる測色器のリスト。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<ISensorPlugin>> InstrumentList
        {
            get
            {
                return _instrumentList;
            }

            set
            {
                // SetProperty raises PropertyChanged only when a different collection instance is
                // assigned; changes inside the same collection notify through ObservableCollection
                // itself.
                this.SetProperty(ref _instrumentList, value);
            }
        }

        /// <summary>
        /// 現在選択されている測色器接続情報。
        /// </summary>
        public InstrumentCommunicationSetting CurrentSelectedInstrumentSetting
        {
            get
            {
                // Returns the field as it stands now, which the selection setters may have
                // replaced, so it is not always the object given to the constructor.
                return _instrumentCommunicationSetting;
            }
        }

        /// <summary>
        /// 無線LANで接続するための情報を設定するウィンドウを開くリクエスト。
        /// </summary>
        public WelrevelInteractionRequest<WifiConnectAddressSettingRequest> WifiConnectAddressSettingRequest
        {
            get
            {
                return _wifiConnectAddressSettingRequest;
            }

            private set
            {
                _wifiConnectAddressSettingRequest = value;
            }
        }

        /// <summary>
        /// 選択された測色器。
        /// </summary>
        public ISensorPlugin SelectedInstrument
        {
            get
            {
                return _selectedInstrument;
            }

            set
            {
                // The value must not be null, because the steps below read its members. They run
                // on every assignment, even when SetProperty finds the value unchanged. The
                // IsBluetoothChecked assignment that follows runs its own setter, which already
                // rebuilds the setting and hands it to the option view model.
                this.SetProperty(ref _selectedInstrument, value);

                // 選択された測色器かBluetoothのチェック状態が変更された時にBluetoothにチェックがついてしまっているのをfalseに変更
                this.IsBluetoothChecked = false;

                // 測色器画像を取得する
                this.InstrumentImage = _selectedInstrument.InstrumentImage;

                // By this point the IsBluetoothChecked setter above has run the same name check,
                // so the setting already matches. Example: current setting named A, user picks
                // plugin B, and a new setting is created with InstrumentName B and IsDemo taken
                // from the model. Picking A again keeps the existing object, together with
                // whatever was entered in it.
                if (_instrumentCommunicationSetting == null || _instrumentCommunicationSetting.InstrumentName != _selectedInstrument.InstrumentName)
                {
                    _instrumentCommunicationSetting = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = _selectedInstrument.InstrumentName,
                        IsDemo = _model.IsDemoMode()
                    };
                }

                // 【CM-600d/CM-700d以外では同時測定の接続ボタンは表示できない。】
                if (value.PluginId.Equals(SensorPluginId.CM600d) || value.PluginId.Equals(SensorPluginId.CM700d) || value.PluginId.Equals(SensorPluginId.CM700dU))
                {
                    // Even for the three plugin ids above, the inspection-only list hides
                    // multi-connect. Example: plugin id CM700d with the Default list shows the
                    // button, while the same id with InspectionInstrumentList hides it.
                    if (_limitedInstrumentCommunicationSettingInfo != InstrumentSelectionListEnum.InspectionInstrumentList)
                    {
                        VisibilityMultipleConnect = true;
                    }
                    else
                    {
                        VisibilityMultipleConnect = false;
                    }
                }
                else
                {
                    VisibilityMultipleConnect = false;
                }

                // SDKを使用する測色器では、オプション設定画面を表示しない。
                if (value.IsUseSdk)
                {
                    // Plugins with IsUseSdk set hide the option panel; all others show it.
                    IsInstrumentOptionSetting = false;
                }
                else
                {
                    IsInstrumentOptionSetting = true;
                }

                // 無線LANボタンの表示を切り替え
                if (_model.GetSensorPlugin(_instrumentCommunicationSetting).IsWifiConnect && !_model.IsDemoMode())
                {
                    // The plugin is looked up from the current setting through the model, not
                    // taken from value. The button appears only if that plugin supports wireless
                    // LAN and the model is not in demo mode.
                    VisibilityWifiConnect = true;
                }
                else
                {
                    VisibilityWifiConnect = false;
                }

                // The Bluetooth checkbox is offered only when the plugin has Bluetooth and also
                // uses the SDK.
                this.VisibilityCanBluetoothConnect = value.HasBlutoothConnect && _selectedInstrument.IsUseSdk;

                // オプション設定
                this.SettingOptionViewModel.InstrumentCommunicationSetting = _instrumentCommunicationSetting;
            }
        }

        /// <summary>
        /// 単体接続ボタンの表示状態。
        /// </summary>
        public bool VisibilityConnect
        {
            get
            {
                return _visibilityConnect;
            }

            private set
            {
                this.SetProperty(ref _visibilityConnect, value);
            }
        }

        /// <summary>
        /// 同時測定接続ボタンの表示状態。
        /// </summary>
        public bool VisibilityMultipleConnect
        {
            get
            {
                return _visibilityMultipleConnect;
            }

            private set
            {
                // Set only from the SelectedInstrument setter, so it changes only when the
                // selection changes.
                this.SetProperty(ref _visibilityMultipleConnect, value);
            }
        }

        /// <summary>
        /// Bluetooth接続可能識別。
        /// </summary>
        public bool VisibilityCanBluetoothConnect
        {
            get
            {
                return this._visibilityCanBluetoothConnect;
            }

            private set
            {
                this.SetProperty(ref _visibilityCanBluetoothConnect, value);
            }
        }

        /// <summary>
        /// Bluetooth接続するかどうかのチェックボックスが入っているかどうか。
        /// </summary>
        public bool IsBluetoothChecked
        {
            get
            {
                return _isBluetoothChecked;
            }

            set
            {
                // The steps below run on every assignment, including the reset to false made from
                // the SelectedInstrument setter, so _selectedInstrument must already be set.
                this.SetProperty(ref _isBluetoothChecked, value);

                // Repeated here because the view can toggle the checkbox on its own, and the
                // setting must match the selected plugin before it is pushed to the option view
                // model.
                if (_instrumentCommunicationSetting == null || _instrumentCommunicationSetting.InstrumentName != _selectedInstrument.InstrumentName)
                {
                    _instrumentCommunicationSetting = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = _selectedInstrument.InstrumentName,
                        IsDemo = _model.IsDemoMode()
                    };
                }

                // 無線LANボタンの表示を切り替え
                if (IsBluetoothChecked)
                {
                    // Checking Bluetooth always hides the wireless LAN button. Unchecking shows it
                    // again only for a wireless-capable plugin outside demo mode; with no else
                    // branch, any other case keeps the previous visibility. Example: a
                    // wireless-capable plugin outside demo mode goes from visible to hidden on
                    // check and back to visible on uncheck.
                    VisibilityWifiConnect = false;
                }
                else if (_model.GetSensorPlugin(_instrumentCommunicationSetting).IsWifiConnect && !_model.IsDemoMode())
                {
                    VisibilityWifiConnect = true;
                }

                // Recomputed from the plugin alone, so toggling the checkbox never hides the
                // checkbox itself.
                this.VisibilityCanBluetoothConnect = _selectedInstrument.HasBlutoothConnect && _selectedInstrument.IsUseSdk;

                // オプション設定
                this.SettingOptionViewModel.InstrumentCommunicationSetting = _instrumentCommunicationSetting;
            }
        }

        /// <summary>
        /// Bluetooth接続チェックボックスの使用可能状態。
        /// </summary>
        public bool IsEnabledBluetoothCheck
        {
            get
            {
                return _isEnabledBluetoothCheck;
            }

            set
            {
                this.SetProperty(ref _isEnabledBluetoothCheck, value);
            }
        }

        /// <summary>
        /// 測色器一覧の使用可能状態。
        /// </summary>
        public bool IsEnabledInstrumentList
        {
            get
            {
                return _isEnabledInstrumentList;
            }

            set
            {
                this.SetProperty(ref _isEnabledInstrumentList, value);
            }
        }

        /// <summary>
        /// 測色器接続設定情報のオプション設定画面の表示状態。
        /// </summary>
        public bool IsInstrumentOptionSetting
        {
            get
            {
                return _isInstrumentOptionSetting;
            }

            set
            {
                this.SetProperty(ref _isInstrumentOptionSetting, value);
            }
        }


        /// <summary>
        /// 測色器画像の一時データを取得。
        /// </summary>
        public Bitmap InstrumentImage
        {
            get { return _instrumentImage;  }
            set { this.SetProperty(ref _instrumentImage, value); }
        }

        /// <summary>
        /// 無線LAN接続ボタンの表示状態。
        /// </summary>
        public bool VisibilityWifiConnect
        {
            get
            {
                return _visibilityWifiConnect;
            }

            private set
            {
                // ObservesProperty on WifiConnectSettingCommand turns each change here into a
                // CanExecute requery.
                this.SetProperty(ref _visibilityWifiConnect, value);
            }
        }

        /// <summary>
        /// 接続設定情報のオプション設定ビューモデル。
        /// </summary>
        public IInstrumentCommunicationSettingsOptionViewModel SettingOptionViewModel
        {
            get
            {
                return _settingOptionViewModel;
            }

            set
            {
                // The handler is detached from the old view model before the swap. This keeps the
                // old instance from still triggering UpdateAllButtonsVisibility and stops a
                // handler being added twice if the same instance is assigned again.
                if (_settingOptionViewModel != null)
                {
                    _settingOptionViewModel.PropertyChanged -= this.SettingOptionViewModel_PropertyChanged;
                }

                this.SetProperty(ref _settingOptionViewModel, value);

                if (_settingOptionViewModel != null)
                {
                    // Any property change on the new option view model, whatever its name,
                    // recomputes the connect state through UpdateAllButtonsVisibility.
                    _settingOptionViewModel.PropertyChanged += this.SettingOptionViewModel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// 測色器への接続が可能かどうかを示す値。
        /// </summary>
        private bool CanExecuteConnect
        {
            get
            {
                return _canExecuteConnect;
            }

            set
            {
                // The property is private, but SetProperty still raises PropertyChanged, and that
                // event is what ConnectCommand's ObservesProperty listens for.
                this.SetProperty(ref _canExecuteConnect, value);
            }
        }

        /// <summary>
        /// 接続コマンド。
        /// </summary>
        public ICommand ConnectCommand
        {
            get
            {
                return _connectCommand;
            }

            set
            {
                _connectCommand = value;
            }
        }

        /// <summary>
        /// 同時測定接続コマンド。
        /// </summary>
        public ICommand ConnectMultiCommand
        {
            get
            {
                return _connectMultiCommand;
            }

            set
            {
                _connectMultiCommand = value;
            }
        }

        /// <summary>
        /// 閉じるコマンド。
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }

            set
            {
                // Nothing in this class assigns it, so the host sets it. Connect and MultiConnect
                // skip closing when it is null.
                _closeCommand = value;
            }
        }

        /// <summary>
        /// 無線LAN接続コマンド。
        /// </summary>
        public ICommand WifiConnectSettingCommand
        {
            get
            {
                return _wifiConnectSettingCommand;
            }

            set
            {
                _wifiConnectSettingCommand = value;
            }
        }

        /// <summary>
        /// メッセージボックスリクエスト。
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return _messageWindowRequest;
            }
        }

        /// <summary>
        /// 測色器同時接続設定実行リクエスト。
        /// </summary>
        public WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest> InstrumentMultiConectionDialogRequest
        {
            get
            {
                return _instrumentMultiConectionDialogRequest;
            }
        }

        /// <summary>
        /// 測色器シリアル番号設定リクエスト。
        /// </summary>
        public WelrevelInteractionRequest<InstrumentSerialNumberSettingRequest> SerialNumberSettingRequest
        {
            get
            {
                return _instrumentSerialNumberSettingRequest;
            }
        }
        #endregion

        #region public
        /// <summary>
        /// コントロールを初期化する。
        /// </summary>
        public void Initialize()
        {
            // Selection comes first because it pushes the current setting into the option view
            // model. UpdateAllButtonsVisibility then reads that view model's input state. Both
            // steps need SettingOptionViewModel to be assigned already.
            this.SetFirstSelectedInstrument();
            this.UpdateAllButtonsVisibility();
        }
        #endregion

        #region private
        /// <summary>
        /// 状態更新処理
        /// </summary>
        private void UpdateAllButtonsVisibility()
        {
            this.SettingOptionViewModel.CanEditSettings = this.CanEditSensorInfomation;

            // Three outcomes. In demo mode, and outside it with complete input, the result equals
            // CanConnectSensor; outside demo mode with incomplete input it is false. Example:
            // outside demo mode, with IsCompletedInput false, the button stays disabled even when
            // CanConnectSensor is true.
            if (_model.IsDemoMode())
            {
                this.CanExecuteConnect = this.CanConnectSensor;
                return;
            }

            // Uses the backing field directly, the same instance as SettingOptionViewModel.
            if (_settingOptionViewModel.IsCompletedInput())
            {
                this.CanExecuteConnect = this.CanConnectSensor;
                return;
            }

            this.CanExecuteConnect = false;
        }

        /// <summary>
        /// 通常接続処理。
        /// </summary>
        private void Connect()
        {
            try
            {
                // Takes the setting held by the option view model, which carries what the user
                // entered, rather than the _instrumentCommunicationSetting field.
                InstrumentCommunicationSetting instSetting = this.SettingOptionViewModel.InstrumentCommunicationSetting;

                // Only devices whose InstrumentName equals the chosen setting's name are kept.
                // Example: the model reports three devices and two carry that name, so Count is 2
                // and the serial number dialog is raised.
                IEnumerable<InstrumentCommunicationSetting> infoList = _model.GetConnectedDevices(instSetting, _isBluetoothChecked, false).Where(i => i.InstrumentName == instSetting.InstrumentName);

                if (infoList.Count() == 1)
                {
                    // With exactly one match, that device is connected directly as a one-item
                    // list.
                    _model.Connect(new List<InstrumentCommunicationSetting>() { infoList.FirstOrDefault() });
                    this.IsSuccess = true;
                }
                else if (infoList.Count() > 1)
                {
                    // With several matches, the user picks by serial number in a separate dialog.
                    // IsSuccess is set to true afterwards without reading anything back from the
                    // request.
                    this.SerialNumberSettingRequest.Raise(new InstrumentSerialNumberSettingRequest(_model, infoList));
                    this.IsSuccess = true;
                }
                else
                {
                    // No matching device. The exception is caught by the handlers below, at the
                    // latest by the general Exception handler, which shows an error and leaves the
                    // dialog open.
                    throw new WelrevelDeviceNotFoundException("TST|068");
                }

                // Reached only when no exception occurred, and then both branches above have set
                // IsSuccess to true.
                if (this.IsSuccess)
                {
                    this.CloseCommand?.Execute(null);
                }
            }
            catch (WelrevelNotSupportedFirmwareVersionException)
            {
                // A firmware version exception gets a fixed localized message; the dialog stays
                // open for another attempt.
                this.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(TheGlobalization.Default.T("TST|043"), TheGlobalization.Default.T("TST|018"), WelrevelStandardButton.OK, WelrevelStandardButton.OK),
                    p => { });
            }
            catch (WelrevelNotSupportedModelException)
            {
                this.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(TheGlobalization.Default.T("TST|055"), TheGlobalization.Default.T("TST|018"), WelrevelStandardButton.OK, WelrevelStandardButton.OK),
                    p => { });
            }
            catch (WelrevelRuntimeException ex)
            {
                _ = _model.SensorPlugins().FirstOrDefault(i => i.InstrumentName == _instrumentCommunicationSetting.InstrumentName);

                // The model turns the exception, the option view model's setting and the selected
                // plugin into the message text.
                string error = _model.GetCommunicationErrorString(ex, this.SettingOptionViewModel.InstrumentCommunicationSetting, this.SelectedInstrument);

                this.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(error, TheGlobalization.Default.T("TST|018"), WelrevelStandardButton.OK, WelrevelStandardButton.OK),
                    p => { });
            }
            catch (Exception ex)
            {
                // Looks the plugin up by the field setting's InstrumentName. FirstOrDefault yields
                // null when no plugin has that name, and that null is passed on to the model.
                ISensorPlugin plugin = _model.SensorPlugins().FirstOrDefault(i => i.InstrumentName == _instrumentCommunicationSetting.InstrumentName);
                string error = _model.GetCommunicationErrorString(ex, this.SettingOptionViewModel.InstrumentCommunicationSetting, plugin);
                this.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(error, TheGlobalization.Default.T("TST|018"), WelrevelStandardButton.OK, WelrevelStandardButton.OK),
                    p => { });
            }
        }

        /// <summary>
        /// 無線LAN接続設定情報を立ち上げ、閉じるのを担う。
        /// </summary>
        private void WifiConnectSetting()
        {
            // The option view model's setting object is changed in place, so RegistrationName and
            // IsWifiConnect stay set on it even when the wireless LAN dialog is cancelled.
            InstrumentCommunicationSetting setting = this.SettingOptionViewModel.InstrumentCommunicationSetting;

            setting.RegistrationName = SelectedInstrument.InstrumentName;
            setting.IsWifiConnect = true;
            // The request carries the model, the edited setting and the wireless LAN settings
            // given to the constructor.
            WifiConnectAddressSettingRequest nuevoRollo = new WifiConnectAddressSettingRequest(_model, setting, _wifiSetting);
            WifiConnectAddressSettingRequest.Raise(nuevoRollo);
            // DialogResult is read after Raise returns. Its value becomes IsSuccess, and true also
            // closes this dialog.
            this.IsSuccess = nuevoRollo.DialogResult;

            if (nuevoRollo.DialogResult)
            {
                this.CloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// 接続情報ビューモデルが更新された時に実効されるメソッド。
        /// </summary>
        /// <param name="sender">呼出し元のオブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void SettingOptionViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The sender and the property name are ignored; every change triggers a full
            // recompute.
            this.UpdateAllButtonsVisibility();
        }

        /// <summary>
        /// 同時接続。
        /// </summary>
        private void MultiConnect()
        {
            // 接続機器を実際のポートから検知する
            IEnumerable<SerialPortInfo> expectedInstruments = this.GetConnectedInstrumentForMultiConnect();

            // 同接続への渡すリスト
            List<InstrumentCommunicationSetting> instrumentSettings = new List<InstrumentCommunicationSetting>();

            // Each port found becomes one setting. Example: PortNumber 3 produces ComPortNumber
            // "COM3", together with that port's instrument name and serial number.
            foreach (SerialPortInfo instrument in expectedInstruments)
            {
                InstrumentCommunicationSetting instrumentSetting = new InstrumentCommunicationSetting();
                instrumentSetting.InstrumentName = instrument.InstrumentName;
                instrumentSetting.ComPortNumber = string.Format("COM{0}", instrument.PortNumber);
                instrumentSetting.SerialNumber = instrument.SerialNumber;
                instrumentSettings.Add(instrumentSetting);
            }

            // Built even when no port was found, so the multi-connect dialog is raised with an
            // empty list after the error message.
            InstrumentMultiConnectSettingRequest req = new InstrumentMultiConnectSettingRequest(_model, instrumentSettings);

            this.InstrumentMultiConectionDialogRequest.Raise(req);

            // This dialog closes only when the multi-connect request reports Success; otherwise it
            // stays open.
            if (req.Success)
            {
                this.CloseCommand?.Execute(null);
            }
        }

        #region リスト作成系
        /// <summary>
        /// 制御できる測色器のリストを作成する
        /// </summary>
        /// <param name="settingInfoEnum">制限付き接続設定情報Enum。</param>
        private void CreateSensorPluginComboBoxItems(InstrumentSelectionListEnum settingInfoEnum)
        {
            IEnumerable<ISensorPlugin> plugins = _model.SensorPlugins().OrderBy(x => x.DisplayOrder).Where(i => i.IsDisplay);

            // The branches take priority from top to bottom. The inspection list wins even in demo
            // mode, and demo mode overrides the legacy and CMSA2SupportInstrumentList filters.
            // Default and Unknown add no filter. Example: demo mode with
            // LimitedLegacyInstrumentList keeps only plugins with CanUseDemoMode.
            if (settingInfoEnum == InstrumentSelectionListEnum.InspectionInstrumentList)
            {
                plugins = plugins.Where(i => i.IsDiagnosisApplyingInstrument);
            }
            else if (_model.IsDemoMode())
            {
                plugins = plugins.Where(i => i.CanUseDemoMode);
            }
            else if (settingInfoEnum == InstrumentSelectionListEnum.LimitedLegacyInstrumentList)
            {
                plugins = plugins.Where(i => i.IsAutomaticDetectionSensor);
            }
            else if (settingInfoEnum == InstrumentSelectionListEnum.CMSA2SupportInstrumentList)
            {
                plugins = plugins.Where(i => i.IsCMSA2SupportInstrument);
            }

            // Copying into the collection runs the lazy query once, here, against the model's
            // plugins as they are now.
            this.InstrumentList = new ObservableCollection<WelrevelComboBoxItem<ISensorPlugin>>(this.CreateComboBoxItemList(plugins));
        }

        /// <summary>
        /// コンボボックス表示用のアイテムを作成する
        /// </summary>
        /// <typeparam name="T">コンテナのジェネリック型</typeparam>
        /// <param name="collection">コレクション。</param>
        /// <returns>コンボボックスのアイテム。</returns>
        private IEnumerable<WelrevelComboBoxItem<T>> CreateComboBoxItemList<T>(IEnumerable<T> collection)
        {
            // An iterator, so the items are produced only while the caller enumerates the result.
            foreach (T item in collection)
            {
                string str = string.Empty;

                // T is unconstrained, so the value is cast through object. Plugins are labelled
                // with InstrumentName, which SetFirstSelectedInstrument later compares against
                // DispString.
                if (typeof(T) == typeof(ISensorPlugin))
                {
                    str = ((ISensorPlugin)(object)item).InstrumentName;
                }
                else
                {
                    // Any other type is labelled by its ToString result.
                    str = item.ToString();
                }

                yield return new WelrevelComboBoxItem<T>(item, str);
            }
        }
        #endregion

        /// <summary>
        /// ポートから接続されている測色器を検索する。
        /// </summary>
        /// <returns>検出された測色器のポート情報。</returns>
        private IEnumerable<SerialPortInfo> GetConnectedInstrumentForMultiConnect()
        {
            // The port search happens on each MultiConnect call; nothing is cached.
            List<SerialPortInfo> result = _model.SearchInstrumentsFromPort();

            // With nothing found, an error is shown and the empty list is still returned to the
            // caller.
            if (!result.Any())
            {
                this.MyMessageWindowRequest.Raise(
                    MessageWindowRequest.Error(TheGlobalization.Default.T("TST|020"), "TST|018", WelrevelStandardButton.OK, WelrevelStandardButton.OK));
            }

            return result;
        }

        /// <summary>
        /// 以前に接続したことのあるインストゥルメント名を表示する。
        /// </summary>
        private void SetFirstSelectedInstrument()
        {
            // Only the first entry of the recent settings is used below.
            IEnumerable<InstrumentCommunicationSetting> recentDevices = _model.GetRecentInstrumentCommunicationSettings();

            // A null or empty history skips matching and selects the first list item.
            if (recentDevices != null && recentDevices.Count() > 0)
            {
                foreach (WelrevelComboBoxItem<ISensorPlugin> item in this.InstrumentList)
                {
                    // DispString holds the plugin's InstrumentName, so this matches by name.
                    // Example: a recent entry named X selects the list item whose label is X.
                    if (recentDevices.FirstOrDefault().InstrumentName.Equals(item.DispString))
                    {
                        // Selecting runs the full SelectedInstrument setter, which rebuilds the
                        // setting and updates the visibility flags.
                        this.SelectedInstrument = item.Value;

                        // CM700dUの場合
                        if (this.SettingOptionViewModel is InstrumentCommunicationSettingsOptionLegacyBViewModel legacyBModel)
                        {
                            // The baud rate is restored from the recent entry only when the
                            // current option view model is the LegacyB type.
                            legacyBModel.SelectedBaudrate = recentDevices.FirstOrDefault().Baudrate;
                        }

                        // Stops at the first match, so a later item with the same label is never
                        // chosen.
                        return;
                    }
                }

                // 以前保存したインストゥルメント番号と違うケース。新規に設定するケース。
                this.SelectedInstrument = this.InstrumentList.FirstOrDefault().Value;
            }
            else
            {
                // The list must hold at least one item; otherwise FirstOrDefault returns null and
                // reading Value throws.
                this.SelectedInstrument = this.InstrumentList.FirstOrDefault().Value;
            }
        }
        #endregion

        /// <summary>
        /// 測色器選択リストの種類。
        /// </summary>
        public enum InstrumentSelectionListEnum
        {
            /// <summary>
            /// 不明。
            /// </summary>
            Unknown,

            /// <summary>
            /// 非表示以外。
            /// </summary>
            Default,

            /// <summary>
            /// レガシー機種のみ表示。
            /// </summary>
            LimitedLegacyInstrumentList,

            /// <summary>
            /// 検査機種のみ表示。
            /// </summary>
            InspectionInstrumentList,

            /// <summary>
            /// CMS連携機種のみ表示。
            /// </summary>
            CMSA2SupportInstrumentList,
        }
    }
}
