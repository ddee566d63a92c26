/*
 * Drives a demo CM-2600d-series sensor through the static DemoLegacySdk object. Each operation
 * sends SDK commands and passes every response string through CommandResponseValidate, which
 * throws the exception mapped in the static error table. Results are then copied into local info,
 * status and bindable condition properties. SetUp must run after DemoLegacySdk is assigned, and it
 * fills instrument info, calibration dates, the measurement condition and status in a fixed order.
 * The (specular component, UV condition) pair selects a measurement mode through a static table,
 * and that mode decides which spectra a measurement reads. Many other ISensor members throw or
 * return fixed values.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Prism.Mvvm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600dシリーズの抽象クラス。
    /// </summary>
    public abstract partial class DemoAbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        #region フィールド

        /// <summary>
        /// Maps each accepted (specular component, UV condition) pair to the measurement mode it
        /// implies; for example (SCE, Cut) gives SCI_SCE_SCICut_SCECut. Pairs that are not listed,
        /// such as (SCI_SCE, Full_Cut), send both ReadMeasurementConditionFromSensor and
        /// SetMeasurementConditionMain into their error path. The static constructor fills it once,
        /// and this file only reads it afterwards.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>, CM2600dMeasurementModeEnum> _measurementConditionToMeasurementModeDictionary;
        /// <summary>
        /// The inverse direction holds one pair per mode. Several input pairs share a mode, so the
        /// pair stored here is only one of them: SCI_SCE maps back to (SCE, Full), not to (SCI_SCE,
        /// Full).
        /// </summary>
        private static readonly Dictionary<CM2600dMeasurementModeEnum, Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>> _measurementModeToMeasurementConditionDictionary;

        /// <summary>
        /// Backing objects for the read-only ISensor properties below. Those properties hand out
        /// these same instances, and the update methods change their members in place rather than
        /// replacing the objects.
        /// </summary>
        private SensorInfo _info;
        private SensorCapability _capability;
        private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        /// <summary>
        /// _status is the object that the status refresh and the calibration-date reads rewrite:
        /// calibration state, CanMeasure, the two calibration dates and the white plate id all end
        /// up here.
        /// </summary>
        private SensorStatus _status;
        private SensorWarningStatus _warnings;
        private SensorMode _mode;

        /// <summary>
        /// 本フィールドは本クラスが継承されるクラスで使用される。
        /// </summary>
        /// <remarks>
        /// このフィールドは抽象クラスに配置している。
        /// もし、継承先の層ごと（たとえば<see cref="CM2500dDevice"/>層に配置すると、
        /// 継承元の抽象層からこのフィールドへアクセスしようとしても、
        /// このフィールドの存在を認知しておらず、nullにやられてしまう。
        /// このフィールドがないとデモは動かない。そのため本クラスに
        /// 本フィールドを定義した。
        /// </remarks>
        private static DemoAbstractInstrument _demoLegacySdk;

        /// <summary>
        /// Decides which (specular, UV) pairs MeasureByCurrentMeasurementCondition reads. It starts
        /// as SCI in the constructor, and in this file it changes only together with the condition
        /// properties, in ReadMeasurementConditionFromSensor or SetMeasurementConditionMain.
        /// </summary>
        private CM2600dMeasurementModeEnum _measurementMode;

        /// <summary>
        /// Backing fields for the bindable condition properties below. Assign them through those
        /// properties so that SetProperty raises change notification.
        /// </summary>
        private CM2600dMeasurementAreaEnum _measurementArea;

        private CM2600dSpecularComponentEnum _specularComponent;

        private CM2600dUvConditionEnum _uvCondition;

        private CM2600dUvCutEnum _uvCut;

        /// <summary>
        /// Rebuilt from the device by SetPropertyWhiteCalibrationPlateIdAndData, and the same
        /// object is also stored in _status.
        /// </summary>
        private WhiteCalibrationPlateId _whiteCalibrationPlateId;

        /// <summary>
        /// Null until GetAvailableIlluminantList first runs; after that it holds the list built on
        /// that first call.
        /// </summary>
        private IEnumerable<IlluminantEnum> _availableIlluminants;

        /// <summary>
        /// Response-code table taken from CM2600dErrorCode. A response string found here becomes a
        /// thrown exception; any other string is treated as success.
        /// </summary>
        private static readonly Dictionary<string, WelrevelSensorException> _errorCodeTable;

        #endregion

        #region コンストラクタ

        public abstract CM2600dInstrumentCodeEnum GetInstrumentCode();

        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        [Execute]
        public void DarkCalibration()
        {
            // A calibration runs in this order: the SDK command, then validation (which may throw
            // before anything local changes), then a fresh date read, then a status refresh.
            // Because the refresh runs last, an SDK status that marks dark calibration invalid
            // clears the date that was just read.
            var func = DemoLegacySdk.PerformZeroCalibration();
            CommandResponseValidate(func); // 0:正常終了  99:デバイスアクセスエラー
            UpdateDarkCalibrationDate();

            StatusUpdate();
        }

        [Execute]
        public void WhiteCalibration()
        {
            // Same order as DarkCalibration. The status refresh afterwards sets
            // LastWhiteCalibration back to null when the SDK reports a calibration-existence code
            // without a valid white calibration.
            var func = DemoLegacySdk.PerformWhiteCalibration();
            CommandResponseValidate(func); // 0:正常終了  99:デバイスアクセスエラー
            UpdateWhiteCalibrationDate();

            StatusUpdate();
        }

        /// <summary>
        /// User calibration, and the target, sample and environment-condition members below, throw
        /// InvalidOperationException on this demo sensor.
        /// </summary>
        [Execute]
        public void UserCalibration()
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void GlossCalibration()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Always reports that no annual calibration is active, without contacting the SDK.
        /// </summary>
        [Execute]
        public bool IsActiveAnnualCalibrationInvoke()
        {
            return false;
        }

        [Execute]
        public Libs.Core.Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        public IEnumerable<int> GetSampleNumbers()
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public CM2600dUserCalibrationData ReadUserCalibrationData(CM2600dMeasurementAreaEnum measCondAreaNumeric, CM2600dSpecularComponentEnum specularComponentNumeric)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void WriteUserCalibrationData(CM2600dMeasurementAreaEnum measCondAreaNumeric, CM2600dSpecularComponentEnum specularComponentNumeric, CM2600dUserCalibrationData userCalibrationData)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void GetUserCalibrationMode(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, out bool userCalibrationMode)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public int GetUserCalibrationMode(out bool userCalibrationModeMavSci, out bool userCalibrationModeMavSce, out bool userCalibrationModeSavSci, out bool userCalibrationModeSavSce)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void SetUserCalibrationMode(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, bool userCalibrationMode)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void SetUserCalibrationMode(bool userCalibrationModeMavSci, bool userCalibrationModeMavSce, bool userCalibrationModeSavSci, bool userCalibrationModeSavSce)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Convenience overload whose uvCut defaults to Zero_Copy. It forwards to the virtual
        /// SetMeasurementConditionMain, so a derived class that overrides the main routine also
        /// changes this entry point.
        /// </summary>
        [Execute]
        public void SetMeasurementCondition(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, CM2600dUvConditionEnum uvCondition, CM2600dUvCutEnum uvCut = CM2600dUvCutEnum.Zero_Copy)
        {
            SetMeasurementConditionMain(measuermentArea, specularComponent, uvCondition, uvCut);
        }

        [Execute]
        public void ReadMeasurementConditionFromSensor()
        {
            // Reads the four condition values as raw integers and validates each response before
            // the next read. If any read throws, no property and no mode has changed yet.
            CommandResponseValidate(DemoLegacySdk.GetMeasurementArea(out int measurementArea));
            CommandResponseValidate(DemoLegacySdk.GetSpecularComponent(out int specularComponent));
            CommandResponseValidate(DemoLegacySdk.GetUv(out int uvCondition));
            CommandResponseValidate(DemoLegacySdk.GetUvCut(out int uvCut));

            // The enum casts do not check range, but the (specular, UV) pair must be a key of the
            // mode table. An unknown pair sends the error-response code through validation instead
            // of yielding a mode.
            if (!_measurementConditionToMeasurementModeDictionary.TryGetValue(Tuple.Create((CM2600dSpecularComponentEnum)specularComponent, (CM2600dUvConditionEnum)uvCondition), out var measMode))
            {
                CommandResponseValidate((string)STR_PzCode.STR_PzCommand_ErrorResponse); // 0:正常終了  99:デバイスアクセスエラー
            }

            // Properties are assigned only after all four reads have been validated, and each
            // assignment raises its own change notification.
            MeasurementArea = (CM2600dMeasurementAreaEnum)measurementArea;
            SpecularComponent = (CM2600dSpecularComponentEnum)specularComponent;
            UvCondition = (CM2600dUvConditionEnum)uvCondition;
            UvCut = (CM2600dUvCutEnum)uvCut;
            // The mode follows the condition just read, so the next measurement reads the pairs
            // that belong to this mode.
            _measurementMode = measMode;
        }

        [Execute]
        public CM2600dEnvironmentConditionData GetEnvironmentCondition(int envNumber)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public int GetEnvironmentConditionCondAll(out List<CM2600dEnvironmentConditionData> envCondDatas)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public string SetEnvironmentCondition(CM2600dEnvironmentConditionData updateEcData)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public void DeleteTarget(int targetNumber)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            // ------ 測定開始コマンド送信
            CommandResponseValidate(DemoLegacySdk.PerformMeasurement());

            // ------ モニタコマンド送信（測定中と測定結果が返る。最大60秒）
            CommandResponseValidate(DemoLegacySdk.PollingMeasurement());

            var measuredDataList = new List<DataPropertyDataMeasured>();
            List<double> values = null;
            // One reading per pair in the mode list: SCI gives one spectrum, SCI_SCE gives two,
            // and the six-part Adjust mode gives six. The per-pair response is not passed to
            // CommandResponseValidate; it is only compared with the out-of-range codes to flag
            // that spectrum.
            foreach (var meascond in GetMeasCondList(_measurementMode))
            {
                // The pair is sent as two integers, and the returned response code is kept for the
                // out-of-range test further down.
                var response = DemoLegacySdk.GetMeasurementData((int)meascond.Item1, (int)meascond.Item2, out values);

                var recvdata = new CM2600dMeasurementReceiveData((int)Info.WavelengthSize, _specularComponent, _uvCondition, _uvCut);
                recvdata.Errcode = response;

                // Copies exactly WavelengthSize values, the spectrum count that SetSensorInfo
                // takes from the instrument info. SetUp must therefore have run, and the SDK list
                // must hold at least that many values.
                double[] buf = new double[(int)Info.WavelengthSize];
                for (int i = 0; i < (int)Info.WavelengthSize; i++)
                {
                    buf[i] = values[i];
                }

                recvdata.ReflectanceValueArray = buf;
                // Each entry carries the current SpecularComponent, UvCondition and UvCut
                // properties together with the copied spectrum. It is flagged out of range when
                // the response appears in AbstractCM2600dSeries.MeasurementOutOfRangeCodes.
                measuredDataList.Add(new DataPropertyDataMeasured(SpecularComponent, UvCondition, UvCut, buf, AbstractCM2600dSeries.MeasurementOutOfRangeCodes.Contains(response)));
            }

            // Metadata for the whole measurement: area, mode and a local timestamp taken after all
            // spectra have been read.
            var prop = new MeasuredDataProperty
            {
                MeasurementArea = MeasurementArea,
                MeasurementMode = _measurementMode,
                Date = DateTimeOffset.Now,
            };
            // Both GG output slots are filled with the shared NullGGOutputParameter instance.
            var outputParameter = new List<IGGOutputParameter>() { NullGGOutputParameter.GetNullGGOutput, NullGGOutputParameter.GetNullGGOutput };

            // The demo data-property creator combines info, current status, warnings and the
            // spectra into the result. The cast requires that it returns a MeasuredData.
            MeasuredData data = (MeasuredData)CM2600dDataPropertyCreator.CreateInstanceForDemo().CreateMeasuredDataForMeasure(_info, _status, _warnings, prop, measuredDataList, outputParameter);

            return data;
        }

        /// <summary>
        /// The trigger-measurement and fixed-term process members throw InvalidOperationException
        /// as well.
        /// </summary>
        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            throw new InvalidOperationException();
        }

        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            throw new InvalidOperationException();
        }

        public void StartFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        public void StopFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// True only for CalibrationUnexecuted and CalibrationExecuted; DarkCalibrationUnexecuted,
        /// UserCalibrationUnexecuted and any other status give false. The constructor starts at
        /// CalibrationUnexecuted, so this returns true before the first status refresh.
        /// </summary>
        public bool IsSkipZeroCalibration()
        {
            /**
            *  ゼロ補正とゼロ補正の有効キャンセル(結果：オフセット補正無し)
            */
            return Status.CalibrationStatus == SensorCalibrationStatus.CalibrationUnexecuted ||
                   Status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted;
        }

        [Execute]
        public void ReadFlashCount(out int lightCountColor1, out int lightCountColor2, out int lightCountColor3)
        {
            throw new InvalidOperationException();
        }

        [Execute]
        public bool CanEmitLight()
        {
            // Refreshes status first, but that refresh only touches calibration fields. Nothing in
            // this file changes EmitLightStatus after the constructor sets it to true.
            StatusUpdate();
            return _status.EmitLightStatus;
        }

        /// <summary>
        /// Fixed capability flags for the demo: no SDK path and no view finder.
        /// </summary>
        public bool IsUseSdk() => false;

        public bool IsUseViewFinder() => false;

        /// <summary>
        /// Public entry for a status refresh. A mapped error from the calibration-status command
        /// propagates as a WelrevelSensorException.
        /// </summary>
        [Execute]
        public void UpdateSensorStatus()
        {
            StatusUpdate();
        }

        /// <summary>
        /// Finder, user-illuminant, sample-deletion, initialization and job members from here
        /// through GetJobSettingSensorCapability throw NotSupportedException.
        /// </summary>
        public void OpenFinder()
        {
            throw new NotSupportedException();
        }

        public void CloseFinder()
        {
            throw new NotSupportedException();
        }

        public void GetFinderImage()
        {
            throw new NotSupportedException();
        }

        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            throw new NotSupportedException();
        }

        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void GetJobInfoCount(out int jobInfoCount)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ClearJobInfo(in int jobNum)
        {
            throw new NotSupportedException();
        }

        public void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition,
            out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }

        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region プロパティ

        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

        public abstract void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition);

        /// <summary>
        /// Static, so one SDK object serves every instance of every derived model. Assigning it
        /// from one instance replaces it for all of them, and every command method dereferences it
        /// without a null check.
        /// </summary>
        protected static DemoAbstractInstrument DemoLegacySdk
        {
            get => _demoLegacySdk;
            set => _demoLegacySdk = value;
        }

        /// <summary>
        /// RealSensor is the instance itself; the other interface properties expose the backing
        /// objects through their interfaces.
        /// </summary>
        public ISensor RealSensor => this;
        public ISensorInfo Info => _info;
        public ISensorCapability Capability => _capability;
        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition => _capabilityOnDeviceCondition;
        public ISensorStatus Status => _status;
        public ISensorWarningStatus Warnings => _warnings;
        public ISensorMode Mode => _mode;

        /// <summary>
        /// Plain auto-property. Unlike the four condition properties it raises no change
        /// notification; besides its public setter, only the UpdateMeasurementConditionDataProperty
        /// overloads in this file write it.
        /// </summary>
        public CM2600dMeasCondModeEnum MeasCondMode { get; set; }
        /// <summary>
        /// gets and sets MeasurementArea.
        /// </summary>
        public CM2600dMeasurementAreaEnum MeasurementArea
        {
            get => _measurementArea;
            // The private setter goes through SetProperty, so subscribers are notified only when
            // the value differs and re-assigning the same value stays silent. The three condition
            // properties below behave the same way.
            private set => this.SetProperty(ref _measurementArea, value);
        }

        /// <summary>
        /// gets and sets SpecularComponent.
        /// </summary>
        public CM2600dSpecularComponentEnum SpecularComponent
        {
            get => _specularComponent;
            private set => this.SetProperty(ref _specularComponent, value);
        }

        /// <summary>
        /// gets and sets UVCondition.
        /// </summary>
        public CM2600dUvConditionEnum UvCondition
        {
            get => _uvCondition;
            private set => this.SetProperty(ref _uvCondition, value);
        }

        /// <summary>
        /// gets and sets UvCut.
        /// </summary>
        public CM2600dUvCutEnum UvCut
        {
            get => _uvCut;
            private set => this.SetProperty(ref _uvCut, value);
        }

        public WhiteCalibrationPlateId WhiteCalibrationPlateId => _whiteCalibrationPlateId;

        /// <summary>
        /// Tells callers this sensor is a demo.
        /// </summary>
        public bool IsDemo => true;

        /// <summary>
        /// 用途：CM-585dでのみ使う。CM-2600dでは触らない。
        /// 光沢校正板を使わないのでgetは実装しない。ANCと同じ。詳細は6046専用エラー対応のバージョンの
        /// Device.cs-->ReadAndSetGlossCalibrationPlate()内コメントアウト参照
        /// </summary>
        public GlossCalibrationPlateId GlossCalibrationPlateId => throw new NotSupportedException();

        /// <summary>
        /// Reading FinderImage throws NotSupportedException, matching the finder methods.
        /// </summary>
        public Bitmap FinderImage => throw new NotSupportedException();

        /// <summary>
        /// .:サンプルアプリからの測定トリガからの測定中フラグ
        /// アプリケーションからの測定トリガの場合はtrue。それ以外はfalse;
        /// インスタンス側の取得と破棄はviewmodel側で取得と破棄を行う。
        /// 振り分け[02(センサのDevice内でSet)] [02-1(客先のDT側(0x42付近)でResponse読み取って判定)]メソッド。(状態遷移図参照
        /// </summary>
        public bool UnderAppCommandInTriggerMeasurementProcess { get; set; }

        /// <summary>
        /// 低照度の閾値
        /// ・未/実装、未使用
        /// </summary>
        public int IsLowLightThreshold { get; set; }

        /// <summary>
        /// 自動平均化なしを行った後に追加の測定が必要かどうか
        /// </summary>
        public bool IsNeedAdditionalTriggerMeasurement => false;

        /// <summary>
        /// 機器設定コマンド制御の有無
        /// </summary>
        public bool IsInstrumentSettings => false;

        /// <summary>
        /// 機器設定コマンドの初期化コマンド制御の有無
        /// </summary>
        public bool IsInstrumentInitialization => false;

        /// <summary>
        /// ユーザーインデックス設定の有無
        /// 標準外の白色基準を使って、ユーザインデックス値の表示の実装を予定するなら、本プロパティをカスタマイズする。
        /// </summary>
        public bool IsUserIndexSetting => false;

        /// <summary>
        /// User校正を表示する場合はtrue
        /// </summary>
        public bool IsShowUserCalibration
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Lamp Power For Color Is Low ポップアップ画面表示後の
        /// 発光可能時に70mAではなく、放射照度設定値の電流で変更する
        /// 光源の照度低下補正有無
        /// </summary>
        public bool IsDecreaseInLight
        {
            /**
             * CM-2500c/CM-3500cでは使用しない
             */
            get;
            set;
        }

        /// <summary>
        /// Lamp Power For Color Is Low ポップアップ
        /// 発生
        /// checkLampPowerOfColor()呼出し直前
        /// </summary>
        public bool IsDecreaseInLightMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Lamp Power For Color Is Low ポップアップ
        /// 発生時の時刻
        /// </summary>
        public DateTime IsDecreaseInLightTime
        {
            /**
             * CM-2500c/CM-3500cでは使用しない
             */
            get;
            set;
        }


        public HazeBackingEnum HazeBackingType { get; set; }


        #endregion

        #region 公開メソッド

        /// <summary>
        /// Static and always false, so callers can query it without an instance.
        /// </summary>
        public static bool HasUserCalibration()
        {
            return false;
        }

        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
        }

        /// <summary>
        /// Releases nothing: the instance holds no resources of its own, and the shared static SDK
        /// object is left as it is.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoAbstractCM2600dSeries"/> class.
        /// </summary>
        protected DemoAbstractCM2600dSeries(SensorMode sensorMode)
        {
            // _info starts as an empty SensorInfo. SetSensorInfo fills it during SetUp, and
            // measurement relies on its WavelengthSize.
            _info = new SensorInfo();
            _mode = SensorMode.Sensor();
            // DecideCapability and CreateSensorCapabilityOnDeviceCondition are virtual calls made
            // from the base constructor. Overrides therefore run before the derived constructor
            // body, and they must not depend on state that body sets.
            _capability = DecideCapability();
            _capabilityOnDeviceCondition = CreateSensorCapabilityOnDeviceCondition();
            // Initial status before any device read: light can be emitted and calibration counts
            // as unexecuted until the first refresh replaces it.
            _status = new SensorStatus
            {
                EmitLightStatus = true,
                CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted,

                MaximumTargetCount = 1700,
            };
            _warnings = new SensorWarningStatus
            {
                BatteryLow = SensorWarning.NoWarning,
                LampPowerForColorIsLow = SensorWarning.NoWarning,
            };
            // The default mode SCI reads one spectrum until a condition is read from or set on the
            // device.
            _measurementMode = CM2600dMeasurementModeEnum.SCI;
        }

        /// <summary>
        /// Overwrites LastDarkCalibration only when the SDK answers with the OK code. Any other
        /// response is ignored without an exception and leaves the previous date.
        /// </summary>
        public void UpdateDarkCalibrationDate()
        {
            var info = DemoLegacySdk.GetZeroCalibrationDate(out var date);
            if (info == STR_PzCode.STR_PzCommand_OK) // 0:正常終了
            {
                _status.LastDarkCalibration = date;
            }
        }

        /// <summary>
        /// Same rule as UpdateDarkCalibrationDate, applied to the white calibration date.
        /// </summary>
        public void UpdateWhiteCalibrationDate()
        {
            var info = DemoLegacySdk.GetWhiteCalibrationDate(out var date);
            if (info == STR_PzCode.STR_PzCommand_OK) // 0:正常終了
            {
                _status.LastWhiteCalibration = date;
            }
        }

        /// <summary>
        /// Each model turns the instrument info into its DeviceModel name; SetSensorInfo calls this
        /// while filling _info.
        /// </summary>
        internal abstract DeviceModel GetSensorName(InstrumentInfo instInfo);

        /// <summary>
        /// Order matters. Identification fills _info, which measurement needs for WavelengthSize.
        /// The date reads come before the status refresh, so an invalid calibration can clear them
        /// again. The condition read sets the mode used by measurement. The illuminant list is
        /// cached last.
        /// </summary>
        protected void SetUp()
        {
            GetSensorIdentification();
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
            ReadMeasurementConditionFromSensor();
            StatusUpdate();
            GetAvailableIlluminantList();
        }

        /// <summary>
        /// 機器情報取得を行う。
        /// </summary>
        private void GetSensorIdentification()
        {
            var func = DemoLegacySdk.GetInstrumentInfo(out var ptInst);
            CommandResponseValidate(func); // 0:正常終了  99:デバイスアクセスエラー レスポンスがそれ以外の場合はExceptionをなげ処理を終了する。
            SetSensorInfo(ptInst);
        }

        /// <summary>
        /// Copies the instrument info into _info field by field. The serial is stored through
        /// ToString, and SpectrumDataCount becomes WavelengthSize, the number of points copied per
        /// spectrum in measurement.
        /// </summary>
        private void SetSensorInfo(InstrumentInfo instInfo)
        {
            _info.Name = GetSensorName(instInfo);
            _info.Variation = new DeviceVariation(instInfo.Variation);
            _info.Serial = new DeviceSerial(instInfo.Serial.ToString());
            _info.FirmwareVersion = new DeviceFirmwareVersion(instInfo.FirmVersionMajor, instInfo.FirmVersionMinor, instInfo.FirmVersionFree, string.Empty);
            _info.WavelengthFrom = new SensorWavelengthFrom(instInfo.WaveLengthStart);
            _info.WavelengthTo = new SensorWavelengthTo(instInfo.WaveLengthEnd);
            _info.WavelengthPitch = new SensorWavelengthPitch(instInfo.WaveLengthPitch);
            _info.WavelengthSize = new SensorWavelengthSize(instInfo.SpectrumDataCount);
        }

        protected abstract SensorCapability DecideCapability();

        protected abstract ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition();

        private void StatusUpdate()
        {
            StatusUpdateMain();
        }

        /// <summary>
        /// Runs the same refresh as StatusUpdate; it differs only by its high-priority Execute
        /// attribute.
        /// </summary>
        [Execute(Priority = ExecuteAttributeBase.PriorityEnum.High)]
        private void StatusUpdateForFixedTermProcess()
        {
            StatusUpdateMain();
        }

        private void StatusUpdateMain()
        {
            // ---------------------------------
            // ステータスリクエストコマンド
            CommandResponseValidate(DemoLegacySdk.GetCalibrationStatus(out var calStatus));

            // レスポンスの値からセンサステータスを更新する。
            SetSensorStatus((STR_WhiteCalibrationExistenceEnum)calStatus);
        }

        private void SetSensorStatus(STR_WhiteCalibrationExistenceEnum calStatus)
        {
            // ------------------ キャリブレーションの判定（ステータス）
            CalibrationStatusUpdate(calStatus);

            // CanMeasure follows calibration state alone and is true only for CalibrationExecuted.
            // DarkCalibrationUnexecuted and UserCalibrationUnexecuted both leave it false.
            _status.CanMeasure = _status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted;
        }

        private void CalibrationStatusUpdate(STR_WhiteCalibrationExistenceEnum calibrationStatus)
        {
            // Example: DarkCalValid_WhiteCalInvalid clears LastWhiteCalibration and sets
            // CalibrationUnexecuted, keeping the dark date. OwnWhiteCalValid yields
            // CalibrationExecuted unless the status is in user-calibration mode, where it yields
            // UserCalibrationUnexecuted. UserWhiteCalValid always yields CalibrationExecuted.
            switch (calibrationStatus)
            {
                // Both calibrations are invalid, so both dates are dropped and dark calibration is
                // reported as the missing step.
                case STR_WhiteCalibrationExistenceEnum.DarkCalInvalid_WhiteCalInvalid:
                    _status.LastDarkCalibration = null;
                    _status.LastWhiteCalibration = null;
                    _status.CalibrationStatus = SensorCalibrationStatus.DarkCalibrationUnexecuted;
                    break;
                case STR_WhiteCalibrationExistenceEnum.DarkCalValid_WhiteCalInvalid:
                    _status.LastWhiteCalibration = null;
                    _status.CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
                    break;
                case STR_WhiteCalibrationExistenceEnum.OwnWhiteCalValid:
                    if (!_status.IsUserCalibrationMode)
                    {
                        _status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
                    }
                    else
                    {
                        _status.CalibrationStatus = SensorCalibrationStatus.UserCalibrationUnexecuted;
                    }

                    break;
                case STR_WhiteCalibrationExistenceEnum.UserWhiteCalValid:
                    _status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
                    break;
                default:
                    // Do Not Update
                    break;
            }
        }

        /// <summary>
        /// CommandResponseValidate is the only caller here, so the caller attributes record that
        /// method, its file and its line rather than the command method further up.
        /// </summary>
        private static void CommandResponseExceptionNotify(
            string commandResponse,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Looks up the raw response string. A hit builds a new exception of the same runtime
            // type through Activator, with the message extended by caller file, member and line
            // plus the stored MessageId and ErrorCode; the table entry itself is never thrown.
            // That type needs a public constructor taking those three arguments, or Activator
            // throws MissingMethodException instead. A miss returns normally.
            if (_errorCodeTable.TryGetValue(commandResponse, out var ex))
            {
                throw (WelrevelSensorException)Activator.CreateInstance(
                    ex.GetType(),
                    ex.Message + $"  {callerFilePath} {callerMemberName} {callerLineNumber}", ex.MessageId, ex.ErrorCode);
            }
        }

        private List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>> GetMeasCondList(CM2600dMeasurementModeEnum inMeasMode)
        {
            // Expands a mode into the (specular, UV) pairs to read, in a fixed order: Full before
            // Cut before Adjust, and SCI before SCE. For example, SCI_SCICut_SCIAdjust gives three
            // SCI pairs with Full, Cut and Adjust. This order becomes the order of spectra in the
            // measured data.
            switch (inMeasMode)
            {
                case CM2600dMeasurementModeEnum.SCI:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                    };

                case CM2600dMeasurementModeEnum.SCI_SCE:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full),
                    };
                case CM2600dMeasurementModeEnum.SCI_SCICut:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut),
                    };

                case CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Cut),
                    };
                case CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust),
                    };

                case CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Cut),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust),
                        Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Adjust),
                    };

                // Any other mode value falls back to a single (SCI, Full) read, the same as SCI.
                default:
                    return new List<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
                    {
                        Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),
                    };
            }
        }

        /// <summary>
        /// Single funnel for checking SDK responses. The check is a table lookup only, so a
        /// response passes whenever the error table does not list it.
        /// </summary>
        private void CommandResponseValidate(string commandResponse)
        {
            CommandResponseExceptionNotify(commandResponse);
        }

        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            // ------ 白基準板種別コマンド
            CommandResponseValidate(DemoLegacySdk.GetWhiteCalibrationPlateId(out var WhiteCalIdNumeric));
            // Wraps the plate id read from the SDK, together with the fixed second argument, and
            // stores the same object in the field and in _status.
            _whiteCalibrationPlateId = new WhiteCalibrationPlateId(WhiteCalIdNumeric, 7);
            _status.WhiteCalibrationPlateID = _whiteCalibrationPlateId;
        }

        protected virtual void SetMeasurementConditionMain(CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum specularComponent, CM2600dUvConditionEnum uvCondition, CM2600dUvCutEnum uvCut)
        {
            CM2600dMeasurementModeEnum measMode;
            // The (specular, UV) pair is looked up before any SDK set command, so a rejected pair
            // can stop the call before the device is changed.
            if (!_measurementConditionToMeasurementModeDictionary.TryGetValue(Tuple.Create(specularComponent, uvCondition), out measMode))
            {
                // value不正
                // 0:正常終了  99:デバイスアクセスエラー 1:正常終了：エラーはExceptionを投げ処理を終了する
                CommandResponseValidate((string)STR_PzCode.STR_PzCommand_ErrorResponse);
            }

            // --- -測定モード設定コマンド
            var func = DemoLegacySdk.SetMeasurementArea((Int32)measurementArea);
            // Four set commands run in a fixed order, each validated before the next. A throw
            // part-way leaves the earlier settings applied on the device while the local
            // properties and mode still hold the old condition.
            CommandResponseValidate(func);

            // ------ 反射成分制御コマンド
            func = DemoLegacySdk.SetSpecularComponent((Int32)specularComponent);
            CommandResponseValidate(func);

            // ------ UV光制御コマンド
            func = DemoLegacySdk.SetUv((Int32)uvCondition);
            CommandResponseValidate(func);

            // ------ UVカットフィルタコマンド
            func = DemoLegacySdk.SetUvCut((Int32)uvCut);
            CommandResponseValidate(func);


            // Local state changes only after all four commands have passed validation.
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            UvCondition = uvCondition;
            UvCut = uvCut;
            _measurementMode = measMode;

            // Refreshes both calibration dates, the calibration status and the white plate id, so
            // all of them reflect the device after the condition change.
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
            StatusUpdate();
            SetPropertyWhiteCalibrationPlateIdAndData();
        }

        public MeasuredData MeasureOneTime()
        {
            MeasuredData value = null;

            try
            {
                // Runs one measurement with the current condition and returns its data.
                value = MeasureByCurrentMeasurementCondition();
            }
            catch (WelrevelSensorException ex)
            {
                // Only WelrevelSensorException is caught here; every other exception passes through
                // untouched.
                throw ex;
            }

            return value;
        }
#pragma warning disable CA1822 // メンバーを static に設定します
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
#pragma warning restore CA1822 // メンバーを static に設定します
        {
            throw new NotSupportedException();
        }

        public void WriteTarget(Libs.Core.Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        public void WriteTargetLegacy(Libs.Core.Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            throw new NotImplementedException();
        }

        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            throw new NotImplementedException();
        }

        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            throw new NotImplementedException();
        }

        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            // Reports user calibration as off with no measurement mode, without contacting the
            // device.
            calEnable = SensorEnableOnOffEnum.Off;
            measMode = SensorMeasModeEnum.None;
        }

        public IEnumerable<int> GetTargetNumbers(System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> ReadGroupNames()
        {
            throw new NotImplementedException();
        }

        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            throw new NotImplementedException();
        }

        public Libs.Core.BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            throw new NotImplementedException();
        }

        public SensorColorSpaceEnum ReadColorSpace()
        {
            throw new NotImplementedException();
        }

        public SensorColorDifferenceEnum ReadColorDifference()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These per-target overloads ignore targetNumber and forward to the parameterless reads.
        /// </summary>
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            return ReadColorSpace();
        }

        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            return ReadColorDifference();
        }

        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            return ReadCustomIndexes();
        }

        /// <summary>
        /// The illuminants of the series' display conditions, built once and cached.
        /// </summary>
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            // Lazy cache: the first call builds the eleven-illuminant list and stores it, and
            // later calls return that same list. SetUp calls this last, so the list exists once
            // setup is done.
            return _availableIlluminants ?? (_availableIlluminants = new List<IlluminantEnum>
            {
                IlluminantEnum.A, IlluminantEnum.C, IlluminantEnum.D50, IlluminantEnum.D65, IlluminantEnum.F2, IlluminantEnum.F6,
                IlluminantEnum.F7, IlluminantEnum.F8, IlluminantEnum.F10, IlluminantEnum.F11, IlluminantEnum.F12,
            });
        }

        public int ReadWarningLevel()
        {
            throw new NotImplementedException();
        }

        public void WriteWarningLevel(int warningLevel)
        {
            throw new NotImplementedException();
        }

        public Libs.Core.Target ReadTarget(int targetNumber)
        {
            throw new NotImplementedException();
        }

        public bool ReadTargetProtect()
        {
            throw new NotImplementedException();
        }

        public void WriteTargetProtect(bool isTargetProtect)
        {
            throw new NotImplementedException();
        }

        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null)
        {
            throw new NotImplementedException();
        }

        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Libs.Core.Target target)
        {
            throw new NotSupportedException();
        }

        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Libs.Core.Target target, int targetNumber)
        {
            throw new NotSupportedException();
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum specularComponent, CM2600dUvConditionEnum uvCondition, CM2600dUvCutEnum uvCut, CM2600dMeasCondModeEnum measCondMode)
        {
            // These overloads update only the condition properties they take. The others, and
            // _measurementMode, keep their values, and no SDK command is sent.
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            UvCondition = uvCondition;
            UvCut = uvCut;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum specularComponent, CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea, CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            MeasCondMode = measCondMode;
        }

        protected void UpdateMeasurementConditionDataProperty(CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum specularComponent)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
        }

        public bool IsRemoteDataExistence()
        {
            // Always false.
            return false;
        }

#pragma warning disable S1168 // 処理ロジックを見直して、空の配列を返すように変更する
#pragma warning disable CA1822 // メンバーを static に設定します
        public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
#pragma warning restore CA1822 // メンバーを static に設定します
#pragma warning restore S1168 // 処理ロジックを見直して、空の配列を返すように変更する
        {
            // Always succeeds, handing back a newly created ObservationConditionItem with its
            // default contents.
            condition = new ObservationConditionItem();
            return true;
        }

        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Evaluation evaluation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ClearはDisplay消去
        /// 中身は無し
        /// </summary>
        public void DisplayClear()
        {
        }

        public bool IsJobTargetNumber(int targetNumber)
        {
            // No target number is treated as a job target.
            return false;
        }

        public void WriteTargetForJob(Libs.Core.Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            throw new NotSupportedException();
        }

        public MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Returns the measured data unchanged.
            return data;
        }

        public void WriteJobHeader(in JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        public void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotSupportedException();
        }

        public void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 2500cds/2500cdsno/2600cdsでは未使用
        /// </summary>
        public bool CheckConnection()
        {
            // Always reports a live connection without contacting the SDK.
            return true;
        }

        public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
        {
            // Demoセンサーだからといって本メソッドをNotImplementedExceptionにすると、まだ未作成のDemoセンサーが動作不能になるので、本クラスは空実装とする。
        }

        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            // Always false, whatever target number is given.
            return false;
        }

        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            throw new NotSupportedException();
        }

        public void WriteTargetLegacy(int targetNumber, Libs.Core.Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        public CalibrationDataInfo GetWhiteCalibrationData(int ch)
        {
            throw new NotSupportedException();
        }

        public void DeleteWhiteCalibrationData(int ch)
        {
            throw new NotSupportedException();
        }

        public void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData)
        {
            throw new NotSupportedException();
        }

        public int ReadCalibrationInterval()
        {
            throw new NotSupportedException();
        }

        public void WriteCalibrationInterval(int interval)
        {
            throw new NotSupportedException();
        }

        public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data)
        {
            throw new NotSupportedException();
        }

        public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            throw new NotSupportedException();
        }


        public CalibrationHistory GetMeasurementInt()
        {
            // Builds a CalibrationHistory from the current condition properties. For a non-CM2500c
            // variant with area MAV and component SCE, the area becomes 17, specular 2 and UV 8;
            // any other area gives 13. A specular value outside the three listed cases leaves that
            // field at its default. CM2500c variants always report area 2 and specular 0.
            var m = new CalibrationHistory();

            if (CM2600dDeviceVariationUtils.IsCM2500c(_info))
            {
                // indexの項目は自動判定では報告されない
                m.MeasurementArea = 2;
                m.SpecularComponent = 0;
            }
            else
            {
                m.MeasurementArea = ((MeasurementArea == CM2600dMeasurementAreaEnum.MAV) ? 17 : 13);


                switch (SpecularComponent)
                {
                    case CM2600dSpecularComponentEnum.SCI: m.SpecularComponent = 1; break;
                    case CM2600dSpecularComponentEnum.SCE: m.SpecularComponent = 2; break;
                    case CM2600dSpecularComponentEnum.SCI_SCE: m.SpecularComponent = 101; break;
                }
            }
            // DFS/DRSのインデックスの項目は自動判定では報告されない
            // 端末内部からの報告
            m.MeasurementType = 0;
            if (CM2600dDeviceVariationUtils.IsCM2500c(_info))
            {
                // On CM2500c the UV code follows UvCondition: for example, Full_Cut gives 102 and
                // Full_Cut_Adjust gives 105. Any other value leaves the field unset.
                switch (UvCondition)
                {
                    case CM2600dUvConditionEnum.Full: m.UvCondition = 8; break;
                    case CM2600dUvConditionEnum.Cut: m.UvCondition = 11; break;
                    case CM2600dUvConditionEnum.Adjust: m.UvCondition = 1; break;
                    case CM2600dUvConditionEnum.Full_Cut: m.UvCondition = 102; break;
                    case CM2600dUvConditionEnum.Full_Cut_Adjust: m.UvCondition = 105; break;
                    default: break;
                }
            }
            else
            {
                // Every other variant reports 8, whatever UvCondition holds.
                m.UvCondition = 8;
            }

            return m;
        }

        public SensorUserIlluminantMultiData GetUserIlluminantMulti(int num)
        {
            throw new NotSupportedException();
        }

        public void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum)
        {
            throw new NotSupportedException();
        }

        public void SetShutDownDisable()
        {
            throw new NotSupportedException();
        }

        public void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData)
        {
            throw new NotSupportedException();
        }

        public void SetUserIndex(SensorUserIndexData sensorUserIndexData)
        {
            throw new NotSupportedException();
        }

        public void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature)
        {
            // ANCだとシリアルポートでエラーを吐いていたが、Demoは処理しない。
        }

        public void SetPointerEnable(bool enable, bool frameEnable)
        {
            // 2600のシリーズなので何もしません。
        }

        public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="DemoAbstractCM2600dSeries"/> class.
        /// </summary>
        static DemoAbstractCM2600dSeries()
        {
            // The static constructor runs once, before the type is first used; instances only read
            // these tables afterwards.
            _measurementConditionToMeasurementModeDictionary = new Dictionary<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>, CM2600dMeasurementModeEnum>()
            {
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full), CM2600dMeasurementModeEnum.SCI },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut), CM2600dMeasurementModeEnum.SCI_SCICut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust), CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full_Cut), CM2600dMeasurementModeEnum.SCI_SCICut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full_Cut_Adjust), CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust },

                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full), CM2600dMeasurementModeEnum.SCI_SCE },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Cut), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Adjust), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full_Cut), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full_Cut_Adjust), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },

                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Full), CM2600dMeasurementModeEnum.SCI_SCE },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Adjust), CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },
            };
            _measurementModeToMeasurementConditionDictionary = new Dictionary<CM2600dMeasurementModeEnum, Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>()
            {
                { CM2600dMeasurementModeEnum.SCI, Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full)  },
                { CM2600dMeasurementModeEnum.SCI_SCE, Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full)  },
                { CM2600dMeasurementModeEnum.SCI_SCICut, Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut) },
                { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut, Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Cut) },
                { CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust, Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust) },
                { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust, Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Adjust) },
            };

            // Bound here so that CommandResponseExceptionNotify can look up responses from any
            // instance.
            _errorCodeTable = CM2600dErrorCode.ErrorCodeTable;
        }

        #region ISensorインタフェースとメンバー名が同じところ

        /// <summary>
        /// Explicit ISensor members for the signatures with in parameters. Interface calls land
        /// here and forward to the public methods of the same name, so both paths behave the same.
        /// </summary>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data) => SetWhiteCalibrationData(condition, whiteCalId, data);

        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data) => SetUserCalibrationData(condition, userCalId, data);

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo) => ReadJobInfo(jobNum, out jobInfo);

        void ISensor.ClearJobInfo(in int jobNum) => ClearJobInfo(jobNum);

        void ISensor.WriteJobHeader(in JobInfo jobInfo) => WriteJobHeader(jobInfo);

        void ISensor.WriteJobStep(int jobNum, in IJobStep step) => WriteJobStep(jobNum, step);

        void ISensor.WriteJobImage(int jobNum, in JobImage image) => WriteJobImage(jobNum, image);
        #endregion
    }
}
