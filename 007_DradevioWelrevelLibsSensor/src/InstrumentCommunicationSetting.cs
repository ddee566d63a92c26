/*
 * Holds one registered instrument's connection settings (registration data, serial-port options,
 * network address and UI state flags) and converts them both ways between this class and versioned
 * DTOs. It also builds the argument object for serial commands. FromDTO rejects null and
 * dispatches on the DTO's Version to a per-version reader. Each reader copies fields onto a
 * freshly constructed instance, so fields an older version lacks keep the constructor defaults.
 * ToDTO always writes the version-2 shape, so a setting read from version 1 is stored as version 2
 * when it is next written. ConvertToSerialSensorArg runs the private helpers to map the port name
 * and the option enums onto the serial layer's types.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.DTO;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using Prism.Mvvm;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Stopbits = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits;
using Parity = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity;
using Handshake = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake;
using Baudrate = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Baudrate;
using DataBits = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.DataBits;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Only IsDefaultConnect, IsSelected, IsMain and IsConnecting go through SetProperty, so only
    /// those four raise PropertyChanged for bound views, and only when the new value differs. The
    /// rest are plain auto-properties whose changes bindings will not see.
    /// </summary>
    public class InstrumentCommunicationSetting : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Gives every string an empty value rather than null and every serial option NotSelected,
        /// so the port-name and IP helpers can run on a new instance. IsAvailable is the only flag
        /// that starts true. CreateDate, UpdateDate and IsWifiConnect are not assigned here and
        /// keep their type defaults.
        /// </summary>
        public InstrumentCommunicationSetting()
        {
            this.Id = 0;
            this.ComPortNumber = String.Empty;
            this.RegistrationName = String.Empty;
            this.InstrumentName = String.Empty;
            this.SerialNumber = String.Empty;
            this.IPAddress = string.Empty;
            this.IsDefaultConnect = false;
            this.IsSelected = false;
            this.IsMain = false;
            this.IsConnecting = false;
            this.IsAvailable = true;
            this.IsBluetooth = false;
            this.Parent = string.Empty;
            this.IsDemo = false;

            // NotSelected marks each serial option as not yet chosen; the Convert*ForSensorArg
            // helpers send it on as None, while Baudrate and DataBits are passed on as their
            // numeric enum value.
            this.Baudrate = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected;
            this.DataBits = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected;
            this.Parity = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected;
            this.StopBits = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected;
            this.Handshake = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected;
        }
        #endregion

        #region Properties

        /// <summary>
        /// 登録ID(登録した連番であって機器のIDではない)
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// COMポート番号
        /// </summary>
        public string ComPortNumber { get; set; }

        /// <summary>
        /// 登録名
        /// </summary>
        public string RegistrationName { get; set; }

        /// <summary>
        /// 機種名
        /// </summary>
        public string InstrumentName { get; set; }

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// アプリ起動時の自動接続設定
        /// </summary>
        private bool _isDefaultConnect;
        public bool IsDefaultConnect { get => _isDefaultConnect; set => this.SetProperty(ref _isDefaultConnect, value); }

        /// <summary>
        /// 選択状態
        /// </summary>
        private bool _isSelected;
        public bool IsSelected { get => _isSelected; set => this.SetProperty(ref _isSelected, value); }

        /// <summary>
        /// メイン
        /// </summary>
        private bool _isMain;
        public bool IsMain { get => _isMain; set => this.SetProperty(ref _isMain, value); }

        /// <summary>
        /// 親
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        public DateTimeOffset CreateDate { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTimeOffset UpdateDate { get; set; }

        /// <summary>
        /// ボーレート
        /// </summary>
        public Baudrate Baudrate { get; set; }

        /// <summary>
        /// データビット
        /// </summary>
        public DataBits DataBits { get; set; }

        /// <summary>
        /// パリティ
        /// </summary>
        public Parity Parity { get; set; }

        /// <summary>
        /// ストップビット
        /// </summary>
        public Stopbits StopBits { get; set; }

        /// <summary>
        /// ハンドシェイク
        /// </summary>
        public Handshake Handshake { get; set; }

        /// <summary>
        /// このインスタンスの情報でデバイスが接続できるかどうか
        /// </summary>
        public bool IsAvailable { get; set; }

        /// <summary>
        /// ブルートゥース
        /// </summary>
        public bool IsBluetooth { get; set; }

        /// <summary>
        /// Wifi
        /// </summary>
        public bool IsWifiConnect { get; set; }
        
        /// <summary>
        /// デモ状態表示部のフラグ
        /// </summary>
        public bool IsDemo { get; set; }

        /// <summary>
        /// 接続状態表示部のフラグ 接続状況が表示される
        /// </summary>
        private bool _isConnecting;
        public bool IsConnecting { get =>_isConnecting; set =>this.SetProperty(ref _isConnecting, value); }

        #endregion Properties

        #region FUNCTION

        /// <summary>
        /// DTOからの逆変換
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static InstrumentCommunicationSetting FromDTO(IInstrumentCommunicationSettingDTO dto)
        {
            // A null DTO raises the same invalid-read-data exception the per-version readers throw
            // on a type mismatch, so callers can catch one type for any bad record.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            // Version alone selects the reader, and the DTO must also be of the matching concrete
            // type or that reader throws. Any version other than 1 or 2 throws
            // NotImplementedException, so each new DTO version needs a case here.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// センサーデバイスにシリアル通信設定を送る為の変換
        /// </summary>
        /// <returns></returns>
        public SerialSensorArg ConvertToSerialSensorArg()
        {
            // Built fresh from the current property values on each call, so later changes to this
            // instance do not reach an argument already returned. The port name is reduced to the
            // text in its parentheses, and the enum values are cast or mapped.
            return new SerialSensorArg()
            {
                ComPort = ConvertPortNameToPortNum(ComPortNumber),
                Baudrate = (int)Baudrate,
                DataBits = (int)DataBits,
                Parity = ConvertParityForSensorArg(Parity),
                StopBits = ConvertStopBitsForSensorArg(StopBits),
                Handshake = ConvertHandshakeForSensorArg(Handshake)
            };
        }

        /// <summary>
        /// DTO作成
        /// </summary>
        /// <returns></returns>
        public IInstrumentCommunicationSettingDTO ToDTO()
        {
            // Always emits the version-2 DTO, including IPAddress and IsWifiConnect, whichever
            // version the instance was read from. The arguments are positional and several
            // neighbours share a type (adjacent bools and strings), so a swapped order would still
            // compile but store the fields under the wrong names.
            return new InstrumentCommunicationSettingDTO_V2(
                this.Id,
                this.ComPortNumber,
                this.RegistrationName,
                this.InstrumentName,
                this.SerialNumber,
                this.IsDefaultConnect,
                this.IsSelected,
                this.IsMain,
                this.Parent,
                this.CreateDate,
                this.UpdateDate,
                this.Baudrate,
                this.DataBits,
                this.Parity,
                this.StopBits,
                this.Handshake,
                this.IsAvailable,
                this.IsBluetooth,
                this.IsDemo,
                this.IsConnecting,
                this.IsWifiConnect,
                this.IPAddress);
        }

        /// <summary>
        /// バージョン1からの逆シリアル化
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static InstrumentCommunicationSetting FromDTO_V1(IInstrumentCommunicationSettingDTO dto)
        {
            // The as-cast yields null when Version says 1 but the object is another DTO type; that
            // case becomes an invalid-data exception below rather than a NullReferenceException.
            var f = dto as InstrumentCommunicationSettingDTO_V1;
            if (f != null)
            {
                // The object initializer runs after the constructor, so IPAddress stays an empty
                // string and IsWifiConnect stays false, because version 1 carries neither.
                return new InstrumentCommunicationSetting
                {
                    Id = f.Id,
                    ComPortNumber = f.ComPortNumber,
                    RegistrationName = f.RegistrationName,
                    InstrumentName = f.InstrumentName,
                    SerialNumber = f.SerialNumber,
                    IsDefaultConnect = f.IsDefaultConnect,
                    IsSelected = f.IsSelected,
                    IsMain = f.IsMain,
                    Parent = f.Parent,
                    CreateDate = f.CreateDate,
                    UpdateDate = f.UpdateDate,
                    Baudrate = f.Baudrate,
                    DataBits = f.DataBits,
                    Parity = f.Parity,
                    StopBits = f.StopBits,
                    Handshake = f.Handshake,
                    IsAvailable = f.IsAvailable,
                    IsBluetooth = f.IsBluetooth,
                    IsDemo = f.IsDemo,
                    IsConnecting = f.IsConnecting,
                };
            }
            else
            {
                throw new InvalidReadDataApplicationException("", "");
            }
        }

        /// <summary>
        /// バージョン2からの逆シリアル化
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static InstrumentCommunicationSetting FromDTO_V2(IInstrumentCommunicationSettingDTO dto)
        {
            // Same pattern as the version-1 reader, with IPAddress and IsWifiConnect also copied.
            var f = dto as InstrumentCommunicationSettingDTO_V2;
            if (f != null)
            {
                return new InstrumentCommunicationSetting
                {
                    Id = f.Id,
                    ComPortNumber = f.ComPortNumber,
                    RegistrationName = f.RegistrationName,
                    InstrumentName = f.InstrumentName,
                    SerialNumber = f.SerialNumber,
                    IsDefaultConnect = f.IsDefaultConnect,
                    IsSelected = f.IsSelected,
                    IsMain = f.IsMain,
                    Parent = f.Parent,
                    CreateDate = f.CreateDate,
                    UpdateDate = f.UpdateDate,
                    Baudrate = f.Baudrate,
                    DataBits = f.DataBits,
                    Parity = f.Parity,
                    StopBits = f.StopBits,
                    Handshake = f.Handshake,
                    IsAvailable = f.IsAvailable,
                    IsBluetooth = f.IsBluetooth,
                    IsDemo = f.IsDemo,
                    IsConnecting = f.IsConnecting,
                    IPAddress = f.IPAddress,
                    IsWifiConnect = f.IsWifiConnect
                };
            }
            else
            {
                throw new InvalidReadDataApplicationException("", "");
            }
        }

        #region helper

        /// <summary>
        /// Returns the shortest text between the first '(' and the next ')', so "USB Serial Device
        /// (COM3)" gives "COM3". A name without such a pair, such as "COM3" or "COM3()", comes back
        /// unchanged. A null name makes Regex.Match throw ArgumentNullException.
        /// </summary>
        private string ConvertPortNameToPortNum(string portName)
        {
            Regex reg = new Regex(@"(?<=\().+?(?=\))");
            Match m = reg.Match(portName);
            if (m.Success)
            {
                return m.Value;
            }

            return portName;
        }

        public int[] ConvertIPAddressStringToIntArray()
        {
            if (string.IsNullOrEmpty(IPAddress)) return new int[0];
            return IPAddress.Split('.').Select(i => int.Parse(i)).ToArray();
        }

        /// <summary>
        /// Maps None, Odd, Even and Space to the serial type's value of the same name; every other
        /// value, NotSelected included, falls to the default and becomes None.
        /// </summary>
        DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity ConvertParityForSensorArg(DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity p)
        {
            switch (p)
            {
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity.None:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.None;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity.Odd:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.Odd;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity.Even:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.Even;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Parity.Space:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.Space;
                default:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.None;
            }
        }

        /// <summary>
        /// Same mapping for stop bits: None, One, OnePointFive and Two pass through by name, and
        /// anything else, NotSelected included, becomes None.
        /// </summary>
        DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits ConvertStopBitsForSensorArg(DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits p)
        {
            switch (p)
            {
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits.None:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.None;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits.One:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.One;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits.OnePointFive:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.OnePointFive;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.StopBits.Two:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.Two;
                default:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.None;
            }
        }

        /// <summary>
        /// Handshake mapping: None, RequestToSend, RequestToSendXOnXOff and XOnXOff pass through by
        /// name. NotSelected or any other value becomes None, so an unset option asks for no flow
        /// control.
        /// </summary>
        DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake ConvertHandshakeForSensorArg(DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake p)
        {
            switch (p)
            {
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake.None:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.None;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake.RequestToSend:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.RequestToSend;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake.RequestToSendXOnXOff:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.RequestToSendXOnXOff;
                case DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel.Handshake.XOnXOff:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.XOnXOff;
                default:
                    return DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.None;
            }
        }

        #endregion helper
        #endregion FUNCTION

    }
}
