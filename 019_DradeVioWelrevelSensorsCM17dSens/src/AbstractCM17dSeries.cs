/*
 * Base for CM17d-series sensor drivers. It keeps connection, status, warning and capability state
 * for one device on a port, and forwards calibration, diagnosis, sample and target operations to
 * the CMMISDK adaptor held in _sdk. Many device calls return a result code that is passed straight
 * to SetWarningStatus. Derived classes supply capability objects, measurement-condition handling
 * and job-step conversions through the abstract members, and the constructor calls two of them.
 * Sample and target properties are read only after ClearAndLoadSampleInfo or LoadTargetInfo has
 * selected the record on the device. A per-target cache of user-illuminant checks is filled lazily
 * and pruned by DeleteTarget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public abstract partial class AbstractCM17dSeries : BindableBase, ISensor, IDisposable, ISensorWavelengthCorrection, ISensorInspection
    {
        //OnOffマッピング
        private readonly Dictionary<Dradevio.CMMISDK.API._CMMISDK_OnOff,SensorEnableOnOffEnum> _cM17dOnOffToEnableOnOff;
        /// <summary>
        /// Ten seconds, expressed in milliseconds.
        /// </summary>
        public const int MEASUREMENT_TIMEOUT_TIME_MS = 10000; //測定タイムアウト時間
        public const int JOB_IMAGE_MAX_COUNT = 10;
        public const int JOB_STEP_MAX_COUNT = 20;
        //Min,Max,unknownは0xFFFTのため符号付整数では表現不可能。ターゲット測定IDを利用する
        public const int JOB_TARGET_START_NUMBER = 1001; //Job編集用ターゲットの始まりの数
        /// <summary>
        /// With JOB_TARGET_START_NUMBER this gives an inclusive range of 100 target numbers, 1001
        /// through 1100, reserved for job editing.
        /// </summary>
        public const int JOB_TARGET_END_NUMBER = 1100; //Job編集用ターゲットの終わりの数

        //測定データ値を表示時、マスキングする値
        /// <summary>
        /// Blue用マスクビット
        /// </summary>
        public static readonly int MASK_BLUE;
        /// <summary>
        /// Green用マスクビット
        /// </summary>
        public static readonly int MASK_GREEN;
        /// <summary>
        /// Red用マスクビット
        /// </summary>
        public static readonly int MASK_RED;
        /// <summary>
        /// Green用シフト判断桁数
        /// </summary>
        public static readonly int SHIFT_DIGIT_NUM_GREEN;
        /// <summary>
        /// Red用シフト判断桁数
        /// </summary>
        public static readonly int SHIFT_DIGIT_NUM_RED;
        /// <summary>
        /// 画像アドレス調整値
        /// </summary>
        public static readonly int IMAGE_ADDRESS_POSITION_ADJUSTMENT;

        /// <summary>
        /// Digit count passed to WhiteCalibrationPlateId when
        /// SetPropertyWhiteCalibrationPlateIdAndData builds the plate ID.
        /// </summary>
        private static readonly int WHITE_CALIBRATION_PLATE_ID_DIGITS;

        /// <summary>
        /// CMMISDK_MeasurementConditionの各データ型に対応する、SpecularComponent
        /// </summary>
        private static readonly Dictionary<CM17dConst.CM17dSpecularComponentEnum, List<Dradevio.CMMISDK.API._CMMISDK_DataType>> _measurementConditionToDataTypeDictionary;

        /// <summary>
        /// From here through _isNeedAdditionalTriggerMeasurement, the fields back the public
        /// properties below; those properties do no validation, so any value set through them is
        /// stored here unchanged.
        /// </summary>
        private bool _underAppCommandInTriggerMeasurementProcess;
        private bool _isDecreaseInLight;
        private bool _isDecreaseInLightMessage;
        private DateTime _isDecreaseInLightTime;
        private int _isLowLightThreshold;
        private HazeBackingEnum _hazeBackingType;
        private Bitmap _finderImage;
        private bool _isOutputMinus;
        private bool _isNeedAdditionalTriggerMeasurement;
        private List<SensorUserIlluminantInfo> _userIlluminantInfoDocumentData;
        private ListItemCode[] _usableItemCodes;
        //測定条件変換辞書
        private readonly Dictionary<SensorMeasAreaEnum, CM17dConst.CM17dMeasurementAreaEnum> _measAreaToCM17dMeasArea;
        /// <summary>
        /// The constructor builds these conversion maps, and each holds exactly two entries
        /// (MAV/SAV, SCE/SCI, Off/On); any other enum value has no entry.
        /// </summary>
        private readonly Dictionary<SensorSpecularComponentEnum, CM17dConst.CM17dSpecularComponentEnum> _specularComponentToCM17dSpecularComponent;
        private readonly Dictionary<SensorEnableOnOffEnum, Dradevio.CMMISDK.API._CMMISDK_OnOff> _enableOnOffToCM17dOnOff;
        //継続測定用フィールド
        private Task _taskRemote;
        private CancellationTokenSource _remoteCts;
        private int _autoAverageTimesSensorBefore;
        private Action<MeasuredData> _onRemoteMeasured;
        private Action<WelrevelRuntimeException> _onRemoteMeasuredError;
        private Dradevio.CMMISDK.API.CMMISDK_Capability? _capabilityOfFunction = null;
        /// <summary>
        /// Cache of ExistsUserIlluminantInTargetDataColor results, keyed by target number. That
        /// method creates it on its first call, and DeleteTarget removes the entry for a deleted
        /// target so stale answers are not reused.
        /// </summary>
        private Dictionary<int, bool> _existsUserIlluminantInTargetDataColorDic;
        /// <summary>
        /// 使用可能 ToleranceType
        /// </summary>
        private readonly IEnumerable<Dradevio.CMMISDK.API._CMMISDK_ToleranceType> _usableToleranceTypes =
            new Dradevio.CMMISDK.API._CMMISDK_ToleranceType[]
            {
                Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_NONE,
                Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_SPEC,
            };

        /// <summary>
        /// The constructor sets _portName, _info, _mode, _capability, _capabilityOnDeviceCondition,
        /// _status and _warnings; the interface properties below expose them read-only.
        /// </summary>
        string _portName;
        SensorInfo _info;
        SensorCapability _capability;
        ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        SensorStatus _status;
        SensorWarningStatus _warnings;
        SensorMode _mode;
        /// <summary>
        /// Adaptor to the device SDK. Every device call in these methods goes through it, and
        /// CheckConnection treats a WelrevelSensorException raised by it as a lost connection.
        /// </summary>
        CmmisdkAdaptorObservation _sdk;
        CM17dConst.CM17dMeasurementAreaEnum _measurementArea;
        CM17dConst.CM17dMeasurementModeEnum _measurementMode;
        CM17dConst.CM17dSpecularComponentEnum _specularComponent;
        int _autoAverageTimesSensor;
        bool _measurementSampleImageSaved;
        bool _isOutputMinsuBefore;
        IEnumerable<IlluminantEnum> _availableIlluminants;

        //計測エリアに適した校正データの取得で使うDictionary
        private static readonly Dictionary<(CM17dConst.CM17dMeasurementAreaEnum measurementArea, CM17dConst.CM17dSpecularComponentEnum specularComponent), Dradevio.CMMISDK.API._CMMISDK_CalDataType[]> _measurementAreaCalDataDictionary;
        //計測エリアに適したピクセルサイズの取得で使うDictionary
        private static readonly  Dictionary<CM17dConst.CM17dMeasurementAreaEnum, int> _measurementAreaPixelSizeTable;
       
        // ---------------------------------------------------------------
        #region CreateProperty

        protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();

        /// <summary>
        /// The base constructor calls this and CreateSensorCapabilityOnDeviceCondition, so an
        /// override runs before the derived constructor body and must not depend on fields that
        /// body sets.
        /// </summary>
        protected abstract SensorCapability DecideCapability();

        /// <summary>
        /// The source is passed by read-only reference, and the override must assign outStep before
        /// every normal return.
        /// </summary>
        protected abstract void ConvertToCMMISDK_JobStepOperation(in JobStepOperation stepOperation, out Dradevio.CMMISDK.API.CMMISDK_JobStepOperation outStep);

        /// <summary>
        /// Same in/out contract as the step-operation conversion, applied to step results.
        /// </summary>
        protected abstract void ConvertToCMMISDK_JobStepResult(in JobStepResult stepResult, out Dradevio.CMMISDK.API.CMMISDK_JobStepResult outStep);

        #endregion CreateProperty

        #region abstractMethod

        /// <summary>
        /// 測定条件の DataType を、他デバイスに準拠するように整形する
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        protected abstract Dradevio.CMMISDK.API._CMMISDK_DataType ConvertDataTypeForReadLatestDataSpec(Dradevio.CMMISDK.API._CMMISDK_DataType dataType);

        /// <summary>
        /// UseViewFinder の取得。
        /// Red/Src に存在するプロパティだが、これらからは取得できないので
        /// 継承クラスでも実装したメソッド。
        /// </summary>
        /// <returns></returns>
        protected abstract bool IsUseViewFinderStatic();

        public abstract MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data);

        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        protected abstract bool HasFixedMeasUv();

        protected abstract Dradevio.CMMISDK.API._CMMISDK_Uv GetFixedMeasUv(bool isSpectrum);

        protected abstract CmmisdkDataBuilder.WaveLengthPatternEnum GetWaveLengthPattern();

        protected abstract bool IsJobTargetNumberBySensor(int targetNumber);

        /// <summary>
        /// The two overloads build a condition from either SDK job-step struct, the operation or
        /// the result.
        /// </summary>
        protected abstract IMeasurementCondition CreateMeasurementCondition(Dradevio.CMMISDK.API.CMMISDK_JobStepOperation stepOperation);

        protected abstract IMeasurementCondition CreateMeasurementCondition(Dradevio.CMMISDK.API.CMMISDK_JobStepResult stepResult);

        protected abstract ISensorAnalyzer GetSensorAnalyzer();

        protected abstract IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData);

        protected abstract IEnumerable<Dradevio.CMMISDK.API._CMMISDK_ToleranceId> GetUsableToleranceIds();

        protected abstract void SetFinderEnable();

        public abstract void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition);

        protected abstract CM17dConst.CM17dMeasurementAreaEnum GetMeasAreaFromSensor();
        #endregion abstractMethod
        /// <summary>
        /// Depends only on the SensorMode object given to the constructor.
        /// </summary>
        public bool IsDemo
        {
            get
            {
                return this.Mode.Mode == SensorModeEnum.Demo;
            }
        }

        /// <summary>
        /// アプリからコマンドで実行されているトリガ測定プロセスにいるかどうか。
        /// 内部からのトリガ実行ではfalseである。
        /// </summary>
        public bool UnderAppCommandInTriggerMeasurementProcess { get => _underAppCommandInTriggerMeasurementProcess; set => _underAppCommandInTriggerMeasurementProcess = value; }

        /// <summary>
        /// Fixed answers for this series: instrument settings, instrument initialization and user
        /// index setting are reported as unavailable, and user calibration as shown. None of them
        /// queries the device.
        /// </summary>
        public bool IsInstrumentSettings { get => false; }

        public bool IsInstrumentInitialization { get => false; }

        public bool IsUserIndexSetting { get => false; }

        public bool IsShowUserCalibration { get => true; }

        /// <summary>
        /// 光量低下発生フラグ
        /// </summary>
        public bool IsDecreaseInLight
        {
            get => _isDecreaseInLight;
            set => _isDecreaseInLight = value;
        }

        /// <summary>
        /// 光量低下警告を表示したかどうか
        /// </summary>
        public bool IsDecreaseInLightMessage
        {
            get => _isDecreaseInLightMessage;
            set => _isDecreaseInLightMessage = value;
        }

        /// <summary>
        /// 光量低下の発生時刻
        /// </summary>
        public DateTime IsDecreaseInLightTime
        {
            get => _isDecreaseInLightTime;
            set => _isDecreaseInLightTime = value;
        }
        
        public ISensorWarningStatus Warnings
        {
            get => this._warnings;
        }

        public ISensor RealSensor
        {
            // Returns this instance itself, so callers that unwrap to the real sensor get the same
            // object.
            get => this;
        }

        public ISensorInfo Info
        {
            get => this._info;
        }

        public ISensorCapability Capability
        {
            get => this._capability;
        }

        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition
        {
            get => this._capabilityOnDeviceCondition;
        }

        public ISensorStatus Status
        {
            get => this._status;
        }

        public ISensorMode Mode
        {
            get => this._mode;
        }
        /// <summary>
        /// 低輝度Ⅱの場合の判断基準輝度
        /// </summary>
        public int IsLowLightThreshold { get => _isLowLightThreshold; set => _isLowLightThreshold = value; }

        /// <summary>
        /// Forwards straight to the adaptor; no result is passed to SetWarningStatus here.
        /// </summary>
        public void SetShutDownDisable()
        {
            this._sdk.SetShutDownDisable();
        }

        /// <summary>
        /// SIMP-88対応見当検知用黒色のみ ※残置
        /// </summary>
        public HazeBackingEnum HazeBackingType { get => _hazeBackingType; set => _hazeBackingType = value; }

        public CmmisdkAdaptorObservation SDK
        {
            get => this._sdk;
        }

        public Bitmap FinderImage
        {
            get => _finderImage;
            // Only code inside the class can replace the image.
            private set => _finderImage = value;
        }

        /// <summary>
        /// ビューファインダーボタン押下状態。ボタン押下中にTrueとなる
        /// </summary>
        public bool IsOutputMinus { get => _isOutputMinus; set => _isOutputMinus = value; }

        /// <summary>
        /// 測定実行メソッドで返した測定データが未設定状態であり、再測定の必要があるかを表す。
        /// </summary>
        public bool IsNeedAdditionalTriggerMeasurement { get => _isNeedAdditionalTriggerMeasurement; private set => _isNeedAdditionalTriggerMeasurement = value; }

        /// <summary>
        /// Reads the cached status flag, which the constructor starts at true; the device is not
        /// queried.
        /// </summary>
        public bool CanEmitLight()
        {
            return _status.EmitLightStatus;
        }

        public bool CheckConnection()
        {
            try
            {
                Dradevio.CMMISDK.API._CMMISDK_MeasStatus measStatus;

                // Any SDK call that reaches the device will do here; only a WelrevelSensorException
                // counts as disconnected, and other exceptions propagate.
                _sdk.PollingMeasurement(out measStatus);
            }
            catch (WelrevelSensorException)
            {
                return false;
            }

            // Reaching this line means the poll completed; the measurement status it returned is
            // not examined.
            return true;
        }

        #region Executeメソッド

        /// <summary>
        /// Virtual, so a model can extend it. The base version clears the job slot on the device
        /// and reports the SDK result code through SetWarningStatus.
        /// </summary>
        [Execute]
        public virtual void ClearJobInfo(in int jobNum)
        {
            CmmisdkAdaptor.ResultCodeEnum ret = _sdk.ClearJobInfo(jobNum);
            SetWarningStatus(ret);
        }

        /// <summary>指定のデータ番号とサンプルデータの測定日付けを比較する
        /// 
        /// </summary>
        /// <param name="sampleNumber">データ番号</param>
        /// <param name="fromDate">比較の開始日</param>
        /// <param name="toDate">比較の終了日</param>
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate,ReadSampleParameter readSampleParameter = null)
        {
            // This selects the sample on the device first, and GetSamplePropertyAll then reads
            // whichever sample is loaded, so the order matters.
            ClearAndLoadSampleInfo(sampleNumber);
            Dradevio.CMMISDK.API.CMMISDK_SamplePropertyAll sampleProperty;
            CmmisdkAdaptor.ResultCodeEnum ret = _sdk.GetSamplePropertyAll(out sampleProperty);
            SetWarningStatus(ret);

            // Both bounds are inclusive: a date equal to fromDate or toDate gives 0. The fromDate
            // check runs first, so if fromDate is later than toDate, a date earlier than fromDate
            // still gives -1.
            DateTimeOffset conv = ConvertToDateTimeOffset(sampleProperty.date);
            if (conv.CompareTo(fromDate) == -1) return -1;
            if (conv.CompareTo(toDate) == 1) return 1;

            return 0;
        }

        /// <summary>
        /// Builds a DateTime from the SDK's int array using DateSequence positions. An out-of-range
        /// field, such as month 0, makes the DateTime constructor throw
        /// ArgumentOutOfRangeException, and an array that is too short throws
        /// IndexOutOfRangeException.
        /// </summary>
        private DateTimeOffset ConvertToDateTimeOffset(int[] sdkDate)
        {
            DateTime conv = new DateTime(sdkDate[(int)DateSequence.Year], //year
                                         sdkDate[(int)DateSequence.Month], //month
                                         sdkDate[(int)DateSequence.Day], //day
                                         sdkDate[(int)DateSequence.Hour], //hour
                                         sdkDate[(int)DateSequence.Minute], //minute
                                         sdkDate[(int)DateSequence.Second]); //second
            
            // The DateTime has Kind Unspecified, so the implicit conversion to DateTimeOffset
            // attaches the local machine's UTC offset.
            return conv;
        }

        /// <summary>
        /// Copies the fields one by one down to whole seconds. Milliseconds are dropped and no
        /// time-zone conversion is applied, so the device receives the wall-clock value of dateTime
        /// as given.
        /// </summary>
        private Dradevio.CMMISDK.API.CMMISDK_DateTime ConvertDateTimeToSdkDateTime(DateTime dateTime)
        {
            Dradevio.CMMISDK.API.CMMISDK_DateTime result = new Dradevio.CMMISDK.API.CMMISDK_DateTime();
            result.year = dateTime.Year;
            result.month = dateTime.Month;
            result.day = dateTime.Day;
            result.hour = dateTime.Hour;
            result.minute = dateTime.Minute;
            result.second = dateTime.Second;
            return result;
        }

        /// <summary>
        /// マスター校正を実行する
        /// </summary>
        [Execute]
        public void DarkCalibration()
        {
            try
            {
                DateTime lastDarkCal;
                // The SDK returns the calibration date recorded on the device, and it replaces the
                // status value only when the call succeeds.
                this._sdk.DarkCalibration(out lastDarkCal);
                //センサーにも記録された日付を表示する
                _status.LastDarkCalibration = lastDarkCal;
                //正常終了の場合警告情報の更新
                UpdateWarningStatus();
                // On success, warnings are refreshed before calibration status; on the
                // incorrect-procedure path only GetCalibrationStatus runs before the rethrow.
                GetCalibrationStatus();
            }
            catch (CalibrationIncorrectProcedureSensorException e)
            {
                //キャリブレーション情報を更新
                GetCalibrationStatus();
                // The generic procedure error is raised again as the dark-calibration type with
                // the same message, message ID and error code, so callers can tell which
                // calibration failed.
                throw new DarkCalibrationIncorrectProcedureSensorException(
                    e.Message, e.MessageId, e.ErrorCode);
            }
            catch (WelrevelSensorException)
            {
                // Any other sensor error propagates unchanged, without refreshing calibration
                // status or warnings.
                throw;
            }
        }

        /// <summary>
        /// 基準白色校正を実行する
        /// </summary>
        [Execute]
        public void WhiteCalibration()
        {
            try
            {
                DateTime cailculatedWhiteCailbration;
                this._sdk.WhiteCalibration(out cailculatedWhiteCailbration);
                // Status takes the date reported by the device, as in DarkCalibration.
                _status.LastWhiteCalibration = cailculatedWhiteCailbration;
                UpdateWarningStatus();
                GetCalibrationStatus();
            }
            catch (CalibrationUnexecutedSensorException e)
            {
                //キャリブレーション情報を更新
                GetCalibrationStatus();
                // The unexecuted and incorrect-procedure failures each map to their own
                // white-calibration type, and both refresh calibration status before throwing.
                throw new WhiteCalibrationUnexecutedSensorException(
                    e.Message, e.MessageId, e.ErrorCode);
            }
            catch (CalibrationIncorrectProcedureSensorException e)
            {
                //キャリブレーション情報を更新
                GetCalibrationStatus();
                throw new WhiteCalibrationIncorrectProcedureSensorException(
                    e.Message, e.MessageId, e.ErrorCode);
            }
            catch (WelrevelSensorException)
            {
                // Other sensor errors propagate as they are, with no status refresh.
                throw;
            }
        }
        #endregion Executeメソッド

        /// <summary>
        /// Builds the enum conversion maps, stores port and mode, asks the abstract factories for
        /// capability objects, and then sets initial status and warnings.
        /// </summary>
        protected AbstractCM17dSeries(string portName, SensorMode sensorMode)
        {
            _cM17dOnOffToEnableOnOff = new Dictionary<Dradevio.CMMISDK.API._CMMISDK_OnOff, SensorEnableOnOffEnum>
            {
                {Dradevio.CMMISDK.API._CMMISDK_OnOff.OFF, SensorEnableOnOffEnum.Off},
                {Dradevio.CMMISDK.API._CMMISDK_OnOff.ON, SensorEnableOnOffEnum.On},
            };

            _measAreaToCM17dMeasArea = new Dictionary<SensorMeasAreaEnum, CM17dConst.CM17dMeasurementAreaEnum>
            {
                {SensorMeasAreaEnum.MAV, CM17dConst.CM17dMeasurementAreaEnum.MAV},
                {SensorMeasAreaEnum.SAV, CM17dConst.CM17dMeasurementAreaEnum.SAV},
            };

            _specularComponentToCM17dSpecularComponent = new Dictionary<SensorSpecularComponentEnum, CM17dConst.CM17dSpecularComponentEnum>
            {
                {SensorSpecularComponentEnum.SCE, CM17dConst.CM17dSpecularComponentEnum.SCE},
                {SensorSpecularComponentEnum.SCI, CM17dConst.CM17dSpecularComponentEnum.SCI},
            };

            _enableOnOffToCM17dOnOff = new Dictionary<SensorEnableOnOffEnum, Dradevio.CMMISDK.API._CMMISDK_OnOff>
            {
                {SensorEnableOnOffEnum.Off, Dradevio.CMMISDK.API._CMMISDK_OnOff.OFF},
                {SensorEnableOnOffEnum.On, Dradevio.CMMISDK.API._CMMISDK_OnOff.ON},
            };

            this._portName = portName;
            this._info = new SensorInfo();
            this._mode = sensorMode;
            this._capability = this.DecideCapability();
            this._capabilityOnDeviceCondition = this.CreateSensorCapabilityOnDeviceCondition();
            // Initial status reports that light can be emitted and sets a maximum target count of
            // 1000.
            this._status = new SensorStatus
            {
                EmitLightStatus = true,
                MaximumTargetCount = 1000
            };

            // Every warning starts as NoWarning.
            this._warnings = new SensorWarningStatus
            {
                BatteryLow = SensorWarning.NoWarning,
                LongTimeAfterLastCalibration = SensorWarning.NoWarning,
                AnnualCalibrationIsApproaching = SensorWarning.NoWarning,
                AnnualCalibrationIsRequired = SensorWarning.NoWarning,
                LampPowerForColorIsLow = SensorWarning.NoWarning,
                SpecifiedReflectanceOver = SensorWarning.NoWarning,
                PreWavelengthCorrection = SensorWarning.NoWarning,
                WavelengthCorrection = SensorWarning.NoWarning,
                LampForDiagnosis = SensorWarning.NoWarning,
                InsufficientLampForDiagnosis = SensorWarning.NoWarning,
                OutOfTemperatureRangeForDiagnosis = SensorWarning.NoWarning,
                OutOfCorrectionRangeForDiagnosis = SensorWarning.NoWarning
            };
        }

        /// <summary>
        /// ホワイトキャリブレーションプレートのIdとデータを取得する
        /// </summary>
        private void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            TheLogger.AnalyseDebug("");

            // Kept nullable so the loop can tell whether an ID has been captured. Only the first
            // calibration data type's plate ID is kept, but every type is still queried and its
            // result code reported.
            int? whiteCaibrationPlateId = null;
            int whiteCalibrationPlateId;
            Dradevio.CMMISDK.API.CMMISDK_Data whiteCaibrationPlateData;
            // The calibration data types come from the (MeasurementArea, SpecularComponent) pair;
            // a pair missing from the dictionary raises KeyNotFoundException.
            foreach (Dradevio.CMMISDK.API._CMMISDK_CalDataType measurementCaliData in _measurementAreaCalDataDictionary[(MeasurementArea, SpecularComponent)])
            {
                SetWarningStatus(_sdk.GetWhiteCalibrationData(
                    measurementCaliData,
                    out whiteCalibrationPlateId,
                    out whiteCaibrationPlateData));

                //下記の処理はデバイス単独に含む仕様となっている
                if (!whiteCaibrationPlateId.HasValue)
                {
                    whiteCaibrationPlateId = whiteCalibrationPlateId;
                }
            }
            // If the pair maps to an empty array, the nullable never gets a value and .Value
            // throws InvalidOperationException.
            _status.WhiteCalibrationPlateID = new WhiteCalibrationPlateId(whiteCaibrationPlateId.Value, WHITE_CALIBRATION_PLATE_ID_DIGITS);
        }

        /// <summary>
        /// Virtual, so a model with job support can override it; the base throws
        /// NotSupportedException.
        /// </summary>
        public virtual void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Virtual in the same way as GetDefaultJobSettings, and the base likewise throws
        /// NotSupportedException.
        /// </summary>
        public virtual void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports the device result code through SetWarningStatus. Unlike DeleteTarget, it touches
        /// no local cache.
        /// </summary>
        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            CmmisdkAdaptor.ResultCodeEnum ret = this._sdk.DeleteSampleData(sampleNumber);

            SetWarningStatus(ret);
        }

        [Execute]
        public void DeleteTarget(int targetNumber)
        {
            CmmisdkAdaptor.ResultCodeEnum ret = this._sdk.DeleteTargetData(targetNumber);
            SetWarningStatus(ret);
            // Drops the cached user-illuminant answer so that a later check for a reused target
            // number reads the device again.
            if (_existsUserIlluminantInTargetDataColorDic != null && _existsUserIlluminantInTargetDataColorDic.ContainsKey(targetNumber))
                _existsUserIlluminantInTargetDataColorDic.Remove(targetNumber);
        }

        public void DeleteWhiteCalibrationData(int ch)
        {
        }

        public void DisplayClear()
        {
            // 何もしない
        }

        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Evaluation evaluation)
        {
            throw new NotSupportedException();
        }

        public void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData)
        {
            throw new NotSupportedException();
        }

        //対象ターゲットデータの光源条件を測定して、itemが7～10の場合のみユーザイルミナントを含んだ色を測定できると判断する
        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            // CM17dの場合はItem7、8を使用してはいけないため色空間が変動する測定条件は持っていない。
            // Item7、8はItemがFAV,PONFAVになるようこちらで調整しているのでitemの判定だけが必要となる。
            _sdk.LoadTargetInfo(targetNumber);
            Dradevio.CMMISDK.API.CMMISDK_TargetPropertyAll targetPropertyAll;
            
            // The first call creates the cache empty and skips the lookup. Later calls return a
            // cached answer without reading target properties, although LoadTargetInfo has already
            // run by then.
            if (this._existsUserIlluminantInTargetDataColorDic == null)
            {
                this._existsUserIlluminantInTargetDataColorDic = new Dictionary<int, bool>();
            }
            else if (this._existsUserIlluminantInTargetDataColorDic.TryGetValue(targetNumber, out bool isExits))
            {
                return isExits;
            }
            
            // Reads the properties of the target loaded above. A target whose data attribute is
            // not color is cached as false without any illuminant being checked.
            SetWarningStatus(_sdk.GetTargetPropertyAll(out targetPropertyAll));

            if (!IsColor((Dradevio.CMMISDK.API._CMMISDK_DataAttr)targetPropertyAll.data_attr))
            {
                this._existsUserIlluminantInTargetDataColorDic.Add(targetNumber,false);
                return false;
            }

            // Each data type is checked under condition indexes 0 and 1, and the first user
            // illuminant found caches true and returns at once. For example, with two data types
            // where only the second type's index 1 uses a user illuminant, four reads happen
            // before true is returned.
            foreach (Dradevio.CMMISDK.API._CMMISDK_DataType dataType in GetDataTypes(targetPropertyAll))
            {
                foreach (int i in Enumerable.Range(0, 2))
                {
                    Dradevio.CMMISDK.API.CMMISDK_ColorCond colorCondition;
                    Dradevio.CMMISDK.API.CMMISDK_Data colorAttribute;
                    SetWarningStatus(this._sdk.GetTargetDataColor(dataType, i, out colorCondition, out colorAttribute));

                    if(CmmisdkAdaptor.IsUserIlluminant((Dradevio.CMMISDK.API._CMMISDK_Illuminant)colorCondition.ill))
                    {
                        this._existsUserIlluminantInTargetDataColorDic.Add(targetNumber,true);
                        return true;
                    }
                }
            }

            // No checked condition used a user illuminant, so false is cached.
            this._existsUserIlluminantInTargetDataColorDic.Add(targetNumber,false);
            return false;
        }

        public int GetIntMeasuredType()
        {
            // Fixed at -1, whatever the device state.
            return -1;
        }

        public int GetIntMeasurementArea()
        {
            // Any area other than MAV gives 13, not only SAV.
            if (this.MeasurementArea == CM17dConst.CM17dMeasurementAreaEnum.MAV)
            {
                return 17; //MAV
            }
            else
            {
                return 13; //SAV
            }
        }

        public void GetJobInfoCount(out int jobInfoCount)
        {
            // Always 5, independent of the device.
            jobInfoCount = 5; // 静的にJobInfoの数を決めているのに、このメソッドの定義を、引数の目的からみて変えられないし・・・・こんな仕様はおかしい。
        }
        
        [Execute]
        public IEnumerable<int> GetSampleNumbers()
        {
            // Delegates to GetSampleNumbersMain.
            return this.GetSampleNumbersMain();
        }

        [Execute]
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource)
        {
            return this.GetTargetNumbersMain();
        }
       
        [Execute]
        public void SetDiagnosisInfo(IInspectionResultInfo info)
        {
            //Sdkの引数のタイプを変換する
            Dradevio.CMMISDK.API._CMMISDK_DiagnosisId id;
            // An inspection type outside the three mapped values throws before any SDK call, so
            // the device is left unchanged.
            switch (info.InspectionType)
            {
                case InspectionType.REPRODUCIBILITY:
                    id =  Dradevio.CMMISDK.API._CMMISDK_DiagnosisId.DIAGID_REPRODUCIBILITY;
                    break;
                case InspectionType.REPEATABILITY:
                    id = Dradevio.CMMISDK.API._CMMISDK_DiagnosisId.DIAGID_REPEATABILITY;
                    break;
                case InspectionType.LIGHTSOURCE:
                    id = Dradevio.CMMISDK.API._CMMISDK_DiagnosisId.DIAGID_LIGHTSOURCE;
                    break;
                default:
                    throw new InvalidParameterSensorException($"key of {nameof(SetDiagnosisInfo)} is NG");
            }
    
            Dradevio.CMMISDK.API._CMMISDK_DiagnosisInfo re;
            // PASS maps to green, FAIL to red and WARNING to yellow. Unlike the type mapping
            // above, an unrecognized result does not throw and is sent as NONE.
            switch (info.ResultEnum)
            {
                case InspectionResultEnum.PASS:
                    re = Dradevio.CMMISDK.API._CMMISDK_DiagnosisInfo.DIAGRES_GREEN;
                    break;
                case InspectionResultEnum.FAIL:
                    re = Dradevio.CMMISDK.API._CMMISDK_DiagnosisInfo.DIAGRES_RED;
                    break;
                case InspectionResultEnum.WARNING:
                    re = Dradevio.CMMISDK.API._CMMISDK_DiagnosisInfo.DIAGRES_YELLOW;
                    break;
                default:
                    re = Dradevio.CMMISDK.API._CMMISDK_DiagnosisInfo.DIAGRES_NONE;
                    break;
            }
            //Sdkの関数をコールする
            SetWarningStatus(_sdk.SetDiagnosisInfo(id, re));
            
        }

        [Execute]
        public void SetDiagnosisDate(DateTime dateTime)
        {
            // The date is sent with whole-second precision through ConvertDateTimeToSdkDateTime,
            // and the result code goes to SetWarningStatus.
            SetWarningStatus(this._sdk.SetDiagnosisDate(this.ConvertDateTimeToSdkDateTime(dateTime)));
        }
    }
}
