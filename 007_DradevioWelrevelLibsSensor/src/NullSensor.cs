/*
 * Supplies one process-wide ISensor object that reports itself as a demo device with no
 * connection. IsDemo is true, Mode is Demo, CheckConnection and CanEmitLight return false, and
 * FinderImage is null. The static constructor builds the only instance, and callers reach it
 * through Instance because the constructor is private. A few flags are plain read-write fields, so
 * a value written through Instance is seen by every other holder of it. Descriptor properties such
 * as Info and Status build a new default object on each read. Every other operation, Dispose
 * included, throws NotImplementedException, so callers must branch on IsDemo or CheckConnection
 * before reaching one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Core = DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public class NullSensor : ISensor, IDisposable
    {
        /// <summary>
        /// Runs once, before the type is first used, so _instance is assigned before Instance can
        /// be read; the runtime also ensures it runs at most once even when several threads touch
        /// the type.
        /// </summary>
        static NullSensor()
        {
            _instance = new NullSensor();
        }

        /// <summary>
        /// Private, so no code outside the class can create a second object; Instance is the only
        /// way to obtain one.
        /// </summary>
        private NullSensor()
        {
        }

        /// <summary>
        /// Holds the one object built by the static constructor; readonly keeps it from being
        /// replaced afterwards.
        /// </summary>
        private static readonly NullSensor _instance;

        /// <summary>
        /// Starts false and changes only through the property setter, which stores any value
        /// without checks or side effects.
        /// </summary>
        private bool _underAppCommandInTriggerMeasurementProcess;
        /// <summary>
        /// Starts at 0; the setter has no range check, so negative or very large thresholds are
        /// stored as given.
        /// </summary>
        private int _isLowLightThreshold;
        private bool _isDecreaseInLight;
        /// <summary>
        /// Like the other bool flags here it starts false; nothing in this class reads it except
        /// the getter.
        /// </summary>
        private bool _isDecreaseInLightMessage;
        /// <summary>
        /// Starts at default(DateTime), which is DateTime.MinValue, until a caller writes a time
        /// through the property.
        /// </summary>
        private DateTime _isDecreaseInLightTime;
        /// <summary>
        /// Starts at the enum's zero value until HazeBackingType is assigned.
        /// </summary>
        private Core.Property.HazeBackingEnum _hazeBackingType;

        /// <summary>
        /// Returns the same object on every read, so a flag set through one reference is visible
        /// through all others.
        /// </summary>
        public static NullSensor Instance { get { return _instance; } }

        /// <summary>
        /// Get-only with an initializer, so it is true from construction and cannot be changed.
        /// </summary>
        public bool IsDemo { get; } = true;

        /// <summary>
        /// Returns the object itself. Code that unwraps RealSensor to test for extra interfaces, as
        /// PointerLedResetter does, therefore examines this same object.
        /// </summary>
        public ISensor RealSensor { get { return this; } }

        public bool UnderAppCommandInTriggerMeasurementProcess
        {
            get { return _underAppCommandInTriggerMeasurementProcess; }
            // Stores the value as given; no measurement state in this class depends on it.
            set { _underAppCommandInTriggerMeasurementProcess = value; }
        }

        /// <summary>
        /// Get-only and initialized to false, so this object always reports that no additional
        /// trigger measurement is needed.
        /// </summary>
        public bool IsNeedAdditionalTriggerMeasurement { get; } = false;

        /// <summary>
        /// Fixed false, with no setter, like IsInstrumentInitialization and IsShowUserCalibration
        /// below.
        /// </summary>
        public bool IsInstrumentSettings { get; } = false;

        public int IsLowLightThreshold
        {
            get { return _isLowLightThreshold; }
            // Any int is accepted; nothing here compares light readings against it.
            set { _isLowLightThreshold = value; }
        }

        public bool IsInstrumentInitialization { get; } = false;

        public bool IsShowUserCalibration { get; } = false;

        public bool IsDecreaseInLight
        {
            get { return _isDecreaseInLight; }
            // Written and read back unchanged; setting it has no effect on
            // IsDecreaseInLightMessage or IsDecreaseInLightTime.
            set { _isDecreaseInLight = value; }
        }

        public bool IsDecreaseInLightMessage
        {
            get { return _isDecreaseInLightMessage; }
            set { _isDecreaseInLightMessage = value; }
        }

        public DateTime IsDecreaseInLightTime
        {
            get { return _isDecreaseInLightTime; }
            // Callers that measure elapsed time from this value get a span from DateTime.MinValue
            // if they read it before writing it.
            set { _isDecreaseInLightTime = value; }
        }

        /// <summary>
        /// Builds a new SensorInfo on every read, so two reads never return the same reference, and
        /// changes made to one result are not kept for the next read.
        /// </summary>
        public ISensorInfo Info { get { return new SensorInfo(); } }

        /// <summary>
        /// Also builds a fresh object per read, as Info does; cache the result if the same instance
        /// is needed twice.
        /// </summary>
        public ISensorCapability Capability { get { return new SensorCapability(); } }

        public ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition { get { return new SensorCapabilityOnDeviceCondition(); } }

        public ISensorWarningStatus Warnings { get { return new SensorWarningStatus(); } }

        /// <summary>
        /// Each read creates a new SensorStatus, so comparing two reads by reference always gives
        /// false.
        /// </summary>
        public ISensorStatus Status { get { return new SensorStatus(); } }

        /// <summary>
        /// Builds a SensorMode with SensorModeEnum.Demo on each read, which agrees with IsDemo
        /// being true.
        /// </summary>
        public ISensorMode Mode { get { return new SensorMode(SensorModeEnum.Demo); } }

        public Core.Property.HazeBackingEnum HazeBackingType
        {
            get { return _hazeBackingType; }
            // Kept only in the backing field; the value is shared by every user of Instance.
            set { _hazeBackingType = value; }
        }

        public Bitmap FinderImage
        {
            // Always null, so callers must handle a null Bitmap before drawing or disposing it.
            get { return null; }
        }

        public bool IsUserIndexSetting
        {
            // Fixed false and computed without a backing field, unlike the settable flags above.
            get { return false; }
        }

        /// <inheritdoc />
        public bool CanEmitLight() { return false; }

        /// <inheritdoc />
        public bool CheckConnection()
        {
            // Reports no connection; CanEmitLight also returns false, so
            // OneShotMeasurement.Execute polls it 200 times at 50 ms, about 10 seconds in all, and
            // then throws rather than measuring.
            return false;
        }

        /// <inheritdoc />
        public void ClearJobInfo(in int jobNum)
        {
            // Throws for any job number; the in parameter only passes the value read-only.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void CloseFinder()
        {
            // Throws even though FinderImage is null, so a finder close step has to be skipped for
            // this object rather than called on it.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null)
        {
            // Throws before the date range or the optional readSampleParameter is examined, so
            // passing null and passing ReadSampleParameter.None end the same way.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DarkCalibration()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DeleteSapmle(int sampleNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DeleteTarget(int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DeleteWhiteCalibrationData(int ch)
        {
            // Throws for every channel number, valid or not.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DisplayClear()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Core.QC.Evaluation evaluation)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Throws, so putting Instance in a using block or disposing it at shutdown raises
            // NotImplementedException.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void EndSensorTriggerMeasurementMode()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            // Throws instead of returning false, so the result cannot be used to skip illuminant
            // handling.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            // Throws before any of the three out parameters receives a value, so the caller gets
            // no default job settings.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public void GetFinderImage()
        {
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public void GetJobInfoCount(out int jobInfoCount)
        {
            // No count is produced; the exception leaves jobInfoCount without a value from this
            // method.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public CalibrationHistory GetMeasurementInt()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<int> GetSampleNumbers()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource)
        {
            // The cancellation source is never consulted; the call throws at once.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            // Throws for any averaging count, zero included, and does not return primaryData.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public IEnumerable<Core.QC.ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            // Neither userCalId nor data is assigned; the method exits by throwing.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public CalibrationDataInfo GetWhiteCalibrationData(int ch)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data)
        {
            // This overload throws just as the channel-based one above does.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void GlossCalibration()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void InstrumentInitialization()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsActiveAnnualCalibrationInvoke()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            // Throws for any target number and UUID, including a null UUID.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsJobTargetNumber(int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsRemoteDataExistence()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsSkipZeroCalibration()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            // Throws, so neither the bool result nor the out condition is produced.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsUseSdk()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool IsUseViewFinder()
        {
            throw new NotImplementedException();
        }
        
        
        
        /// <inheritdoc />
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            // Throws; a measurement cannot be taken through this object by any path.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public MeasuredData MeasureOneTime()
        {
            // OneShotMeasurement.Execute never reaches this call for this object, because
            // CanEmitLight returns false first.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Throws for any input, null included; the argument is not returned.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void OpenFinder()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public int ReadCalibrationInterval()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            // Both overloads throw, whether or not a target number is given.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorColorSpaceEnum ReadColorSpace()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public Core.BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            // Throws before measuredData is examined, so a null argument gives the same exception.
            throw new NotImplementedException();
        }
        
        /// <inheritdoc />
        public IEnumerable<string> ReadGroupNames()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            // jobInfo gets no value because the method exits by throwing.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void ReadMeasurementConditionFromSensor()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            // Throws before relationTargetNumber or sensorErrorCode receives a value, so no error
            // code is returned alongside the exception.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public Target ReadTarget(int targetNumber)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public Target ReadTarget(int targetNumber, Core.QC.DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            // Throws before groupList or sensorErrorCode receives a value.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public bool ReadTargetProtect()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            // The default -1 and any explicit target number both lead to the exception.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public int ReadWarningLevel()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The condition is not stored; ReadAndGetMeasurementCondition would throw in any case.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            // Throws whatever the data array holds, including null or an empty array.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserIlluminantDocumentData(Core.QC.UserIlluminantDocumentData userIlluminantDocumentData)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            // Throws before either callback is kept, so onMeasured and onMeasuredError are never
            // called, and UnderAppCommandInTriggerMeasurementProcess is left unchanged.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            // The optional groupList makes no difference; both UpdateTarget overloads throw.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void UserCalibration()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WhiteCalibration()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteCalibrationInterval(int interval)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteJobHeader(in JobInfo jobInfo)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteTarget(Target target, int targetNumber, int[] groupList = null)
        {
            // Throws with or without groupList; no target is written.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // Both WriteTargetLegacy overloads throw whatever their argument order.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteTargetProtect(bool isTargetProtect)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void WriteWarningLevel(int warningLevel)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
        {
            // This overload, which takes a list, throws just as the single-document one does.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public SensorUserIlluminantMultiData GetUserIlluminantMulti(int num)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetShutDownDisable()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData)
        {
            // The out dictionary is never created, so the caller gets no user index data.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetUserIndex(SensorUserIndexData sensorUserIndexData)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
        {
            // Neither the temperature nor the humidity string is assigned before the exception.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public void SetPointerEnable(bool enable, bool frameEnable)
        {
            throw new NotImplementedException();
        }

        public void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature)
        {
            // Throws whichever flag value is passed.
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            throw new NotImplementedException();
        }
    }
}
