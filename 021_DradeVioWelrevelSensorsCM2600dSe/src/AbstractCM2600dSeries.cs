/*
 * Holds the shared state and the abstract hooks of a sensor class that talks to a device over a
 * serial command runner. Its lookup tables translate the sensor's own enums (measurement area,
 * specular component, color space, observer, illuminant) into command-specific enums and back,
 * while derived classes supply the model-specific parts: capabilities, usable measurement types,
 * areas, geometries and UV conditions. It also keeps caches of command objects keyed by integers,
 * the current measurement settings and device state, and a callback that receives remotely
 * measured data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using MethodTimer;
using Newtonsoft.Json;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// 測定範囲外のエラーが発生するコードリスト
        /// </summary>
        public static readonly IList<string> MeasurementOutOfRangeCodes = new List<string>
        {
            "3002", "3102", "3202", "3302", "3402", "5000", "5002", "5400", "5404", "5500", "6000",
        };

        #region Commands
        /// <summary>
        /// Five seconds, used as the default wait for a response.
        /// </summary>
        protected const int DEFAULT_RECEIVE_TIMEOUT_MSEC = 5000;

        /// <summary>
        /// Response code on which a command is sent again: "ND", which SDR, ECR and TNR also use for "ER".
        /// </summary>
        protected const string Normal = "ND";
        #endregion Commands

        #region Field
        #region Table
        /// <summary>
        /// Being a dictionary key, each (specular component, measurement area) pair maps to at most
        /// one output parameter.
        /// </summary>
        internal Dictionary<(CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dMeasurementAreaEnum), IGGOutputParameter>
            _ggParameterConditionList;
        /// <summary>
        /// Keyed by the same (environment, number) tuple that GetEnvironmentAndSampleNumber splits
        /// out of a single integer.
        /// </summary>
        private Dictionary<(int environment, int number), SDR_Command> _sampleTable;

        /// <summary>
        /// Caches of command objects keyed by an integer.
        /// </summary>
        private Dictionary<int, ECR_Command> _ecrCommandCacheTable;
        private Dictionary<int, IPR_Command> _iprCommandCacheTable;


        /// <summary>
        /// Forward tables from sensor-side enums to the enums used when building UCR and UCS
        /// commands.
        /// </summary>
        private readonly Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum> _measAreaToUcrMeasCondArea;
        private readonly Dictionary<SensorSpecularComponentEnum, UCR_SpecularComponentEnum> _measCondModeToUcrMeasCondMode;
        private readonly Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum> _measAreaToUcsMeasCondArea;
        private readonly Dictionary<SensorSpecularComponentEnum, UCS_SpecularComponentEnum> _measCondModeToUcsSpecularComponent;

        /// <summary>
        /// Forward tables from sensor-side enums to the enums used by TDS commands.
        /// </summary>
        private readonly Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum> _colorSpaceToTdsDispCondColorSpace;

        private readonly Dictionary<ObserverEnum, TDS_DispCondObsEnum> _observerToTdsDispCondObs;

        private readonly Dictionary<IlluminantEnum, TDS_DispCondIllEnum> _illuminantToTdsDispCondIll;


        /// <summary>
        /// Reverse tables that turn TDR enums back into sensor-side enums.
        /// </summary>
        private readonly Dictionary<TDR_DispCondObsEnum, ObserverEnum> _tdrDispCondObsToObserver;

        private readonly Dictionary<TDR_DispCondIllEnum, IlluminantEnum> _TdrDispCondIllToIilluminant;

        /// <summary>
        /// Maps a response code string to the action to run for it.
        /// </summary>
        private readonly Dictionary<string, Action> _responseCodeToWarningTable;
        #endregion
        /// <summary>
        /// Main UnitからPCへ一度に送信できる測定データ件数
        /// EQモードの場合 ：　40
        /// EQモード以外の場合 ：　20
        /// 最小値: 1, 最大値: 40
        /// </summary>
        private int _maximumDataCount = 0;

        /// <summary>
        /// The command runner through which the device is reached.
        /// </summary>
        private SerialCommandRunner _serialCommandRunner;

        /// <summary>
        /// Receives the MeasuredData from a remote measurement.
        /// </summary>
        private Action<MeasuredData> _onRemoteMeasured;

        private SensorInfo _info;
        private SensorCapability _capability;
        private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        private SensorStatus _status;
        private SensorWarningStatus _warnings;
        private SensorMode _mode;
        /// <summary>
        /// Paired with _remoteMeasureCommand on the next line.
        /// </summary>
        private bool _isRemoteMeasured;
        private MES_Command _remoteMeasureCommand;
        private CM2600dMeasurementModeEnum _measurementMode;
        private CM2600dMeasurementAreaEnum _measurementArea;
        private CM2600dSpecularComponentEnum _specularComponent;
        private CM2600dUvConditionEnum _uvCondition;
        private CM2600dUvCutEnum _uvCut;
        private CM2600dMeasCondModeEnum _measCondMode;
        /// <summary>
        /// Four separate booleans, one for each Mav/Sav and Sci/Sce combination.
        /// </summary>
        private bool _userCalibrationModeMavSci;
        private bool _userCalibrationModeMavSce;
        private bool _userCalibrationModeSavSci;
        private bool _userCalibrationModeSavSce;
        private int _measurementDataCount;
        private int _standardDataCount;
        private bool _canUseJig;

        private WhiteCalibrationPlateId _whiteCalibrationPlateId;

        private CM2600dSensorLanguageEnum _sensorLanguage;
        private AutoAverageTimesEnum _autoAverageTimes;
        /// <summary>
        /// Kept apart from _autoAverageTimes, so the two values can differ.
        /// </summary>
        private AutoAverageTimesEnum _autoAverageTimesForStore;
        private IEnumerable<IlluminantEnum> _availableIlluminants;
        /// <summary>
        /// Created empty at declaration, so this table is never null, even before anything is
        /// added.
        /// </summary>
        private Dictionary<string, WelrevelSensorException> _errorCodeTable = new Dictionary<string, WelrevelSensorException>();
        /// <summary>
        /// Fields for state tracking: flags, a counter and the time of the last update.
        /// </summary>
        private bool _stateFlag;
        private int _stateCounter;
        private bool _pendingFlag;
        private bool _updateFlag;
        private DateTime _lastUpdateTime;
        private HazeBackingEnum _hazeBacking;
        #endregion

        /// <summary>
        /// The result depends on the color space passed in.
        /// </summary>
        public abstract List<ListItemCode> GetListItemCodes(EnvironmentCondition_ColorSpaceEnum colorSpace);

        /// <summary>
        /// 測定種類のListを取得
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<MeasuredType> GetUsableMeasuredTypes();

        /// <summary>
        /// 測定エリアとのListを取得
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<MeasurementArea> GetUsableMeasurementAreas();

        /// <summary>
        /// 測定モードのListを取得
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<Geometry> GetUsableGeometries();

        /// <summary>
        /// UV CUTモードのListを取得
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<UvCondition> GetUsableUvConditions();

        /// <summary>
        /// Gross 使用可否
        /// </summary>
        /// <returns></returns>
        protected abstract bool IsUsableGross();

        /// <summary>
        /// firmwareバージョンによる使用可否
        /// </summary>
        protected abstract bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion);
        /// <summary>
        /// Returns an int that derived classes define.
        /// </summary>
        protected abstract int CalEnabledOn();

        /// <summary>
        /// Derives the measurement condition from a MeasuredData; the two methods below derive the
        /// TDS geometry and UV values from it.
        /// </summary>
        protected abstract IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData);
        internal abstract TDS_SpecularComponentEnum GetGeometry(MeasuredData measuredData);

        internal abstract TDS_MeasUVEnum GetUvCondition(MeasuredData measuredData);
        /// <summary>
        /// InstrumentCodeを返す
        /// </summary>
        /// <returns>InstrumentCode</returns>
        public abstract CM2600dInstrumentCodeEnum GetInstrumentCode();
        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        /// <summary>
        /// Builds the device model from an IDR command.
        /// </summary>
        internal abstract DeviceModel GetDeviceName(IDR_Command idrCommand);

        /// <summary>
        /// Get the SensorCapability for capability the device.
        /// </summary>
        /// <returns>SensorCapability object.</returns>
        protected abstract SensorCapability DecideCapability();

        /// <summary>
        /// Create SensorCapabilityOnDeviceCondition object.
        /// </summary>
        /// <returns>SensorCapabilityOnDeviceCondition object.</returns>
        protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();

        /// <summary>
        /// Unlike UpdateMeasurementConditionData below, which takes a condition as input, this
        /// method returns one.
        /// </summary>
        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

        public abstract void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition);

        /// <summary>
        /// Returns the data to use, which may be changed depending on the model.
        /// </summary>
        public abstract MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data);

        /// <summary>
        /// Splits one integer into the environment and sample-number key of _sampleTable by
        /// dividing by 10000. For example, 12345 gives (1, 2345) and 9999 gives (0, 9999). Because
        /// C# integer division truncates toward zero, -12345 gives (-1, -2345).
        /// </summary>
        private static (int environment, int number) GetEnvironmentAndSampleNumber(int number) => (number / 10000, number % 10000);
    }
}
