/*
 * Holds one instrument's connection settings as the second serialized version, read and written
 * through Newtonsoft.Json attributes: identity, serial-port parameters, Bluetooth, Wi-Fi and demo
 * flags, and timestamps. The constructor copies every argument into a settable property, so
 * instances can be built in code or filled from JSON. The five serial-port enums go through
 * StringEnumConverterWithDefault, each with its NotSelected member as the converter argument.
 * Version is a fixed 2 that stays out of the JSON. InstrumentCommunicationSettingDTOSubBinder maps
 * the type name InstrumentCommunicationSettingDTO_V2 back to this class.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    [JsonObject("InstrumentCommunicationSetting")]
    public class InstrumentCommunicationSettingDTO_V2 : IInstrumentCommunicationSettingDTO, IWelrevelSerializable
    {
        /// <summary>
        /// The class has no parameterless constructor, so Json.NET builds it through this one,
        /// matching JSON keys to parameter names without regard to case. Keys with no same-named
        /// parameter, such as ComPortNumber and IsWifiConnect, are then written through the public
        /// setters.
        /// </summary>
        public InstrumentCommunicationSettingDTO_V2(int id
            , string comport
            , string registrationName
            , string instrumentName
            , string serialNumber
            , bool isDefaultConnect
            , bool isSelected
            , bool isMain
            , string parent
            , DateTimeOffset createDate
            , DateTimeOffset updateDate
            , InstrumentCommunicationSettingsOptionViewModel.Baudrate baudrate
            , InstrumentCommunicationSettingsOptionViewModel.DataBits dataBits
            , InstrumentCommunicationSettingsOptionViewModel.Parity parity
            , InstrumentCommunicationSettingsOptionViewModel.StopBits stopBits
            , InstrumentCommunicationSettingsOptionViewModel.Handshake handshake
            , bool isAvailable
            , bool isBluetooth
            , bool isDemo
            , bool isConnecting
            , bool isWiFi
            , string ipAddress
            )
        {
            this.Id = id;
            // The argument is named comport, but it is stored and serialized as ComPortNumber.
            this.ComPortNumber = comport;
            this.RegistrationName = registrationName;
            this.InstrumentName = instrumentName;
            this.SerialNumber = serialNumber;
            this.IsDefaultConnect = isDefaultConnect;
            this.IsSelected = isSelected;
            this.IsMain = isMain;
            // Parent is a registration name string, not a numeric Id.
            this.Parent = parent;
            this.CreateDate = createDate;
            this.UpdateDate = updateDate;
            // The serial-port enums are nested in InstrumentCommunicationSettingsOptionViewModel,
            // so this DTO uses the same option lists as that view model.
            this.Baudrate = baudrate;
            this.DataBits = dataBits;
            this.Parity = parity;
            this.StopBits = stopBits;
            this.Handshake = handshake;
            this.IsAvailable = isAvailable;
            this.IsBluetooth = isBluetooth;
            this.IsDemo = isDemo;
            this.IsConnecting = isConnecting;
            // The isWiFi argument is stored in IsWifiConnect and serialized under the key
            // IsWifiConnect.
            this.IsWifiConnect = isWiFi;
            this.IPAddress = ipAddress;
        }

        /// <summary>
        /// 計測器の接続IDを取得または設定する
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// COMポート番号
        /// </summary>
        [JsonProperty("ComPortNumber")]
        public string ComPortNumber { get; set; }
        /// <summary>
        /// 登録名称
        /// </summary>
        [JsonProperty("RegistrationName")]
        public string RegistrationName { get; set; }
        /// <summary>
        /// 計測器名称
        /// </summary>
        [JsonProperty("InstrumentName")]
        public string InstrumentName { get; set; }
        /// <summary>
        /// 製造番号
        /// </summary>
        [JsonProperty("SerialNumber")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// デフォルト接続か否か
        /// </summary>
        [JsonProperty("IsDefaultConnect")]
        public bool IsDefaultConnect { get; set; }
        /// <summary>
        /// 計測器を選択しているのか否か
        /// </summary>
        [JsonProperty("IsSelected")]
        public bool IsSelected { get; set; }
        /// <summary>
        ///　主計測器か否か
        /// </summary>
        [JsonProperty("IsMain")]
        public bool IsMain { get; set; }
        /// <summary>
        /// 主計測器登録名称（計測器接続情報IDと同値となる計測器情報の登録名称）
        /// </summary>
        [JsonProperty("Parent")]
        public string Parent { get; set; }
        /// <summary>
        /// 作成(登録)日時
        /// </summary>
        [JsonProperty("CreateDate")]
        public DateTimeOffset CreateDate { get; set; }
        /// <summary>
        /// 更新日時
        /// </summary>
        [JsonProperty("UpdateDate")]
        public DateTimeOffset UpdateDate { get; set; }
        /// <summary>
        /// ボーレート
        /// </summary>
        [JsonProperty("Baudrate")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Baudrate Baudrate { get; set; }
        /// <summary>
        /// データビット
        /// </summary>
        [JsonProperty("DataBits")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.DataBits DataBits { get; set; }
        /// <summary>
        /// パリティ
        /// </summary>
        [JsonProperty("Parity")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Parity Parity { get; set; }
        /// <summary>
        /// ストップビット
        /// </summary>
        [JsonProperty("StopBits")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.StopBits StopBits { get; set; }
        /// <summary>
        /// ハンドシェイク
        /// </summary>
        [JsonProperty("Handshake")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Handshake Handshake { get; set; }
        /// <summary>
        /// 接続できるか否か
        /// </summary>
        [JsonProperty("IsAvailable")]
        public bool IsAvailable { get; set; }
        /// <summary>
        /// ブルートゥース接続か否か
        /// </summary>
        [JsonProperty("IsBluetooth")]
        public bool IsBluetooth { get; set; }

        [JsonProperty("IsDemo")]
        public bool IsDemo { get; set; }

        [JsonProperty("IsConnecting")]
        public bool IsConnecting { get; set; }

        /// <summary>
        /// IPAddress is a free string; nothing here checks its format, and it is independent of the
        /// IsWifiConnect flag.
        /// </summary>
        [JsonProperty("IPAddress")]
        public string IPAddress { get; set; }

        [JsonProperty("IsWifiConnect")]
        public bool IsWifiConnect { get; set; }

        /// <summary>
        /// JsonIgnore keeps Version out of the stored JSON. It is constant, so it reports 2
        /// whatever data was read; on load, the serialized type name decides that this class is
        /// used.
        /// </summary>
        [JsonIgnore]
        public int Version => 2;        
    }

}
