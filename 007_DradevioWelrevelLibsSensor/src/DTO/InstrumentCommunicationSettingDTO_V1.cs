/*
 * Carries one instrument's communication settings, identity, dates and status flags as a
 * JSON-serializable object marked as version 1. The constructor assigns every value through its
 * property. Each property is a plain getter and setter over a private backing field with no
 * checks, so any value, null strings included, is kept as given. The five line-setting enums are
 * nested in InstrumentCommunicationSettingsOptionViewModel and are written through
 * StringEnumConverterWithDefault, each given its own NotSelected member. Version is excluded from
 * JSON and fixed at 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    [JsonObject("InstrumentCommunicationSetting")]
    public class InstrumentCommunicationSettingDTO_V1 : IInstrumentCommunicationSettingDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Backing fields for the JSON properties below; each is touched only by its own property's
        /// getter and setter.
        /// </summary>
        private int _Id;
        private string _ComPortNumber;
        private string _RegistrationName;
        private string _InstrumentName;
        private string _SerialNumber;
        private bool _IsDefaultConnect;
        private bool _IsSelected;
        private bool _IsMain;
        private string _Parent;
        /// <summary>
        /// DateTimeOffset stores the offset along with the time, so both dates keep their offset
        /// through serialization.
        /// </summary>
        private DateTimeOffset _CreateDate;
        private DateTimeOffset _UpdateDate;
        /// <summary>
        /// These field types are enums nested in the view model type, so this DTO depends on that
        /// view model for its line settings.
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Baudrate _Baudrate;
        private InstrumentCommunicationSettingsOptionViewModel.DataBits _DataBits;
        private InstrumentCommunicationSettingsOptionViewModel.Parity _Parity;
        private InstrumentCommunicationSettingsOptionViewModel.StopBits _StopBits;
        private InstrumentCommunicationSettingsOptionViewModel.Handshake _Handshake;
        private bool _IsAvailable;
        private bool _IsBluetooth;
        private bool _IsDemo;
        private bool _IsConnecting;

        /// <summary>
        /// Takes all twenty values in field order and routes each through its property setter. With
        /// no parameterless constructor, Newtonsoft.Json builds the object through this constructor
        /// and matches JSON names to parameter names ignoring case. The name comport matches no
        /// JSON name, so it receives null, and ComPortNumber is filled afterwards by its public
        /// setter.
        /// </summary>
        public InstrumentCommunicationSettingDTO_V1(int id, string comport, string registrationName, string instrumentName, string serialNumber, bool isDefaultConnect, bool isSelected, bool isMain, string parent, DateTimeOffset createDate, DateTimeOffset updateDate, InstrumentCommunicationSettingsOptionViewModel.Baudrate baudrate, InstrumentCommunicationSettingsOptionViewModel.DataBits dataBits, InstrumentCommunicationSettingsOptionViewModel.Parity parity, InstrumentCommunicationSettingsOptionViewModel.StopBits stopBits, InstrumentCommunicationSettingsOptionViewModel.Handshake handshake, bool isAvailable, bool isBluetooth, bool isDemo, bool isConnecting)
        {
            this.Id = id;
            this.ComPortNumber = comport;
            this.RegistrationName = registrationName;
            this.InstrumentName = instrumentName;
            this.SerialNumber = serialNumber;
            this.IsDefaultConnect = isDefaultConnect;
            this.IsSelected = isSelected;
            this.IsMain = isMain;
            this.Parent = parent;
            // Both dates are stored exactly as passed; nothing here orders them or stamps
            // UpdateDate on change.
            this.CreateDate = createDate;
            this.UpdateDate = updateDate;
            this.Baudrate = baudrate;
            this.DataBits = dataBits;
            this.Parity = parity;
            this.StopBits = stopBits;
            this.Handshake = handshake;
            this.IsAvailable = isAvailable;
            this.IsBluetooth = isBluetooth;
            this.IsDemo = isDemo;
            this.IsConnecting = isConnecting;
        }

        /// <summary>
        /// Id is an int, so when the JSON has no Id the constructor receives 0.
        /// </summary>
        [JsonProperty("Id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        /// <summary>
        /// The port is kept as whatever text the caller supplies; no format is checked here.
        /// </summary>
        [JsonProperty("ComPortNumber")]
        public string ComPortNumber
        {
            get
            {
                return this._ComPortNumber;
            }
            set
            {
                this._ComPortNumber = value;
            }
        }

        [JsonProperty("RegistrationName")]
        public string RegistrationName
        {
            get
            {
                return this._RegistrationName;
            }
            set
            {
                this._RegistrationName = value;
            }
        }

        [JsonProperty("InstrumentName")]
        public string InstrumentName
        {
            get
            {
                return this._InstrumentName;
            }
            set
            {
                this._InstrumentName = value;
            }
        }

        [JsonProperty("SerialNumber")]
        public string SerialNumber
        {
            get
            {
                return this._SerialNumber;
            }
            set
            {
                this._SerialNumber = value;
            }
        }

        /// <summary>
        /// IsDefaultConnect, IsSelected and IsMain are independent flags; nothing in this class
        /// stops several settings in a collection from all being true.
        /// </summary>
        [JsonProperty("IsDefaultConnect")]
        public bool IsDefaultConnect
        {
            get
            {
                return this._IsDefaultConnect;
            }
            set
            {
                this._IsDefaultConnect = value;
            }
        }

        [JsonProperty("IsSelected")]
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                this._IsSelected = value;
            }
        }

        [JsonProperty("IsMain")]
        public bool IsMain
        {
            get
            {
                return this._IsMain;
            }
            set
            {
                this._IsMain = value;
            }
        }

        /// <summary>
        /// Parent is a plain string; this class makes no lookup against any other setting's Id.
        /// </summary>
        [JsonProperty("Parent")]
        public string Parent
        {
            get
            {
                return this._Parent;
            }
            set
            {
                this._Parent = value;
            }
        }

        [JsonProperty("CreateDate")]
        public DateTimeOffset CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                this._CreateDate = value;
            }
        }

        [JsonProperty("UpdateDate")]
        public DateTimeOffset UpdateDate
        {
            get
            {
                return this._UpdateDate;
            }
            set
            {
                this._UpdateDate = value;
            }
        }

        /// <summary>
        /// The enum passes through StringEnumConverterWithDefault, with NotSelected given as that
        /// converter's constructor argument. DataBits, Parity, StopBits and Handshake follow the
        /// same pattern, each with its own NotSelected member.
        /// </summary>
        [JsonProperty("Baudrate")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Baudrate.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Baudrate Baudrate
        {
            get
            {
                return this._Baudrate;
            }
            set
            {
                this._Baudrate = value;
            }
        }

        [JsonProperty("DataBits")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.DataBits.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.DataBits DataBits
        {
            get
            {
                return this._DataBits;
            }
            set
            {
                this._DataBits = value;
            }
        }

        [JsonProperty("Parity")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Parity.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Parity Parity
        {
            get
            {
                return this._Parity;
            }
            set
            {
                this._Parity = value;
            }
        }

        [JsonProperty("StopBits")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.StopBits.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.StopBits StopBits
        {
            get
            {
                return this._StopBits;
            }
            set
            {
                this._StopBits = value;
            }
        }

        [JsonProperty("Handshake")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentCommunicationSettingsOptionViewModel.Handshake.NotSelected)]
        public InstrumentCommunicationSettingsOptionViewModel.Handshake Handshake
        {
            get
            {
                return this._Handshake;
            }
            set
            {
                this._Handshake = value;
            }
        }

        /// <summary>
        /// IsAvailable, IsBluetooth, IsDemo and IsConnecting are serialized like every other
        /// property, so the current IsConnecting value is also written to and read from JSON.
        /// </summary>
        [JsonProperty("IsAvailable")]
        public bool IsAvailable
        {
            get
            {
                return this._IsAvailable;
            }
            set
            {
                this._IsAvailable = value;
            }
        }

        [JsonProperty("IsBluetooth")]
        public bool IsBluetooth
        {
            get
            {
                return this._IsBluetooth;
            }
            set
            {
                this._IsBluetooth = value;
            }
        }

        [JsonProperty("IsDemo")]
        public bool IsDemo
        {
            get
            {
                return this._IsDemo;
            }
            set
            {
                this._IsDemo = value;
            }
        }

        [JsonProperty("IsConnecting")]
        public bool IsConnecting
        {
            get
            {
                return this._IsConnecting;
            }
            set
            {
                this._IsConnecting = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps Version out of the JSON; it is the constant 1 and has no setter.
        /// </summary>
        [JsonIgnoreAttribute]
        public int Version
        {
            get
            {
                return 1;
            }
        }
    }
}
