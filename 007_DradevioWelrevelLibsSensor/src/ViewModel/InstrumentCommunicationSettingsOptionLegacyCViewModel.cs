/*
 * Holds the option settings for condition C, where the user picks a COM port and every serial
 * parameter: baud rate, data bits, parity, stop bits and handshake. The constructor prefixes each
 * caller-supplied value list with NotSelected and turns it into a combo list. Assigning
 * InstrumentCommunicationSetting rebuilds the port list from the Model when a different setting
 * object arrives and copies its values into the Selected properties, all of which notify the view.
 * Reading the property writes the selections back into the stored object, so it must be assigned
 * before it is read. IsCompletedInput requires all six choices.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Model;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    /// <summary>
    /// 既存測定器(CMS)のオプション設定ViewModelに指定可能な条件Cを保持するクラス。
    /// </summary>
    public class InstrumentCommunicationSettingsOptionLegacyCViewModel : BindableBase, IInstrumentCommunicationSettingsOptionViewModel
    {
        /// <summary>
        /// COMポート リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<string>> _comPortList;

        /// <summary>
        /// Baudrate リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Baudrate>> _baudrateList;

        /// <summary>
        /// DataBits リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.DataBits>> _dataBitsList;

        /// <summary>
        /// Parity リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Parity>> _parityList;

        /// <summary>
        /// StopBits リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.StopBits>> _stopBitsList;

        /// <summary>
        /// Handshake リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Handshake>> _handshakeList;

        /// <summary>
        /// 選択中のCOMポート番号
        /// </summary>
        private string _selectedComPort;

        /// <summary>
        /// 選択中のボーレート
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Baudrate _selectedBaudrate;

        /// <summary>
        /// 選択中のデータ長
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.DataBits _selectedDataBits;
        
        /// <summary>
        /// 選択中のパリティ
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Parity _selectedParity;

        /// <summary>
        /// 選択中のストップビット
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.StopBits _selectedStopBits;

        /// <summary>
        /// 選択中のハンドシェイク
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Handshake _selectedHandshake;
        /// <summary>
        /// Setting object shared with the caller: set by the InstrumentCommunicationSetting setter,
        /// filled from the Selected properties by its getter, and null until the setter first runs.
        /// </summary>
        private InstrumentCommunicationSetting _instrumentCommunicationSetting;

        #region コンストラクタ
        /// <summary>
        /// <see cref="InstrumentCommunicationSettingsOptionLegacyCViewModel"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InstrumentCommunicationSettingsOptionLegacyCViewModel(List<InstrumentCommunicationSettingsOptionViewModel.Baudrate> baudrateList, List<InstrumentCommunicationSettingsOptionViewModel.DataBits> dataBitsList, List<InstrumentCommunicationSettingsOptionViewModel.Parity> parityList, List<InstrumentCommunicationSettingsOptionViewModel.StopBits> stopBitsList, List<InstrumentCommunicationSettingsOptionViewModel.Handshake> handshakeList)
        {
            //
            // ViewModel初期化
            //
            this.ViewModel = new InstrumentCommunicationSettingsOptionViewModel();

            //
            // Model初期化
            //
            this.Model = new InstrumentCommunicationSettingsOptionModel();

            // NotSelected is inserted at index 0 of each list passed in, so the caller's List
            // instances change: two baud rates become three entries with NotSelected first, and
            // passing that list to another constructor makes four. Each list must be non-null, or
            // its Insert throws NullReferenceException.
            baudrateList.Insert(0, InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected);
            dataBitsList.Insert(0, InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected);
            parityList.Insert(0, InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected);
            stopBitsList.Insert(0, InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected);
            handshakeList.Insert(0, InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected);

            // The combo lists are built after the inserts, so NotSelected is the first item of
            // every one and can be selected like any other value.
            this.BaudrateList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Baudrate>>(ViewModel.CreateComboBoxItemList(baudrateList));
            this.DataBitsList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.DataBits>>(ViewModel.CreateComboBoxItemList(dataBitsList));
            this.ParityList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Parity>>(ViewModel.CreateComboBoxItemList(parityList));
            this.StopBitsList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.StopBits>>(ViewModel.CreateComboBoxItemList(stopBitsList));
            this.HandshakeList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Handshake>>(ViewModel.CreateComboBoxItemList(handshakeList));
        }
        #endregion コンストラクタ

        #region パブリックなプロパティ
        /// <summary>
        /// 測定器（CMS）の通信オプション取得/設定プロパティ。
        /// </summary>
        public InstrumentCommunicationSetting InstrumentCommunicationSetting
        {
            // Copies all six current selections into the stored object before returning it; the
            // caller receives the same instance it assigned, now updated.
            get
            {
                this._instrumentCommunicationSetting.ComPortNumber = this.SelectedComPort;
                this._instrumentCommunicationSetting.Baudrate = this.SelectedBaudrate;
                this._instrumentCommunicationSetting.DataBits = this.SelectedDataBits;
                this._instrumentCommunicationSetting.Parity = this.SelectedParity;
                this._instrumentCommunicationSetting.StopBits = this.SelectedStopBits;
                this._instrumentCommunicationSetting.Handshake = this.SelectedHandshake;
                return this._instrumentCommunicationSetting;
            }
            set
            {
                // Holds the previously stored object so the check below can tell whether a
                // different setting was assigned.
                var oldComPortNumber = _instrumentCommunicationSetting;
                this._instrumentCommunicationSetting = value;

                if (oldComPortNumber != _instrumentCommunicationSetting)//変わった場合だけ、ComPortリストを再取得。この条件がないと、画面初期化時に値が書き込みに行く無限ループに陥る。
                {
                    // Unlike conditions A and B, the Model receives the setting's current port
                    // number rather than null.
                    List<string> ComPortList = this.Model.GetComPortList(_instrumentCommunicationSetting.ComPortNumber);
                    // The empty first entry lets the port combo show no choice; IsCompletedInput
                    // treats that as incomplete.
                    ComPortList.Insert(0, String.Empty);
                    // A new collection reference makes SetProperty raise PropertyChanged, so the
                    // port combo box rebinds.
                    this.ComPortList = new ObservableCollection<WelrevelComboBoxItem<string>>(this.ViewModel.CreateComboBoxItemList(ComPortList));
                }

                // An empty port number leaves all six selections as they were; a null port number
                // is not equal to String.Empty, so it passes and null is copied in.
                if (_instrumentCommunicationSetting.ComPortNumber != String.Empty)
                {
                    // All six Selected properties here use SetProperty, so each copied value that
                    // differs from the current one raises PropertyChanged and the bound combo
                    // boxes follow.
                    SelectedComPort = _instrumentCommunicationSetting.ComPortNumber;
                    SelectedBaudrate = _instrumentCommunicationSetting.Baudrate;
                    SelectedDataBits = _instrumentCommunicationSetting.DataBits;
                    SelectedParity = _instrumentCommunicationSetting.Parity;
                    SelectedStopBits = _instrumentCommunicationSetting.StopBits;
                    SelectedHandshake = _instrumentCommunicationSetting.Handshake;
                }
            }
        }

        /// <summary>
        /// ViewModel用クラスを返すプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel ViewModel { get; }

        /// <summary>
        /// Model用クラスを返すプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionModel Model { get; }

        /// <summary>
        /// ComPortリストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<string>> ComPortList
        {
            get
            {
                return this._comPortList;
            }
            set
            {
                // SetProperty stores the new collection and notifies only when the reference
                // differs from the current one.
                this.SetProperty(ref this._comPortList, value);
            }
        }

        /// <summary>
        /// ボーレートリストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Baudrate>> BaudrateList
        {
            get
            {
                return this._baudrateList;
            }
            set
            {
                // The constructor sets this once from the list with NotSelected prepended;
                // assigning another collection later notifies the bound combo box.
                this.SetProperty(ref this._baudrateList, value);
            }
        }

        /// <summary>
        /// データ長リストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.DataBits>> DataBitsList
        {
            get
            {
                return this._dataBitsList;
            }
            set
            {
                // Same pattern as BaudrateList: set once in the constructor, with NotSelected as
                // its first item.
                this.SetProperty(ref this._dataBitsList, value);
            }
        }

        /// <summary>
        /// パリティリストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Parity>> ParityList
        {
            get
            {
                return this._parityList;
            }
            set
            {
                this.SetProperty(ref this._parityList, value);
            }
        }

        /// <summary>
        /// ストップビットリストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.StopBits>> StopBitsList
        {
            get
            {
                return this._stopBitsList;
            }
            set
            {
                this.SetProperty(ref this._stopBitsList, value);
            }
        }

        /// <summary>
        /// ハンドシェイクリストを取得・設定するプロパティ。
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Handshake>> HandshakeList
        {
            get
            {
                return this._handshakeList;
            }
            set
            {
                this.SetProperty(ref this._handshakeList, value);
            }
        }

        /// <summary>
        /// ComPort番号を取得・設定するプロパティ。
        /// </summary>
        public string SelectedComPort
        {
            get
            {
                return this._selectedComPort;
            }
            set
            {
                // Equal strings raise no notification, so assigning the port already selected
                // leaves the view untouched.
                this.SetProperty(ref this._selectedComPort, value);
            }
        }

        /// <summary>
        /// 機能を変更可能かどうかを取得または設定します。
        /// </summary>
        public bool CanEditSettings { get; set; }

        /// <summary>
        /// 選択されているボーレートを取得・設定するプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Baudrate SelectedBaudrate
        {
            get
            {
                return this._selectedBaudrate;
            }
            set
            {
                // Raises PropertyChanged only when the baud rate actually changes; choosing
                // NotSelected is stored like any other value.
                this.SetProperty(ref this._selectedBaudrate, value);
            }
        }

        /// <summary>
        /// 選択されているデータ長を取得・設定するプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.DataBits SelectedDataBits
        {
            get
            {
                return this._selectedDataBits;
            }
            set
            {
                // Stores the data bits choice and notifies on change; NotSelected here makes
                // IsCompletedInput return false.
                this.SetProperty(ref this._selectedDataBits, value);
            }
        }

        /// <summary>
        /// 選択されているパリティを取得・設定するプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Parity SelectedParity
        {
            get
            {
                return this._selectedParity;
            }
            set
            {
                // Stores the parity choice and notifies on change; NotSelected here makes
                // IsCompletedInput return false.
                this.SetProperty(ref this._selectedParity, value);
            }
        }

        /// <summary>
        /// 選択されているストップビットを取得・設定するプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.StopBits SelectedStopBits
        {
            get
            {
                return this._selectedStopBits;
            }
            set
            {
                // Stores the stop bits choice and notifies on change; NotSelected here makes
                // IsCompletedInput return false.
                this.SetProperty(ref this._selectedStopBits, value);
            }
        }

        /// <summary>
        /// 選択されているハンドシェイクを取得・設定するプロパティ。
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Handshake SelectedHandshake
        {
            get
            {
                return this._selectedHandshake;
            }
            set
            {
                // Stores the handshake choice and notifies on change; NotSelected here makes
                // IsCompletedInput return false.
                this.SetProperty(ref this._selectedHandshake, value);
            }
        }
        #endregion パブリックなプロパティ

        #region パブリックなメソッド
        /// <summary>
        /// 入力が妥当化を判別する。
        /// </summary>
        /// <returns>妥当ならTrue,以外False</returns>
        public bool IsCompletedInput()
        {
            // All six must be set: a non-empty port plus a value other than NotSelected for baud
            // rate, data bits, parity, stop bits and handshake. For example, a port with every
            // parameter chosen except handshake gives false.
            if (!String.IsNullOrEmpty(SelectedComPort)
                && SelectedBaudrate != InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected
                && SelectedDataBits != InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected
                && SelectedParity != InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected
                && SelectedStopBits != InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected
                && SelectedHandshake != InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected)
            { return true; }

            return false;
        }
        #endregion パブリックなメソッド
    }
}
