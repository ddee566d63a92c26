/*
 * Describes and drives a serial colour-measuring device for the host application. The constructor
 * fills fixed capability flags and localized names, Connect and ConnectDemo open a real or demo
 * device, and GetAvailableSensors probes a list of ports. The remaining methods adapt measurement
 * conditions and measured data to what the device accepts. They lean on the conversion methods of
 * CM700dSensorWindowFactory, reached through the lazily built WindowFactory, and on a
 * MeasuredDataAnalyzer wrapped around SensorAnalyzer. _hasUserCalibration is refreshed only by
 * Connect or ConnectDemo, so HasUserCalibration reads false until one of them has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
    public class CM700dPlugin : ISensorPlugin
    {
        #region Static Fields and Constants
        /// <summary>
        /// Allowed minimum and maximum colour values per colour space, which CanWriteTarget checks
        /// one entry at a time. All three spaces share the same -100 to 200 window, and a space
        /// missing from this table is never range-checked.
        /// </summary>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary = new Dictionary<ColorSpaceEnum, Tuple<double, double>>
        {
            {ColorSpaceEnum.Lab, Tuple.Create<double, double>(-100, 200)},
            {ColorSpaceEnum.Hunter_Lab, Tuple.Create<double, double>(-100, 200)},
            {ColorSpaceEnum.LCh, Tuple.Create<double, double>(-100, 200)}
        };

        #endregion
        #region Fields
        /// <summary>
        /// Cached answer for HasUserCalibration. It starts false and is overwritten from the real
        /// or the demo series class each time Connect or ConnectDemo runs.
        /// </summary>
        private bool _hasUserCalibration = false;
        /// <summary>
        /// Display strings for the custom indexes, looked up by GetSensorCustomIndexDispString.
        /// They are translated once, when the plugin is constructed.
        /// </summary>
        private readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable;
        #endregion
        #region ISensorPlugin
        public CM700dPlugin()
        {
            // An index missing from this table makes GetSensorCustomIndexDispString return an
            // empty string.
            _sensorCustomIndexDispStringTable = new Dictionary<SensorCustomIndexEnum, string>
            {
                { SensorCustomIndexEnum.YI_D, TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Yi_Astm_D1925_62T")},
                { SensorCustomIndexEnum.WI_E, TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Cie")},
                { SensorCustomIndexEnum.WI_C, TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Ganz")},
                { SensorCustomIndexEnum.WI_H, TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Hunter")},
                { SensorCustomIndexEnum.WI_Stensby , TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Stensby")},
                { SensorCustomIndexEnum.WI_E96, TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_SoctcBrightConvensionASTME313")}
            };
            SensorSeries = TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Sensor_Series");
            PluginId = Libs.Runtime.SensorPluginId.CM700d;
            PluginName = TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Plugin_Name");
            Available = true;
            InstrumentName = TheGlobalization.Default.T("ALPLUGIN_SENSOR_CM700D_Sensor_Name");
            // The capability flags below are read once from static members of the series and core
            // classes. Later changes to those sources do not reach this instance.
            IsUseSdk = AbstractCM700dSeries.IsUseSdkStatic();
            IsUseViewFinder = AbstractCM700dSeries.IsUseViewFinderStatic();
            CanUseDemoMode = CM700dCore.CanUseDemoMode();
            CanMultiConnect = true;
            IsAutomaticDetectionSensor = true;
            IsDiagnosisApplyingInstrument = true;
            IsCMSA2SupportInstrument = true;
            InstrumentType = AbstractCM700dSeries.InstrumentType();
            HasReflectance = AbstractCM700dSeries.HasReflectance();
            HasTransmittance = AbstractCM700dSeries.HasTransmittance();
            HasGloss = AbstractCM700dSeries.HasGloss();
            HasOpacity = AbstractCM700dSeries.HasOpacity();
            HasHaze = AbstractCM700dSeries.HasHaze();
            AvailableSpecularComponents = CM700dCore.GetAvailableSpecularComponents();
            AvailableUvConditions = CM700dCore.GetAvailableUvConditions();
            AvailableGeometries = CM700dCore.GetAvailableGeometries();
            AvailableOpacityBacking = CM700dCore.GetAvailableOpacityBackings();
            AvailableHazeBacking = CM700dCore.GetAvailableHazeBackings();
            HasUserCalibrationPlateID = AbstractCM700dSeries.HasUserCalibrationPlateID();
            HasWhiteCalibrationForCR400 = AbstractCM700dSeries.HasWhiteCalibrationForCR400();
            HasBlutoothConnect = AbstractCM700dSeries.HasBlutoothConnect();
            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            PluginMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Registers a factory under InstrumentName so that a stored DTO can be turned back
            // into a CM700dMeasurementCondition.
            MeasurementConditionDTOFactory.Register(InstrumentName, (dto) => CM700dMeasurementCondition.FromDTO(dto));
        }

        public string SensorSeries { get; }

        /// <summary>
        /// The factory is created on the first read and the same instance is returned afterwards.
        /// CalibrationHistoryDate, EditMeasuredData and GetEditMeasurementConditionControlViewModel
        /// cast it to CM700dSensorWindowFactory to reach its conversion methods.
        /// </summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM700dSensorWindowFactory());
        private ISensorWindowFactory _windowFactory;

        public IReadOnlyCollection<string> DeviceVariations
        {
            // Any read of this property throws, so callers must not ask this plugin for device
            // variations.
            get { throw new NotSupportedException(); }
        }

        public ISensorArg CurrentSensorArg { get; set; }

        public int PluginId { get;  }

        public string PluginName { get;  }

        public bool Available { get;  }

        public ILicenseService LicenceService
        {
            // The getter is private, so outside code can only assign the licence service.
            private get; set;
        }

        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; }

        public Bitmap InstrumentImage => DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.Properties.Resources.Instrument_CM700d;

        public string InstrumentName { get; }

        public bool IsUseSdk { get; }

        public bool IsUseViewFinder { get; }

        public bool CanUseDemoMode { get; }
        public bool CanMultiConnect { get; }
        public bool IsAutomaticDetectionSensor { get; }
        public bool IsDiagnosisApplyingInstrument { get; }
        public bool IsCMSA2SupportInstrument { get; }
        public bool IsWifiConnect { get => false; }
        public InstrumentTypeEnum InstrumentType { get; }
        public bool HasReflectance { get; }

        public bool HasTransmittance { get; }

        public bool HasGloss { get; }

        public bool HasOpacity { get; }

        public bool HasHaze { get; }


        public string HazeWhiteDescription => string.Empty;

        public Bitmap HazeWhiteImage => null;

        public string HazeWhiteCriteriaDescription => string.Empty;

        public Bitmap HazeWhiteCriteriaImage => null;

        public string HazeBlackDescription => string.Empty;

        public Bitmap HazeBlackImage => null;

        public string HazeBlackCriteriaDescription => string.Empty;

        public Bitmap HazeBlackCriteriaImage => null;

        public IEnumerable<SpecularComponent> AvailableSpecularComponents { get; }

        public IEnumerable<UvCondition> AvailableUvConditions { get; }

        public IEnumerable<Geometry> AvailableGeometries { get; }
        public IEnumerable<OpacityBacking> AvailableOpacityBacking { get; }
        public IEnumerable<HazeBacking> AvailableHazeBacking { get; }

        /// <summary>
        /// Stays false until a connect call has filled _hasUserCalibration.
        /// </summary>
        public bool HasUserCalibration => _hasUserCalibration;

        public bool HasUserCalibrationPlateID { get; }

        public bool HasWhiteCalibrationForCR400 { get; }

        public bool HasBlutoothConnect { get; }

        public bool HasParametricCoefficientForEachData => true;

        public IEnumerable<SensorCategory> SensorCategories
        {
            get { return AbstractCM700dSeries.GetSensorCategories(); }
        }

        public string TargetNumberWriteDetinationDescription
        {
            // Returns a resource key as it stands, without translating it.
            get { return "ALPLUGIN_SENSOR_CM700D_T"; }
        }

        public bool IsUseTargetNumberWriteDestination
        {
            get { return true; }
        }

        public bool IsIndividualDeleteTarget
        {
            get { return true; }
        }

        public bool IsAllowTargetWriteEmptyNumber
        {
            get { return true; }
        }

        /// <summary>
        /// Opens a real device over a serial port. The argument must be a SerialSensorArg with a
        /// non-empty ComPort, otherwise the assert fails or an ArgumentNullException is thrown
        /// before any port is touched.
        /// </summary>
        public ISensor Connect(ISensorArg arg)
        {
            TheLogger.AnalyseDebug(string.Empty);

            try
            {
                var serialSensorArg = arg as SerialSensorArg;
                WelrevelAssert.Assert(serialSensorArg != null);

                // Both null and "" are rejected here.
                if (string.IsNullOrEmpty(serialSensorArg.ComPort))
                {
                    throw new ArgumentNullException();
                }

                // The user-calibration flag is refreshed before the connect attempt, so it is
                // updated even when the connection then fails.
                _hasUserCalibration = AbstractCM700dSeries.HasUserCalibration();

                // CurrentSensorArg is stored before the device call, so after a failed connect it
                // still holds the argument of that attempt.
                CurrentSensorArg = serialSensorArg;

                // All serial settings come from the argument. The last two values are fixed, and
                // 5000 is the same value that GetAvailableSensors passes to SearchDevice.
                return CM700dCore.Connect(
                        serialSensorArg.ComPort,
                        serialSensorArg.Baudrate,
                        serialSensorArg.Parity,
                        serialSensorArg.DataBits,
                        serialSensorArg.StopBits,
                        serialSensorArg.Handshake,
                        5000,
                        true);
            }
            catch (IOException e)
            {
                // IOException and WelrevelSensorException are logged and then rethrown with
                // "throw;", which keeps the original stack trace. Any other exception type passes
                // through without being logged.
                TheLogger.Error(e.Message);

                throw;
            }
            catch (Libs.Sensor.Exceptions.WelrevelSensorException e)
            {
                TheLogger.Error(e.Message);

                throw;
            }
        }

        /// <summary>
        /// Opens a simulated device. sensorMode must be a SensorMode, and the user-calibration flag
        /// is taken from the demo series class instead of the real one.
        /// </summary>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            var mode = sensorMode as SensorMode;

            WelrevelAssert.Assert(mode != null);

            _hasUserCalibration = DemoAbstractCM700dSeries.HasUserCalibration();

            return DemoCM700dCore.Connect(mode);
        }

        /// <summary>
        /// Probes each named port and returns one entry per port where SearchDevice succeeds and
        /// yields non-null sensor info. Ports that fail are skipped silently, and an empty list
        /// gives an empty dictionary.
        /// </summary>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            var dic = new Dictionary<ISensorArg, ISensorInfo>();

            ISensorInfo sensorInfo;

            foreach (var portNum in portNums)
            {
                if (CM700dCore.SearchDevice(portNum, out sensorInfo, 5000) &&
                    sensorInfo != null)
                {
                    // Each key uses a fixed 9600 baud, 8 data bits, no parity, one stop bit and no
                    // handshake. These match the defaults offered by the factory's communication
                    // settings view model, not anything read from the device.
                    dic.Add(new SerialSensorArg()
                    {
                        ComPort = portNum,
                        Baudrate = 9600,
                        DataBits = 8,
                        Handshake = Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.None,
                        Parity = Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.None,
                        StopBits = Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.One
                    }, sensorInfo);
                }
            }

            return dic;
        }

        /// <summary>
        /// Four default list items: three colour-difference items and one whiteness item, with ids
        /// -1101, -1102, -1103 and -6000. Each of these ids also has an entry in the window
        /// factory's tolerance table. A new collection is built on every call.
        /// </summary>
        public ListItemCollection DefaultListItems()
        {
            return new ListItemCollection(new IListItem[]
            {
                new ColorListItem(
                    -1101,
                    ObservationConditionItem.DefaultObservationConditionItem,
                    true,
                    ListItemScope.EachBank,
                    "CMC(2:1)",
                    "Color difference: CMC(2:1)",
                    2),
                new ColorListItem(
                    -1102,
                    ObservationConditionItem.DefaultObservationConditionItem,
                    true,
                    ListItemScope.EachBank,
                    "CIE2000",
                    "Color difference: CIE2000",
                    2),
                new ColorListItem(
                    -1103,
                    ObservationConditionItem.DefaultObservationConditionItem,
                    true,
                    ListItemScope.EachBank,
                    "DE*ab",
                    "Color difference: DE*ab",
                    2),
                new ColorListItem(
                    -6000,
                    ObservationConditionItem.DefaultObservationConditionItem,
                    true,
                    ListItemScope.EachBank,
                    "WhiteNessIndex_ManyA",
                    "WhiteNessIndex_ManyB",
                    2
                    )
            });
        }

        /// <summary>
        /// Ignores the sensor and always returns an empty collection.
        /// </summary>
        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            return new ListItemCollection();
        }

        /// <summary>
        /// The default condition is MAV area, SCE mode and reflectance measurement.
        /// </summary>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            return new CM700dMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum.MAV,
                CM700dConst.CM700dMeasurementModeEnum.SCE,
                CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
        }

        public bool HasInstrumentDisplayInteval()
        {
            return true;
        }
        
        /// <summary>
        /// These list properties build a new list on every read, so a caller that changes the
        /// returned list does not affect later reads.
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes { get => new List<SensorMeasModeEnum>() { SensorMeasModeEnum.Reflectance }; }

        public List<SensorMeasAreaEnum> MeasAreas { get => new List<SensorMeasAreaEnum>() { SensorMeasAreaEnum.SAV, SensorMeasAreaEnum.MAV }; }

        public List<SensorSpecularComponentEnum> SpecularComponents { get => new List<SensorSpecularComponentEnum>() { SensorSpecularComponentEnum.SCI, SensorSpecularComponentEnum.SCE }; }

        /// <summary>
        /// Calibration values may range from 50 to 150 and start at 100. The mask shows three
        /// decimals, which matches the 0.001 step.
        /// </summary>
        public double CaliblationMinValue => 50.0;

        public double CaliblationMaxValue => 150.0;

        public double CalibrationInitValue => 100.0;

        public string CaliblationValueMask => "###0.000";

        public double CaliblationValueIncrement => 0.001;
        public int DisplayOrder => 17;
        public bool IsDisplay => true;
        public bool IsWarningLevelLegacyDisplay => false;

        /// <summary>
        /// Converts the device condition into the shared type, area and specular-component values,
        /// then asks the histories for the last single-calibration date of that sensor and serial
        /// number. The type and area go in as the integer values of their Value members, and the
        /// last argument is fixed at 0.
        /// </summary>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            var cond = measurementCondition as CM700dMeasurementCondition;
            var plugin = WindowFactory as CM700dSensorWindowFactory;

            // The factory's conversion methods supply the type, area and specular components, so
            // any change in how they map values also changes which history entry is found.
            MeasuredType type = plugin.ConvertMeasuredType(cond.MeasCondMode);
            MeasurementArea area = plugin.ConvertMeasurementArea(cond.MeasurementArea);
            IEnumerable<SpecularComponent> component = plugin.ConvertSpecularComponent(cond.MeasurementMode);
            return histories.LastCalibrationHistoryDateForSingle(sensorName, serialNumber, 
                (int)type.Value, (int)area.Value, component, 0);
        }

        /// <summary>
        /// Carries an opacity measurement type over from the last condition into the current one. A
        /// null last condition returns the current condition untouched, and both conditions must
        /// otherwise be CM700dMeasurementCondition.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            if (lastMeasurementCondition == null)
            {
                return currentMeasurementCondition;
            }
            var cond = currentMeasurementCondition as CM700dMeasurementCondition;
            WelrevelAssert.Assert(cond != null);
            var lastCom = lastMeasurementCondition as CM700dMeasurementCondition;
            WelrevelAssert.Assert(lastCom != null);
            // Only an OPACITY last type is copied, and only when the current mode is not SCI_SCE.
            // For example, a last OPACITY with a current SCE mode makes the current type OPACITY,
            // while a current SCI_SCE mode keeps its own type.
            if (lastCom.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY && CanSetOpacityWithCurrentMeasurementCondition(cond, lastCom))
            {
                // This changes the caller's current-condition object in place, and that same
                // instance is returned.
                cond.MeasCondMode = lastCom.MeasCondMode;
            }
            return cond;
        }

        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            return currentMeasurementCondition;
        }

        /// <summary>
        /// Fixed limit of 3, regardless of which sensors are connected.
        /// </summary>
        public int PermissionConnectSensors { get => 3; }

        public ISensorAnalyzer SensorAnalyzer
        {
            get
            {
                // Every call returns the shared CM700dSensorAnalyzer.Instance, so all analyzers
                // built in this class wrap the same object.
                return CM700dSensorAnalyzer.Instance;
            }
        }

        /// <summary>
        /// These white-calibration setting lists throw on every read.
        /// </summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<string> CanUseWhiteCalibrationDataFileExt => throw new NotSupportedException();

        /// <summary>
        /// WhiteCalibrationMsec and WhiteCalibrationWavelengthAAMsec are passed by the window
        /// factory's CreateCalibrationControl into its calibration view model.
        /// </summary>
        public int WhiteCalibrationMsec => 5000;
        public int WhiteCalibrationWavelengthAAMsec => 5000;
        public int WhiteCalibrationUV2BankMsec => 19500;
        public int WhiteCalibrationTransmittanceMsec => 4300;

        /// <summary>
        /// Builds the sub-sensor condition from the result of subMesCnd.DeepClone(), not from
        /// subMesCnd itself. The main condition is tested as CM600d, then CM700d, then CM700dU, and
        /// the first type that matches supplies MeasurementMode. If none matches, the clone is
        /// returned unchanged.
        /// </summary>
        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd,
                                                            IMeasurementCondition subMesCnd,
                                                            out IMeasurementCondition outSubMesCond)
        {
            outSubMesCond = subMesCnd.DeepClone();
            var subCon = outSubMesCond as CM700dMeasurementCondition;
            var mainConCM600d = mainMesCnd as CM600dMeasurementCondition;
            if (mainConCM600d != null)
            {
                subCon.MeasurementMode = mainConCM600d.MeasurementMode;
                return;
            }
            var mainConCM700d = mainMesCnd as CM700dMeasurementCondition;
            if (mainConCM700d != null)
            {
                subCon.MeasurementMode = mainConCM700d.MeasurementMode;
                return;
            }
            var mainConCMU = mainMesCnd as CM700dUMeasurementCondition;
            if (mainConCMU != null)
            {
                subCon.MeasurementMode = mainConCMU.MeasurementMode;
            }
        }

        /// <summary>
        /// Custom indexes are not offered through this method, and every call throws.
        /// </summary>
        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            throw new NotSupportedException();
        }

        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {}

        /// <summary>
        /// Job files cannot be loaded through this plugin, and every call throws.
        /// </summary>
        public void LoadJobFile(string filePath,
                                             ISensorInfo info,
                                             IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants,
                                             string usableCharactors,
                                             List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData,
                                             ref JobInfo jobInfo,
                                             ref bool isProtectedTarget)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every call throws, and the explicit interface implementation at the end of the class
        /// forwards here, so saving through the interface throws as well.
        /// </summary>
        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget,
                                             UserIlluminantCollection userIlluminantCollection,
                                             SensorUserIlluminantData sensorUserIlluminantData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the edit view model from the condition that the analyzer extracts from
        /// measuredData, together with the data's trait type. canUseUvAdjust, sensor and
        /// firmwareVersion are not forwarded.
        /// </summary>
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(MeasuredData measuredData, bool canUseUvAdjust, 
            bool[] editItems, ISensor sensor = null, bool isUseOpacityAndHaze = true, DeviceFirmwareVersion firmwareVersion = null)
        {
            var plugin = WindowFactory as CM700dSensorWindowFactory;
            var analyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
            IMeasurementCondition measurementCondition = analyzer.GetMeasurementConditionForEdit();

            return plugin.CreateMeasurementConditionViewModel(measurementCondition, analyzer, editItems, isUseOpacityAndHaze, measuredData.Traits.Type);
        }

        /// <summary>
        /// Decides whether a stored target can be written to the device, and either returns true or
        /// throws CannotWriteTargetException. It runs two rounds of checks. The first round covers
        /// problems the user cannot repair and throws with CanModifiedCause false. The second round
        /// covers area, specular component, UV, and name problems that can be changed, and throws
        /// with CanModifiedCause true. All messages from one round are collected first, so a single
        /// exception lists every failure in that round.
        /// </summary>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            var messages = new List<string>();
            var sensorAnalyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(target.Data);

            // Only data with no trait, or with a specular-components trait, passes this check.
            switch (target.Data.Traits.Type)
            {
                case GroupTraitType.None:
                case GroupTraitType.SpecularComponents:
                    break;

                default:
                    messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_Trait"));
                    break;
            }

            // The data must carry at least one Reflectance measurement type; data with no type at
            // all also fails.
            var mesType = sensorAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            if (!mesType.Any() || !mesType.Any(p => p == MeasuredType.Reflectance))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_MeasuredType"));
            }

            // Every raw spectrum value must lie between 0 and 300; an empty spectrum collection
            // passes.
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_Spectrum3"));
            }

            // Every illuminant present must be in the sensor's available list. Data without
            // illuminants passes.
            var illumi = sensorAnalyzer.GetColorXYZIlluminants();
            if (illumi.Any() && illumi.Any(x=>!sensor.GetAvailableIlluminantList().Contains(x)))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_Illumi"));
            }

            // Data may carry no observer or exactly one, so two different observers fail.
            var observers = sensorAnalyzer.GetColorXYZObservers();
            if (observers.Any() && observers.Count() != 1)
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_Observer"));
            }


            // Checks the minimum and maximum of each space listed in ColorValueRangeDictionary.
            // The first space out of range adds one message and stops the loop, so the message
            // never appears twice.
            var colorVals = sensorAnalyzer.GetMaxMinColorValue();
            if (colorVals.Any())
            {
                foreach (var item in ColorValueRangeDictionary)
                {
                    if (!CheckColorValueRange(item.Key, colorVals, item.Value.Item1, item.Value.Item2))
                    {
                        messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_ColValues"));
                        break;
                    }
                }
            }

            if (messages.Any())
            {
                // The first round ends here. Reaching the checks below means the message list is
                // still empty.
                var e = new CannotWriteTargetException(string.Empty, null) { CanModifiedCause = false };

                e.AddCannotWriteItems(messages);

                throw e;
            }

            // The area must include SAV_3mm or MAV_8mm, the only areas this device supports.
            var measurementAreas = sensorAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            if (!measurementAreas.Any() || !measurementAreas.Any(p => new[] { MeasurementArea.SAV_3mm, MeasurementArea.MAV_8mm }.Contains(p)))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_MesArea"));
            }

            var specularComponents = sensorAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            if (!specularComponents.Any() || !specularComponents.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p)))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_SpecComponent"));
            }

            // UV conditions are optional, but if any are present, all of them must be None.
            var uvConditions = sensorAnalyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            if (uvConditions.Any())
            {
                if (!uvConditions.All(p => p == UvCondition.None))
                {
                    messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_UvCondition"));
                }
            }

            // 測定サンプル名文字列のチェック
            if (!this.SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                messages.Add(TheGlobalization.Default.T("ALCONVERT_TargetCanNotWrite_Name"));
            }

            if (messages.Any())
            {
                // Problems in this round can be changed, for example through EditMeasuredData, so
                // the exception reports CanModifiedCause true.
                var e = new CannotWriteTargetException(string.Empty, null) { CanModifiedCause = true };

                e.AddCannotWriteItems(messages);

                throw e;
            }

            return true;
        }

        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The result depends only on sensorCustomIndex. Unknown indexes give an empty string.
        /// </summary>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant) 
        {
            string dispStr = string.Empty;

            if(_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                dispStr = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }

            return dispStr;
        }

        /// <summary>
        /// A new single-element array is built on every call.
        /// </summary>
        public string[] GetTreatAsEmptyStrings()
        {
            return new string[] { "EMPTY:silkhat" };
        }

        /// <summary>
        /// No tolerance data creator exists for this device, so callers receive null.
        /// </summary>
        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            return null;
        }

        /// <summary>
        /// Edits measuredData in place to match the condition and returns the same instance. It
        /// replaces the measurement area, maps the specular components, and removes the UV
        /// condition and haze backing properties.
        /// </summary>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            var editor = new MeasuredDataEditor();

            var analyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
            var plugin = WindowFactory as CM700dSensorWindowFactory;
            var conCM700d = measurementCondition as CM700dMeasurementCondition;

            MeasurementArea area = plugin.ConvertMeasurementArea(conCM700d.MeasurementArea);
            editor.ReplaceDataProperty(measuredData, area);

            // The current components are read after the area has been replaced, from the same
            // measuredData that the analyzer wraps.
            var specComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            var specComponentsForConvert = plugin.ConvertSpecularComponent(conCM700d.MeasurementMode).ToList();
            // If the data has no specular component, or the condition converts to exactly one,
            // that first converted component is written. Otherwise components are replaced by
            // position, so the i-th existing component becomes the i-th converted one.
            if (specComponents.Count == 0 || specComponentsForConvert.Count == 1)
            {
                editor.ReplaceDataProperty(measuredData, specComponentsForConvert[0]);
            }
            else
            {
                for (int i = 0; i < specComponents.Count; i++)
                {
                    editor.ReplaceDataProperty(measuredData, specComponents[i], specComponentsForConvert[i]);
                }
            }

            // These two properties are removed without any check of whether the data contains
            // them.
            editor.RemoveDataProperty(measuredData, PropertyCode.UVCondition);
            editor.RemoveDataProperty(measuredData, PropertyCode.HazeBacking);
            return measuredData;
        }

        /// <summary>
        /// Reports whether the data can be written after automatic condition edits. It fills
        /// editItems with one flag per item that needs editing: index 0 for the area, index 1 for
        /// the specular component, and index 2 is never set here. The flags are filled even when
        /// the method returns true.
        /// </summary>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            editItems = new bool[3];
            var isMeasurementAreaUsable = true;
            var isSpecularComponentUsable = true;

            var groupTraitType = measuredData.Traits.Type;
            var analyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
            // The area counts as usable only if it includes SAV_3mm or MAV_8mm. The same rule
            // applies in CanWriteTarget.
            var measurementAreas = analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            if (!measurementAreas.Any() || !measurementAreas.Any(p => new[] { MeasurementArea.SAV_3mm, MeasurementArea.MAV_8mm }.Contains(p)))
            {
                isMeasurementAreaUsable = false;
                editItems[0] = true;
            }

            var specularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            if (!specularComponents.Any() || !specularComponents.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p)))
            {
                isSpecularComponentUsable = false;
                editItems[1] = true;
            }

            if (isMeasurementAreaUsable == true && isSpecularComponentUsable == true)
            {
                return true;
            }
            else
            {
                // An unusable specular component is still accepted when the data has a
                // specular-components trait with exactly two banks and a usable area. For example,
                // MAV_8mm data in two banks returns true with editItems {false, true, false}.
                if (((groupTraitType == GroupTraitType.SpecularComponents && analyzer.GetBankCount() == 2) && isMeasurementAreaUsable == true) && !isSpecularComponentUsable)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Opacity cannot be combined with the SCI_SCE mode. Every other current mode allows it,
        /// whatever the last condition holds.
        /// </summary>
        private bool CanSetOpacityWithCurrentMeasurementCondition(CM700dMeasurementCondition currentMeasCond, CM700dMeasurementCondition lastMeasCond)
        {
            if (currentMeasCond.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty spectrum data counts as valid. Otherwise every raw value of every spectrum must
        /// lie in the closed range 0 to 300, so 300.0 passes while 300.1 and -0.01 fail.
        /// </summary>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            if (spectrums.Count == 0)
            {
                return true;
            }

            return spectrums.SelectMany(s => s.RawData()).All(x => 0 <= x && x <= 300);
        }

        /// <summary>
        /// colorValueList holds the minimum value in Item1 and the maximum in Item2 for each space.
        /// For CIELAB the values must stay within -100 to 200, so a minimum of -105 fails.
        /// </summary>
        private bool CheckColorValueRange(ColorSpaceEnum colorSpace, Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList, double min, double max)
        {
            // A colour space the data does not contain passes, so data with only one space is
            // checked against that space alone.
            if (!colorValueList.ContainsKey(colorSpace))
            {
                return true;
            }

            // Item1 is compared against the minimum and Item2 against the maximum. For example, a
            // Hunter_Lab maximum of 210 fails because it exceeds 200.
            if (colorValueList[colorSpace].Item1 < min || colorValueList[colorSpace].Item2 > max)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always reports that the areas match, whatever conditions are passed.
        /// </summary>
        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond) { return true; }

        /// <summary>
        /// The shutter calls do nothing for this device.
        /// </summary>
        public void OpenShutter(Libs.Sensor.ISensor sensor) { }

        public void CloseShutter(Libs.Sensor.ISensor sensor) { }

        /// <summary>
        /// Performs no check, so this call never throws.
        /// </summary>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersionsor) { }

        public bool IsUseSaveSampleTemperature { get => false; }
        public bool IsUseSavePointerImage { get => false; }

        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget,
                                                    UserIlluminantCollection userIlluminantCollection,
                                                    SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Forwards to the public SaveJobFile, which throws NotSupportedException.
            SaveJobFile(filePath, info, in jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
        #endregion
    }
}
