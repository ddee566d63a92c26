/*
 * Provides the abstract base for demo CM700d-series sensors. It implements ISensor and
 * ISensorInspection by sending calibration, status, measurement-condition and measurement calls to
 * one static DemoLegacySdk instance. Each string response from the SDK is checked against a static
 * error-code table, and a listed code is thrown as an exception. Derived classes supply the
 * capability objects, the model name, the area-enum conversions and the generic condition
 * handling. Before use, DemoLegacySdk must be assigned, GetSensorIdentification should fill the
 * wavelength data that measurement relies on, and SetCalibrationDateTable must create the date
 * table that status refreshes and condition changes read. Most of the remaining interface members
 * either throw or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using System.Runtime.CompilerServices;
using System.Drawing;
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// IsDemo and CheckConnection are fixed to true here. BindableBase supplies the PropertyChanged
    /// notifications raised by the private setters of the measurement-condition properties.
    /// </summary>
    public abstract class DemoAbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        #region Static Constant Fields

        /// <summary>
        /// 白色校正板IDの桁数
        /// </summary>
        private static readonly int _whiteCalibrationPlateIdDigits = 8;

        /// <summary>エラーコードテーブル</summary>
        private static readonly Dictionary<string, WelrevelSensorException> _errorCodeTable =
            CM700dErrorCode.ErrorCodeTable;

        #endregion

        #region Instance Fields

        /// <summary>
        /// _info starts as an empty SensorInfo and is filled only by SetSensorInfo. Measurement
        /// reads its WavelengthSize to size every reflectance array, so identification has to come
        /// before measuring.
        /// </summary>
        private SensorInfo _info;
        private SensorCapability _capability;
        private ISensorCapabilityOnDeviceCondition _capabilityOnDeviceCondition;
        /// <summary>
        /// One mutable status object shared by most steps. The constructor seeds it and the
        /// calibration methods write its dates. CalibrationStatusUpdate sets its state,
        /// SetSensorStatus sets CanMeasure, and the trigger methods set IsRemoteTriggerMode. The
        /// same reference is also handed to the measured-data creator.
        /// </summary>
        private SensorStatus _status;
        private SensorWarningStatus _warnings;
        private SensorMode _mode;
        /// <summary>
        /// Starts at NONE and changes only through the MeasurementMode setter. GetMeasCondScieList
        /// reads this field directly to choose which specular components a measurement fetches.
        /// </summary>
        private CM700dConst.CM700dMeasurementModeEnum _measurementMode;
        /// <summary>
        /// Not set in the constructor, so it holds the enum's zero value until a condition is set
        /// or read back from the SDK.
        /// </summary>
        private CM700dConst.CM700dMeasurementAreaEnum _measurementArea;

        /// <summary>測定までの待ち時間(単位[ms])</summary>
        private int _waitingTime;

        /// <summary>測定自動平均回数</summary>
        private int _autoAverageTimes;

        /// <summary>測定手動平均回数</summary>
        private int _manualAverageTimes;

        /// <summary>白色校正板ID</summary>
        private WhiteCalibrationPlateId _whiteCalibrationPlateId;

        /// <summary>
        /// 測定条件ごとの校正情報のセットクラス
        /// </summary>
        private CM700dCalibrationDateTable _calibrationDateTable;

        /// <summary>
        /// 使用可能な照明
        /// </summary>
        private IEnumerable<IlluminantEnum> _availableIlluminants;

        #endregion

        #region Static Members
        /// <summary>
        /// デモ用SDKのインスタンス
        /// </summary>
        private static DemoAbstractInstrument _demoLegacySdk;
        #endregion

        #region Abstract Methods

        /// <summary>
        /// The generic-condition overload is left to each derived class. The five-argument overload
        /// further down is the path in this class that pushes area and mode to the SDK.
        /// </summary>
        [Execute]
        public abstract void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        /// <summary>
        /// Called by SetSensorInfo with the variation read from the instrument; the result becomes
        /// Info.Name.
        /// </summary>
        internal abstract Libs.Core.Property.DeviceModel GetSensorName(DeviceVariation variation);

        /// <summary>
        /// This and the next abstract member convert between external area enums and this model's
        /// area enum; each derived class supplies the mapping.
        /// </summary>
        internal abstract CM700dConst.CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(
            CPR_MeasCondAreaEnum measCondArea);

        internal abstract CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(
            CM700dConst.CM700dMeasurementAreaEnum measurementArea);

        /// <summary>
        /// Called from this base constructor, so an override runs before the derived constructor
        /// body has executed.
        /// </summary>
        protected abstract SensorCapability DecideCapability();

        protected abstract ISensorCapabilityOnDeviceCondition
            CreateSensorCapabilityOnDeviceCondition();

        public abstract IMeasurementCondition ReadAndGetMeasurementCondition();

        #endregion

        #region Constructors

        /// <summary>
        /// The fields are set in dependency order: _mode is assigned before the two capability
        /// factories, so an override can already read Mode. The calibration-date table is not
        /// created here and stays null until SetCalibrationDateTable runs.
        /// </summary>
        protected DemoAbstractCM700dSeries(SensorMode sensorMode)
        {
            _info = new SensorInfo();
            _mode = sensorMode;
            _capability = DecideCapability();
            _capabilityOnDeviceCondition = CreateSensorCapabilityOnDeviceCondition();
            // Initial status: light emission allowed, white calibration reported as not done, and
            // a maximum of 1000 targets. The calibration state is replaced at the first
            // StatusUpdate whose SDK code matches one of the four mapped cases.
            _status = new SensorStatus
            {
                EmitLightStatus = true,
                CalibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted,
                MaximumTargetCount = 1000
            };
            // Both warnings start cleared, and no member of this class changes them afterwards.
            _warnings = new SensorWarningStatus
            {
                BatteryLow = SensorWarning.NoWarning,
                LampPowerForColorIsLow = SensorWarning.NoWarning
            };
            // With NONE, GetMeasCondScieList returns a single element holding the specular enum's
            // zero value until a real mode is set.
            _measurementMode = CM700dConst.CM700dMeasurementModeEnum.NONE;
        }

        #endregion

        #region Properties

        /// <summary>センサーを返却</summary>
        public ISensor RealSensor => this;

        /// <summary>
        /// These properties expose the concrete objects as read-only interfaces, while this class
        /// keeps mutating the same instances in place.
        /// </summary>
        public ISensorInfo Info => _info;

        public ISensorCapability Capability => _capability;

        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition => _capabilityOnDeviceCondition;

        public ISensorStatus Status => _status;

        public ISensorWarningStatus Warnings => _warnings;

        public ISensorMode Mode => _mode;



        /// <summary>
        /// 測定モードを返却
        /// </summary>
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get => _measurementMode;
            // Prism's SetProperty stores the value and raises PropertyChanged only when it differs
            // from the current one. Setting the same condition again therefore raises no
            // notification.
            private set => SetProperty(ref _measurementMode, value);
        }

        /// <summary>
        /// 測定エリアを返却
        /// </summary>
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get => _measurementArea;
            private set => SetProperty(ref _measurementArea, value);
        }

        /// <summary>
        /// 測定までの待ち時間(単位[ms])を返却
        /// </summary>
        public int WaitingTime
        {
            get => _waitingTime;
            private set => SetProperty(ref _waitingTime, value);
        }

        /// <summary>
        /// 測定自動平均回数を返却
        /// </summary>
        public int AutoAverageTimes
        {
            get => _autoAverageTimes;
            private set => SetProperty(ref _autoAverageTimes, value);
        }

        /// <summary>
        /// 測定手動平均回数を返却
        /// </summary>
        public int ManualAverageTimes
        {
            get => _manualAverageTimes;
            private set => SetProperty(ref _manualAverageTimes, value);
        }

        /// <summary>
        /// 白色校正板IDを返却
        /// </summary>
        public WhiteCalibrationPlateId WhiteCalibrationPlateId => _whiteCalibrationPlateId;

        /// <summary>センサーのモックかどうか</summary>
        public bool IsDemo => true;

        #endregion

        #region Protected Members

        /// <summary>
        /// The backing field is static, so one SDK instance is shared by every instance of every
        /// derived class. It must be assigned before any SDK-calling member runs, otherwise those
        /// calls dereference null.
        /// </summary>
        protected static DemoAbstractInstrument DemoLegacySdk
        {
            get => _demoLegacySdk;
            set => _demoLegacySdk = value;
        }

        #endregion


        #region ISensor メンバー

        /// <summary>
        /// Reading this property or FinderImage throws, so code that reads every ISensor property
        /// has to skip or catch these two.
        /// </summary>
        public GlossCalibrationPlateId GlossCalibrationPlateId => throw new NotSupportedException();

        public System.Drawing.Bitmap FinderImage => throw new NotSupportedException();

        /// <summary>
        /// 測定トリガー実行中フラグ
        /// </summary>
        public bool UnderAppCommandInTriggerMeasurementProcess { get; set; }

        /// <summary>
        /// 追加のトリガー測定が必要かどうか
        /// </summary>
        public bool IsNeedAdditionalTriggerMeasurement => false;

        /// <summary>
        /// 機器設定画面での設定値取得を行う際にtrueとする
        /// </summary>
        public bool IsInstrumentSettings => false;

        /// <summary>
        /// 低輝度測定判定しきい値
        /// </summary>
        public int IsLowLightThreshold { get; set; }

        /// <summary>
        /// Fixed demo answers: instrument initialization and user-index settings are reported as
        /// unavailable, while user calibration is reported as shown.
        /// </summary>
        public bool IsInstrumentInitialization => false;

        public bool IsUserIndexSetting => false;

        public bool IsShowUserCalibration => true;

        /// <summary>
        /// 光量低下判定
        /// </summary>
        public bool IsDecreaseInLight { get; set; }

        /// <summary>
        /// 光量低下判定時のメッセージ出力判定
        /// </summary>
        public bool IsDecreaseInLightMessage { get; set; }


        /// <summary>
        /// 光量低下判定比較用時間
        /// </summary>
        public DateTime IsDecreaseInLightTime { get; set; }

        /// <summary>
        /// The flag is accepted and ignored; nothing is stored.
        /// </summary>
        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
        }

        #endregion

        #region ISensorCommand メンバー

        #region Static Global Methods

        /// <summary>
        /// A static constant false that depends on no instance or SDK state.
        /// </summary>
        public static bool HasUserCalibration()
        {
            return false;
        }
        #endregion

        #endregion

        #region Public Methods

        #region Dispose

        /// <summary>
        /// Nothing is released, and the static SDK instance is neither owned nor cleared by an
        /// instance.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion


        #region CM700dのメソッド

        public void UpdateDarkCalibrationDate()
        {
            // Any response other than "OK" is ignored without raising an error, so both the status
            // date and the table entry keep their previous values.
            if (DemoLegacySdk.GetZeroCalibrationDate(out var calibrationDate) == "OK")
            {
                _status.LastDarkCalibration = calibrationDate;
                // The status is written first and the same value is then stored in the table. The
                // table must already exist, which means SetCalibrationDateTable has to have run.
                _calibrationDateTable.UpdateDarkCalibrationDate(_status.LastDarkCalibration);
            }
        }


        /// <summary>
        /// 0点校正を行なう
        /// </summary>
        [Execute]
        public void DarkCalibration()
        {
            // The steps run in order: SDK calibration, error-code check, date refresh, status
            // refresh. A listed error code throws at the check, so neither the date nor the status
            // is touched.
            var errorCode = DemoLegacySdk.PerformZeroCalibration();
            CommandResponseValidate(errorCode);
            UpdateDarkCalibrationDate();
            StatusUpdate();
        }

        public void UpdateWhiteCalibrationDate()
        {
            // Same pattern as the dark date: only an "OK" response updates the status date and
            // then the table.
            if (DemoLegacySdk.GetWhiteCalibrationDate(out var calibrationDate) == "OK")
            {
                _status.LastWhiteCalibration = calibrationDate;
                _calibrationDateTable.UpdateWhiteCalibrationDate(_status.LastWhiteCalibration);
            }
        }


        /// <summary>
        /// 白板校正を行なう
        /// </summary>
        [Execute]
        public void WhiteCalibration()
        {
            // Mirrors DarkCalibration for the white step, reloading only the white date before
            // status is recomputed.
            var errorCode = DemoLegacySdk.PerformWhiteCalibration();
            CommandResponseValidate(errorCode);
            UpdateWhiteCalibrationDate();
            StatusUpdate();
        }

        /// <summary>
        /// 補正データを利用したユーザ校正、もしくは補正データを利用した白板校正を行なう
        /// </summary>
        [Execute]
        public void UserCalibration()
        {
            // A user calibration reloads the white date, not a separate user date. The user date
            // in status comes only from the table during CalibrationStatusUpdate.
            var errorCode = DemoLegacySdk.PerformUserCalibration();
            CommandResponseValidate(errorCode);
            UpdateWhiteCalibrationDate();
            StatusUpdate();
        }

        /// <summary>
        /// 光沢校正
        /// </summary>
        [Execute]
        public void GlossCalibration()
        {
            // Always throws InvalidOperationException; gloss calibration is not offered by this
            // sensor.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 年1回校正照会が起動するかどうか
        /// </summary>
        /// <returns>起動ならtrue</returns>
        [Execute]
        public bool IsActiveAnnualCalibrationInvoke()
        {
            // Always false, whatever the calibration state.
            return false;
        }

        /// <summary>
        /// ユーザー校正モードを返却
        /// </summary>
        [Execute]
        public CM700dConst.CM700dUserCalibrationModeEnum GetUserCalibrationMode()
        {
            // Always throws InvalidOperationException, so callers cannot query a user-calibration
            // mode from this sensor.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 測定条件を設定する
        /// </summary>
        /// <param name="measuermentArea"></param>
        /// <param name="measurementMode"></param>
        /// <param name="waitingTime"></param>
        /// <param name="autoAverageTimes"></param>
        /// <param name="manualAverageTimes"></param>
        [Execute]
        public void SetMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum measuermentArea,
                                            CM700dConst.CM700dMeasurementModeEnum measurementMode, int waitingTime,
                                            int autoAverageTimes, int manualAverageTimes)
        {
            // The public Execute-marked entry for SetMeasurementConditionMain. MeasureOneTime also
            // reaches the SDK through this overload via SetAverageTimes.
            SetMeasurementConditionMain(measuermentArea, measurementMode, waitingTime, autoAverageTimes, manualAverageTimes);
        }


        /// <summary>
        /// センサーから現在の測定条件を読み込む
        /// </summary>
        [Execute]
        public void ReadMeasurementConditionFromSensor()
        {
            int measurementArea;
            int measurementMode;
            // Both values are read and validated before either property is assigned. A listed
            // error on the second read therefore leaves MeasurementArea and MeasurementMode
            // unchanged.
            var errorCode = DemoLegacySdk.GetMeasurementArea(out measurementArea);
            CommandResponseValidate(errorCode);
            errorCode = DemoLegacySdk.GetSpecularComponent(out measurementMode);
            CommandResponseValidate(errorCode);
            // The raw integers are cast straight to the enums without a range check. The waiting
            // time and both average counts are not read back and keep their last set values. The
            // date table's conditions are not changed in this method.
            MeasurementArea = (CM700dConst.CM700dMeasurementAreaEnum) measurementArea;
            MeasurementMode = (CM700dConst.CM700dMeasurementModeEnum) measurementMode;
        }

        /// <summary>
        /// 現在の測定条件で測定を行なう
        /// </summary>
        /// <returns>測定データ</returns>
        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            // The measurement is started and then polled, and each call is checked against the
            // error table. A listed code throws before any data is read.
            var errorCode = DemoLegacySdk.PerformMeasurement();
            CommandResponseValidate(errorCode);
            errorCode = DemoLegacySdk.PollingMeasurement();
            CommandResponseValidate(errorCode);
            var sciSceMeasurementDataList = new List<CM700dMeasurementReceiveData>();
            // Reused as the out target on every pass; each GetMeasurementData call replaces it.
            List<double> reflectanceValues = null;

            // One pass per specular component chosen by the current mode. SCI or SCE gives one
            // pass, SCI_SCE gives two (SCI, then SCE), and NONE gives one pass with the enum's
            // zero value.
            foreach (var measCondSci in GetMeasCondScieList())
            {
                //測定データを取得
                errorCode = DemoLegacySdk.GetMeasurementData((int)measCondSci, out reflectanceValues);
                // This response is not validated. It is stored in Errcode so that the second loop
                // can flag out-of-range data instead of throwing.
                var sciSceMeasurementData =
                    new CM700dMeasurementReceiveData((int)Info.WavelengthSize, measCondSci)
                        {Errcode = errorCode};
                // The array is sized from Info.WavelengthSize, so the SDK list must hold at least
                // that many values, and any extra ones are ignored. For example, with a size of
                // 31, only the first 31 reflectances are copied.
                var reflectanceValueParameters = new PoweredFloatCommandParameter[(int)Info.WavelengthSize];
                for (var i = 0; i < reflectanceValueParameters.Length; i++)
                {
                    // Each parameter exists only to carry one reflectance as its Value.
                    reflectanceValueParameters[i] = new PoweredFloatCommandParameter(0, 0, "")
                    {
                        Value = reflectanceValues[i]
                    };
                }
                sciSceMeasurementData.SetReflectanceValue(reflectanceValueParameters);
                sciSceMeasurementDataList.Add(sciSceMeasurementData);
            }

            var creator = CM700dDataPropertyCreator.CreateInstanceForDemo();
            var dataPropertyDataList = new List<DataPropertyData>();
            foreach (var data in sciSceMeasurementDataList)
            {
                var isOutOfRange = false;
                // Any code listed in AbstractCM700dSeries.MeasurementOutOfRangeCodes marks that
                // component's data as out of range; every other code leaves the flag false.
                if (AbstractCM700dSeries.MeasurementOutOfRangeCodes.Contains(data.Errcode))
                {
                    isOutOfRange = true;
                }
                // The list keeps the order of sciSceMeasurementDataList, so in SCI_SCE mode the
                // SCI entry comes before the SCE entry.
                dataPropertyDataList.Add(new DataPropertyData(data.SpecularComponent, data.ReflectanceValueList,
                    isOutOfRange));
            }
            // Only the area and the local current time are recorded here. Mode, waiting time and
            // average counts are not copied into this property.
            var measuredDataProperty = new MeasuredDataProperty
            {
                MeasurementArea = MeasurementArea,
                Date = DateTimeOffset.Now
            };

            // The live _info, _status and _warnings objects are passed along with the
            // per-component list, and the demo creator builds the returned MeasuredData from them.
            return creator.CreateMeasuredDataForMeasure(_info, _status,
                _warnings, measuredDataProperty, dataPropertyDataList);
        }

        /// <summary>
        /// 実機機能であるトリガー測定モードを開始する
        /// </summary>
        /// <param name="onMeasured"></param>
        /// <param name="onMeasuredError"></param>
        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured,
            Action<WelrevelRuntimeException> onMeasuredError)
        {
            // Only the Sensor mode may enter trigger mode, and any other mode throws
            // InvalidOperationException. Setting the flag is the only effect: both callbacks are
            // neither stored nor invoked here.
            if (Mode.Mode == Libs.Sensor.SensorModeEnum.Sensor)
            {
                _status.IsRemoteTriggerMode = true;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 実機機能であるトリガー測定モードを終了する
        /// </summary>
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            //トリガーモード状態のフラグをfalseに設定する
            if (Mode.Mode == Libs.Sensor.SensorModeEnum.Sensor)
            {
                // Same mode check as the start method. Unlike the start method, this one is marked
                // Permitted for remote mode.
                _status.IsRemoteTriggerMode = false;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            // Target and sample storage members in this block throw InvalidOperationException.
            // Their out parameters are never assigned, because the throw comes first.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="targetNumber">ターゲットのナンバー</param>
        /// <param name="defaultToleranceCollection">デフォルトの許容値</param>
        /// <param name="readSampleParameter">サンプルパラメーター</param>
        /// <param name="groupList">グループリスト</param>
        /// <param name="sensorErrorCode">エラーコード</param>
        /// <returns>Targetクラスを生成し返却</returns>
        public Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="targetNumber">ターゲットのナンバー</param>
        public void DeleteTarget(int targetNumber)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        /// <returns>サンプル番号のリスト</returns>
        public IEnumerable<int> GetSampleNumbers()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="sampleNumber">読み込むサンプル番号</param>
        /// <param name="readSampleParameter">測定データの読み出し情報</param>
        /// <param name="relationTargetNumber">関連ターゲット番号</param>
        /// <param name="sensorErrorCode">Hathor独自エラーコード</param>
        /// <returns>Sampleクラスを生成し返却</returns>
        public Sample ReadSample(
            int sampleNumber, ReadSampleParameter readSampleParameter,
            out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        public void StartFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種はサポートなし
        /// </summary>
        public void StopFixedTermProcess()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// ゼロ校正実行スキップ可否判定
        /// センサーの状態を確認し、計測可能でない場合にfalseを返す
        /// </summary>
        /// <returns></returns>
        public bool IsSkipZeroCalibration()
        {
            // Returns true only for WhiteCalibrationUnexecuted and CalibrationExecuted.
            // CalibrationUnexecuted, UserCalibrationUnexecuted and any other state give false. It
            // reads Status as last set and does not refresh it from the SDK.
            return Status.CalibrationStatus == SensorCalibrationStatus.WhiteCalibrationUnexecuted ||
                   Status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted;
        }

        /// <summary>
        /// 内蔵貯蔵件数を返却
        /// </summary>
        /// <returns></returns>
        [Execute]
        public int ReadFlashCount()
        {
            // Always throws InvalidOperationException, so no stored-measurement count is
            // available.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 本機種では使用不可。
        /// 定期校正周期の情報を取得
        /// </summary>
        /// <param name="enable">定期校正周期の設定有無</param>
        /// <param name="interval">定期校正周期[年]</param>
        /// <param name="startYear">定期校正周期開始日 年度</param>
        /// <param name="startMonth">定期校正周期開始日 月</param>
        /// <param name="startDay">定期校正周期開始日 日</param>
        [Execute]
        public void GetPeriodicCalibrationInfo(out bool enable, out int interval, out int startYear, out int startMonth, out int startDay)
        {
            // Throws before any out parameter is assigned, so callers receive no periodic
            // calibration values.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// 発光実行可能性判定
        /// センサーの状態を更新し、発光可否を返す
        /// </summary>
        /// <returns></returns>
        [Execute]
        public bool CanEmitLight()
        {
            // StatusUpdate queries the SDK and can throw on a listed code. It never writes
            // EmitLightStatus, and nothing else in this class does either, so the constructor's
            // value is what is returned.
            this.StatusUpdate();
            return this._status.EmitLightStatus;
        }

        /// <summary>
        /// 標準アプリからの測定用SDK使用の有無を返却
        /// 本機種はサポートなし
        /// </summary>
        /// <returns>Falseを返却</returns>
        public bool IsUseSdk()
        {
            return false;
        }

        /// <summary>
        /// 標準アプリからのビューファインダー使用の有無を返却
        /// 本機種はサポートなし
        /// </summary>
        /// <returns>Falseを返却</returns>
        public bool IsUseViewFinder()
        {
            return false;
        }

        /// <summary>
        /// バッキング
        /// </summary>
        public HazeBackingEnum HazeBackingType { get; set; }
        /// <summary>
        /// センサーの状態情報を更新
        /// </summary>
        [Execute]
        public void UpdateSensorStatus()
        {
            // Public Execute-marked route to the same refresh that the calibration methods and
            // CanEmitLight use.
            StatusUpdate();
        }

        /// <summary>
        /// ビューファインダーを開く
        /// 本機種はサポートなし
        /// </summary>
        public void OpenFinder()
        {
            // The viewfinder members throw NotSupportedException, which matches FinderImage
            // throwing and IsUseViewFinder returning false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ビューファインダーを閉じる
        /// 本機種はサポートなし
        /// </summary>
        public void CloseFinder()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ビューファインダーで撮影した画像を取得する
        /// 本機種はサポートなし
        /// </summary>
        public void GetFinderImage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザー照明データを書き込む
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="userIlluminantData">ユーザー照明データ</param>
        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            // Single user illuminants cannot be written or read; both members throw
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザー照明データを読み込む
        /// 本機種はサポートなし
        /// </summary>
        /// <returns></returns>
        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 本体内のサンプルデータを1件削除する
        /// </summary>
        /// <param name="sampleNumber">サンプル番号</param>
        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 機器の初期化を行う
        /// </summary>
        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ジョブ数の取得
        /// </summary>
        /// <param name="jobInfoCount">ジョブ数</param>
        [Execute]
        public void GetJobInfoCount(out int jobInfoCount)
        {
            // The job members throw NotSupportedException before assigning any out parameter.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ジョブ情報の取得
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="jobInfo">ジョブ情報</param>
        [Execute]
        public void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ジョブ情報の削除
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        [Execute]
        public void ClearJobInfo(in int jobNum)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 機能ボタンで使用するジョブの測定条件を取得する
        /// </summary>
        /// <param name="defaultMeasurementCondition">測定条件</param>
        /// <param name="defaultPrimaryObserverIlluminantCondition">ジョブデフォルトメインの条件</param>
        /// <param name="defaultSecondaryObserverIlluminantCondition">ジョブデフォルトサブの条件</param>
        public void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition,
            out Libs.Sensor.Extension.SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition,
            out Libs.Sensor.Extension.SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ジョブに対応しているか判定
        /// 機能ボタンジョブ設定の編集不可項目の要否判定を行う
        /// </summary>
        /// <param name="capability">対応しているジョブ機能</param>
        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }
        #endregion
        #region Protected Methods

        /// <summary>
        /// 校正情報プロパティのセット
        /// </summary>
        protected void SetCalibrationDateTable()
        {
            // Replaces any earlier table with a new one and sets its mode, area and
            // user-calibration flag from the current properties. This has to run before
            // StatusUpdate, either date refresh, or SetMeasurementConditionMain, because all of
            // them use the table.
            _calibrationDateTable = new CM700dCalibrationDateTable();
            _calibrationDateTable.SetConditions(MeasurementMode, MeasurementArea, _status.IsUserCalibrationMode);
            // Dates are loaded only after SetConditions, so the table already carries the current
            // mode, area and flag when they are stored.
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
        }

        /// <summary>
        /// コマンド応答がエラーコードに該当するかどうか検証する
        /// </summary>
        /// <param name="commandResponse">コマンド応答</param>
        private void CommandResponseValidate(string commandResponse)
        {
            // Every SDK response in this class passes through here, so the error-table lookup
            // lives in one place.
            CommandResponseExceptionNotify(commandResponse);
        }

        /// <summary>
        /// 各機種共通のエラーチェック
        /// エラーだった場合はエラー出力
        /// </summary>
        /// <param name="commandResponse">コマンド応答</param>
        /// <param name="callerMemberName">呼び出しメソッドの名前</param>
        /// <param name="callerFilePath">呼び出しメソッドのファイルパス</param>
        /// <param name="callerLineNumber">呼び出しメソッドの行番</param>
        /// <exception cref="WelrevelSensorException"></exception>
        private void CommandResponseExceptionNotify(string commandResponse,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            WelrevelSensorException error = null;
            // Responses not found in the table return normally, so only the codes listed there
            // stop the caller.
            if (_errorCodeTable.TryGetValue(commandResponse, out error))
            {
                // A new exception of the entry's exact runtime type is built by reflection, so the
                // shared table entry itself is never thrown. That type needs a constructor taking
                // the message, message ID and error code in this order. Since the only caller is
                // CommandResponseValidate, the appended text names that method, this file's path
                // and the line of its call.
                throw (WelrevelSensorException)Activator.CreateInstance(error.GetType(), new object[] {
                    error.Message + string.Format("(Called from {0} {1} line {2})", callerFilePath, callerMemberName, callerLineNumber),
                    error.MessageId,
                    error.ErrorCode
                });
            }
        }
        #endregion

        #region Internal Methods

        #region Sensor Identification
        internal void GetSensorIdentification()
        {
            InstrumentInfo instInfo;
            // Instrument info is read and checked first, so a listed error throws before _info
            // changes.
            var errorCode = DemoLegacySdk.GetInstrumentInfo(out instInfo);
            CommandResponseValidate(errorCode);
            SetSensorInfo(instInfo);
        }

        /// <summary>
        /// センサー情報を設定
        /// </summary>
        /// <param name="instInfo">機器情報構造体</param>
        private void SetSensorInfo(InstrumentInfo instInfo)
        {
            // The same DeviceVariation object is passed to GetSensorName and stored in
            // Info.Variation, so the name and the variation always agree.
            var variation = new DeviceVariation(instInfo.Variation);
            _info.Name = GetSensorName(variation);
            _info.Variation = variation;
            _info.Serial = new DeviceSerial(instInfo.Serial.ToString());
            _info.FirmwareVersion = new DeviceFirmwareVersion(
                instInfo.FirmVersionMajor,
                instInfo.FirmVersionMinor,
                instInfo.FirmVersionFree,
                "."
            );
            _info.WavelengthFrom = new SensorWavelengthFrom(instInfo.WaveLengthStart);
            _info.WavelengthTo = new SensorWavelengthTo(instInfo.WaveLengthEnd);
            _info.WavelengthPitch = new SensorWavelengthPitch(instInfo.WaveLengthPitch);
            // SpectrumDataCount becomes WavelengthSize. MeasureByCurrentMeasurementCondition uses
            // it as the number of reflectance values read per specular component.
            _info.WavelengthSize = new SensorWavelengthSize(instInfo.SpectrumDataCount);
        }
        #endregion
        #region Common Sensor Status
        /// <summary>
        /// This refresh and StatusUpdateForFixedTermProcess share one body; only the latter carries
        /// a high-priority Execute attribute.
        /// </summary>
        protected void StatusUpdate()
        {
            StatusUpdateMain();
        }

        /// <summary>
        /// 定期処理用のセンサー状態取得
        /// </summary>
        [Execute(Priority = ExecuteAttributeBase.PriorityEnum.High)]
        private void StatusUpdateForFixedTermProcess()
        {
            StatusUpdateMain();
        }

        private void StatusUpdateMain()
        {
            int whiteCalibrationExistence;
            // The SDK integer is validated first and then cast to
            // STR_WhiteCalibrationExistenceEnum without a range check. A listed error throws
            // before status changes.
            var errorCode = DemoLegacySdk.GetCalibrationStatus(out whiteCalibrationExistence);
            CommandResponseValidate(errorCode);
            SetSensorStatus((STR_WhiteCalibrationExistenceEnum)whiteCalibrationExistence);
        }

        private void SetSensorStatus(STR_WhiteCalibrationExistenceEnum whiteCalibrationExistence)
        {
            CalibrationStatusUpdate(whiteCalibrationExistence);
            // CanMeasure is derived after the state has been set, so it is true only when the
            // state is CalibrationExecuted. An unmapped code keeps the earlier state, and
            // CanMeasure follows that state.
            _status.CanMeasure = _status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted;
        }

        private void CalibrationStatusUpdate(STR_WhiteCalibrationExistenceEnum whiteCalibrationExistence)
        {
            // The dates come from the table, not directly from the SDK. They therefore reflect the
            // last successful date refreshes stored in it.
            _status.LastDarkCalibration = _calibrationDateTable.GetLastDarkCalibrationDate();
            _status.LastWhiteCalibration = _calibrationDateTable.GetLastWhiteCalibrationDate();
            _status.LastUserCalibration = _calibrationDateTable.GetLastUserCalibrationDate();

            // Four codes map to four states. Nothing valid gives CalibrationUnexecuted. Dark valid
            // with white invalid gives WhiteCalibrationUnexecuted. Dark valid with user invalid
            // gives UserCalibrationUnexecuted. MeasurementPossible gives CalibrationExecuted. Any
            // other value falls through and leaves CalibrationStatus as it was.
            switch (whiteCalibrationExistence)
            {
                case STR_WhiteCalibrationExistenceEnum.DarkCalInvalid_WhiteCalInvalid_UserCalInvalid:
                    _status.CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
                    break;
                case STR_WhiteCalibrationExistenceEnum.DarkCalValid_WhiteCalInvalid:
                    _status.CalibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted;
                    break;
                case STR_WhiteCalibrationExistenceEnum.DarkCalValid_UserCalInvalid:
                    _status.CalibrationStatus = SensorCalibrationStatus.UserCalibrationUnexecuted;
                    break;
                case STR_WhiteCalibrationExistenceEnum.MeasurementPossible:
                    _status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// SCI、SCEの配列
        /// </summary>
        /// <returns>SCI、SCEの配列</returns>
        private CM700dConst.CM700dSpecularComponentEnum[] GetMeasCondScieList()
        {
            CM700dConst.CM700dSpecularComponentEnum[] ScieCategory;

            // Fallback for NONE or any unlisted mode: a one-element array whose element is the
            // enum's default zero value.
            CM700dConst.CM700dSpecularComponentEnum[] measCondList = new CM700dConst.CM700dSpecularComponentEnum[1];

            var measCondSciList = new CM700dConst.CM700dSpecularComponentEnum[]
            {
                CM700dConst.CM700dSpecularComponentEnum.SCI
            };

            var measCondSceList = new CM700dConst.CM700dSpecularComponentEnum[]
            {
                CM700dConst.CM700dSpecularComponentEnum.SCE
            };
            var measCondSciSceList = new CM700dConst.CM700dSpecularComponentEnum[]
            {
                CM700dConst.CM700dSpecularComponentEnum.SCI, CM700dConst.CM700dSpecularComponentEnum.SCE
            };

            // Compares the field directly. Fresh arrays are built on every call, so callers may
            // modify the result without affecting later calls.
            if (_measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI)
            {
                ScieCategory = measCondSciList;
            }
            else if (_measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCE)
            {
                ScieCategory = measCondSceList;
            }
            else if (_measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                ScieCategory = measCondSciSceList;
            }
            else
            {
                ScieCategory = measCondList;
            }
            return ScieCategory;
        }

        /// <summary>
        /// 白色校正板ID情報を更新する
        /// </summary>
        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            int number;
            // The plate number is validated, then wrapped with the fixed digit count. The same
            // object is stored both in the property and in status. A listed error throws before
            // either one changes.
            var dllret = DemoLegacySdk.GetWhiteCalibrationPlateId(out number);
            CommandResponseValidate(dllret);
            _whiteCalibrationPlateId = new WhiteCalibrationPlateId(number, _whiteCalibrationPlateIdDigits);
            _status.WhiteCalibrationPlateID = _whiteCalibrationPlateId;
        }

        /// <summary>
        /// 測定条件を設定する
        /// </summary>
        /// <param name="measurementArea"></param>
        /// <param name="measurementMode"></param>
        /// <param name="waitingTime"></param>
        /// <param name="autoAverageTimes"></param>
        /// <param name="manualAverageTimes"></param>
        protected void SetMeasurementConditionMain(CM700dConst.CM700dMeasurementAreaEnum measurementArea,
            CM700dConst.CM700dMeasurementModeEnum measurementMode, int waitingTime,
            int autoAverageTimes, int manualAverageTimes)
        {
            // Area is sent before the specular component. If the specular call fails, the
            // exception leaves every local property unchanged, although the area has already been
            // sent to the SDK.
            var errorCode = DemoLegacySdk.SetMeasurementArea((int) measurementArea);
            CommandResponseValidate(errorCode);
            errorCode = DemoLegacySdk.SetSpecularComponent((int) measurementMode);
            CommandResponseValidate(errorCode);

            // The five properties are set only after both SDK calls pass. The waiting time and
            // both average counts are stored locally and are not sent to the SDK by this method.
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            WaitingTime = waitingTime;
            AutoAverageTimes = autoAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            // The table is re-pointed at the new mode and area. Both dates are then reloaded from
            // the SDK, status is recomputed from the table, and the white-plate ID is refreshed.
            // This requires SetCalibrationDateTable to have run earlier.
            _calibrationDateTable.SetConditions(MeasurementMode, MeasurementArea, _status.IsUserCalibrationMode);
            UpdateDarkCalibrationDate();
            UpdateWhiteCalibrationDate();
            StatusUpdate();
            SetPropertyWhiteCalibrationPlateIdAndData();
        }

        #endregion
        #region Common Functions
        #region Measure
        public MeasuredData MeasureOneTime()
        {
            // The current settings are saved and a single reading is taken with one automatic and
            // one manual average and zero wait; finally then restores the saved values. For
            // example, auto 5, manual 3 and wait 200 measure at 1, 1 and 0, then return to 5, 3
            // and 200.
            var currentAutoAverageTimes = AutoAverageTimes;
            var currentManualAverageTimes = ManualAverageTimes;
            var currentWaitingTime = WaitingTime;

            // Each SetAverageTimes call goes through the full condition setter. It therefore also
            // re-sends area and mode to the SDK and refreshes dates, status and plate ID, and a
            // listed error there throws before any measurement.
            SetAverageTimes(1, 1, 0);
            MeasuredData ret = null;
            try
            {
                ret = MeasureByCurrentMeasurementCondition();
            }
            catch (WelrevelSensorException ex)
            {
                throw ex;
            }
            finally
            {
                SetAverageTimes(currentAutoAverageTimes, currentManualAverageTimes, currentWaitingTime);
            }

            return ret;
        }

        #endregion
        #region Target

        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            // Target writing, user-calibration data and target listing in this block are not
            // available in the demo and throw.
            throw new NotSupportedException();
        }

        public void WriteTarget(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        public void WriteTargetLegacy(Target target, int targetNumber,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            throw new NotImplementedException();
        }

        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId,
            out double[] data)
        {
            throw new NotImplementedException();
        }

        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            throw new NotImplementedException();
        }

        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            //Dummy
            calEnable = SensorEnableOnOffEnum.Off;
            // Fixed reply of user calibration off and reflectance mode, returned without
            // consulting the SDK.
            measMode = SensorMeasModeEnum.Reflectance;
        }
        #endregion

        public IEnumerable<int> GetTargetNumbers(System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            throw new NotImplementedException();
        }

        private void SetAverageTimes(int autoAverageTimes, int manualAverageTimes, int waitingTime)
        {
            // The argument order differs here: auto, manual and wait map to the auto, manual and
            // waiting-time positions of SetMeasurementCondition, whose parameter list puts the
            // waiting time first. The current area and mode are kept.
            SetMeasurementCondition(MeasurementArea, MeasurementMode, waitingTime, autoAverageTimes, manualAverageTimes);
        }

        /// <summary>
        /// 機器からGroupNamesを取得する
        /// </summary>
        /// <returns>ターゲットの名称リスト</returns>
        public IEnumerable<string> ReadGroupNames()
        {
            // Group names cannot be read or written; both members throw NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// GroupNamesを機器に書き込む
        /// </summary>
        /// <param name="groupNames">ターゲットの名称リスト</param>
        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region CM700dのメソッド
        /// <summary>
        /// 機器上に登録されているデフォルトのグループ番号のリストを取得する
        /// </summary>
        /// <returns>グループ番号のリスト</returns>
        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 観測条件を返却
        /// </summary>
        /// <returns>観測条件</returns>
        public IEnumerable<Libs.Sensor.Extension.SensorObserverIlluminant> ReadObservationIlluminants()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 既定の許容値を取得する
        /// </summary>
        /// <returns>既定の許容値</returns>
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 色空間を返却
        /// </summary>
        /// <returns>色空間(enum)</returns>
        public Libs.Sensor.Extension.SensorColorSpaceEnum ReadColorSpace()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 色差式を返却
        /// </summary>
        /// <returns>色差式(enum)</returns>
        public Libs.Sensor.Extension.SensorColorDifferenceEnum ReadColorDifference()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// カスタム指標を返却
        /// </summary>
        /// <returns>色空間インデックス(enum)</returns>
        public IEnumerable<Libs.Sensor.Extension.SensorCustomIndexEnum> ReadCustomIndexes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 指定したターゲット番号の色空間を返却
        /// </summary>
        /// <returns>色空間(enum)</returns>
        public Libs.Sensor.Extension.SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            // This overload and the next two forward to their parameterless counterparts, which
            // throw NotImplementedException; the target number is never used.
            return ReadColorSpace();
        }

        /// <summary>
        /// 指定したターゲット番号の色差式を返却
        /// </summary>
        /// <returns>色差式(enum)</returns>
        public Libs.Sensor.Extension.SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            return ReadColorDifference();
        }

        /// <summary>
        /// 指定したターゲット番号のカスタム指標を返却
        /// </summary>
        /// <returns>色空間インデックス(enum)</returns>
        public IEnumerable<Libs.Sensor.Extension.SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            return ReadCustomIndexes();
        }

        /// <summary>
        /// 警告レベルの取得
        /// </summary>
        /// <returns>警告レベル(0または1)</returns>
        public int ReadWarningLevel()
        {
            // Warning-level access and the target read, protect and update members that follow
            // throw NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 警告レベルの設定
        /// </summary>
        /// <param name="warningLevel">警告レベル(0または1)</param>
        public void WriteWarningLevel(int warningLevel)
        {
            throw new NotImplementedException();
        }

        public Target ReadTarget(int targetNumber)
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

        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name,
            BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name,
            BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate,
            ReadSampleParameter readSampleParameter = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ターゲットデータの色差用データ取得
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="target">ターゲットデータ</param>
        /// <returns>色差用データ</returns>
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            // Both parametric-coefficient overloads throw NotSupportedException, whatever target
            // is passed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ターゲットデータの色差用データ取得
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="target">ターゲットデータ</param>
        /// <param name="targetNumber">ターゲットナンバー</param>
        /// <returns>色差用データ</returns>
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 測定条件設定データ
        /// </summary>
        /// <param name="measurementCondition">測定データ</param>
        public void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
        }


        /// <summary>
        /// リモート測定モード受信データの有無
        /// </summary>
        /// <returns>測定結果</returns>
        public bool IsRemoteDataExistence()
        {
            // Always false, so no remote-mode data is ever reported as waiting.
            return false;
        }

        /// <summary>
        /// スペクトルタイプかどうか判定 ＆ 観測者視野条件取得
        /// </summary>
        /// <param name="condition">観測者視野条件</param>
        public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            // Always reports a spectrum type and returns a freshly constructed condition item
            // without querying the SDK.
            condition = new ObservationConditionItem();
            return true;
        }

        /// <summary>
        /// 測定データの表示
        /// </summary>
        /// <param name="screenData">画面表示設定</param>
        /// <param name="evaluation">評価結果</param>
        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Libs.Core.QC.Evaluation evaluation)
        {
            // Throws NotSupportedException, while DisplayClear below accepts its call and does
            // nothing.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 測定データの表示クリア
        /// </summary>
        public void DisplayClear()
        {
        }

        /// <summary>
        /// ジョブ用のターゲット番号かどうかを判定
        /// </summary>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public bool IsJobTargetNumber(int targetNumber)
        {
            // No target number is ever treated as a job target.
            return false;
        }

        public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 追加測定のためにトリガー測定データを統合する
        /// </summary>
        /// <param name="autoAverageTimes"></param>
        /// <param name="primaryData"></param>
        /// <returns></returns>
        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 計算済データのモディファイ
        /// </summary>
        /// <param name="data">計算済データ</param>
        /// <returns>モディファイデータ</returns>
        public MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Returns the same instance unchanged.
            return data;
        }

        /// <summary>
        /// ジョブヘッダーを書き込む
        /// </summary>
        /// <param name="jobInfo">ジョブ情報</param>
        public void WriteJobHeader(in JobInfo jobInfo)
        {
            // Job header, step and image writes throw NotSupportedException.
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

        /// <summary>
        /// センサで許容値(QC)が使用可能なListItemの値を取得する
        /// </summary>
        /// <returns>ListItemの値</returns>
        public IEnumerable<Libs.Core.QC.ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 装置とのコネクションが完了しているかを確認する。
        /// </summary>
        ///  <returns>装置とのコネクションが完了している：true, 完了していない：false</returns>
        public bool CheckConnection()
        {
            // Always true, because the demo has no link to verify.
            return true;
        }

        /// <summary>
        /// ユーザー照明データを書き込む。
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="sensorUserIlluminantInfoList">ユーザー照明データ</param>
        public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
        {
        }

        /// <summary>
        /// 測色値内にユーザー照明が存在しているかどうか確認
        /// </summary>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <returns>存在：true</returns>
        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            // Always false, whatever target number is given.
            return false;
        }
        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            // Tolerance lists, white-calibration data channels and the calibration-interval
            // members in this block throw NotSupportedException.
            throw new NotSupportedException();
        }

        public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        public void UpdateTarget(int targetNumber, string name,
            ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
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

        public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId,
            out double[] data)
        {
            throw new NotSupportedException();
        }

        public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId,
            in double[] data)
        {
            throw new NotSupportedException();
        }

        public CalibrationHistory GetMeasurementInt()
        {
            var calibrationInfo = new CalibrationHistory();

            // SAV gives 13, MAV gives 17 and USAV gives 12. Any other area, including the enum's
            // zero value, falls back to 17, the same as MAV.
            switch (MeasurementArea)
            {
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    calibrationInfo.MeasurementArea = 13;
                    break;
                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    calibrationInfo.MeasurementArea = 17;
                    break;
                case CM700dConst.CM700dMeasurementAreaEnum.USAV:
                    calibrationInfo.MeasurementArea = 12;
                    break;
                default:
                    calibrationInfo.MeasurementArea = 17;
                    break;
            }

            // The measurement type is always 0.
            calibrationInfo.MeasurementType = 0;

            //SCI = '1', SCE = '2'
            switch (MeasurementMode)
            {
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                    calibrationInfo.SpecularComponent = 1;
                    break;
                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                    calibrationInfo.SpecularComponent = 2;
                    break;
                case CM700dConst.CM700dMeasurementModeEnum.SCI_SCE:
                    // SCI_SCE maps to 101. For NONE or any other mode, SpecularComponent is not
                    // assigned by this method.
                    calibrationInfo.SpecularComponent = 101;
                    break;
            }

            return calibrationInfo;
        }

        /// <summary>
        /// ユーザー照明データを取得する。
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="num">取得するユーザー照明の番号</param>
        /// <returns>ユーザー照明データ</returns>
        public SensorUserIlluminantMultiData GetUserIlluminantMulti(int num)
        {
            // Multi-slot user illuminants cannot be read or written; both members throw
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザー照明データを書き込む。
        /// 本機種はサポートなし
        /// </summary>
        /// <param name="userIlluminantData">ユーザー照明データ</param>
        /// <param name="inNum">機器番号</param>
        public void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum)
        {
            throw new NotSupportedException();
        }

        public void SetShutDownDisable()
        {
            // Shutdown disabling, user-index access and the calibration-environment query throw
            // NotSupportedException. The setters for temperature saving, pointer and diagnosis
            // accept their calls and ignore them.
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
        }

        public void SetPointerEnable(bool enable, bool frameEnable)
        {
        }

        public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
        {
            throw new NotSupportedException();
        }

        public void SetDiagnosisInfo(Libs.Core.Inspection.IInspectionResultInfo info)
        {
        }

        public void SetDiagnosisDate(System.DateTime dateTime)
        {
        }

        /// <summary>
        /// The illuminants the instrument's TDR reply can name (all but NONE), built once and cached.
        /// </summary>
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            // The first call enumerates TDR_DispCondIllEnum in ascending value order, drops NONE
            // and casts each value by number to IlluminantEnum, so both enums must share those
            // numbers. ToList fixes the result, and later calls on the same instance return the
            // cached list.
            return _availableIlluminants ?? (_availableIlluminants = Enum.GetValues(typeof(TDR_DispCondIllEnum)).Cast<TDR_DispCondIllEnum>()
                .Where(i => i != TDR_DispCondIllEnum.NONE).Select(i => (IlluminantEnum)i).ToList());
        }

        public IEnumerable<float> CheckLampIntensityForColor()
        {
            var lampValue = new List<float>();
            // A new Random is created on every call, so consecutive calls give unrelated values.
            var rand= new Random();
            for (var i = 0; i < 2; i++) //2 is dummy
            {
                // 60%～100%のダミー値
                var dummy = (float) (rand.NextDouble() * 0.4 + 0.6);
                // NextDouble lies in [0, 1), so each value lies in [0.6, 1.0) and never reaches
                // 1.0 itself; for example, a draw of 0.5 gives 0.8.
                lampValue.Add(dummy);
            }

            return lampValue;
        }
        #endregion
        #endregion
    }
}
