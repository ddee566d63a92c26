/*
 * Adapts one colour-measuring instrument to the host's sensor-plugin interface. It reports fixed
 * capabilities, connects a device or a demo, reshapes measurement conditions, edits measured data
 * and checks whether a stored target can be written to the device. The constructor reads
 * capability values once from static queries on the series and core classes and registers a
 * condition factory under the instrument name. After that, most properties return those cached
 * values or constants. Condition conversion and data editing use the window factory, built on
 * first use, to map condition enums to data properties. Several interface members throw
 * NotSupportedException or do nothing.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using AbstractCM2600dSeries = CM2600d.AbstractCM2600dSeries;
    using CM2600dConst = CM2600d.CM2600dConst;
    using DemoCM2500d = CM2600d.DemoCM2500dCore;
    using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Infrastructure.Request;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Exceptions;
    using DradeVio.Welrevel.Libs.Core.Factory;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Sensor;
    using DradeVio.Welrevel.Libs.Sensor.Analyzer;
    using DradeVio.Welrevel.Libs.Sensor.Builder;
    using DradeVio.Welrevel.Libs.Sensor.Exceptions;
    using DradeVio.Welrevel.Libs.Sensor.Extension;
    using DradeVio.Welrevel.Libs.Runtime;
    using SensorMode = DradeVio.Welrevel.Libs.Sensor.SensorMode;
    using WelrevelAssert = DradeVio.Welrevel.Libs.Infrastructure.WelrevelAssert;
    using TheLogger = DradeVio.Welrevel.Libs.Infrastructure.TheLogger;
    using TheGlobalization = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization;
    #endregion

    public class CM2500dPlugin : ISensorPlugin
    {
        /// <summary>
        /// Allowed span for each colour space in CanWriteTarget. Each listed space must keep its
        /// minimum at or above -200 and its maximum at or below 200, and spaces not listed here are
        /// not range-checked.
        /// </summary>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<Double, Double>> ColorValueRangeDictionary = new Dictionary<ColorSpaceEnum, Tuple<Double, Double>>()
        {
            {ColorSpaceEnum.Hunter_Lab, Tuple.Create(-200d, 200d) },
            {ColorSpaceEnum.Lab, Tuple.Create(-200d, 200d) },
            {ColorSpaceEnum.Luv, Tuple.Create(-200d, 200d) },
        };

        /// <summary>
        /// Resolves which specular component to keep, keyed by (current, last). A current SCI
        /// always stays SCI and a current SCE always stays SCE. Only a current SCI_SCE follows the
        /// last value: (SCI_SCE, SCE) gives SCE, while (SCI_SCE, SCI) and (SCI_SCE, SCI_SCE) keep
        /// SCI_SCE. All nine pairs of the three values are covered.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>, CM2600dConst.CM2600dSpecularComponentEnum> _convertSpecularComponentWithLastDataDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>, CM2600dConst.CM2600dSpecularComponentEnum>
        {
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCI), CM2600dConst.CM2600dSpecularComponentEnum.SCI},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCI},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCI},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI), CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCE},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI), CM2600dConst.CM2600dSpecularComponentEnum.SCE},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCE},
            {Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE), CM2600dConst.CM2600dSpecularComponentEnum.SCE},
        };

        /// <summary>
        /// Maps a condition's component to the one the device is set to. SCI stays SCI, while both
        /// SCI_SCE and SCE become SCI_SCE. A value outside these three keys hits the assert in
        /// ConvertMeasurementConditionForSensor.
        /// </summary>
        private static readonly Dictionary<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum> _convertSpecularComponentForSensorDictionary = new Dictionary<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>
        {
            { CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCI },
            { CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE},
            { CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE}
        };

        /// <summary>
        /// Set by Connect or ConnectDemo from the device core or the demo series class. It stays
        /// false until one of them runs and then holds the value from the latest call.
        /// </summary>
        private bool _hasUserCalibration = false;

        /// <summary>
        /// センサーカスタムインデックスの表示文字列
        /// </summary>
        private readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable = new Dictionary<SensorCustomIndexEnum, string>
        {
            { SensorCustomIndexEnum.DSTAR2, TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CUSTOM_INDEX_DSTAR) },
            { SensorCustomIndexEnum.TSI, TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CUSTOM_INDEX_TSI) },
            { SensorCustomIndexEnum.NBI, TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CUSTOM_INDEX_NBI) },
            { SensorCustomIndexEnum.LI, TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CUSTOM_INDEX_LI) },
        };

        /// <summary>
        /// CM-2500dセンサプラグインのIDを表すプロパティです。
        /// </summary>
        public int PluginId => dx;

        /// <summary>
        /// CM-2500dセンサプラグインの名称を表すプロパティです。
        /// </summary>
        public string PluginName => dy;

        /// <summary>
        /// プラグインが有効か否かを表すプロパティです。
        /// </summary>
        public bool Available => dz;

        /// <summary>
        /// 内製ライセンスサービスの取得/設定
        /// </summary>
        public ILicenseService LicenceService
        {
            // The getter is private, so outside code can assign the license service but cannot
            // read it back through this property.
            private get
            {
                return ea;
            }
            set
            {
                ea = value;
            }
        }

        private readonly string dy;
        private readonly bool dz;
        private readonly int dx;

        private ILicenseService ea;
        private readonly string eb;
        private ISensorArg ec;
        private ISensorWindowFactory ed;
        private readonly WelrevelInteractionRequest<MessageWindowRequest> ee;
        private readonly string ef;
        private readonly bool eg;
        private readonly bool eh;
        private readonly bool ei;
        private readonly bool ej;
        private readonly bool ek;
        private readonly bool el;
        private readonly bool em;
        private readonly bool en;
        private readonly InstrumentTypeEnum eo;
        private readonly bool ep;
        private readonly bool eq;
        private readonly bool er;
        private readonly bool es;
        private readonly bool et;
        private readonly bool eu;
        private readonly IEnumerable<SpecularComponent> ev;
        private readonly IEnumerable<UvCondition> ew;
        private readonly IEnumerable<Geometry> ex;
        private readonly IEnumerable<OpacityBacking> ey;
        private readonly IEnumerable<HazeBacking> ez;
        private readonly bool fa;
        private readonly bool fb;
        /// <summary>
        /// <see cref="CM2500dPlugin"/>の新しいインスタンスを
        /// 初期化します。
        /// </summary>
        public CM2500dPlugin()
        {
            dx = SensorPluginId.CM2500d;
            dy = TheGlobalization.Default.T(Properties.Resources.SR_SENSORPLUGIN_SHORT_NAME);
            dz = true;
            eb = TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CM26D_SERIES);
            ef = TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_CM2500D);
            eg = AbstractCM2600dSeries.IsUseSdkStatic();
            eh = AbstractCM2600dSeries.IsUseViewFinderStatic();
            ei = AbstractCM2600dSeries.CanUseDemoMode();
            // IsCMSA2SupportInstrument is fixed to true here rather than queried like the
            // neighbouring values.
            em = true;
            eo = AbstractCM2600dSeries.InstrumentType();
            ep = AbstractCM2600dSeries.HasReflectance();
            eq = AbstractCM2600dSeries.HasTransmittance();
            er = AbstractCM2600dSeries.HasGloss();
            es = AbstractCM2600dSeries.HasOpacity();
            et = AbstractCM2600dSeries.HasHaze();
            eu = CM2500dCore.HasBlutoothConnect();
            // The option lists are fetched once here, and the Available* properties hand out these
            // same stored sequences on every read.
            ev = CM2500dCore.GetAvailableSpecularComponents();
            ew = CM2500dCore.GetAvailableUvConditions();
            ex = CM2500dCore.GetAvailableGeometries();
            ey = CM2500dCore.GetAvailableOpacityBackings();
            ez = CM2500dCore.GetAvailableHazeBackings();
            fa = CM2500dCore.HasUserCalibrationPlateID();
            fb = AbstractCM2600dSeries.HasWhiteCalibrationForCR400();
            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            ee = new WelrevelInteractionRequest<MessageWindowRequest>();
            // This must run after the instrument-name field is assigned above, because the
            // registration key is read through InstrumentName. Moving it earlier would read the
            // field before it is set.
            MeasurementConditionDTOFactory.Register(InstrumentName, CM2500dMeasurementCondition.FromDTO);
        }

        public string SensorSeries => eb;

        public ISensorArg CurrentSensorArg
        {
            get
            {
                return ec;
            }
            set
            {
                ec = value;
            }
        }

        /// <summary>
        /// Built on first read and cached in the field, so every later caller, including the
        /// condition and data-editing helpers below, shares one factory.
        /// </summary>
        public ISensorWindowFactory WindowFactory => ed ?? (ed = new CM2500dSensorWindowFactory());

        /// <summary>
        /// Throws on every read, since this plugin lists no device variations.
        /// </summary>
        public IReadOnlyCollection<string> DeviceVariations =>
            throw new NotSupportedException();

        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest => ee;

        public Bitmap InstrumentImage =>
            Properties.Resources.Instrument_CM2500d;

        public string InstrumentName => ef;
        public bool IsUseSdk => eg;
        public bool IsUseViewFinder => eh;
        public bool CanUseDemoMode => ei;
        /// <summary>
        /// This property, IsAutomaticDetectionSensor, IsDiagnosisApplyingInstrument and
        /// IsWifiConnect read fields the constructor never assigns, so they report false.
        /// </summary>
        public bool CanMultiConnect => ej;
        public bool IsAutomaticDetectionSensor => ek;
        public bool IsDiagnosisApplyingInstrument => el;
        public bool IsCMSA2SupportInstrument => em;
        public bool IsWifiConnect => en;
        public InstrumentTypeEnum InstrumentType => eo;
        public bool HasReflectance => ep;
        public bool HasTransmittance => eq;
        public bool HasGloss => er;
        public bool HasOpacity => es;
        public bool HasHaze => et;
        public bool HasBlutoothConnect => eu;
        public bool HasParametricCoefficientForEachData => false;
        public IEnumerable<SpecularComponent> AvailableSpecularComponents => ev;

        public IEnumerable<UvCondition> AvailableUvConditions => ew;

        public IEnumerable<Geometry> AvailableGeometries => ex;

        public IEnumerable<OpacityBacking> AvailableOpacityBacking => ey;

        public IEnumerable<HazeBacking> AvailableHazeBacking => ez;

        /// <summary>
        /// Reflects the flag captured at the last Connect or ConnectDemo, not a live query of the
        /// device.
        /// </summary>
        public bool HasUserCalibration => _hasUserCalibration;

        public bool HasUserCalibrationPlateID => fa;

        public bool HasWhiteCalibrationForCR400 => fb;

        /// <summary>
        /// All haze description and image members return empty strings or null.
        /// </summary>
        public string HazeWhiteDescription => string.Empty;

        public Bitmap HazeWhiteImage => null;

        public string HazeWhiteCriteriaDescription => string.Empty;

        public Bitmap HazeWhiteCriteriaImage => null;

        public string HazeBlackDescription => string.Empty;

        public Bitmap HazeBlackImage => null;

        public string HazeBlackCriteriaDescription => string.Empty;
        public Bitmap HazeBlackCriteriaImage => null;
        /// <summary>
        /// Queried from the core on each read, unlike the capability values cached in the
        /// constructor.
        /// </summary>
        public IEnumerable<SensorCategory> SensorCategories => CM2500dCore.GetSensorCategories();

        public string TargetNumberWriteDetinationDescription => Properties.Resources.SR_SENSOR_CALL_SAMLENO_FROM_SND;

        public bool IsUseTargetNumberWriteDestination => false;

        public bool IsIndividualDeleteTarget => true;

        public bool IsAllowTargetWriteEmptyNumber => true;

        /// <summary>
        /// Returns a new empty map whatever ports are passed, so this plugin offers no sensors for
        /// listing.
        /// </summary>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums) =>
            new Dictionary<ISensorArg, ISensorInfo>();

        /// <summary>
        /// Accepts only a SerialSensorArg with a non-empty port. The assert checks the cast, and a
        /// null or empty port raises ArgumentNullException before any device call.
        /// </summary>
        public ISensor Connect(ISensorArg arg)
        {
            try
            {
                var cm2500dArg = arg as SerialSensorArg;
                WelrevelAssert.Assert(cm2500dArg != null, "Connect", "CM2600dPlugin.cs", 209);

                if (String.IsNullOrEmpty(cm2500dArg.ComPort))
                {
                    throw new ArgumentNullException();
                }
                // Captured before connecting, so HasUserCalibration is updated even if the
                // connection then fails.
                _hasUserCalibration = CM2500dCore.HasUserCalibration();

                // 新しいセンサ情報を生成する。
                this.CurrentSensorArg = cm2500dArg;

                // CurrentSensorArg is assigned before this call, so it stays set even if
                // connecting throws.
                return CM2500dCore.Connect(cm2500dArg.ComPort, 5000, true);
            }
            catch (WelrevelSensorException ex)
            {
                // Only WelrevelSensorException is logged here. It is rethrown with its original
                // stack trace, and other exceptions pass through without logging.
                TheLogger.Error(ex.Message, "Connect", "CM2600dPlugin.cs", 224);

                throw;
            }
        }
        /// <summary>
        /// The demo path needs a SensorMode and takes the user-calibration flag from the demo
        /// series class. Unlike Connect, it leaves CurrentSensorArg untouched.
        /// </summary>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            SensorMode cm2500dModel = sensorMode as SensorMode;
            WelrevelAssert.Assert(cm2500dModel != null, "ConnectDemo", "CM2600dPlugin.cs", 232);

            _hasUserCalibration = DemoAbstractCM2600dSeries.HasUserCalibration();
            return DemoCM2500d.Connect(cm2500dModel);
        }
        /// <summary>
        /// Throws on every call, whereas DefaultListItemsWithCurrentCondition below returns a new
        /// empty collection for any sensor.
        /// </summary>
        public ListItemCollection DefaultListItems()
        {
            throw new NotSupportedException();
        }
        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            return new ListItemCollection();
        }

        /// <summary>
        /// Callers holding the concrete class reach this throwing method. Calls made through
        /// ISensorPlugin reach the explicit implementation below, which returns a real default.
        /// </summary>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The interface default is MAV area, SCE component and reflectance mode.
        /// </summary>
        IMeasurementCondition ISensorPlugin.GetDefaultMeasurementCondition()
        {
            return new CM2500dMeasurementCondition(
                CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCE,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }
        public bool HasInstrumentDisplayInteval()
        {
            return false;
        }

        /// <summary>
        /// Each of these three lists is newly allocated on every read, so a caller changing one
        /// does not affect later reads.
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes =>
            new List<SensorMeasModeEnum> { SensorMeasModeEnum.Reflectance };

        public List<SensorMeasAreaEnum> MeasAreas =>
            new List<SensorMeasAreaEnum> { SensorMeasAreaEnum.MAV, };

        public List<SensorSpecularComponentEnum> SpecularComponents =>
            new List<SensorSpecularComponentEnum> { SensorSpecularComponentEnum.SCI, SensorSpecularComponentEnum.SCE };

        /// <summary>
        /// Calibration input spans 0.01 to 200 in steps of 0.01 and starts at 99.99. The mask
        /// allows three integer digits and two decimals, which fits the 200 maximum.
        /// </summary>
        public double CaliblationMinValue => .01;

        public double CaliblationMaxValue => 200;

        public double CalibrationInitValue => 99.99;

        public string CaliblationValueMask => "000.00";

        public double CaliblationValueIncrement => .01;

        public int DisplayOrder => 24;

        public bool IsDisplay => true;
        public bool IsWarningLevelLegacyDisplay => false;
        /// <summary>
        /// Maps the condition's area and specular component into data-property terms through the
        /// window factory, creating the factory if needed, and then asks the history for the last
        /// date. The condition must be a CM2500dMeasurementCondition, since the cast result is used
        /// directly.
        /// </summary>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            var cm2500dMeasurementCondition = measurementCondition as CM2500dMeasurementCondition;
            CM2500dSensorWindowFactory cm2500dSensorWindowFactory = WindowFactory as CM2500dSensorWindowFactory;
            var measArea = cm2500dSensorWindowFactory.ConvertMeasurementArea(cm2500dMeasurementCondition.MeasurementArea);
            IEnumerable<SpecularComponent> specularComponents = cm2500dSensorWindowFactory.ConvertSpecularComponent(cm2500dMeasurementCondition.SpecularComponent);
            // The converted area's Value is passed as an int, together with the list of converted
            // specular components.
            return histories.LastCalibrationHistoryDateForSingle(sensorName, serialNumber, 0, (int)measArea.Value, specularComponents, 8);
        }

        /// <summary>
        /// Adjusts the current condition in place using the previous one and returns the same
        /// object. With no previous condition, the defaults MAV, reflectance and SCI are used, so a
        /// current SCI_SCE stays SCI_SCE.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            CM2500dMeasurementCondition condition = currentMeasurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, "ConvertMeasurementConditionWithLastData", "CM2600dPlugin.cs", 336);
            CM2600dConst.CM2600dMeasurementAreaEnum lastModeArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
            CM2600dConst.CM2600dMeasCondModeEnum lastMeasCondMode = CM2600dConst.CM2600dMeasCondModeEnum.Reflectance;
            CM2600dConst.CM2600dSpecularComponentEnum lastSpecularComponent = CM2600dConst.CM2600dSpecularComponentEnum.SCI;
            if (lastMeasurementCondition != null)
            {
                CM2500dMeasurementCondition lastCondition = lastMeasurementCondition as CM2500dMeasurementCondition;
                WelrevelAssert.Assert(lastCondition != null, "ConvertMeasurementConditionWithLastData", "CM2600dPlugin.cs", 344);
                lastModeArea = lastCondition.MeasurementArea;
                lastMeasCondMode = lastCondition.MeasCondMode;
                lastSpecularComponent = lastCondition.SpecularComponent;
            }

            // Lookup keyed by (current, last). For example, current SCI_SCE with last SCE gives
            // SCE, and current SCE with any last value gives SCE. A pair outside the table
            // triggers Assert2 and leaves refSpecularComponent at the enum's default value.
            if (!_convertSpecularComponentWithLastDataDictionary.TryGetValue(Tuple.Create(condition.SpecularComponent, lastSpecularComponent), out var refSpecularComponent))
            {
                WelrevelAssert.Assert2(false, "static Tuple<CM2600d.CM2600dConst.CM2600dSpecularComponentEnum, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum> Create<CM2600d.CM2600dConst.CM2600dSpecularComponentEnum, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum>(CM2600d.CM2600dConst.CM2600dSpecularComponentEnum item1, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum item2)", "ConvertMeasurementConditionWithLastData", "CM2600dPlugin.cs", 353);
            }
            // Opacity mode carries over only when three things hold: the last mode was opacity,
            // the area is unchanged, and the last component equals the resolved one. For example,
            // a last OPACITY/MAV/SCE with a current MAV that resolves to SCE becomes OPACITY. If
            // it resolves to SCI, the current mode is kept.
            var refMeasCondMode = condition.MeasCondMode;
            if (lastMeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY && lastModeArea == condition.MeasurementArea && lastSpecularComponent == refSpecularComponent)
            {
                refMeasCondMode = CM2600dConst.CM2600dMeasCondModeEnum.OPACITY;
            }

            // Both results are written onto the caller's object, so the caller sees the change
            // through its own reference as well as through the return value.
            condition.SpecularComponent = refSpecularComponent;
            condition.MeasCondMode = refMeasCondMode;

            return currentMeasurementCondition;
        }

        /// <summary>
        /// Builds a new condition for the device: the area is kept, the component is mapped by the
        /// table and the mode is forced to reflectance. The input object is not modified. For
        /// example, MAV with SCE becomes MAV with SCI_SCE in reflectance mode.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            CM2500dMeasurementCondition condition = currentMeasurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, "ConvertMeasurementConditionForSensor", "CM2600dPlugin.cs", 375);

            if (!_convertSpecularComponentForSensorDictionary.TryGetValue(condition.SpecularComponent, out var specularComponent))
            {
                WelrevelAssert.Assert2(false, "static Tuple<CM2600d.CM2600dConst.CM2600dSpecularComponentEnum, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum> Create<CM2600d.CM2600dConst.CM2600dSpecularComponentEnum, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum>(CM2600d.CM2600dConst.CM2600dSpecularComponentEnum item1, CM2600d.CM2600dConst.CM2600dSpecularComponentEnum item2)", "ConvertMeasurementConditionForSensor", "CM2600dPlugin.cs", 380);
            }

            return new CM2500dMeasurementCondition(condition.MeasurementArea, specularComponent, CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        public int PermissionConnectSensors => 0;

        /// <summary>
        /// Returns the shared analyzer instance. CanWriteTarget sets a sensor on this same instance
        /// before validating the target name.
        /// </summary>
        public ISensorAnalyzer SensorAnalyzer => CM2500dSensorAnalyzer.Instance;

        /// <summary>
        /// The white-calibration setting lists and file extensions are not offered, and each throws
        /// on read.
        /// </summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting =>
            throw new NotSupportedException();

        public List<string> CanUseWhiteCalibrationDataFileExt =>
            throw new NotSupportedException();

        /// <summary>
        /// Fixed values returned whatever sensor or condition is in use.
        /// </summary>
        public int WhiteCalibrationMsec => 5000;

        public int WhiteCalibrationWavelengthAAMsec => 5000;

        public int WhiteCalibrationUV2BankMsec => 19500;

        public int WhiteCalibrationTransmittanceMsec => 4300;

        /// <summary>
        /// The sub-sensor condition is built from the main condition alone, through DeepClone.
        /// </summary>
        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond)
        {
            outSubMesCond = mainMesCnd.DeepClone();
        }

        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing, and the condition is left as the caller passed it.
        /// </summary>
        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
            // nop
            ;
        }

        /// <summary>
        /// This plugin can neither load nor save job files, and both calls throw.
        /// </summary>
        public void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo, ref bool isProtectedTarget)
        {
            throw new NotSupportedException();
        }

        public void SaveJobFile(
            string filePath,
            ISensorInfo info,
            in JobInfo jobInfo,
            bool isProtectedTarget,
            UserIlluminantCollection userIlluminantCollection,
            SensorUserIlluminantData sensorUserIlluminantData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the condition to edit from the measured data with a fresh analyzer. It then lets
        /// the window factory build the view model, passing the data's group type. The factory is
        /// created here on first use.
        /// </summary>
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
            MeasuredData measuredData,
            bool canUseUvAdjust,
            bool[] editItems,
            ISensor sensor = null,
            bool isUseOpacityAndHaze = true,
            DeviceFirmwareVersion firmwareVersion = null)
        {
            var cm2500dSensorWindowFactory = WindowFactory as CM2500dSensorWindowFactory;

            var measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            IMeasurementCondition measurementCondition = measuredDataAnalyzer.GetMeasurementConditionForEdit();

            return cm2500dSensorWindowFactory.CreateMeasurementConditionViewModel(
                measurementCondition,
                measuredDataAnalyzer,
                editItems,
                canUseUvAdjust,
                sensor,
                isUseOpacityAndHaze,
                measuredData.Traits.Type,
                firmwareVersion,
                false);
        }

        /// <summary>
        /// Validates in two stages and never returns false: any failure throws
        /// CannotWriteTargetException with a list of localized reasons. Stage one covers group
        /// type, measurement type, spectra, illuminants, observers and colour ranges, with
        /// CanModifiedCause false. Stage two covers area, specular component, UV condition and the
        /// target name, with CanModifiedCause true. Stage-one failures are thrown before stage two
        /// runs.
        /// </summary>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            List<string> cannotWriteItems = new List<string>();

            var measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(target.Data);

            GroupTraitType measuredType = target.Data.Traits.Type;
            // Only ungrouped data or data grouped by specular component is accepted.
            switch (measuredType)
            {
                case GroupTraitType.None:
                case GroupTraitType.SpecularComponents:
                    break;

                default:
                    cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_SENSOR_MEASURE_X_TYPE_CANNOT_BE_WRITTEN));
                    break;
            }
            IEnumerable<MeasuredType> dataMeasuredTypes = measuredDataAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            // Passes only if at least one measurement type is reflectance, so an empty list also
            // fails.
            if (!dataMeasuredTypes.Any() || !dataMeasuredTypes.Any(p => p == MeasuredType.Reflectance))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_PWU_PRESENCE));
            }
            // Uses the connected sensor's firmware version, so a sensor must be supplied.
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_SPECTUM_VALUE));
            }
            IEnumerable<IlluminantEnum> dataObserverIlluminants = measuredDataAnalyzer.GetColorXYZIlluminants();
            // Every illuminant found in the data must be in the sensor's list. Data without
            // illuminants passes.
            if (dataObserverIlluminants.Any() && dataObserverIlluminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_SENSOR_UNSUPPORTED_LIGHT_SOURCE));
            }
            IEnumerable<ObserverEnum> dataColorSimulatorObservers = measuredDataAnalyzer.GetColorXYZObservers();
            // The data may carry at most one observer: zero or exactly one passes, two or more
            // fail.
            if (dataColorSimulatorObservers.Any() && dataColorSimulatorObservers.Count() != 1)
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_MULTIOBSERVER));
            }
            // Each range-limited colour space is checked. The first out-of-range space adds one
            // message and stops the loop, so several bad spaces still give a single entry.
            Dictionary<ColorSpaceEnum, Tuple<double, double>> maxMinColorValues = measuredDataAnalyzer.GetMaxMinColorValue();
            if (maxMinColorValues.Any())
            {
                foreach (var item in ColorValueRangeDictionary)
                {
                    if (!CheckColorValueRange(item.Key, maxMinColorValues, item.Value.Item1, item.Value.Item2))
                    {
                        cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_COLOR_VALUE));
                        break;
                    }
                }
            }
            // When stage one passes, cannotWriteItems is still empty after this point, so the
            // second stage collects only its own reasons.
            if (cannotWriteItems.Any())
            {
                CannotWriteTargetException cannotWriteTargetException = new CannotWriteTargetException(string.Empty)
                {
                    CanModifiedCause = false
                };
                cannotWriteTargetException.AddCannotWriteItems(cannotWriteItems);
                throw cannotWriteTargetException;
            }
            IEnumerable<MeasurementArea> dataMeasurementAreas = measuredDataAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // Requires MAV_8mm among the data's areas, though other areas may also be present.
            if (!dataMeasurementAreas.Any() || !dataMeasurementAreas.Any(p => new[] { MeasurementArea.MAV_8mm }.Contains(p)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_MEASUREMENT_APERATURE_SIZE));
            }
            IEnumerable<SpecularComponent> dataSpecularComponents = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // At least one SCI or SCE component must appear. Data with neither of them, or with no
            // components, fails.
            if (!dataSpecularComponents.Any() || !dataSpecularComponents.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_SPECULAR));
            }
            IEnumerable<UvCondition> dataUvConditions = measuredDataAnalyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Unlike the checks above, the UV check uses All: every UV condition must be Full, and
            // empty data fails.
            if (!dataUvConditions.Any() || !dataUvConditions.All(p => p == UvCondition.Full))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_UV));
            }
            // Name characters are validated against the sensor set on the shared analyzer.
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T(Properties.Resources.SR_CANNOT_WRITE_ILLIGALCHARACTOR));
            }
            if (cannotWriteItems.Any())
            {
                CannotWriteTargetException cannotWriteTargetException = new CannotWriteTargetException(string.Empty)
                {
                    CanModifiedCause = true
                };
                cannotWriteTargetException.AddCannotWriteItems(cannotWriteItems);
                throw cannotWriteTargetException;
            }
            return true;
        }

        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the localized text from the table when the index is listed and falls back to the
        /// enum's DispString otherwise. For example, TSI gives the table text, and an unlisted
        /// index gives its own string.
        /// </summary>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            string dispString = sensorCustomIndex.DispString();
            if (_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                dispString = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }
            return dispString;
        }

        /// <summary>
        /// Returns a new empty array, so no strings are treated as empty.
        /// </summary>
        public string[] GetTreatAsEmptyStrings()
        {
            return new string[] { };
        }

        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            return null;
        }
        /// <summary>
        /// Rewrites the measured data's area, specular and UV properties to match the condition,
        /// changing the passed object and returning it.
        /// </summary>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            MeasuredDataEditor measuredDataEditor = new MeasuredDataEditor();

            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            CM2500dSensorWindowFactory CM2500dSensorWindowFactory = WindowFactory as CM2500dSensorWindowFactory;
            CM2500dMeasurementCondition cm2500dCondition = measurementCondition as CM2500dMeasurementCondition;
            var measArea = CM2500dSensorWindowFactory.ConvertMeasurementArea(cm2500dCondition.MeasurementArea);
            // The area is written first, converted through the window factory, which is created
            // here if needed.
            measuredDataEditor.ReplaceDataProperty(measuredData, measArea);

            var measuredDataSpecularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            var dataSpecularComponents = CM2500dSensorWindowFactory.ConvertSpecularComponent(cm2500dCondition.SpecularComponent).ToList();
            // If the data has no specular components, or the condition converts to a single one,
            // the first converted component is written. Otherwise components are replaced pairwise
            // by index: with two in the data and two converted, data[0] becomes converted[0] and
            // data[1] becomes converted[1].
            if (measuredDataSpecularComponents.Count == 0 || dataSpecularComponents.Count == 1)
            {
                measuredDataEditor.ReplaceDataProperty(measuredData, dataSpecularComponents[0]);
            }
            else
            {
                for (int i = 0; i < measuredDataSpecularComponents.Count; i++)
                {
                    measuredDataEditor.ReplaceDataProperty(measuredData, measuredDataSpecularComponents[i], dataSpecularComponents[i]);
                }
            }

            // UV is always set to Full, which matches what CanWriteTarget requires.
            measuredDataEditor.ReplaceDataProperty(measuredData, UvCondition.Full);

            return measuredData;
        }

        /// <summary>
        /// Returns true when the data has an SCI or SCE component. Otherwise it flags item 1 in
        /// editItems and returns true only for specular-grouped data with exactly two banks. All
        /// other data returns false, and items 0 and 2 stay false.
        /// </summary>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            editItems = new bool[3];
            bool isCheckMeasurementArea = true;
            var measuredType = measuredData.Traits.Type;
            var measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            var measuredDataSpecularComponents = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);

            if (!measuredDataSpecularComponents.Any() || !measuredDataSpecularComponents.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p)))
            {
                isCheckMeasurementArea = false;
                editItems[1] = true;
            }


            if (isCheckMeasurementArea)
            {
                return true;
            }

            //ダブルビームの2バンク確認
            if (measuredType == GroupTraitType.SpecularComponents && measuredDataAnalyzer.GetBankCount() == 2 && !isCheckMeasurementArea)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An empty collection passes. Otherwise every raw value of every spectrum must lie between
        /// 0 and 300 inclusive, so a single 300.5 fails the whole target.
        /// </summary>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            if (spectrums.Count == 0)
            {
                return true;
            }
            return spectrums.SelectMany(s => s.RawData()).All(x => 0.0 <= x && x <= 300.0);
        }

        /// <summary>
        /// Item1 is compared with the lower bound and Item2 with the upper. For example, Lab values
        /// of -150 and 210 fail because 210 &gt; 200, and a colour space absent from the data
        /// passes.
        /// </summary>
        private bool CheckColorValueRange(ColorSpaceEnum colorSpace, Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList, double min, double max)
        {
            if (!colorValueList.ContainsKey(colorSpace))
            {
                return true;
            }
            if (colorValueList[colorSpace].Item1 < min || colorValueList[colorSpace].Item2 > max)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true, whatever conditions are passed.
        /// </summary>
        public bool IsSameMeasurementAreaForOpacity(
            IMeasurementCondition whiteMeasCond,
            IMeasurementCondition currentMeasCond)
        {
            return true;
        }

        /// <summary>
        /// Opening and closing the shutter have no effect in this plugin.
        /// </summary>
        public void OpenShutter(ISensor sensor)
        {
        }

        public void CloseShutter(ISensor sensor)
        {
        }

        /// <summary>
        /// No firmware check is made, and the call returns without effect.
        /// </summary>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion) { }
        public bool IsUseSaveSampleTemperature => false;

        public bool IsUseSavePointerImage => false;

        /// <summary>
        /// Explicit interface implementation that forwards to the public SaveJobFile. That method
        /// throws NotSupportedException, so interface callers get that exception as well.
        /// </summary>
        void ISensorPlugin.SaveJobFile(
            string filePath,
            ISensorInfo info,
            in JobInfo jobInfo,
            bool isProtectedTarget,
            UserIlluminantCollection userIlluminantCollection,
            SensorUserIlluminantData sensorUserIlluminantData)
        {
            SaveJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
    }
}
