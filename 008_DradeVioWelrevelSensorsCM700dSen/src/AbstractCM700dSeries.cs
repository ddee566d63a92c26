/*
 * Base class for the CM-700d series sensor controllers, shared by every model of the series. Many
 * dictionaries translate each instrument command's own area, mode, language, date-format, on/off,
 * observer and illuminant codes to and from the series and library enums. The class also holds the
 * serial runner and the live sensor state (info, capability, status, warnings, mode) that it
 * exposes through ISensor. The static constructor builds the tables that are the same for every
 * instance, and the instance constructor builds the rest, stores the runner and sets the starting
 * state. Each model fills the abstract members, and two of them are called during construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using DradeVio.Welrevel.Libs.Core.Property;   // DeviceFirmwareVersion, ColorSpaceEnum, MeasurementArea 等
using DradeVio.Welrevel.Libs.Sensor;         // ISensor, SensorInfo, SensorCapability 等
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;            // ObserverEnum, IlluminantEnum, MeasuredData 等
using Prism.Mvvm;                                // BindableBase

using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d 
{
    
    /// <summary>
    /// CM-700d数列控制器的抽象类
    /// </summary>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor , IDisposable, ISensorInspection {
        /// <summary>
        /// Reply codes that mark a reading as out of range. Being static, this one list is shared
        /// by every instance and every model of the series. The same code also appears as a key in
        /// _responseCodeToWarningTable.
        /// </summary>
        public static readonly IList<string> MeasurementOutOfRangeCodes;
        /// <summary>
        /// Receive timeout in milliseconds: 5000 is 5 seconds. It is protected so derived models
        /// can use the same default.
        /// </summary>
        protected const int DEFAULT_RECEIVE_TIMEOUT_MSEC = 5000;
        /// <summary>
        /// Digit count of a white calibration plate id, assigned once in the static constructor
        /// (8).
        /// </summary>
        private static readonly int _whiteCalibrationPlateIdDigits;
        /// <summary>
        /// Per-instance table of target commands keyed by an integer. The constructor does not
        /// assign it, so it is null right after construction.
        /// </summary>
        private Dictionary<int, TPR_Command> _targetTable;
        /// <summary>
        /// A firmware version value parsed once from the text "1.10" and shared by all instances.
        /// </summary>
        private static readonly DeviceFirmwareVersion SENSOR_FIRMWARE_VERSION_1_10 = new DeviceFirmwareVersion("1.10");
        /// <summary>
        /// Error-code table taken from CM700dErrorCode once, when the type is first initialized.
        /// </summary>
        private static readonly Dictionary<string, WelrevelSensorException> _errorCodeTable = CM700dErrorCode.ErrorCodeTable;
        /// <summary>
        /// Tells, for each target mode, which TDR modes must be read. One entry holds two modes, so
        /// callers must loop over the list rather than take one value.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondModeEnum, List<TDR_MeasCondModeEnum>> _measCondModeToMeasModeList;
        private static readonly Dictionary<TPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum> _measCondAreaToMeasurementArea;
        /// <summary>
        /// Sample-side counterpart of _measCondModeToMeasModeList: each SPR mode maps to the SDR
        /// modes to read.
        /// </summary>
        private static readonly Dictionary<SPR_MeasCondModeEnum, List<SDR_MeasCondModeEnum>> _sprMeasCondModeToSdrMeasModeList;
        /// <summary>
        /// Maps an SPR area code to the library MeasurementArea value that carries the aperture
        /// size.
        /// </summary>
        private static readonly Dictionary<SPR_MeasCondAreaEnum, MeasurementArea> _sprMeasCondAreaToMeasurementArea;
        /// <summary>
        /// Maps an SPR area code to the series area enum.
        /// </summary>
        private static readonly Dictionary<SPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum> _sprMeasCondAreaToCM700dMeasurementArea;
        /// <summary>
        /// Maps an SDR mode to a single specular component.
        /// </summary>
        private static readonly Dictionary<SDR_MeasCondModeEnum, CM700dSpecularComponentEnum> _sdrMeasConModeToMeasCondMode;
        /// <summary>
        /// Reply code to the action that sets the matching warning. Its values are instance
        /// methods, so the table is built per instance.
        /// </summary>
        private readonly Dictionary<string, Action> _responseCodeToWarningTable;
        /// <summary>
        /// Date format received from the device, mapped to the series enum. _sendDateFormat is the
        /// reverse direction.
        /// </summary>
        private readonly Dictionary<DFR_DateFormatEnum, CM700dDateFormatEnum> _recvDateFormat;
        private readonly Dictionary<CM700dDateFormatEnum, DFS_DateFormatEnum> _sendDateFormat;
        /// <summary>
        /// Series mode to TOR mode. It only covers SCI and SCE, so looking up any other value
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<CM700dMeasCondModeEnum, TOR_MeasCondModeEnum> _measCondModeToTorMeasCondMode;
        /// <summary>
        /// The four CDR/CDS tables that follow turn the series area and mode into the code of that
        /// command. The area tables fold USAV into SAV.
        /// </summary>
        private readonly Dictionary<CM700dMeasurementAreaEnum, CDR_MeasCondAreaEnum> _measAreaToCdrMeasCondArea;
        private readonly Dictionary<CM700dMeasCondModeEnum, CDR_MeasCondModeEnum> _measCondModeToCdrMeasCondMode;
        private readonly Dictionary<CM700dMeasurementAreaEnum, CDS_MeasCondAreaEnum> _measAreaToCdsMeasCondArea;
        private readonly Dictionary<CM700dMeasCondModeEnum, CDS_MeasCondModeEnum> _measCondModeToCdsMeasCondMode;
        /// <summary>
        /// Language code from LAR to the series enum. _languageToLasLanguage sends it back out as
        /// LAS.
        /// </summary>
        private readonly Dictionary<LAR_LanguageEnum, CM700dLanguageEnum> _larLanguageToLanguage;
        private readonly Dictionary<CM700dLanguageEnum, LAS_LanguageEnum> _languageToLasLanguage;
        /// <summary>
        /// On/off code read through OVR, and its reverse for OVS.
        /// </summary>
        private readonly Dictionary<OVR_OnOffAttributeEnum, CM700dOnOffAttributeEnum> _ovrOnOffAttributeToOnOffAttribute;
        private readonly Dictionary<CM700dOnOffAttributeEnum, OVS_OnOffAttributeEnum> _onOffAttributeToOvsOnOffAttribute;
        /// <summary>
        /// Upper bound on stored data, taken from TOLERANCE_DATA_LIMIT in CM700dConst.
        /// </summary>
        private readonly int _maximumDataCount;
        /// <summary>
        /// Save-data limit, fixed at 1000 by the constructor.
        /// </summary>
        private readonly int _maximumSaveDataLimit;
        /// <summary>
        /// Library area to UCR area, with USAV folded into SAV. The UCR/UCS tables below work the
        /// same way for the other command.
        /// </summary>
        private readonly Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum> _measAreaToUcrMeasCondArea;
        /// <summary>
        /// Translates a target's area code into the TDS command's code.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondAreaEnum, TDS_MeasCondAreaEnum> _tprMeasCondAreaToTdsMeasCondArea;
        /// <summary>
        /// Translates a target's mode code into the TDS command's code, including SCISCE.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondModeEnum, TDS_MeasCondModeEnum> _tprMeasCondModeEnumToTdsMeasCondModeEnum;
        /// <summary>
        /// Translates a target's mode code into the series measurement mode. SCISCE becomes
        /// SCI_SCE.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondModeEnum, CM700dMeasurementModeEnum> _tprMeasCondModeToMeasurementMode;
        private readonly Dictionary<SensorSpecularComponentEnum, UCR_MeasCondModeEnum> _measCondModeToUcrMeasCondMode;
        private readonly Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum> _measAreaToUcsMeasCondArea;
        private readonly Dictionary<SensorSpecularComponentEnum, UCS_MeasCondModeEnum> _measCondModeToUcsMeasCondMode;
        /// <summary>
        /// User calibration on/off: library enum to USS code. The next table maps USR codes back.
        /// </summary>
        private readonly Dictionary<SensorEnableOnOffEnum, USS_UserCalibrationStatusEnum> _onOffAttributeToUssOnOffAttribute;
        private readonly Dictionary<USR_UserCalibrationStatusEnum, SensorEnableOnOffEnum> _usrOnOffAttributeToOnOffAttribute;
        /// <summary>
        /// Observer and illuminant codes read through TDR, mapped to library enums. The three
        /// tables after them map library values to TDS codes.
        /// </summary>
        private readonly Dictionary<TDR_DispCondObsEnum, ObserverEnum> _tdrDispCondObsToObserver;
        private readonly Dictionary<TDR_DispCondIllEnum, IlluminantEnum> _TdrDispCondIllToIilluminant;
        private readonly Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum> _colorSpaceToTdsDispCondColorSpace;
        private readonly Dictionary<ObserverEnum, TDS_DispCondObsEnum> _observerToTdsDispCondObs;
        private readonly Dictionary<IlluminantEnum, TDS_DispCondIllEnum> _illuminantToTdsDispCondIll;
        /// <summary>
        /// The eight environment condition keys, Number1 to Number8, in order.
        /// </summary>
        private  IReadOnlyList<EnvironmentCondition_KeyNumberEnum> _environmentConditionAllKeyNumberList;
        /// <summary>
        /// Runner that carries the serial commands. It is set from the constructor argument and is
        /// not checked for null.
        /// </summary>
        private SerialCommandRunner _serialCommandRunner;
        /// <summary>
        /// Callbacks for remote measurement results and errors.
        /// </summary>
        private Action<MeasuredData> _onRemoteMeasured;
        private Action<WelrevelRuntimeException> _onRemoteMeasuredError;
        /// <summary>
        /// Live state objects that Info, Capability, Status, Warnings and Mode return directly.
        /// </summary>
        private SensorInfo _info;
        private SensorCapability _capability;
        private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        private SensorStatus _status;
        private SensorWarningStatus _warnings;
        private SensorMode _mode;
        /// <summary>
        /// Starts as NONE in the constructor.
        /// </summary>
        private CM700dMeasurementModeEnum _measurementMode;
        private CM700dMeasurementAreaEnum _measurementArea;
        private int _waitingTime;
        private int _autoAverageTimes;
        private int _manualAverageTimes;
        private int _measurementDataCount;
        private int _standardDataCount;
        private CM700dUserProfileExistenceEnum _userProfileExistence;
        private CM700dCalibrationWarningStatusEnum _calibrationWarningStatus;
        private WhiteCalibrationPlateId _whiteCalibrationPlateId;
        /// <summary>
        /// Flags and counters mirrored from the device; none is set by the constructor.
        /// </summary>
        private bool _isActiveAnnualCalibrationInvoke;
        /// <summary>
        /// Starts at 1 in the constructor.
        /// </summary>
        private int _autoAverageTimesStore;
        /// <summary>
        /// Task and cancellation source for remote measurement. Neither is created by the
        /// constructor.
        /// </summary>
        private Task _taskRemote;
        private CancellationTokenSource _remoteCts;
        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        private bool _canUseJig;
        /// <summary>
        /// Per-instance cache of sample commands keyed by an integer. It starts empty.
        /// </summary>
        private Dictionary<int, SPR_Command> _sampleTable;
        /// <summary>
        /// Calibration date table. The constructor leaves it null.
        /// </summary>
        private CM700dCalibrationDateTable _calibrationDateTable;
        /// <summary>
        /// Per-instance cache of ECR commands keyed by an integer. It starts empty.
        /// </summary>
        private Dictionary<int, ECR_Command> _ecrCommandCacheTable;
        /// <summary>
        /// Starts at -1 in the constructor.
        /// </summary>
        private int _environmentNumberCache;
        /// <summary>
        /// Illuminants offered to callers. The constructor leaves this null.
        /// </summary>
        private IEnumerable<IlluminantEnum> _availableIlluminants;
        
        /// <summary>
        /// Measurement type and format flag. Neither is set by the constructor.
        /// </summary>
        private CM700dMeasurementTypeEnum _measurementType;
    private bool _isRequestedShortFormat;
    
    
    /// <summary>
    /// Per-measurement working state. The constructor gives these no values, so they hold the C#
    /// defaults: 0, false, DateTime.MinValue and the enum's zero value.
    /// </summary>
    private int _currentMeasuredDataCount;
    private bool _targetErrorFlag;
    private bool _equivalentPulsewidthNeeded;
    private DateTime _systemDate;
    private HazeBackingEnum _hazeBacking;
        
        /// <summary>
        /// Model-specific answers about what the instrument can measure: types, areas, geometries,
        /// UV conditions and gross support.
        /// </summary>
        protected abstract IEnumerable<MeasuredType> GetUsableMeasuredTypes();
        protected abstract IEnumerable<MeasurementArea> GetUsableMeasurementAreas();
        protected abstract IEnumerable<Geometry> GetUsableGeometries();
        protected abstract IEnumerable<UvCondition> GetUsableUvConditions();
        protected abstract bool IsUsableGross();
        /// <summary>
        /// Derives a measurement condition from measured data.
        /// </summary>
        protected abstract IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData);
        /// <summary>
        /// Picks a series measurement mode for a condition.
        /// </summary>
        protected abstract CM700dMeasurementModeEnum GetMeasurementMode(IMeasurementCondition measurementCondition);
        /// <summary>
        /// Decides whether a firmware version is supported. IsPassedFirmwareVersion stores its
        /// answer in the status.
        /// </summary>
        protected abstract bool UsableByFirmwareVersion(
            DeviceFirmwareVersion deviceFirmwareVersion);
        /// <summary>
        /// Model-specific mapping of a target area code to the series area.
        /// </summary>
        internal abstract CM700dMeasurementAreaEnum GetMeasCondAreaToMeasurementArea(TPR_MeasCondAreaEnum measCondArea);
        
        /// <summary>
        /// Gives the device model for a variation.
        /// </summary>
        internal abstract DeviceModel GetSensorName(DeviceVariation variation);
        /// <summary>
        /// Area conversions for the CPR (read) and CPS (send) commands. They are left to each
        /// model.
        /// </summary>
        internal abstract CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea);
        internal abstract CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum (CM700dMeasurementAreaEnum measurementArea);
        /// <summary>
        /// Both factories are called from this class's constructor. An override therefore runs
        /// before the derived constructor body, and any field that body sets is still unset.
        /// </summary>
        protected abstract SensorCapability DecideCapability();
        protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();
        /// <summary>
        /// 读取测量条件
        /// </summary>
        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();
        /// <summary>
        /// Lets a model adjust measured data and return the result.
        /// </summary>
        public abstract MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data);
        
        /// <summary>
        /// The tables shared by every instrument of the series: which TDR/SDR reads a target or
        /// sample mode needs (SCI+SCE needs both), the area and mode codes of one command in
        /// another's terms, the reply that marks a reading out of range (OK09, specified
        /// reflectance over) and the digit count of the white calibration plate id.
        /// </summary>
        static AbstractCM700dSeries()
        {
            // A single code for now. Other codes can be added here, because the list is mutable.
            MeasurementOutOfRangeCodes = new List<string> { "OK09" };
            _whiteCalibrationPlateIdDigits = 8;
            // With SCISCE the list order is SCI then SCE, so reads made in list order return SCI
            // data first.
            _measCondModeToMeasModeList = new Dictionary<TPR_MeasCondModeEnum, List<TDR_MeasCondModeEnum>>
            {
                { TPR_MeasCondModeEnum.SCI, new List<TDR_MeasCondModeEnum> { TDR_MeasCondModeEnum.SCI } },
                { TPR_MeasCondModeEnum.SCE, new List<TDR_MeasCondModeEnum> { TDR_MeasCondModeEnum.SCE } },
                { TPR_MeasCondModeEnum.SCISCE, new List<TDR_MeasCondModeEnum> { TDR_MeasCondModeEnum.SCI, TDR_MeasCondModeEnum.SCE } }
            };
            // Same layout as the TPR table, so SCISCE again yields two SDR reads in SCI, SCE
            // order.
            _sprMeasCondModeToSdrMeasModeList = new Dictionary<SPR_MeasCondModeEnum, List<SDR_MeasCondModeEnum>>
            {
                { SPR_MeasCondModeEnum.SCI, new List<SDR_MeasCondModeEnum> { SDR_MeasCondModeEnum.SCI } },
                { SPR_MeasCondModeEnum.SCE, new List<SDR_MeasCondModeEnum> { SDR_MeasCondModeEnum.SCE } },
                { SPR_MeasCondModeEnum.SCISCE, new List<SDR_MeasCondModeEnum> { SDR_MeasCondModeEnum.SCI, SDR_MeasCondModeEnum.SCE } }
            };
            // SAV is the 3 mm aperture and MAV is the 8 mm one, as the library values name them.
            _sprMeasCondAreaToMeasurementArea = new Dictionary<SPR_MeasCondAreaEnum, MeasurementArea>
            {
                { SPR_MeasCondAreaEnum.SAV, Libs.Core.Property.MeasurementArea.SAV_3mm },
                { SPR_MeasCondAreaEnum.MAV, Libs.Core.Property.MeasurementArea.MAV_8mm }
            };
            // Only SAV and MAV exist here, so a USAV area never comes from an SPR code.
            _sprMeasCondAreaToCM700dMeasurementArea = new Dictionary<SPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum>
            {
                { SPR_MeasCondAreaEnum.SAV, CM700dMeasurementAreaEnum.SAV },
                { SPR_MeasCondAreaEnum.MAV, CM700dMeasurementAreaEnum.MAV }
            };
            // There is no SCISCE key, since each SDR read carries a single component.
            _sdrMeasConModeToMeasCondMode = new Dictionary<SDR_MeasCondModeEnum, CM700dSpecularComponentEnum>
            {
                { SDR_MeasCondModeEnum.SCI, CM700dSpecularComponentEnum.SCI },
                { SDR_MeasCondModeEnum.SCE, CM700dSpecularComponentEnum.SCE }
            };
            // One-to-one area mapping used to resend a target's area through TDS.
            _tprMeasCondAreaToTdsMeasCondArea = new Dictionary<TPR_MeasCondAreaEnum, TDS_MeasCondAreaEnum>
            {
                { TPR_MeasCondAreaEnum.SAV, TDS_MeasCondAreaEnum.SAV },
                { TPR_MeasCondAreaEnum.MAV, TDS_MeasCondAreaEnum.MAV }
            };
            // Unlike the TDR list table, SCISCE is kept as one TDS value rather than split.
            _tprMeasCondModeEnumToTdsMeasCondModeEnum = new Dictionary<TPR_MeasCondModeEnum, TDS_MeasCondModeEnum>
            {
                { TPR_MeasCondModeEnum.SCI, TDS_MeasCondModeEnum.SCI },
                { TPR_MeasCondModeEnum.SCE, TDS_MeasCondModeEnum.SCE },
                { TPR_MeasCondModeEnum.SCISCE, TDS_MeasCondModeEnum.SCISCE }
            };
            // Example: a target read as SCISCE sets the series mode to SCI_SCE.
            _tprMeasCondModeToMeasurementMode = new Dictionary<TPR_MeasCondModeEnum, CM700dMeasurementModeEnum>
            {
                { TPR_MeasCondModeEnum.SCI, CM700dMeasurementModeEnum.SCI },
                { TPR_MeasCondModeEnum.SCE, CM700dMeasurementModeEnum.SCE },
                { TPR_MeasCondModeEnum.SCISCE, CM700dMeasurementModeEnum.SCI_SCE }
            };
        }

                /// <summary>
        /// 初始化转换表与通信等基础配置
        /// </summary>
        protected AbstractCM700dSeries(SerialCommandRunner serialCommandRunner) {
            // 初始化字典与参数
            _recvDateFormat =
                new Dictionary<DFR_DateFormatEnum, CM700dDateFormatEnum>{
                    { DFR_DateFormatEnum.YYYYMMDD, CM700dDateFormatEnum.YYYYMMDD },
                    { DFR_DateFormatEnum.MMDDYYYY, CM700dDateFormatEnum.MMDDYYYY }
                };
            // Outgoing counterpart of _recvDateFormat. The two tables together carry a date format
            // through a read and a write unchanged.
            _sendDateFormat =
                new Dictionary<CM700dDateFormatEnum, DFS_DateFormatEnum>{
                    { CM700dDateFormatEnum.YYYYMMDD, DFS_DateFormatEnum.YYYYMMDD },
                    { CM700dDateFormatEnum.MMDDYYYY, DFS_DateFormatEnum.MMDDYYYY }
                };
            // There is no SCI+SCE entry. Passing such a mode to this table throws
            // KeyNotFoundException.
            _measCondModeToTorMeasCondMode =
                new Dictionary<CM700dMeasCondModeEnum, TOR_MeasCondModeEnum> {
                    { CM700dMeasCondModeEnum.SCI, TOR_MeasCondModeEnum.SCI },
                    { CM700dMeasCondModeEnum.SCE, TOR_MeasCondModeEnum.SCE }
                };
            // USAV and SAV both become CDR SAV. For example, USAV is sent as SAV, and a later read
            // gives SAV, not USAV.
            _measAreaToCdrMeasCondArea = new Dictionary<CM700dMeasurementAreaEnum, CDR_MeasCondAreaEnum> {
                { CM700dMeasurementAreaEnum.SAV, CDR_MeasCondAreaEnum.SAV },
                { CM700dMeasurementAreaEnum.MAV, CDR_MeasCondAreaEnum.MAV },
                { CM700dMeasurementAreaEnum.USAV, CDR_MeasCondAreaEnum.SAV }
            };
            // Mode table for CDR, covering SCI and SCE only.
            _measCondModeToCdrMeasCondMode = new Dictionary<CM700dMeasCondModeEnum, CDR_MeasCondModeEnum> {
                { CM700dMeasCondModeEnum.SCI, CDR_MeasCondModeEnum.SCI },
                { CM700dMeasCondModeEnum.SCE, CDR_MeasCondModeEnum.SCE }
            };
            // Same folding as the CDR table: USAV is sent as CDS SAV.
            _measAreaToCdsMeasCondArea = new Dictionary<CM700dMeasurementAreaEnum, CDS_MeasCondAreaEnum> {
                { CM700dMeasurementAreaEnum.SAV, CDS_MeasCondAreaEnum.SAV },
                { CM700dMeasurementAreaEnum.MAV, CDS_MeasCondAreaEnum.MAV },
                { CM700dMeasurementAreaEnum.USAV, CDS_MeasCondAreaEnum.SAV }
            };
            // Mode table for CDS, covering SCI and SCE only.
            _measCondModeToCdsMeasCondMode = new Dictionary<CM700dMeasCondModeEnum, CDS_MeasCondModeEnum> {
                { CM700dMeasCondModeEnum.SCI, CDS_MeasCondModeEnum.SCI },
                { CM700dMeasCondModeEnum.SCE, CDS_MeasCondModeEnum.SCE }
            };
            // The seven languages map by the same names in both directions, so a read-then-write
            // round trip keeps the value.
            _larLanguageToLanguage = new Dictionary<LAR_LanguageEnum, CM700dLanguageEnum> {
                { LAR_LanguageEnum.ENGLISH, CM700dLanguageEnum.ENGLISH },
                { LAR_LanguageEnum.JAPANESE, CM700dLanguageEnum.JAPANESE },
                { LAR_LanguageEnum.GERMAN, CM700dLanguageEnum.GERMAN },
                { LAR_LanguageEnum.FRENCH, CM700dLanguageEnum.FRENCH },
                { LAR_LanguageEnum.SPANISH, CM700dLanguageEnum.SPANISH },
                { LAR_LanguageEnum.ITALIAN, CM700dLanguageEnum.ITALIAN },
                { LAR_LanguageEnum.CHINESE, CM700dLanguageEnum.CHINESE }
            };
            _languageToLasLanguage = new Dictionary<CM700dLanguageEnum, LAS_LanguageEnum> {
                { CM700dLanguageEnum.ENGLISH, LAS_LanguageEnum.ENGLISH },
                { CM700dLanguageEnum.JAPANESE, LAS_LanguageEnum.JAPANESE },
                { CM700dLanguageEnum.GERMAN, LAS_LanguageEnum.GERMAN },
                { CM700dLanguageEnum.FRENCH, LAS_LanguageEnum.FRENCH },
                { CM700dLanguageEnum.SPANISH, LAS_LanguageEnum.SPANISH },
                { CM700dLanguageEnum.ITALIAN, LAS_LanguageEnum.ITALIAN },
                { CM700dLanguageEnum.CHINESE, LAS_LanguageEnum.CHINESE }
            };
            // OVR and OVS use the same two values, OFF and ON.
            _ovrOnOffAttributeToOnOffAttribute = new Dictionary<OVR_OnOffAttributeEnum, CM700dOnOffAttributeEnum> {
                { OVR_OnOffAttributeEnum.OFF, CM700dOnOffAttributeEnum.OFF },
                { OVR_OnOffAttributeEnum.ON, CM700dOnOffAttributeEnum.ON }
            };
            _onOffAttributeToOvsOnOffAttribute = new Dictionary<CM700dOnOffAttributeEnum, OVS_OnOffAttributeEnum> {
                { CM700dOnOffAttributeEnum.OFF, OVS_OnOffAttributeEnum.OFF },
                { CM700dOnOffAttributeEnum.ON, OVS_OnOffAttributeEnum.ON }
            };
            // Library USAV is sent as UCR SAV, in the same way as the CDR/CDS tables.
            _measAreaToUcrMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum> {
                { SensorMeasAreaEnum.SAV, UCR_MeasCondAreaEnum.SAV },
                { SensorMeasAreaEnum.MAV, UCR_MeasCondAreaEnum.MAV },
                { SensorMeasAreaEnum.USAV, UCR_MeasCondAreaEnum.SAV }
            };
            // UCR mode table, covering SCI and SCE only.
            _measCondModeToUcrMeasCondMode = new Dictionary<SensorSpecularComponentEnum, UCR_MeasCondModeEnum> {
        { SensorSpecularComponentEnum.SCI, UCR_MeasCondModeEnum.SCI },
        { SensorSpecularComponentEnum.SCE, UCR_MeasCondModeEnum.SCE }
            };

            // UCS area table, which also folds USAV into SAV.
            _measAreaToUcsMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum> {
        { SensorMeasAreaEnum.SAV, UCS_MeasCondAreaEnum.SAV },
        { SensorMeasAreaEnum.MAV, UCS_MeasCondAreaEnum.MAV },
        { SensorMeasAreaEnum.USAV, UCS_MeasCondAreaEnum.SAV }
            };

            // UCS mode table, covering SCI and SCE only.
            _measCondModeToUcsMeasCondMode = new Dictionary<SensorSpecularComponentEnum, UCS_MeasCondModeEnum> {
        { SensorSpecularComponentEnum.SCI, UCS_MeasCondModeEnum.SCI },
        { SensorSpecularComponentEnum.SCE, UCS_MeasCondModeEnum.SCE }
            };
            // User calibration on/off out to USS. The next table reads USR back into the same
            // library enum.
            _onOffAttributeToUssOnOffAttribute = new Dictionary<SensorEnableOnOffEnum, USS_UserCalibrationStatusEnum> {
        { SensorEnableOnOffEnum.Off, USS_UserCalibrationStatusEnum.Off },
        { SensorEnableOnOffEnum.On, USS_UserCalibrationStatusEnum.On }
            };
            // Reverse of the previous table, for values read through USR.
            _usrOnOffAttributeToOnOffAttribute = new Dictionary<USR_UserCalibrationStatusEnum, SensorEnableOnOffEnum> {
        { USR_UserCalibrationStatusEnum.Off, SensorEnableOnOffEnum.Off },
        { USR_UserCalibrationStatusEnum.On, SensorEnableOnOffEnum.On }
            };

            // Only the 2 and 10 degree observers are mapped. Any other TDR observer code would
            // throw on lookup.
            _tdrDispCondObsToObserver = new Dictionary<TDR_DispCondObsEnum, ObserverEnum> {
        { TDR_DispCondObsEnum.ANGLE2, ObserverEnum.Deg2 },
        { TDR_DispCondObsEnum.ANGLE10, ObserverEnum.Deg10 }
            };

            // NONE maps both ways, to IlluminantEnum.NONE and back. Unlike the area tables, the
            // illuminant maps are one-to-one, so a round trip returns the same value.
            _TdrDispCondIllToIilluminant = new Dictionary<TDR_DispCondIllEnum, IlluminantEnum> {
        { TDR_DispCondIllEnum.NONE, IlluminantEnum.NONE },
        { TDR_DispCondIllEnum.A, IlluminantEnum.A },
        { TDR_DispCondIllEnum.C, IlluminantEnum.C },
        { TDR_DispCondIllEnum.D50, IlluminantEnum.D50 },
        { TDR_DispCondIllEnum.D65, IlluminantEnum.D65 },
        { TDR_DispCondIllEnum.F2, IlluminantEnum.F2 },
        { TDR_DispCondIllEnum.F6, IlluminantEnum.F6 },
        { TDR_DispCondIllEnum.F7, IlluminantEnum.F7 },
        { TDR_DispCondIllEnum.F8, IlluminantEnum.F8 },
        { TDR_DispCondIllEnum.F10, IlluminantEnum.F10 },
        { TDR_DispCondIllEnum.F11, IlluminantEnum.F11 },
        { TDR_DispCondIllEnum.F12, IlluminantEnum.F12 }
            };
            // Only Lab, Hunter Lab and XYZ have a TDS code. Other color spaces throw
            // KeyNotFoundException on lookup.
            _colorSpaceToTdsDispCondColorSpace = new Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum> {
        { ColorSpaceEnum.Lab, TDS_DispCondColorSpaceEnum.LAB },
        { ColorSpaceEnum.Hunter_Lab, TDS_DispCondColorSpaceEnum.HUNTER_LAB },
        { ColorSpaceEnum.XYZ, TDS_DispCondColorSpaceEnum.XYZ }
            };

            // Reverse of the TDR observer table, for sending through TDS.
            _observerToTdsDispCondObs = new Dictionary<ObserverEnum, TDS_DispCondObsEnum> {
        { ObserverEnum.Deg2, TDS_DispCondObsEnum.ANGLE2 },
        { ObserverEnum.Deg10, TDS_DispCondObsEnum.ANGLE10 }
            };

            // Reverse of the TDR illuminant table.
            _illuminantToTdsDispCondIll = new Dictionary<IlluminantEnum, TDS_DispCondIllEnum> {
        { IlluminantEnum.NONE, TDS_DispCondIllEnum.NONE },
        { IlluminantEnum.A, TDS_DispCondIllEnum.A },
        { IlluminantEnum.C, TDS_DispCondIllEnum.C },
        { IlluminantEnum.D50, TDS_DispCondIllEnum.D50 },
        { IlluminantEnum.D65, TDS_DispCondIllEnum.D65 },
        { IlluminantEnum.F2, TDS_DispCondIllEnum.F2 },
        { IlluminantEnum.F6, TDS_DispCondIllEnum.F6 },
        { IlluminantEnum.F7, TDS_DispCondIllEnum.F7 },
        { IlluminantEnum.F8, TDS_DispCondIllEnum.F8 },
        { IlluminantEnum.F10, TDS_DispCondIllEnum.F10 },
        { IlluminantEnum.F11, TDS_DispCondIllEnum.F11 },
        { IlluminantEnum.F12, TDS_DispCondIllEnum.F12 }
            };
            // The list is exposed as IReadOnlyList, so readers of this field cannot add to it.
            _environmentConditionAllKeyNumberList =
                new List<EnvironmentCondition_KeyNumberEnum>{
                    EnvironmentCondition_KeyNumberEnum.Number1,
                    EnvironmentCondition_KeyNumberEnum.Number2,
                    EnvironmentCondition_KeyNumberEnum.Number3,
                    EnvironmentCondition_KeyNumberEnum.Number4,
                    EnvironmentCondition_KeyNumberEnum.Number5,
                    EnvironmentCondition_KeyNumberEnum.Number6,
                    EnvironmentCondition_KeyNumberEnum.Number7,
                    EnvironmentCondition_KeyNumberEnum.Number8,
                };
            // Starts at 1 rather than 0.
            _autoAverageTimesStore = 1;
            // -1 is the starting value before any environment number has been stored.
            _environmentNumberCache = -1;
            // Stored as given: each command this object sends goes through this one runner.
            _serialCommandRunner = serialCommandRunner;
            // The five reply codes each pick a warning setter bound to this instance. A code not
            // in the table finds no entry.
            _responseCodeToWarningTable = new Dictionary<string, Action> {
    { "OK02", SetWarningOk02 },
    { "OK03", SetWarningOk03 },
    { "OK04", SetWarningOk04 },
    { "OK09", SetWarningOk09 },
    { "ER02", SetWarningEr02 },
            };

            // Info and mode are created before DecideCapability runs, so an override may read
            // them. Status and warnings are created afterwards and are still null at that point.
            _info = new SensorInfo();
            _mode = SensorMode.Sensor();
            // These are virtual calls made from the constructor, so they run the derived override
            // before the derived constructor body.
            _capability = DecideCapability();
            _capabilityOnDeviceCondition = this.CreateSensorCapabilityOnDeviceCondition();
            // Caps the target count at 1000. Other status values keep SensorStatus's own defaults.
            _status = new SensorStatus {
                MaximumTargetCount = 1000
            };
            // These three warnings start as not available. Every other warning keeps the default
            // that SensorWarningStatus gives it.
            _warnings = new SensorWarningStatus {
                BatteryLow           = SensorWarning.NotAvailable,
                LampPowerForColorIsLow = SensorWarning.NotAvailable,
                SpecifiedReflectanceOver = SensorWarning.NotAvailable 
            };
            // The mode stays NONE until a condition is read from the device.
            _measurementMode = CM700dMeasurementModeEnum.NONE;
            _canUseJig = false;
            // Both caches start empty, not null, so lookups work before anything has been cached.
            _sampleTable = new Dictionary<int, SPR_Command>();
            _ecrCommandCacheTable = new Dictionary<int, ECR_Command>();
            // TOLERANCE_DATA_LIMIT comes from CM700dConst through the static using directive.
            _maximumDataCount = TOLERANCE_DATA_LIMIT;
            // The save-data limit is 1000, the same figure as MaximumTargetCount.
            _maximumSaveDataLimit = 1000;
        }

        /// <summary>
        /// Asks the model whether the firmware version in _info is supported and stores the answer
        /// in the status. It judges whatever version _info holds at the moment of the call.
        /// </summary>
        protected void IsPassedFirmwareVersion()
        {
            // Logs the class and method names before the check.
            TheLogger.AnalyseDebug(
                string.Empty,
                "AbstractCM700dSeries",
                "IsPassedFirmwareVersion", 442);

            // IsFirmwareVersionSupported is overwritten on each call, so it reflects only the
            // latest call.
            _status.IsFirmwareVersionSupported = this.UsableByFirmwareVersion(_info.FirmwareVersion);
        }

        
        /// <summary>
        /// The sensor is its own real sensor: this returns the object itself with no wrapper.
        /// </summary>
        public ISensor RealSensor => this;
        /// <summary>
        /// Each property returns the live field typed as an interface. Later changes to the state
        /// show through it, but callers cannot swap the object itself.
        /// </summary>
        public ISensorInfo Info => _info;
        public ISensorCapability Capability => _capability;
        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition =>
        _capabilityOnDeviceCondition;
        public ISensorStatus Status => _status;
        public ISensorWarningStatus Warnings => _warnings;
        public ISensorMode Mode => _mode;
    }
}
