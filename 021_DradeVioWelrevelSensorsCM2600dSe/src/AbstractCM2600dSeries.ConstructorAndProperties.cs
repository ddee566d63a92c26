/*
 * Builds the shared part of a CM2600d-series sensor driver. The constructor fills lookup tables
 * that translate between the application's color and measurement enums and the device-side enums,
 * and maps device response codes to exception objects or warning setters. It also sets the
 * starting state for info, mode, capability, status, warnings and command caches. Public
 * properties expose that state, and the measurement-condition properties raise change
 * notifications through Prism's SetProperty. Dispose tries to restore the stored auto-average
 * setting, logs any failure, and then always disposes the serial command runner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;
using IDString = DradeVio.Welrevel.Libs.Infrastructure.IDString;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Hathorで採用するセンサドライバの基本的なアーキテクチャは
    /// センサに対し指示を出す機能と、現在センサが持っている状態を通知する機能を持ちます。
    /// ※厳密には状態管理はWPF側のソースで実施しているため、閉じたレイヤの中で完結してはいません
    /// 
    /// これはハードウエアの制約であり、ソフトウェア的に解消できる問題ではありません。
    /// 制約事項を以下に記載します。
    /// 
    /// #### ドライバが保持する情報の例
    /// - センサの型番
    /// - センサのファームウエアバージョン
    /// - センサのシリアル番号
    /// - インターフェース番号
    /// - 測定条件
    /// 
    /// #### センサが現在保持している情報の例
    /// - 測定条件
    /// - ステータス(スタンバイ=スリープ状態なのか EP720で使用したのかどうか)
    /// </summary>
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        protected AbstractCM2600dSeries(SerialCommandRunner serialCommandRunner)
        {
            // Dispose disposes this runner in its finally block, so from here on this instance
            // owns it and callers should not dispose it separately.
            _serialCommandRunner = serialCommandRunner;

            // Maps the application's measurement area to the UCR_ area enum; only SAV and MAV have
            // entries, so any other area value is absent from the map.
            _measAreaToUcrMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCR_MeasCondAreaEnum>
            {
                {SensorMeasAreaEnum.SAV, UCR_MeasCondAreaEnum.Sav},
                {SensorMeasAreaEnum.MAV, UCR_MeasCondAreaEnum.Mav},
            };

            // Maps the application's specular component to the UCR_ enum, pairing SCI with Sci and
            // SCE with Sce.
            _measCondModeToUcrMeasCondMode = new Dictionary<SensorSpecularComponentEnum, UCR_SpecularComponentEnum>
            {
                {SensorSpecularComponentEnum.SCI, UCR_SpecularComponentEnum.Sci},
                {SensorSpecularComponentEnum.SCE, UCR_SpecularComponentEnum.Sce},
            };

            // Same SAV/MAV pairing as the UCR_ map, but targeting the UCS_ enum, so each command
            // family gets its own typed table.
            _measAreaToUcsMeasCondArea = new Dictionary<SensorMeasAreaEnum, UCS_MeasCondAreaEnum>
            {
                {SensorMeasAreaEnum.SAV, UCS_MeasCondAreaEnum.Sav},
                {SensorMeasAreaEnum.MAV, UCS_MeasCondAreaEnum.Mav},
            };

            // Same SCI/SCE pairing as above, targeting the UCS_ specular component enum.
            _measCondModeToUcsSpecularComponent = new Dictionary<SensorSpecularComponentEnum, UCS_SpecularComponentEnum>
            {
                {SensorSpecularComponentEnum.SCI, UCS_SpecularComponentEnum.Sci},
                {SensorSpecularComponentEnum.SCE, UCS_SpecularComponentEnum.Sce},
            };

            // 本来sensor.mode配下にあるべきだが、やむをえずここに置く
            _colorSpaceToTdsDispCondColorSpace = new Dictionary<ColorSpaceEnum, TDS_DispCondColorSpaceEnum>
            {
                {ColorSpaceEnum.Lab, TDS_DispCondColorSpaceEnum.Lab_E},
                {ColorSpaceEnum.XYZ, TDS_DispCondColorSpaceEnum.XYZ},
                {ColorSpaceEnum.Hunter_Lab, TDS_DispCondColorSpaceEnum.HunterLab},
            };
            // Observer map toward the TDS_ enum; it mirrors the TDR_ observer map below, so a
            // value sent and read back round-trips, for example Deg10 to Angle10 and back to
            // Deg10.
            _observerToTdsDispCondObs = new Dictionary<ObserverEnum, TDS_DispCondObsEnum>
            {
                {ObserverEnum.Deg10, TDS_DispCondObsEnum.Angle10},
                {ObserverEnum.Deg2, TDS_DispCondObsEnum.Angle2},
            };
            // All twelve illuminants, NONE included, map to TDS_ values; the TDR_ table below
            // holds the same twelve in reverse, so both directions must be edited together when an
            // illuminant is added.
            _illuminantToTdsDispCondIll = new Dictionary<IlluminantEnum, TDS_DispCondIllEnum>
            {
                {IlluminantEnum.NONE, TDS_DispCondIllEnum.None},
                {IlluminantEnum.D65, TDS_DispCondIllEnum.D65},
                {IlluminantEnum.D50, TDS_DispCondIllEnum.D50},
                {IlluminantEnum.C, TDS_DispCondIllEnum.C},
                {IlluminantEnum.A, TDS_DispCondIllEnum.A},
                {IlluminantEnum.F2, TDS_DispCondIllEnum.F2},
                {IlluminantEnum.F6, TDS_DispCondIllEnum.F6},
                {IlluminantEnum.F7, TDS_DispCondIllEnum.F7},
                {IlluminantEnum.F8, TDS_DispCondIllEnum.F8},
                {IlluminantEnum.F10, TDS_DispCondIllEnum.F10},
                {IlluminantEnum.F11, TDS_DispCondIllEnum.F11},
                {IlluminantEnum.F12, TDS_DispCondIllEnum.F12},
            };

            // Reverse of the TDS_ observer map, turning a TDR_ observer value into the
            // application's ObserverEnum.
            _tdrDispCondObsToObserver = new Dictionary<TDR_DispCondObsEnum, ObserverEnum>
            {
                {TDR_DispCondObsEnum.Angle10, ObserverEnum.Deg10},
                {TDR_DispCondObsEnum.Angle2, ObserverEnum.Deg2},
            };
            // Reverse of the TDS_ illuminant map; entry order differs but the set of twelve pairs
            // is the same.
            _TdrDispCondIllToIilluminant = new Dictionary<TDR_DispCondIllEnum, IlluminantEnum>
            {
                {TDR_DispCondIllEnum.None, IlluminantEnum.NONE},
                {TDR_DispCondIllEnum.A, IlluminantEnum.A},
                {TDR_DispCondIllEnum.C, IlluminantEnum.C},
                {TDR_DispCondIllEnum.D50, IlluminantEnum.D50},
                {TDR_DispCondIllEnum.D65, IlluminantEnum.D65},
                {TDR_DispCondIllEnum.F2, IlluminantEnum.F2},
                {TDR_DispCondIllEnum.F6, IlluminantEnum.F6},
                {TDR_DispCondIllEnum.F7, IlluminantEnum.F7},
                {TDR_DispCondIllEnum.F8, IlluminantEnum.F8},
                {TDR_DispCondIllEnum.F10, IlluminantEnum.F10},
                {TDR_DispCondIllEnum.F11, IlluminantEnum.F11},
                {TDR_DispCondIllEnum.F12, IlluminantEnum.F12},
            };

            // Keys are device response codes as strings and values are exception objects created
            // once here, so every lookup of a code yields the same shared instance rather than a
            // fresh one.
            _errorCodeTable = new Dictionary<string, WelrevelSensorException>
            {
                // センサーはJIG未接続でも、Writeキャリブレーション Sectionへの書き込み指示を受けた時
                // IPR_CommandのExceptionチェックで {"MS", 0} を受け取ることがある
                {"MS", new CommandInvalidSensorException("Command invalid.", "Command invalid", "MS")},
                {"Er02", new BatteryVolLowSensorException("Battery vol low.", "Battery vol low", "Er02")},
                {"XM", new XeLampFlashMissSensorException("Xe lamp flash miss.", "Xe lamp flash miss", "XM")},
                {"DM", new DarkCalibrationUnexecutedSensorException("Dark calibration unexecuted.", "Dark calibration unexecuted", "DM")},
                {"DN", new CommunicationSensorException("Communication error.", "Communication error.", "DN")},
                {"DO", new NoUserCalibrationDataSensorException("No USER calibration data.", "No USER calibration data", "DS")},
                {"DP", new NoUVFactorDataSensorException("No USER calibration data.", "No USER calibration data", "DS")},
                {"DR", new NoEnvironmentConditionDataSensorException("No USER calibration data.", "No USER calibration data", "DS")},
                {"DS", new NoDataSensorException("No USER calibration data.", "No USER calibration data", "DS")},
                {"DT", new DarkCalibrationIncorrectProcedureSensorException("User calibration incorrect", "", "DT")},
                {"DU", new WhiteCalibrationIncorrectProcedureSensorException("Incorrect white calibration procedures", "", "DT")},
                {"DV", new UserCalibrationIncorrectProcedureSensorException(" User cabration incorrect order", "", "DT")},
                {"Ad", new ADConvertSensorException("MDCPC error", "", "Ad")},
                {"k8", new UnableChangeSettingSensorException("Unable Chaning Setting.", "Unable Chaning Setting.", "k8")},
                {"HE", new WriteDataSensorException("Writing of date failed on FlashROM.", "Writing of date failed on FlashROM.", "HE")},
                {"DY", new WhiteCalibrationUnexecutedSensorException("", "", "DY")},
                {"DZ", new LensPositionSettingSensorException("Lens setting error", "", "DZ")},
                {"B0", new ChargingCircuitSensorException("Charging circuit error.", "", "B0")},
            };

            // Response codes that set a warning instead of an error; Er02 also appears in the
            // error table, so one code has an entry in both tables.
            _responseCodeToWarningTable = new Dictionary<string, Action>
            {
                {"Ok02", SetWarningOk02},
                {"Ok03", SetWarningOk03},
                {"Ok04", SetWarningOk04},
                {"Er02", SetWarningEr02},
            };

            _info = new SensorInfo();
            _mode = SensorMode.Sensor();
            // DecideCapability runs after all the tables above are built, so they are already
            // populated when it is called.
            _capability = DecideCapability();
            _capabilityOnDeviceCondition = CreateSensorCapabilityOnDeviceCondition();
            _status = new SensorStatus();
            // All three warning flags start at NoWarning, so no warning is reported until a
            // response code sets one.
            _warnings = new SensorWarningStatus()
            {
                BatteryLow = SensorWarning.NoWarning,
                LampPowerForColorIsLow = SensorWarning.NoWarning,
                SpecifiedReflectanceOver = SensorWarning.NoWarning,
            };
            // The measurement mode starts as SCI and jig use starts disabled.
            _measurementMode = CM2600dMeasurementModeEnum.SCI;
            _canUseJig = false;

            // The sample table is keyed by the pair (Dev, EnvId); it and the two command caches
            // keyed by int all start empty.
            _sampleTable = new Dictionary<(int Dev, int EnvId), SDR_Command>();
            _ecrCommandCacheTable = new Dictionary<int, ECR_Command>();
            _iprCommandCacheTable = new Dictionary<int, IPR_Command>();
        }

        /// <summary>
        /// Sets IsFirmwareVersionSupported from whatever _info.FirmwareVersion holds at call time,
        /// so it should be called only after the version has been stored in _info.
        /// </summary>
        protected void IsPassedFirmwareVersion()
        {
            TheLogger.AnalyseDebug("", IDString.操作パス__デバイスドライバ___CM2600dSensor___AbstractCM2600dSeries__cs, IDString.AbstractCM2600dSeries__cs__関数名__IsPassedFirmwareVersion, 381);
            _status.IsFirmwareVersionSupported = UsableByFirmwareVersion(_info.FirmwareVersion);
        }

        /// <summary>
        /// Returns this instance itself as the underlying sensor.
        /// </summary>
        public ISensor RealSensor => this;
        public ISensorInfo Info => _info;
        public ISensorCapability Capability => _capability;
        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition => _capabilityOnDeviceCondition;
        public ISensorStatus Status => _status;
        public ISensorWarningStatus Warnings => _warnings;
        public ISensorMode Mode => _mode;

        /// <summary>
        /// The two user-calibration flags are plain auto-properties and raise no change
        /// notification.
        /// </summary>
        public bool IsUserCalibrationModeSCI { get; set; }
        public bool IsUserCalibrationModeSCE { get; set; }
        /// <summary>
        /// Private setters go through SetProperty, which raises PropertyChanged only when the value
        /// actually differs, so bindings update only on real changes.
        /// </summary>
        public CM2600dMeasCondModeEnum MeasCondMode
        {
            get => _measCondMode;
            private set => SetProperty(ref _measCondMode, value);
        }
        public CM2600dMeasurementAreaEnum MeasurementArea
        {
            get => _measurementArea;
            private set => SetProperty(ref _measurementArea, value);
        }
        public CM2600dSpecularComponentEnum SpecularComponent
        {
            get => _specularComponent;
            private set => SetProperty(ref _specularComponent, value);
        }
        public CM2600dUvConditionEnum UvCondition
        {
            get => _uvCondition;
            private set => SetProperty(ref _uvCondition, value);
        }
        public CM2600dUvCutEnum UvCut
        {
            get => _uvCut;
            private set => SetProperty(ref _uvCut, value);
        }
        public AutoAverageTimesEnum AutoAverageTimes
        {
            get => _autoAverageTimes;
            private set => SetProperty(ref _autoAverageTimes, value);
        }
        /// <summary>
        /// The value Dispose writes back to the sensor; its setter is internal, so only code in
        /// this assembly can change what gets restored.
        /// </summary>
        public AutoAverageTimesEnum AutoAverageTimesForStore
        {
            get => _autoAverageTimesForStore;
            internal set => SetProperty(ref _autoAverageTimesForStore, value);
        }

        /// <summary>
        /// The static methods below return fixed answers for the whole series and read no instance
        /// state.
        /// </summary>
        public static bool IsUseSdkStatic()
        {
            return false;
        }
        public static bool IsUseViewFinderStatic()
        {
            return false;
        }
        public static bool CanUseDemoMode()
        {
            return true;
        }
        public static InstrumentTypeEnum InstrumentType()
        {
            return InstrumentTypeEnum.Handy;
        }

        public static bool HasReflectance()
        {
            return true;
        }
        public static bool HasTransmittance()
        {
            return false;
        }
        public static bool HasGloss()
        {
            return false;
        }
        public static bool HasOpacity()
        {
            return true;
        }
        public static bool HasHaze()
        {
            return false;
        }
        /// <summary>
        /// Reads the backing field directly; nothing in this constructor assigns it.
        /// </summary>
        public WhiteCalibrationPlateId WhiteCalibrationPlateId => _whiteCalibrationPlateId;
        public static bool HasWhiteCalibrationForCR400()
        {
            return false;
        }
        private bool IsRemoteMeasured
        {
            get => _isRemoteMeasured;
            set => _isRemoteMeasured = value;
        }


        public bool IsDemo => false;
        /// <summary>
        /// Reading GlossCalibrationPlateId or FinderImage throws NotSupportedException instead of
        /// returning a value.
        /// </summary>
        public GlossCalibrationPlateId GlossCalibrationPlateId => throw new NotSupportedException();
        public Bitmap FinderImage => throw new NotSupportedException();
        public bool UnderAppCommandInTriggerMeasurementProcess { get; set; }
        /// <summary>
        /// These flags are fixed at false, while IsShowUserCalibration is fixed at true.
        /// </summary>
        public bool IsNeedAdditionalTriggerMeasurement => false;
        public bool IsInstrumentSettings => false;
        public int IsLowLightThreshold { get; set; }
        public bool IsInstrumentInitialization => false;

        public bool IsUserIndexSetting => false;
        public bool IsShowUserCalibration => true;

        public bool IsDecreaseInLight { get; set; }
        public bool IsDecreaseInLightMessage { get; set; }
        public DateTime IsDecreaseInLightTime { get; set; }

        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
        }

        public CM2600dSensorLanguageEnum SensorLanguage => _sensorLanguage;



        /// <summary>
        /// Disposes the sensor first while the serial port is still open, then closes and disposes
        /// the port; either argument may be null and is then skipped.
        /// </summary>
        protected static void CallDispose(ISensor sensor, Serial serial)
        {
            sensor?.Dispose();
            serial?.Close();
            serial?.Dispose();
        }

        public void Dispose()
        {
            try
            {
                // Writes the stored auto-average count back to the sensor through
                // SetAutoAverageTimes.
                SetAutoAverageTimes(AutoAverageTimesForStore);
            }
            catch (Exception ex)
            {
                // A failure while restoring is only logged, so Dispose does not throw from this
                // step.
                TheLogger.Error(ex.Message, IDString.操作パス__デバイスドライバ___CM2600dSensor___AbstractCM2600dSeries__cs, IDString.AbstractCM2600dSeries__cs__関数名__Dispose, 560);
            }
            finally
            {
                // Runs whether or not the restore succeeded, so the runner is released even if the
                // device did not respond.
                _serialCommandRunner.Dispose();
            }
        }
    }
}
