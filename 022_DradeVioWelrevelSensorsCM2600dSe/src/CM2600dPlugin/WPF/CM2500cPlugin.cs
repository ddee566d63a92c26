/*
 * Plugs one instrument model into the host's sensor-plugin interface. It reports fixed
 * capabilities, opens serial or demo connections, supplies default and converted measurement
 * conditions, and decides whether measured data may be written to the instrument as a target. Most
 * capability values come from static helpers of the shared series and core classes and are fixed
 * once, when the plugin object is built. Connect or ConnectDemo has to run before
 * HasUserCalibration reports anything but false, because both set the flag it reads. Measurement
 * conditions are handled as CM2500cMeasurementCondition objects, and the window factory, built on
 * first use, converts their measurement areas for calibration history lookup and data editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF.Properties;
using CM2600dConst = DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>
    /// ISensorPluginを実装するCM-2500cプラグインのエントリーポイントクラス
    /// </summary>
    public class CM2500cPlugin : ISensorPlugin
    {
        #region Private members

        /// <summary>
        /// Allowed color value bounds per color space, used by CanWriteTarget: Item1 is the lower
        /// bound and Item2 the upper bound, both inclusive, and every listed space shares the range
        /// -200 to 200.
        /// </summary>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary =
            new Dictionary<ColorSpaceEnum, Tuple<double, double>>
            {
                { ColorSpaceEnum.Lab, new Tuple<double, double>(-200, 200) },
                { ColorSpaceEnum.LCh, new Tuple<double, double>(-200, 200) },
                { ColorSpaceEnum.Luv, new Tuple<double, double>(-200, 200) },
            };

        /// <summary>
        /// Stays false until Connect or ConnectDemo runs; HasUserCalibration returns this field, so
        /// its value reflects the last connection made, real or demo.
        /// </summary>
        private bool _hasUserCalibration; // ユーザーキャリブレーション機能有無フラグ

        /// <summary>
        /// Overrides the display text of four custom indexes; the texts are translated once per
        /// plugin instance, when this field is initialized, and any index not listed here falls
        /// back to its own DispString.
        /// </summary>
        private readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable =
            new Dictionary<SensorCustomIndexEnum, string>
            {
                { SensorCustomIndexEnum.kWriteTargetRotateOut, TheGlobalization.Default.T(Properties.Resources.MessageWriteTargetRotateOut) },
                { SensorCustomIndexEnum.kInAdjustment, TheGlobalization.Default.T(Properties.Resources.MessageInAdjustment) },
                { SensorCustomIndexEnum.kAutoDark, TheGlobalization.Default.T(Properties.Resources.MessageAutoDark) },
                { SensorCustomIndexEnum.kUVAdjust, TheGlobalization.Default.T(Properties.Resources.MessageUVAdjust) }
            };

        #endregion

        #region Constructor

        public CM2500cPlugin()
        {
            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            PluginMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Registers the DTO converter under the translated instrument name, so condition data
            // stored with that name is rebuilt as CM2500cMeasurementCondition.
            MeasurementConditionDTOFactory.Register(InstrumentName, CM2500cMeasurementCondition.FromDTO);
        }

        #endregion Constructor

        #region ISensorPlugin Members

        #region メタ情報

        /// <inheritdoc/>
        public int PluginId { get; } = SensorPluginId.CM2500c;

        /// <inheritdoc/>
        public string PluginName { get; } = TheGlobalization.Default.T(Properties.Resources.PluginNameCM2500C);

        /// <inheritdoc/>
        public bool Available { get; } = true;

        public ILicenseService LicenceService { private get; set; }

        /// <inheritdoc/>
        public string SensorSeries { get; } = TheGlobalization.Default.T(Properties.Resources.SensorSeriesKM);

        #endregion メタ情報

        public ISensorArg CurrentSensorArg { get; set; }

        /// <summary>
        /// Builds the factory on the first read and caches it, so every later read returns the same
        /// instance; several methods below cast it to CM2500cSensorWindowFactory to reach area
        /// conversion and view-model creation.
        /// </summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM2500cSensorWindowFactory());
        private ISensorWindowFactory _windowFactory;

        public IReadOnlyCollection<string> DeviceVariations =>
            throw new NotImplementedException();

        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; }

        public Bitmap InstrumentImage => Resources.Instrument_CM2500c;

        public string InstrumentName { get; } = TheGlobalization.Default.T(Properties.Resources.InstrumentNameCM2500C);

        /// <summary>
        /// This and the following capability values are computed by static helpers once, during
        /// construction, and do not change afterwards.
        /// </summary>
        public bool IsUseSdk { get; } = AbstractCM2600dSeries.IsUseSdkStatic();

        public bool IsUseViewFinder { get; } = AbstractCM2600dSeries.IsUseViewFinderStatic();

        public bool CanUseDemoMode { get; } = AbstractCM2600dSeries.CanUseDemoMode();

        public bool CanMultiConnect { get; } = false;

        public bool IsAutomaticDetectionSensor { get; } = false;

        public bool IsDiagnosisApplyingInstrument { get; } = false;

        public bool IsCMSA2SupportInstrument { get; } = false;

        public bool IsWifiConnect { get; } = false;

        public InstrumentTypeEnum InstrumentType { get; } = AbstractCM2600dSeries.InstrumentType();

        public bool HasReflectance { get; } = AbstractCM2600dSeries.HasReflectance();

        public bool HasTransmittance { get; } = AbstractCM2600dSeries.HasTransmittance();

        public bool HasGloss { get; } = AbstractCM2600dSeries.HasGloss();

        public bool HasOpacity { get; } = AbstractCM2600dSeries.HasOpacity();

        public bool HasHaze { get; } = AbstractCM2600dSeries.HasHaze();

        public IEnumerable<SpecularComponent> AvailableSpecularComponents { get; } = CM2500cCore.GetAvailableSpecularComponents();

        public IEnumerable<UvCondition> AvailableUvConditions { get; } = CM2500cCore.GetAvailableUvConditions();

        public IEnumerable<Geometry> AvailableGeometries { get; } = CM2500cCore.GetAvailableGeometries();

        public IEnumerable<OpacityBacking> AvailableOpacityBacking { get; } = CM2500cCore.GetAvailableOpacityBackings();

        public IEnumerable<HazeBacking> AvailableHazeBacking { get; } = CM2500cCore.GetAvailableHazeBackings();

        public bool HasUserCalibration => _hasUserCalibration;

        public bool HasUserCalibrationPlateID { get; } = CM2500cCore.HasUserCalibrationPlateID();

        public bool HasWhiteCalibrationForCR400 { get; } = AbstractCM2600dSeries.HasWhiteCalibrationForCR400();

        public bool HasBlutoothConnect { get; } = CM2500cCore.HasBlutoothConnect();

        public bool HasParametricCoefficientForEachData { get; } = false;

        public string HazeWhiteDescription => string.Empty;

        public Bitmap HazeWhiteImage => null;

        public string HazeWhiteCriteriaDescription => string.Empty;

        public Bitmap HazeWhiteCriteriaImage => null;

        public string HazeBlackDescription => string.Empty;

        public Bitmap HazeBlackImage => null;

        public string HazeBlackCriteriaDescription => string.Empty;

        public Bitmap HazeBlackCriteriaImage => null;

        public IEnumerable<SensorCategory> SensorCategories => CM2500cCore.GetSensorCategories();

        public string TargetNumberWriteDetinationDescription => "";

        public bool IsUseTargetNumberWriteDestination => false;

        public bool IsIndividualDeleteTarget => true;

        public bool IsAllowTargetWriteEmptyNumber => true;

        /// <inheritdoc/>
        /// <exception cref="SensorInternalException"/>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            // Always returns an empty dictionary, so port scanning offers no sensors from this
            // plugin.
            return new Dictionary<ISensorArg, ISensorInfo>();
        }

        /// <inheritdoc/>
        /// <exception cref="SensorConnectException">
        ///     CM-2500cの接続に失敗した場合にスローされます。<para/>
        ///     SensorConnectExceptionが発生した際、ErrorCodeプロパティからエラーの種類を判定できます。<para/>
        /// </exception>
        public ISensor Connect(ISensorArg arg)
        {
            try
            {
                var serialArg = arg as SerialSensorArg;
                // The argument must be a SerialSensorArg; the port name is read from it below.
                WelrevelAssert.Assert(serialArg != null);

                if (string.IsNullOrEmpty(serialArg.ComPort))
                {
                    // A null or empty port throws ArgumentNullException, which is not a
                    // WelrevelSensorException, so it passes the handler below without being
                    // logged.
                    throw new ArgumentNullException();
                }

                // The flag and CurrentSensorArg are set before the connection attempt, so they
                // keep these values even if Connect then throws.
                _hasUserCalibration = CM2500cCore.HasUserCalibration();

                CurrentSensorArg = serialArg;

                // Connects with the value 5000 and the flag true. The WelrevelSensorException
                // handler below logs the message and rethrows the original exception unchanged.
                return CM2500cCore.Connect(serialArg.ComPort, 5000, true);
            }
            catch (WelrevelSensorException e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        /// <inheritdoc/>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            var arg = sensorMode as SensorMode;
            WelrevelAssert.Assert(arg != null);
            // Takes the user calibration flag from the demo series instead of the real core, so
            // HasUserCalibration follows the demo device after this call.
            _hasUserCalibration = DemoAbstractCM2600dSeries.HasUserCalibration();
            return DemoCM2500cCore.Connect(arg);
        }

        public ListItemCollection DefaultListItems()
        {
            throw new NotImplementedException();
        }

        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            return new ListItemCollection();
        }

        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            // Default condition: MAV area with Reflectance mode.
            return new CM2500cMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        public bool HasInstrumentDisplayInteval()
        {
            return false;
        }

        public List<SensorMeasModeEnum> MeasModes =>
            throw new NotSupportedException();

        public List<SensorMeasAreaEnum> MeasAreas =>
            throw new NotSupportedException();

        public List<SensorSpecularComponentEnum> SpecularComponents =>
            throw new NotSupportedException();


        public double CaliblationMinValue => throw new NotSupportedException();

        public double CaliblationMaxValue => throw new NotSupportedException();

        public double CalibrationInitValue => throw new NotSupportedException();

        public string CaliblationValueMask => throw new NotSupportedException();

        public double CaliblationValueIncrement => throw new NotSupportedException();

        public int DisplayOrder => 25;

        public bool IsDisplay => true;

        public bool IsWarningLevelLegacyDisplay => false;

        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            // Expects a CM2500cMeasurementCondition; its area is converted through the window
            // factory, and the converted value, cast to int, selects the history entry along with
            // the name and serial number.
            var mc = measurementCondition as CM2500cMeasurementCondition;
            var measurementArea = (WindowFactory as CM2500cSensorWindowFactory).ConvertMeasurementArea(mc.MeasurementArea);
            return histories.LastCalibrationHistoryDate(sensorName, serialNumber, 0, (int)measurementArea.Value, 0, 8);
        }

        /// <summary>
        /// Changes the current condition in place and returns that same object. Only Opacity mode
        /// is carried over from the last condition; with no last condition the mode is treated as
        /// Reflectance. Example: last mode OPACITY and current Reflectance gives current set to
        /// OPACITY, while last mode Reflectance leaves current as it was.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            var currentMesCnd = currentMeasurementCondition as CM2500cMeasurementCondition;
            WelrevelAssert.Assert(currentMesCnd != null);
            var bkMode = CM2600dConst.CM2600dMeasCondModeEnum.Reflectance;
            if (lastMeasurementCondition != null)
            {
                var lastMesCnd = lastMeasurementCondition as CM2500cMeasurementCondition;
                WelrevelAssert.Assert(lastMesCnd != null);
                bkMode = lastMesCnd.MeasCondMode;
            }

            if (bkMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                currentMesCnd.MeasCondMode = CM2600dConst.CM2600dMeasCondModeEnum.OPACITY;
            }

            return currentMeasurementCondition;
        }

        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            WelrevelAssert.Assert(currentMeasurementCondition is CM2500cMeasurementCondition);

            // The incoming values are not copied: the result is always a fresh MAV/Reflectance
            // condition, whatever the input held.
            var convertedCondition = new CM2500cMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum.MAV, CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);

            return convertedCondition;
        }

        public int PermissionConnectSensors => 0;

        public ISensorAnalyzer SensorAnalyzer => CM2500cSensorAnalyzer.Instance;

        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<string> CanUseWhiteCalibrationDataFileExt =>
            throw new NotSupportedException();

        public int WhiteCalibrationMsec { get; } = 5000;

        public int WhiteCalibrationWavelengthAAMsec { get; } = 5000;

        public int WhiteCalibrationUV2BankMsec { get; } = 19500;

        public int WhiteCalibrationTransmittanceMsec { get; } = 4300;

        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd,
            out IMeasurementCondition outSubMesCond)
        {
            // The sub-sensor receives a deep clone of the main condition, so later changes to one
            // do not reach the other; subMesCnd plays no part in the result.
            outSubMesCond = mainMesCnd.DeepClone();
        }

        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            throw new NotSupportedException();
        }

        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor,
            IMeasurementCondition measurementCondition)
        {
        }

        public void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo,
            ref bool isProtectedTarget)
        {
            throw new NotSupportedException();
        }

        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget,
            UserIlluminantCollection userIlluminantCollection,
                SensorUserIlluminantData sensorUserIlluminantData)
        {
            throw new NotSupportedException();
        }

        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(MeasuredData measuredData, bool canUseUvAdjust, bool[] editItems,
            ISensor sensor = null, bool isUseOpacityAndHaze = true, DeviceFirmwareVersion firmwareVersion = null)
        {
            var windowFactory = WindowFactory as CM2500cSensorWindowFactory;
            // The condition to edit is derived from the measured data's properties through the
            // analyzer, not passed in; the view model is then built in Full setting mode with the
            // data's trait type.
            var currentMeasCond = new MeasuredDataAnalyzer(SensorAnalyzer)
                .SetMeasuredData(measuredData)
                .GetMeasurementConditionForEdit();
            return windowFactory.CreateMeasurementConditionViewModel(currentMeasCond, canUseUvAdjust, sensor, MeasurementConditionSettingMode.Full, isUseOpacityAndHaze, measuredData.Traits.Type, firmwareVersion);
        }

        /// <summary>
        /// Checks in two phases and collects a message for every failed check rather than stopping
        /// at the first. Phase-one failures throw with CanModifiedCause false before phase two
        /// runs; phase-two failures throw with CanModifiedCause true, and EditMeasuredData can fix
        /// some of them. Returns true only when both phases pass.
        /// </summary>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            var measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(target.Data);
            var cannotWriteItems = new List<string>();

            if (target.Data.Traits.Type != GroupTraitType.None)
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetNotCheckedMeasuredData));
            }

            // 反射率チェック
            var measuredType = measuredDataAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            // Fails when no measurement type is recorded or none of the recorded types is
            // Reflectance; data holding Reflectance alongside other types passes.
            if (!measuredType.Any() || !measuredType.Any(p => MeasuredType.Reflectance == p))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetNotReflectedData));
            }

            // スペクトルチェック
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTardetNotSpectrumData));
            }

            // 光源チェック
            var illuminants = measuredDataAnalyzer.GetColorXYZIlluminants();
            // Data without any XYZ illuminant passes; otherwise every illuminant must appear in
            // the sensor's available list, for example one unsupported illuminant among three
            // fails.
            if (illuminants.Any() && illuminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetNotSupportIlluminantData));
            }

            // 視野角チェック
            var observers = measuredDataAnalyzer.GetColorXYZObservers();
            // Exactly one distinct observer is accepted; data with two observers fails, and data
            // with none passes.
            if (observers.Any() && observers.Count() != 1)
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetIncludedDemandViewingAngleData));
            }

            // 数値を正しく出力できない範囲チェック
            var maxMinColorValue = measuredDataAnalyzer.GetMaxMinColorValue();
            // Each color space present in the data is checked against its bounds; the loop stops
            // at the first failure, so the range message is added at most once. Example: Lab
            // values spanning -210 to 50 fail because -210 is below -200.
            if (maxMinColorValue.Any())
            {
                foreach (var colorValueRangePair in ColorValueRangeDictionary)
                {
                    if (!CheckColorValueRange(colorValueRangePair.Key, maxMinColorValue, colorValueRangePair.Value.Item1, colorValueRangePair.Value.Item2))
                    {
                        cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetRangeExceededUsedChroma));
                        break;
                    }
                }
            }

            // 機器依存データに記録する情報チェック

            if (cannotWriteItems.Any())
            {
                // These failures cannot be fixed by editing the data, so the exception is thrown
                // at this point and the phase-two checks are skipped.
                var exception = new CannotWriteTargetException(string.Empty)
                {
                    CanModifiedCause = false,
                };
                exception.AddCannotWriteItems(cannotWriteItems);

                throw exception;
            }

            // 機器固有情報記録エリアに記録する情報チェック

            // 測定エリアチェック
            var measurementMode = measuredDataAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // Only the 7 mm measurement area is accepted; data without an area property fails as
            // well.
            if (!measurementMode.Any() || !measurementMode.Any(p => new MeasurementArea[] { MeasurementArea._7mm }.Contains(p)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetNotSupportedMeasurementArea));
            }

            // 鏡面成分チェック
            var specularComponent = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // Any recorded specular component fails this check, whatever its value.
            if (specularComponent.Any())
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CannotRecordGlossReflectedData));
            }

            // UV条件チェック
            var uvCondition = measuredDataAnalyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Requires at least one UV condition and all of them to be Full; a mix of Full and
            // another condition fails.
            if (!uvCondition.Any() || !uvCondition.All(p => p == UvCondition.Full))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.UVConditionSettingItemNotRecord));
            }

            // ユーザー領域情報チェック
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.CanWriteTargetNotSupportedDataAreaCharacters));
            }

            if (cannotWriteItems.Any())
            {
                var exception = new CannotWriteTargetException(string.Empty)
                {
                    CanModifiedCause = true,
                };
                exception.AddCannotWriteItems(cannotWriteItems);

                throw exception;
            }

            return true;
        }

        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            throw new NotSupportedException();
        }

        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            // Starts from the index's own display string and replaces it when the table holds an
            // override.
            var customDispString = sensorCustomIndex.DispString();
            if (_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                customDispString = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }

            return customDispString;
        }

        public string[] GetTreatAsEmptyStrings()
        {
            return new string[0];
        }

        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            return null;
        }

        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            // Edits the passed object in place and returns that same object. It sets the area
            // converted from the condition, removes the specular component and sets UV to Full,
            // which clears the specular and UV failures that phase two of CanWriteTarget would
            // report.
            var measuredDataEdit = new MeasuredDataEditor();
            var windowFactory = WindowFactory as CM2500cSensorWindowFactory;
            var mc = measurementCondition as CM2500cMeasurementCondition;
            var measmentArea = windowFactory.ConvertMeasurementArea(mc.MeasurementArea);
            measuredDataEdit.ReplaceDataProperty(measuredData, measmentArea);
            measuredDataEdit.RemoveDataProperty(measuredData, PropertyCode.SpecularComponent);
            measuredDataEdit.ReplaceDataProperty(measuredData, UvCondition.Full);
            return measuredData;
        }

        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // The three flags keep their default false; the method reports true whatever the data
            // holds.
            editItems = new bool[3];
            return true;
        }

        /// <summary>
        /// 分光値のチェック
        /// </summary>
        /// <param name="spectrums">スペクトルコレクション</param>
        /// <param name="firmwareVersion">sensorのfirmware version</param>
        /// <returns>true:範囲内である false:範囲外である</returns>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            // An empty spectrum collection passes, because there is nothing to check.
            if (spectrums.Count == 0)
            {
                // 分光値がないのでチェック対象外
                return true;
            }

            // Every raw value across all spectra must lie between 0 and 300 inclusive: 300.0
            // passes, while 300.1 or -0.1 anywhere makes the whole collection fail.
            return spectrums.SelectMany(s => s.RawData()).All(x => 0 <= x && x <= 300);
        }

        /// <summary>
        ///  カラーの範囲のチェック
        /// </summary>
        /// <param name="colorSpace">ColorSpace</param>
        /// <param name="colorValueList">ColorValueList</param>
        /// <param name="min">minValue</param>
        /// <param name="max">maxValue</param>
        /// <returns>true:範囲内である false:範囲外である</returns>
        private bool CheckColorValueRange(ColorSpaceEnum colorSpace, Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList, double min, double max)
        {
            // A color space missing from the data's min/max table counts as in range.
            if (!colorValueList.ContainsKey(colorSpace))
            {
                return true;
            }

            // Item1 of the data entry is its smallest value and Item2 its largest, and both must
            // lie inside the bounds. Example: min -150 and max 201 against -200..200 fails on the
            // max.
            if (colorValueList[colorSpace].Item1 < min || colorValueList[colorSpace].Item2 > max)
            {
                return false;
            }
            return true;
        }

        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond)
        {
            // 同じプラグインなので面積が違うことはありえない
            return true;
        }

        /// <summary>
        /// センサーからシャッター開
        /// </summary>
        /// <param name="sensor">センサー</param>
        public void OpenShutter(ISensor sensor)
        {
            //ダークキャリブレーション：シャッターを開けた時にキャリブレーションしていない可能性があるため何もしない
        }

        /// <summary>
        /// センサーからシャッター閉
        /// </summary>
        /// <param name="sensor">センサー</param>
        public void CloseShutter(ISensor sensor)
        {
            //ダークキャリブレーション：シャッターを開けた時にキャリブレーションしていない可能性があるため何もしない
        }

        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
        }

        public bool IsUseSaveSampleTemperature { get; } = false;

        public bool IsUseSavePointerImage => false;
        #endregion ISensorPlugin Members
    }
}
