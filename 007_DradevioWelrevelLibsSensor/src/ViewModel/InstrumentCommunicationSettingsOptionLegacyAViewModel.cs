/*
 * Holds the option settings for condition A, where the user picks only a COM port and the other
 * serial parameters pass through unchanged. Assigning InstrumentCommunicationSetting stores the
 * setting object, rebuilds the port combo list from the Model when a different object arrives, and
 * copies its values into the Selected properties. Reading the property writes those Selected
 * values back into the same stored object and returns it, so the setter has to run before the
 * first read. IsCompletedInput reports whether a port has been chosen.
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
    /// 既存測定器(CMS)のオプション設定ViewModelに指定可能な条件Aを保持するクラス。
    /// </summary>
    public class InstrumentCommunicationSettingsOptionLegacyAViewModel : BindableBase, IInstrumentCommunicationSettingsOptionViewModel
    {
        /// <summary>
        /// COMポート リスト
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<string>> _comPortList;

        /// <summary>
        /// 選択中のCOMポート番号
        /// </summary>
        private string _selectedComPort;

        /// <summary>
        /// 測定器（CMS）の通信オプション
        /// </summary>
        private InstrumentCommunicationSetting _instrumentCommunicationSetting;
        #region コンストラクタ
        /// <summary>
        /// <see cref="InstrumentCommunicationSettingsOptionLegacyAViewModel"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InstrumentCommunicationSettingsOptionLegacyAViewModel()
        {
            //
            // ViewModel初期化
            //
            this.ViewModel = new InstrumentCommunicationSettingsOptionViewModel();

            //
            // Model初期化
            //
            this.Model = new InstrumentCommunicationSettingsOptionModel();
        }
        #endregion コンストラクタ

        #region パブリックなプロパティ
        /// <summary>
        /// 測定器（CMS）の通信オプション取得/設定プロパティ。
        /// </summary>
        public InstrumentCommunicationSetting InstrumentCommunicationSetting
        {
            // Each current selection is copied into the stored object before it is returned, so
            // the caller gets the latest choices; the instance returned is the one passed to the
            // setter, which this read therefore changes.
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
                // Keeps the previously stored setting object so the check below can tell whether a
                // different one was assigned.
                var oldComPortNumber = _instrumentCommunicationSetting;
                this._instrumentCommunicationSetting = value;

                if (oldComPortNumber != _instrumentCommunicationSetting)//変わった場合だけ、ComPortリストを再取得。この条件がないと、画面初期化時に値が書き込みに行く無限ループに陥る。
                {
                    // Port names come from the Model, called here with null; because this runs
                    // only for a new setting object, assigning back the instance the getter
                    // returned leaves ComPortList as it was.
                    List<string> ComPortList = this.Model.GetComPortList(null);
                    // An empty entry goes first so the combo box can show no port; choosing it
                    // leaves SelectedComPort empty, which IsCompletedInput rejects.
                    ComPortList.Insert(0, String.Empty);
                    // A new collection reaches the ComPortList setter as a different reference, so
                    // SetProperty raises PropertyChanged for the binding.
                    this.ComPortList = new ObservableCollection<WelrevelComboBoxItem<string>>(this.ViewModel.CreateComboBoxItemList(ComPortList));
                }

                // An empty port number keeps the current selections as they are; a null port
                // number is not equal to String.Empty, so it passes and null is copied in.
                if (_instrumentCommunicationSetting.ComPortNumber != String.Empty)
                {
                    // Only SelectedComPort raises PropertyChanged here; the other five Selected
                    // properties in this class are auto-properties and notify nothing.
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
                // Prism's SetProperty assigns the field and raises PropertyChanged only when the
                // value differs from the stored one.
                this.SetProperty(ref this._comPortList, value);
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
        /// 機能が変更可能かどうかを取得または設定します。
        /// </summary>
        public bool CanEditSettings { get; set; }

        /// <summary>
        /// ボーレートのプロパティ
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Baudrate SelectedBaudrate { get; set; }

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
            // Only the port is checked: null or "" gives false, any non-empty name such as COM3
            // gives true, whatever the other Selected values hold.
            if (!String.IsNullOrEmpty(SelectedComPort)) { return true; }

            return false;
        }
        #endregion パブリックなメソッド
    }
}
