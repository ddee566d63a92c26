/*
 * Adapts a handheld color sensor to the application's sensor interfaces by forwarding each
 * operation to the `_sdk` wrapper. Almost every SDK call passes its result code to
 * SetWarningStatus before any value it produced is used. Shared state lives in `_status`, `_info`,
 * `_mode` and a few cached fields that several methods read and write. The measurement paths
 * switch auto-averaging or UV settings, take readings through GetMeasuredData, and then restore
 * the earlier setting. Remote trigger mode runs one background task per start call, which hands a
 * single triggered measurement or error back through stored callbacks.
 */
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public abstract partial class AbstractCM17dSeries : BindableBase, ISensor, IDisposable, ISensorWavelengthCorrection, ISensorInspection
    {
        [Execute]
        public IEnumerable<float> CheckLampIntensityForColor()
        {
            // The SDK fills these three values by reference, and they are returned in lamp order
            // 1, 2, 3.
            float lamp1Intensity = 0;
            float lamp2Intensity = 0;
            float lamp3Intensity = 0;

            SetWarningStatus(_sdk.CheckLampIntensityForColor(ref lamp1Intensity, ref lamp2Intensity, ref lamp3Intensity));
            return new List<float>()
            {
                lamp1Intensity,
                lamp2Intensity,
                lamp3Intensity
            };
        }

        private IEnumerable<int> GetSampleNumbersMain()
        {
            int sampleCount;
            // Samples are numbered from 1, so a count of 3 yields 1, 2, 3 and a count of 0 yields
            // an empty sequence; Enumerable.Range throws ArgumentOutOfRangeException on a negative
            // count.
            SetWarningStatus(_sdk.GetSavedSampleDataCount(out sampleCount));

            return Enumerable.Range(1, sampleCount);
        }

        private IEnumerable<int> GetTargetNumbersMain()
        {
            CMMISDK_SavedTargetList savedTargetList;
            SetWarningStatus(_sdk.GetSavedTargetList(out savedTargetList));
            // Only the first `size` entries of the returned list are valid target numbers; the
            // rest of the buffer is left out of the copy.
            var ids = new int[savedTargetList.size];
            Array.Copy(savedTargetList.list, ids, ids.Length);
            return ids;
        }

        /// <summary>
        /// Takes the extra UV measurement that pairs with an already measured primary reading. The
        /// sensor is switched to UV_100, measured, then put back to UV_CUT400 before the two
        /// readings are merged. The primary data goes first in the merge list.
        /// </summary>
        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            SetWarningStatus(_sdk.SetUvCondition(_CMMISDK_Uv.UV_100));
            SetWarningStatus(_sdk.Measure(MEASUREMENT_TIMEOUT_TIME_MS));
            MeasuredData uvDataTmp = GetMeasuredData(true);

            // With autoAverageTimes = 3, the first reading is added and the loop measures twice
            // more, so three readings are averaged; values of 1 or less keep the single reading.
            if (autoAverageTimes > 1)
            {
                AverageDataBuilder builder = new AverageDataBuilder(AverageDataBuilder.AverageMethod.OnlyAverage, DataAttribute.Averaged);
                builder.AddData(uvDataTmp);
                for (int i = 0; i < autoAverageTimes - 1; i++)
                {
                    SetWarningStatus(_sdk.Measure(MEASUREMENT_TIMEOUT_TIME_MS));
                    builder.AddData(GetMeasuredData(true));
                }
                uvDataTmp = builder.Build();
            }
            SetWarningStatus(_sdk.SetUvCondition(_CMMISDK_Uv.UV_CUT400));
            // Cleared only after the UV setting is restored, so a caller that sees the flag false
            // can rely on the sensor being back in its normal UV condition.
            IsNeedAdditionalTriggerMeasurement = false;
            CM17dDataPropertyCreator creator = new CM17dDataPropertyCreator();
            return creator.MergeMeasuredDatas(new List<MeasuredData> { primaryData, uvDataTmp }, _info);
        }

        [Execute]
        public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
        {
            // The codes are built once and cached in `_usableItemCodes`; later calls return the
            // cached array without asking the sensor again.
            if (_usableItemCodes == null)
            {
                var sensorObserverIlluminants = ReadObservationIlluminantsMain();
                var tolerIds = GetUsableToleranceIds().ToList();
                // Each tolerance id may expand to several list item codes, one per
                // observer/illuminant pair; null results are dropped and duplicates across ids are
                // removed.
                _usableItemCodes = tolerIds.SelectMany(tolerId =>
                    ConvertSensorToleranceIdUtility.ToListItemCode(tolerId, sensorObserverIlluminants)).Where(x => x != null).Distinct().ToArray();
            }
            return _usableItemCodes;
        }

        [Execute]
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            // Both lookups map application enums to sensor enums; the pair then selects the list
            // of calibration data types, and only its first entry is read.
            CM17dMeasurementAreaEnum measurementArea = _measAreaToCM17dMeasArea[condition.MeasArea];
            CM17dSpecularComponentEnum specularComponent = _specularComponentToCM17dSpecularComponent[condition.SpecularComponent];
            _CMMISDK_CalDataType dataType = _CMMISDK_CalDataType.CALTYPE_MAV_SCI;
            if (_measurementAreaCalDataDictionary[(measurementArea, specularComponent)].Length == 0)
            {
                throw new NotImplementedException();
            }
            dataType = _measurementAreaCalDataDictionary[(measurementArea, specularComponent)][0];

            CMMISDK_Data calData = new CMMISDK_Data()
            {
                data = new double[_info.WavelengthSize]
            };
            // The returned identifier and spectrum come straight from the SDK; the plate id in
            // `_status` is updated only when a non-empty identifier comes back.
            var ret = _sdk.GetUserCalibrationData(ref dataType, out userCalId, out calData);
            SetWarningStatus(ret);
            data = calData.data;
            if (!string.IsNullOrEmpty(userCalId))
            {
                _status.UserCalibrationPlateID = new UserCalibrationPlateId(userCalId, WHITE_CALIBRATION_PLATE_ID_DIGITS);
            }
        }

        [Execute]
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            _CMMISDK_OnOff cM17dOnOff = _CMMISDK_OnOff.OFF;
            var ret = _sdk.GetUserCalibrationEnable(out cM17dOnOff);
            // The on/off value is mapped before its result code is checked, so `calEnable` is
            // assigned even when SetWarningStatus throws.
            calEnable = _cM17dOnOffToEnableOnOff[cM17dOnOff];
            SetWarningStatus(ret);
            _status.IsUserCalibrationMode = (calEnable == SensorEnableOnOffEnum.On);
            // Only reflectance measurement is reported as the user-calibration mode.
            measMode = SensorMeasModeEnum.Reflectance;
        }

        /// <summary>
        /// The static capability methods below describe fixed traits of this sensor family and do
        /// not contact the device.
        /// </summary>
        public static bool HasWhiteCalibrationForCR400()
        {
            return false;
        }

        public CalibrationDataInfo GetWhiteCalibrationData(int ch)
        {
            throw new NotSupportedException();
        }

        public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data)
        {
            throw new NotSupportedException();
        }

        public void GlossCalibration()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public bool IsActiveAnnualCalibrationInvoke()
        {
            // Permitted in remote mode because it only reads the annual calibration flag.
            bool isActive;
            SetWarningStatus(_sdk.GetAnnualCalibration(out isActive));
            return isActive;
        }

        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            // The exception produced by the check is discarded; callers get only the boolean
            // result.
            return IsDupulicateTargetUuidMain(targetNumber, dataUuid, out UuidSensorException uuidEx);
        }

        public bool IsJobTargetNumber(int targetNumber)
        {
            return IsJobTargetNumberBySensor(targetNumber);
        }

        public bool IsRemoteDataExistence()
        {
            // Trigger data can only exist while remote trigger mode is active and the sensor is
            // not in demo mode; otherwise the SDK is not queried.
            if (!_status.IsRemoteTriggerMode)
            {
                return false;
            }
            if (_mode.Mode == SensorModeEnum.Demo)
            {
                return false;
            }
            _CMMISDK_OnOff cM17dOnOff = _CMMISDK_OnOff.OFF;
            var ret = _sdk.IsTriggerData(out cM17dOnOff);
            SetWarningStatus(ret);
            return cM17dOnOff == _CMMISDK_OnOff.ON;
        }

        public bool IsSkipZeroCalibration()
        {
            // Zero calibration is skipped both when calibration has been executed and when it is
            // marked unexecuted; any other status means it is performed.
            return Status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted || Status.CalibrationStatus == SensorCalibrationStatus.CalibrationUnexecuted;
        }

        public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            // Always reports a spectrum type with an empty condition object.
            condition = new ObservationConditionItem();
            return true;
        }

        public static bool CanUseDemoMode()
        {
            return true;
        }

        public static bool HasGloss()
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

        public static bool HasOpacity()
        {
            return true;
        }

        public static bool IsUseSdkStatic()
        {
            return true;
        }

        /// <summary>
        /// Instance wrappers expose the static capability answers through the interface.
        /// </summary>
        public bool IsUseSdk()
        {
            return IsUseSdkStatic();
        }

        public bool IsUseViewFinder()
        {
            return IsUseViewFinderStatic();
        }

        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            return NormalMeasureOneTime();
        }

        [Execute]
        public MeasuredData MeasureOneTime()
        {
            // The sensor's auto-average count is saved, forced to 1 for a single reading, and
            // written back after the measurement returns.
            var autoAverageTimesSensorBefore = AutoAverageTimesSensor;
            SetAutoAverageTimes(1);

            var ret = NormalMeasureOneTime();

            SetAutoAverageTimes(autoAverageTimesSensorBefore);
            return ret;
        }

        public static IEnumerable<SensorCategory> GetSensorCategories()
        {
            return new List<SensorCategory>()
            {
                SensorCategory.SensorCategory_d8
            };
        }

        [Execute]
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            _CMMISDK_Equation equation = new _CMMISDK_Equation();
            SetWarningStatus(_sdk.GetEquation(out equation));
            // The cast relies on the SDK enum and the application enum sharing underlying values.
            return (SensorColorDifferenceEnum)equation;
        }

        /// <summary>
        /// The target number is ignored; the sensor reports one global setting.
        /// </summary>
        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            return ReadColorDifference();
        }

        public SensorColorSpaceEnum ReadColorSpace()
        {
            _CMMISDK_ColorSpace colorSpace = new _CMMISDK_ColorSpace();
            SetWarningStatus(_sdk.GetColorSpace(out colorSpace));
            return (SensorColorSpaceEnum)colorSpace;
        }

        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            return ReadColorSpace();
        }

        [Execute]
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            // The custom index list is fixed and is not read from the device.
            yield return SensorCustomIndexEnum.MI;
            yield return SensorCustomIndexEnum.WI_E;
            yield return SensorCustomIndexEnum.YI_E;
            yield return SensorCustomIndexEnum.YI_D;
        }

        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            return ReadCustomIndexes();
        }

        [Execute]
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            // Default info is loaded before querying the selection so the tolerance reads below
            // see the defaults.
            SetWarningStatus(_sdk.LoadDefaultInfo());
            IEnumerable<_CMMISDK_ToleranceId> selToleranceIds = null;
            CMMISDK_ToleranceList selected;
            SetWarningStatus(_sdk.GetSelectedTolerance(out selected));
            // Zero slots in the selection array mean no tolerance and are filtered out; this LINQ
            // query is deferred and runs only when GetBankToleranceCollection enumerates it.
            selToleranceIds = ((int[])selected.selected)
                .Where(x => x != 0)
                .Cast<_CMMISDK_ToleranceId>();
            // These delegates let the collection builder fetch tolerance data and parametric
            // coefficients on demand, each fetch still checked through SetWarningStatus.
            Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> getToleranceData = (type, id, tolerId) =>
            {
                SetWarningStatus(_sdk.GetTolerance(type, id, tolerId, out CMMISDK_ToleranceData toleranceData));
                return toleranceData;
            };

            Func<_CMMISDK_ToleranceType, _CMMISDK_ParametricId, CMMISDK_ParametricCoef> getParametricCoef = (type, parametricId) =>
            {
                SetWarningStatus(_sdk.GetParametric(type, parametricId, out CMMISDK_ParametricCoef parametricCoef));
                return parametricCoef;
            };
            var mode = GetMeasurementMode(measuredData);
            var specularComponent = GetSpecularComponent(measuredData);
            var warningLevel = ReadWarningLevel();
            var traits = measuredData.Traits;
            return GetBankToleranceCollection(mode, specularComponent, warningLevel, traits, selToleranceIds, getToleranceData, getParametricCoef);
        }

        private CM17dMeasurementModeEnum GetMeasurementMode(MeasuredData measuredData)
        {
            // Opacity-type data maps to OPACITY; every other type is treated as color-only.
            if (measuredData.Traits.Type == GroupTraitType.Opacity)
            {
                return CM17dMeasurementModeEnum.OPACITY;
            }
            measuredData.HasSpectrumData();
            return CM17dMeasurementModeEnum.COLOR_ONLY;
        }

        /// <summary>
        /// Derives the specular setting from the properties present in the data: two or more
        /// distinct values give SCI_SCE, a single SCI or SCE gives that value, and no property at
        /// all falls back to SCI.
        /// </summary>
        private CM17dSpecularComponentEnum GetSpecularComponent(MeasuredData measuredData)
        {
            var analyzer = new GeneralMeasuredDataAnalyzer();
            var specCompos = analyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            if (specCompos.Count() > 1)
            {
                return CM17dSpecularComponentEnum.SCI_SCE;
            }
            else if (specCompos.FirstOrDefault() == Libs.Core.Property.SpecularComponent.SCI)
            {
                return CM17dSpecularComponentEnum.SCI;
            }
            else if (specCompos.FirstOrDefault() == Libs.Core.Property.SpecularComponent.SCE)
            {
                return CM17dSpecularComponentEnum.SCE;
            }
            return CM17dSpecularComponentEnum.SCI;
        }

        [Execute]
        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            CMMISDK_GroupList groupList;
            SetWarningStatus(_sdk.GetActiveGroup(out groupList));
            // The group array returned by the SDK is exposed directly as the default group
            // numbers.
            return groupList.group;
        }

        [Execute]
        public IEnumerable<string> ReadGroupNames()
        {
            string[] names;
            SetWarningStatus(_sdk.GetMultipleGroupName(out names));
            return names;
        }

        [Execute]
        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            // All names are written in one SDK call, in the order given.
            SetWarningStatus(_sdk.SetMultipleGroupName(groupNames.ToArray()));
        }

        public virtual void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            // The header supplies the target count; with zero or fewer targets jobInfo holds only
            // header data and the image and step lists are not read.
            GetJobInfoHeader(jobNum, out jobInfo, out var targetSize);
            if (targetSize <= 0)
            {
                return;
            }
            // The image list is read first because it produces the target-number-to-image-id map
            // that the step list needs.
            GetJobImageList(jobNum, ref jobInfo, out var imageTargetNumberIdDic);
            GetJobStepList(jobNum, targetSize, imageTargetNumberIdDic, ref jobInfo);
        }

        [Execute]
        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            return ReadObservationIlluminantsMain();
        }

        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            throw new NotSupportedException();
        }

        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            throw new NotSupportedException();
        }

        public Target ReadTarget(int targetNumber)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public Target ReadTarget(int number, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            return ReadTargetMain(number, out groupList, out sensorErrorCode);
        }

        /// <summary>
        /// Returns null rather than an empty array.
        /// </summary>
        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            return null;
        }

        public int ReadWarningLevel()
        {
            int warningLevel = 0;
            SetWarningStatus(_sdk.GetWaringLevel(out warningLevel));
            return warningLevel;
        }

        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void SetMeasurementCondition(CM17dMeasurementModeEnum measurementMode, CM17dSpecularComponentEnum specularComponent, bool isOutputMinus = false)
        {
            // Permitted in remote mode; the work is done by SetMeasurementConditionMain.
            SetMeasurementConditionMain(measurementMode, specularComponent, isOutputMinus);
        }

        public void SetMeasurementSampleImageSaved(bool isImageSaved)
        {
            // The flag is only stored here and is read elsewhere in the class.
            _measurementSampleImageSaved = isImageSaved;
        }

        [Execute]
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            CM17dMeasurementAreaEnum measurementArea = _measAreaToCM17dMeasArea[condition.MeasArea];
            CM17dSpecularComponentEnum specularComponent = _specularComponentToCM17dSpecularComponent[condition.SpecularComponent];
            _CMMISDK_CalDataType dataType = _CMMISDK_CalDataType.CALTYPE_MAV_SCI;
            // Same area and specular mapping as the read path; an empty calibration type list
            // throws, otherwise the first type is written.
            if (_measurementAreaCalDataDictionary[(measurementArea, specularComponent)].Length == 0)
            {
                throw new NotImplementedException();
            }
            dataType = _measurementAreaCalDataDictionary[(measurementArea, specularComponent)][0];

            CMMISDK_Data calData = new CMMISDK_Data()
            {
                data = ConvertUserCalibrationData(data)
            };
            var ret = _sdk.SetUserCalibrationData(ref dataType, userCalId, calData);
            SetWarningStatus(ret);
            // The plate id in `_status` is replaced after the write even when `userCalId` is
            // empty.
            _status.UserCalibrationPlateID = new UserCalibrationPlateId(userCalId, WHITE_CALIBRATION_PLATE_ID_DIGITS);
        }

        [Execute]
        public int GetTraceabilityForDiagnosis()
        {
            int tmpNum;
            SetWarningStatus(_sdk.GetTraceabilityForDiagnosis(out tmpNum));
            return tmpNum;
        }

        [Execute]
        public WAAHistory GetTraceabilityForDiagnosisProp(int num)
        {
            CMMISDK_TraceabilityProp prop;
            CMMISDK_TraceabilityDiagnosis diagnosis;
            SetWarningStatus(_sdk.GetTraceabilityForDiagnosisProp(num, out prop, out diagnosis));
            // A new Guid is generated for each history entry; enable is true only for the value
            // 0x01, and the gap and temperature are cast to int.
            return new WAAHistory(Guid.NewGuid(), diagnosis.enable == 0x01, (int)diagnosis.gapWavelength, (int)diagnosis.temperature);
        }

        /// <summary>
        /// Arrays shorter than 39 are padded with zeros up to 40 entries: a length of 31 adds nine
        /// zeros. Arrays of 39 or more are copied unchanged.
        /// </summary>
        private double[] ConvertUserCalibrationData(double[] value)
        {
            var tmpList = value.ToList();
            if (value.Length < 39)
            {
                for (int i = value.Length; i <= 39; i++)
                {
                    tmpList.Add(0);
                }
            }
            return tmpList.ToArray();
        }

        [Execute]
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            _CMMISDK_OnOff cM17dOnOff = _enableOnOffToCM17dOnOff[calEnable];
            var ret = _sdk.SetUserCalibrationEnable(cM17dOnOff);
            SetWarningStatus(ret);
            // The local flag follows the requested state, and the calibration status is then
            // re-read from the sensor so `_status` matches the new mode.
            _status.IsUserCalibrationMode = (calEnable == SensorEnableOnOffEnum.On);
            GetCalibrationStatus();
        }

        public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
        {
            _userIlluminantInfoDocumentData = sensorUserIlluminantInfoList;
        }

        public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            // The flag is set before setup so the mode is marked active during SDK calls; it is
            // cleared again if setup throws a sensor exception.
            _status.IsRemoteTriggerMode = true;
            try
            {
                // The current auto-average count is saved and the sensor is set to 1, so each
                // trigger yields one unaveraged reading.
                _autoAverageTimesSensorBefore = AutoAverageTimesSensor;
                SetWarningStatus(_sdk.SetAutoAverageTimes(1));

                var ret = _sdk.SetTriggerModeON();
                SetWarningStatus(ret);
                // When the view finder was active before entering trigger mode, it is reactivated
                // on the hardware.
                if (_status.IsViewFinderActive)
                {
                    ActivateHardwareViewFinder();
                }
            }
            catch (WelrevelSensorException)
            {
                _status.IsRemoteTriggerMode = false;
                throw;
            }
            // Callbacks and a fresh cancellation source are stored before the task is created,
            // because the task body reads these fields.
            _onRemoteMeasured = onMeasured;
            _onRemoteMeasuredError = onMeasuredError;
            _remoteCts = new CancellationTokenSource();
            _taskRemote = new Task(() =>
            {
                try
                {
                    // Waits for a hardware trigger; the cancellation source is passed by reference
                    // so the SDK can observe cancellation through `_remoteCts`.
                    var ret = _sdk.EnableTriggerMeasure(ref _remoteCts);
                    SetWarningStatus(ret);
                    if (ret == CmmisdkAdaptor.ResultCodeEnum.KM_SUCCESS)
                    {
                        // Only a successful trigger reads the data and calls onMeasured; the
                        // reading happens before the callback so the callback gets finished data.
                        MeasuredData data = GetMeasuredData(true);
                        _autoAverageTimesSensorBefore = AutoAverageTimesSensor;
                        AutoAverageTimesSensor = 1;
                        _onRemoteMeasured(data);
                    }
                }
                catch (OperationCanceledException)
                {
                    // noop
                }
                catch (WelrevelRuntimeException e)
                {
                    // Runtime errors are logged and passed to the error callback when one was
                    // given; cancellation is ignored.
                    Debug.WriteLine(e);
                    _onRemoteMeasuredError?.Invoke(e);
                }
                // Reached after success, cancellation or a handled runtime error, so one start
                // call covers a single trigger and then leaves remote trigger mode.
                _status.IsRemoteTriggerMode = false;

            }, _remoteCts.Token);
            _taskRemote.Start();
        }

        public void ActivateHardwareViewFinder()
        {
            // Sends a press of the measurement key to the device to activate its view finder.
            var ret = _sdk.PressKey(_CMMISDK_Key.KEY_MEAS);
            SetWarningStatus(ret);
        }
    }
}
