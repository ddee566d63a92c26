/*
 * Holds the option settings for condition B, where the user picks a COM port and a baud rate from
 * combo lists, while data bits, parity, stop bits and handshake pass through as plain properties.
 * The constructor builds the baud rate list once from the caller's values. The port list is
 * rebuilt from the Model only when a different setting object is assigned. The setting property
 * copies values into the Selected properties on write and back into the stored object on read, so
 * it must be assigned before it is read. IsCompletedInput requires both a port and a baud rate.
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
    /// 既存測定器(CMS)のオプション設定ViewModelに指定可能な条件Bを保持するクラス。
    /// </summary>
    public class InstrumentCommunicationSettingsOptionLegacyBViewModel : BindableBase, IInstrumentCommunicationSettingsOptionViewModel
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
        /// 選択中のCOMポート番号
        /// </summary>
        private string _selectedComPort;

        /// <summary>
        /// 選択中のボーレート
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Baudrate _selectedBaudrate;

        /// <summary>
        /// 機能が変更できるかどうか
        /// </summary>
        private bool _canEditSettings;

        /// <summary>
        /// 測定器（CMS）の通信オプション
        /// </summary>
        private InstrumentCommunicationSetting _instrumentCommunicationSetting;

        #region コンストラクタ
        /// <summary>
        /// <see cref="InstrumentCommunicationSettingsOptionLegacyBViewModel"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="baudrateList">ボーレートリスト</param>
        public InstrumentCommunicationSettingsOptionLegacyBViewModel(List<InstrumentCommunicationSettingsOptionViewModel.Baudrate> baudrateList)
        {
            //
            // ViewModel初期化
            //
            this.ViewModel = new InstrumentCommunicationSettingsOptionViewModel();

            //
            // Model初期化
            //
            this.Model = new InstrumentCommunicationSettingsOptionModel();
            // Unlike the condition C constructor, no NotSelected entry is inserted here, so the
            // list passed in goes to CreateComboBoxItemList as it is; a null list is passed on
            // unchanged too.
            this.BaudrateList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSettingsOptionViewModel.Baudrate>>(this.ViewModel.CreateComboBoxItemList(baudrateList));
        }
        #endregion コンストラクタ

        #region パブリックなプロパティ
        /// <summary>
        /// 測定器（CMS）の通信オプション取得/設定プロパティ。
        /// </summary>
        public InstrumentCommunicationSetting InstrumentCommunicationSetting
        {
            // Copies the six current selections into the stored object and returns that same
            // instance, so the object the caller assigned is updated by every read.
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
                // Keeps the previously stored object so the comparison below can detect a newly
                // assigned one.
                var oldComPortNumber = _instrumentCommunicationSetting;
                this._instrumentCommunicationSetting = value;

                if (oldComPortNumber != _instrumentCommunicationSetting)//変わった場合だけ、ComPortリストを再取得。この条件がないと、画面初期化時に値が書き込みに行く無限ループに陥る。
                {
                    // The Model is called with null here, while condition C passes the setting's
                    // port number.
                    List<string> ComPortList = this.Model.GetComPortList(null);
                    // The empty first entry lets the port combo show no choice; selecting it makes
                    // IsCompletedInput return false.
                    ComPortList.Insert(0, String.Empty);
                    // Assigning a fresh collection through the ComPortList setter raises
                    // PropertyChanged, because SetProperty sees a different reference.
                    this.ComPortList = new ObservableCollection<WelrevelComboBoxItem<string>>(this.ViewModel.CreateComboBoxItemList(ComPortList));
                }

                // When the setting carries an empty port number, the current selections, including
                // the baud rate, stay unchanged; a null port number is not equal to String.Empty
                // and is copied in.
                if (_instrumentCommunicationSetting.ComPortNumber != String.Empty)
                {
                    // SelectedComPort and SelectedBaudrate notify the view through SetProperty;
                    // data bits, parity, stop bits and handshake are auto-properties and change
                    // silently.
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
                // SetProperty stores the value and raises PropertyChanged only when it differs
                // from the current field.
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
                // The constructor sets this once; a later assignment of a new collection also
                // notifies the bound combo box.
                this.SetProperty(ref this._baudrateList, value);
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
                this.SetProperty(ref this._selectedComPort, value);
            }
        }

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
                // Raises PropertyChanged on change, so a bound baud rate combo follows values
                // copied in by the InstrumentCommunicationSetting setter; assigning the same value
                // again notifies nothing.
                this.SetProperty(ref this._selectedBaudrate, value);
            }
        }

        /// <summary>
        /// 機能を変更可能かどうかを取得・設定するプロパティ。
        /// </summary>
        public bool CanEditSettings
        {
            get
            {
                return this._canEditSettings;
            }
            set 
            {
                // Here CanEditSettings raises PropertyChanged, unlike the A and C classes, where
                // it is an auto-property with no notification.
                this.SetProperty(ref this._canEditSettings, value);
            }
        }

        /// <summary>
        /// DataBitsのプロパティ
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.DataBits SelectedDataBits { get; set; }

        /// <summary>
        /// Parityのプロパティ
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Parity SelectedParity { get; set; }

        /// <summary>
        /// StopBitsのプロパティ
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.StopBits SelectedStopBits { get; set; }

        /// <summary>
        /// Handshakeのプロパティ
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Handshake SelectedHandshake { get; set; }
        #endregion パブリックなプロパティ

        #region パブリックなメソッド
        /// <summary>
        /// 入力が妥当化を判別する。
        /// </summary>
        /// <returns>妥当ならTrue,以外False</returns>
        public bool IsCompletedInput()
        {
            // Needs a non-empty port and a baud rate other than NotSelected: for example COM3 with
            // NotSelected gives false, COM3 with a chosen rate gives true. Data bits, parity, stop
            // bits and handshake are not checked.
            if (!String.IsNullOrEmpty(SelectedComPort) && SelectedBaudrate != InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected) { return true; }

            return false;
        }
        #endregion パブリックなメソッド
    }
}
