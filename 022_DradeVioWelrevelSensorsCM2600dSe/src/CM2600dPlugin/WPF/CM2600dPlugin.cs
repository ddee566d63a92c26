/*
 * Adapts one colour instrument series to the host's ISensorPlugin contract. It reports fixed
 * capability flags and value ranges, opens real or demo connections, reconciles measurement
 * conditions through static lookup tables, checks whether stored targets may be written to the
 * device, and rewrites the condition properties of measured data. Capability values are read once
 * from AbstractCM2600dSeries and CM2600dCore when the plugin is built, while _hasUserCalibration
 * and CurrentSensorArg change on each connection. LicenceService has to be assigned before
 * Connect, because Connect reads it to restrict trial use. Several methods cast WindowFactory to
 * CM2600dSensorWindowFactory to translate plugin enums into library property values, and the
 * validation methods read measured data through MeasuredDataAnalyzer instances built on
 * SensorAnalyzer.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>
    /// Besides the lazily created window factory, only the user-calibration flag, the license
    /// service and the current connection argument can change after construction; every other
    /// instance field is readonly.
    /// </summary>
    public class CM2600dPlugin : ISensorPlugin, IPlugin
    {
        /// <summary>
        /// Allowed closed range for stored colour values in each colour space, used by
        /// CanWriteTarget through CheckColorValueRange; spaces not listed here are not
        /// range-checked. Example: XYZ data whose largest value is 250 exceeds the upper bound 200
        /// and blocks the write.
        /// </summary>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary = new Dictionary<ColorSpaceEnum, Tuple<double, double>>
        {
            [ColorSpaceEnum.XYZ] = Tuple.Create<double, double>(-200, 200),
            [ColorSpaceEnum.Yxy] = Tuple.Create<double, double>(-200, 200),
            [ColorSpaceEnum.Hunter_Lab] = Tuple.Create<double, double>(-200, 200),
        };
        /// <summary>
        /// Picks the specular component from (current, last) pairs in
        /// ConvertMeasurementConditionWithLastData. A current SCI or SCE always wins. Only a
        /// current SCI_SCE is narrowed by the last value: last SCE gives SCE, while last SCI or
        /// SCI_SCE keeps SCI_SCE. All nine pairs of the three values are listed, so a miss means a
        /// value outside these three.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>, CM2600dConst.CM2600dSpecularComponentEnum> _convertSpecularComponentWithLastDataDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>, CM2600dConst.CM2600dSpecularComponentEnum>
        {
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCI)] = CM2600dConst.CM2600dSpecularComponentEnum.SCI,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCI,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCI,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI)] = CM2600dConst.CM2600dSpecularComponentEnum.SCE,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCE,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCE,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI)] = CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCE,
            [Tuple.Create(CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE, CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)] = CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
        };
        /// <summary>
        /// Picks the UV condition from (current, last) pairs. Full, Full_Cut and Full_Cut_Adjust
        /// always keep themselves. Cut widens to Full_Cut only when the last value was Full_Cut,
        /// and Adjust widens to Full_Cut_Adjust only when the last value was Full_Cut_Adjust.
        /// Example: current Cut with last Full_Cut gives Full_Cut, while current Cut with last Full
        /// gives Cut. All 25 pairs of the five values are present.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum>, CM2600dConst.CM2600dUvConditionEnum> _convertUvConditionWithLastDataDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum>, CM2600dConst.CM2600dUvConditionEnum>
        {
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvConditionEnum.Full)] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvConditionEnum.Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvConditionEnum.Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvConditionEnum.Full_Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvConditionEnum.Full)] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvConditionEnum.Cut)] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvConditionEnum.Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvConditionEnum.Full_Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvConditionEnum.Full)] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvConditionEnum.Cut)] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvConditionEnum.Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvConditionEnum.Full_Cut)] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvConditionEnum.Full)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvConditionEnum.Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvConditionEnum.Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvConditionEnum.Full_Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvConditionEnum.Full)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvConditionEnum.Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvConditionEnum.Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvConditionEnum.Full_Cut)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)] = CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust,
        };
        /// <summary>
        /// Narrows a combined UV condition once the resolved specular component is SCI_SCE:
        /// Full_Cut becomes Cut and Full_Cut_Adjust becomes Adjust. Full, Cut and Adjust have no
        /// entry here, and the caller then keeps them unchanged.
        /// </summary>
        private static readonly Dictionary<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum> _convert_SCIE_UvConditionDictionary = new Dictionary<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum>
        {
            [CM2600dConst.CM2600dUvConditionEnum.Full_Cut] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
        };
        /// <summary>
        /// Picks the UV cut setting from the already resolved UV condition and the last cut value.
        /// Full and Adjust always yield Zero_Copy. Cut, Full_Cut and Full_Cut_Adjust keep whichever
        /// of Zero_Copy or Wavelength_Copy was used last. Example: (Cut, Wavelength_Copy) gives
        /// Wavelength_Copy, while (Adjust, Wavelength_Copy) gives Zero_Copy.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvCutEnum>, CM2600dConst.CM2600dUvCutEnum> _convertUvCutWithLastDataDictionary = new Dictionary<Tuple<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvCutEnum>, CM2600dConst.CM2600dUvCutEnum>
        {
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvCutEnum.Zero_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full, CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvCutEnum.Zero_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Cut, CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)] = CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvCutEnum.Zero_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Adjust, CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvCutEnum.Zero_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut, CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)] = CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvCutEnum.Zero_Copy)] = CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
            [Tuple.Create(CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust, CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy)] = CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy,
        };
        /// <summary>
        /// Maps a specular component to the value sent to the instrument by
        /// ConvertMeasurementConditionForSensor. SCI stays SCI, while SCE and SCI_SCE both become
        /// SCI_SCE. Example: the default condition's SCE is sent as SCI_SCE.
        /// </summary>
        private static readonly Dictionary<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum> _convertSpecularComponentForSensorDictionary = new Dictionary<CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dSpecularComponentEnum>
        {
            [CM2600dConst.CM2600dSpecularComponentEnum.SCI] = CM2600dConst.CM2600dSpecularComponentEnum.SCI,
            [CM2600dConst.CM2600dSpecularComponentEnum.SCE] = CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
            [CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE] = CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE,
        };
        /// <summary>
        /// Maps a UV condition to the value sent to the instrument. The three single values pass
        /// through, Full_Cut becomes Cut and Full_Cut_Adjust becomes Adjust, so combined values
        /// never reach the device through this path.
        /// </summary>
        private static readonly Dictionary<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum> _convertUvConditionForSensorDictionary = new Dictionary<CM2600dConst.CM2600dUvConditionEnum, CM2600dConst.CM2600dUvConditionEnum>
        {
            [CM2600dConst.CM2600dUvConditionEnum.Full] = CM2600dConst.CM2600dUvConditionEnum.Full,
            [CM2600dConst.CM2600dUvConditionEnum.Cut] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [CM2600dConst.CM2600dUvConditionEnum.Adjust] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
            [CM2600dConst.CM2600dUvConditionEnum.Full_Cut] = CM2600dConst.CM2600dUvConditionEnum.Cut,
            [CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust] = CM2600dConst.CM2600dUvConditionEnum.Adjust,
        };

        /// <summary>
        /// Refreshed on every Connect and ConnectDemo from the real or demo series; before the
        /// first connection it reads false.
        /// </summary>
        bool _hasUserCalibration;
        /// <summary>
        /// Display strings for four custom indexes; GetSensorCustomIndexDispString uses them in
        /// place of the enum's own DispString. The strings are translated once, when the field
        /// initialiser runs at construction, and are not translated again on each lookup.
        /// </summary>
        readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable = new Dictionary<SensorCustomIndexEnum, string>()
        {
            {SensorCustomIndexEnum.WI_E, TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_SensorCustomIndexEnum_WIE313)},
            {SensorCustomIndexEnum.WI_E313_2012, TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_SensorCustomIndexEnum_WIE313_2012)},
            {SensorCustomIndexEnum.YI_E, TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_SensorCustomIndexEnum_YIE313)},
            {SensorCustomIndexEnum.YBI_E313, TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_SensorCustomIndexEnum_YBIE313)},

        };

        /// <summary>
        /// Instrument Unique ID
        /// </summary>
        readonly int _pluginId = SensorPluginId.CM2600d;
        /// <summary>
        /// Plugin or Windows Explorer DisplayName.
        /// </summary>
        readonly string _pluginName = TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_PluginNameFormat);

        readonly bool _available = true;

        /// <summary>
        /// Service that allows getting license status when inspection.
        /// </summary>
        ILicenseService _licenseService;

        /// <summary>
        /// Instrument Model
        /// This information may be displayed in Meas window or sensor information.
        /// </summary>
        readonly string _sensorSeries = TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_SensorSeries);
        /// <summary>
        /// Set by Connect before the connection attempt, so it holds the latest argument even when
        /// that attempt fails; ConnectDemo leaves it unchanged.
        /// </summary>
        ISensorArg _currentSensorArg;
        /// <summary>
        /// Backing field for WindowFactory; it stays null until that property is first read.
        /// </summary>
        ISensorWindowFactory _windowFactory;

        /// <summary>
        /// A single request object for the plugin's whole life, shared by every caller of
        /// PluginMessageWindowRequest.
        /// </summary>
        readonly WelrevelInteractionRequest<MessageWindowRequest> _pluginMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
        readonly string _instrumentName;
        readonly bool _hasUserCalibrationPlateID;
        readonly bool _hasWhiteCalibrationForCR400;
        readonly bool _hasBlutoothConnect;
        /// <summary>
        /// This and the other series and core queries among these fields run once per plugin
        /// instance, because field initialisers run before the constructor body. The matching
        /// properties then return the cached results.
        /// </summary>
        readonly bool _isUseSdk = AbstractCM2600dSeries.IsUseSdkStatic();
        readonly bool _isUseViewFinder = AbstractCM2600dSeries.IsUseViewFinderStatic();
        readonly bool _canUseDemoMode = AbstractCM2600dSeries.CanUseDemoMode();
        readonly bool _canMultiConnect;
        readonly bool _isAutomaticDetectionSensor;
        readonly bool _isDiagnosisApplyingInstrument;
        readonly bool _isCMSA2SupportInstrument = true;
        readonly bool _isWifiConnect;
        readonly InstrumentTypeEnum _instrumentType = AbstractCM2600dSeries.InstrumentType();
        readonly bool _hasReflectance = AbstractCM2600dSeries.HasReflectance();
        readonly bool _hasTransmittance = AbstractCM2600dSeries.HasTransmittance();
        readonly bool _hasGloss = AbstractCM2600dSeries.HasGloss();
        readonly bool _hasOpacity = AbstractCM2600dSeries.HasOpacity();
        readonly bool _hasHaze = AbstractCM2600dSeries.HasHaze();
        /// <summary>
        /// These capability sets are captured once; SensorCategories, by contrast, queries
        /// CM2600dCore again on every read.
        /// </summary>
        readonly IEnumerable<SpecularComponent> _availableSpecularComponents = CM2600dCore.GetAvailableSpecularComponents();
        readonly IEnumerable<UvCondition> _availableUvConditions = CM2600dCore.GetAvailableUvConditions();
        readonly IEnumerable<Geometry> _availableGeometries = CM2600dCore.GetAvailableGeometries();
        readonly IEnumerable<OpacityBacking> _availableOpacityBackings = CM2600dCore.GetAvailableOpacityBackings();
        readonly IEnumerable<HazeBacking> _availableHazeBackings = CM2600dCore.GetAvailableHazeBackings();

        /// <summary>
        /// Resolves the instrument name and the calibration and connection capabilities, then
        /// registers CM2600dMeasurementCondition.FromDTO with MeasurementConditionDTOFactory under
        /// InstrumentName. The name is assigned first because it is the registration key. Building
        /// a second plugin instance calls Register again with the same key.
        /// </summary>
        public CM2600dPlugin()
        {
            _instrumentName = TheGlobalization.Default.T(Properties.Resources.Custom_CM2600d_InstrumentName);
            _hasUserCalibrationPlateID = CM2600dCore.HasUserCalibrationPlateID();
            _hasWhiteCalibrationForCR400 = AbstractCM2600dSeries.HasWhiteCalibrationForCR400();
            _hasBlutoothConnect = CM2600dCore.HasBlutoothConnect();

            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.

            MeasurementConditionDTOFactory.Register(InstrumentName, CM2600dMeasurementCondition.FromDTO);
        }

        public int PluginId => _pluginId;

        public string PluginName => _pluginName;

        public bool Available => _available;

        /// <summary>
        /// Write-only from outside, because the getter is private. Only
        /// SetMeasurementConditionForLicense reads it, during Connect.
        /// </summary>
        public ILicenseService LicenceService { private get => _licenseService; set => _licenseService = value; }

        public string SensorSeries => _sensorSeries;

        public ISensorArg CurrentSensorArg { get => _currentSensorArg; set => _currentSensorArg = value; }

        /// <summary>
        /// Created on first read rather than in the constructor, as the note there explains.
        /// Methods that cast this value to CM2600dSensorWindowFactory rely on it being the type
        /// created here.
        /// </summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM2600dSensorWindowFactory());

        public IReadOnlyCollection<string> DeviceVariations => throw new NotImplementedException();

        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest => _pluginMessageWindowRequest;

        public Bitmap InstrumentImage => Properties.Resources.Instrument_CM2600d;

        public string InstrumentName => _instrumentName;

        public bool HasUserCalibration => _hasUserCalibration;

        public bool HasUserCalibrationPlateID => _hasUserCalibrationPlateID;

        public bool HasWhiteCalibrationForCR400 => _hasWhiteCalibrationForCR400;

        public bool HasBlutoothConnect => _hasBlutoothConnect;

        public bool HasParametricCoefficientForEachData => false;

        /// <summary>
        /// Haze white and black descriptions and images are empty strings or null for this series.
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
        /// Returns an empty map whatever ports are passed, so port enumeration here offers no
        /// sensors of this series.
        /// </summary>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            return new Dictionary<ISensorArg, ISensorInfo>(0);
        }

        /// <summary>
        /// Opens a serial connection. The argument must be a SerialSensorArg with a non-empty
        /// ComPort. The user-calibration flag and CurrentSensorArg are updated before
        /// CM2600dCore.Connect runs, and once it succeeds a trial license may force the UV
        /// condition back to Full. Only WelrevelSensorException is logged before it is rethrown.
        /// </summary>
        public ISensor Connect(ISensorArg arg)
        {
            try
            {
                var serialSensorArg = arg as SerialSensorArg;
                WelrevelAssert.Assert(serialSensorArg != null);
                // A missing port raises ArgumentNullException inside the try, but the catch below
                // does not handle that type, so it propagates without a log entry.
                if (string.IsNullOrEmpty(serialSensorArg.ComPort))
                {
                    throw new ArgumentNullException();
                }
                _hasUserCalibration = CM2600dCore.HasUserCalibration();
                CurrentSensorArg = serialSensorArg;
                var sensor = CM2600dCore.Connect(
                                                serialSensorArg.ComPort
                                                , serialSensorArg.Baudrate
                                                , serialSensorArg.Parity
                                                , serialSensorArg.DataBits
                                                , serialSensorArg.StopBits
                                                , serialSensorArg.Handshake);
                // Needs LicenceService to be assigned. It runs against the live sensor, so during
                // a trial it may write a changed condition to the device before the sensor is
                // returned.
                SetMeasurementConditionForLicense(sensor);
                return sensor;
            }
            catch (WelrevelSensorException e)
            {
                TheLogger.Error(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Demo counterpart of Connect. The mode must be a SensorMode and the calibration flag
        /// comes from the demo series. Neither CurrentSensorArg nor the trial-license UV
        /// restriction is applied.
        /// </summary>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            var demoWifiArg = sensorMode as SensorMode;
            WelrevelAssert.Assert(demoWifiArg != null);
            _hasUserCalibration = DemoAbstractCM2600dSeries.HasUserCalibration();
            return DemoCM2600dCore.Connect(demoWifiArg);
        }

        public ListItemCollection DefaultListItems()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a fresh empty collection whatever sensor is passed.
        /// </summary>
        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            return new ListItemCollection();
        }

        /// <summary>
        /// The default is MAV, SCE, UV Cut with Wavelength_Copy, in Reflectance mode. Passed
        /// through ConvertMeasurementConditionForSensor, it reaches the instrument as SCI_SCE with
        /// Cut.
        /// </summary>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            return new CM2600dMeasurementCondition(
                CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCE,
                CM2600dConst.CM2600dUvConditionEnum.Cut,
                CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        /// <summary>
        /// No instrument display interval is offered for this series.
        /// </summary>
        public bool HasInstrumentDisplayInteval()
        {
            return false;
        }

        public bool IsUseSdk => _isUseSdk;

        public bool IsUseViewFinder => _isUseViewFinder;

        public bool CanUseDemoMode => _canUseDemoMode;

        public bool CanMultiConnect => _canMultiConnect;

        public bool IsAutomaticDetectionSensor => _isAutomaticDetectionSensor;

        public bool IsDiagnosisApplyingInstrument => _isDiagnosisApplyingInstrument;

        public bool IsCMSA2SupportInstrument => _isCMSA2SupportInstrument;

        public bool IsWifiConnect => _isWifiConnect;

        public InstrumentTypeEnum InstrumentType => _instrumentType;

        public bool HasReflectance => _hasReflectance;

        public bool HasTransmittance => _hasTransmittance;

        public bool HasGloss => _hasGloss;

        public bool HasOpacity => _hasOpacity;

        public bool HasHaze => _hasHaze;

        public string TargetNumberWriteDetinationDescription => Properties.Resources.Plugin_TargetNumberWriteDestinationNotUse_select;

        public IEnumerable<SpecularComponent> AvailableSpecularComponents => _availableSpecularComponents;

        public IEnumerable<UvCondition> AvailableUvConditions => _availableUvConditions;

        public IEnumerable<Geometry> AvailableGeometries => _availableGeometries;

        /// <summary>
        /// Not cached: each read calls CM2600dCore.GetSensorCategories again.
        /// </summary>
        public IEnumerable<SensorCategory> SensorCategories => CM2600dCore.GetSensorCategories();

        public IEnumerable<OpacityBacking> AvailableOpacityBacking => _availableOpacityBackings;

        public IEnumerable<HazeBacking> AvailableHazeBacking => _availableHazeBackings;

        /// <summary>
        /// No target number write destination is used, targets are deleted one at a time, and a
        /// target may be written with an empty number.
        /// </summary>
        public bool IsUseTargetNumberWriteDestination => false;

        public bool IsIndividualDeleteTarget => true;

        public bool IsAllowTargetWriteEmptyNumber => true;

        /// <summary>
        /// Each of these list properties builds a new list on every read, so a caller that changes
        /// one list does not affect the next reader.
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes => new List<SensorMeasModeEnum>
        {
            SensorMeasModeEnum.Reflectance,
        };

        public List<SensorMeasAreaEnum> MeasAreas => new List<SensorMeasAreaEnum>
        {
            SensorMeasAreaEnum.MAV,
            SensorMeasAreaEnum.SAV,
        };

        public List<SensorSpecularComponentEnum> SpecularComponents => new List<SensorSpecularComponentEnum>
        {
            SensorSpecularComponentEnum.SCI,
            SensorSpecularComponentEnum.SCE,
        };

        /// <summary>
        /// Calibration value limits: accepted values lie between 0.01 and 200.00 in steps of 0.01,
        /// starting at 99.99.
        /// </summary>
        public double CaliblationMinValue => 0.01;

        public double CaliblationMaxValue => 200.00;

        public double CalibrationInitValue => 99.99;

        /// <summary>
        /// Allows up to three integer digits with an optional point and at most two decimals, so
        /// 99.99 and 200.5 match while 1000 and 1.234 do not. The mask alone also admits 999.99 and
        /// an empty string; the 200.00 ceiling is not part of the mask and comes only from
        /// CaliblationMaxValue.
        /// </summary>
        public string CaliblationValueMask => "^(\\d{0,3})(\\.\\d{0,2})?$";

        public double CaliblationValueIncrement => 0.01;

        public int DisplayOrder => 23;

        public bool IsDisplay => true;

        public bool IsWarningLevelLegacyDisplay => false;

        /// <summary>
        /// Looks up the last calibration date for this condition. The window factory turns the
        /// plugin's area, specular and UV enums into library values. The history store is then
        /// queried with MeasurementAreaEnum.Unknown and the converted area as integers, plus the
        /// specular and UV collections. The condition must be a CM2600dMeasurementCondition.
        /// </summary>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            var mesCnd = measurementCondition as CM2600dMeasurementCondition;
            var window = WindowFactory as CM2600dSensorWindowFactory;
            var measurementArea = window.ConvertMeasurementArea(mesCnd.MeasurementArea);
            var specularComponents = window.ConvertSpecularComponent(mesCnd.SpecularComponent);
            var uvConditions = window.ConvertUvCondition(mesCnd.UvCondition);
            return histories.LastCalibrationHistoryDateForMultiple(sensorName, serialNumber, (int)MeasurementAreaEnum.Unknown, (int)measurementArea.Value, specularComponents, uvConditions);
        }

        /// <summary>
        /// Merges a newly chosen condition with the last one used, writes the result back into the
        /// current object and returns that same object; the measurement area stays as the caller
        /// set it. The steps run in a fixed order: specular, UV condition, SCI_SCE narrowing of the
        /// UV condition, UV cut, then the opacity carry-over. Each later step reads the results of
        /// the earlier ones.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition,
                                                                             IMeasurementCondition lastMeasurementCondition)
        {
            var cm2600dCurrentMeasurementCondition = currentMeasurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(cm2600dCurrentMeasurementCondition != null);

            // last data setting
            var lastMeasurementArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
            // These values act as the last condition when none is given: MAV, Reflectance, SCI,
            // Full and Zero_Copy. With them, a current SCI_SCE stays SCI_SCE, every current UV
            // value keeps itself, and the UV cut always becomes Zero_Copy.
            var lastMeasurementMode = CM2600dConst.CM2600dMeasCondModeEnum.Reflectance;
            var lastSpecularComponent = CM2600dConst.CM2600dSpecularComponentEnum.SCI;
            var lastUvCondition = CM2600dConst.CM2600dUvConditionEnum.Full;
            var lastUvCutFilter = CM2600dConst.CM2600dUvCutEnum.Zero_Copy;
            // A non-null last condition must also be a CM2600dMeasurementCondition, and all five
            // of its fields replace the defaults above.
            if (lastMeasurementCondition != null)
            {
                var lastCm2600dMeasurementCondition = lastMeasurementCondition as CM2600dMeasurementCondition;
                WelrevelAssert.Assert(lastCm2600dMeasurementCondition != null);
                lastMeasurementArea = lastCm2600dMeasurementCondition.MeasurementArea;
                lastMeasurementMode = lastCm2600dMeasurementCondition.MeasCondMode;
                lastSpecularComponent = lastCm2600dMeasurementCondition.SpecularComponent;
                lastUvCondition = lastCm2600dMeasurementCondition.UvCondition;
                lastUvCutFilter = lastCm2600dMeasurementCondition.UvCut;
            }

            // specularComponent
            var specularComponent = CM2600dConst.CM2600dSpecularComponentEnum.SCI;
            // A pair missing from the table is reported through Assert2 with the select-failed
            // message.
            if (!_convertSpecularComponentWithLastDataDictionary.TryGetValue(Tuple.Create(
                    cm2600dCurrentMeasurementCondition.SpecularComponent,
                    lastSpecularComponent),
                out specularComponent))
            { WelrevelAssert.Assert2(false, Properties.Resources.E050B_A_Select_Failed); }

            // uvCondtion
            var uvCondition = CM2600dConst.CM2600dUvConditionEnum.Full;
            // Example: a current Adjust after a last Full_Cut_Adjust resolves to Full_Cut_Adjust,
            // which the SCI_SCE step below may narrow again.
            if (!_convertUvConditionWithLastDataDictionary.TryGetValue(Tuple.Create(
                    cm2600dCurrentMeasurementCondition.UvCondition,
                    lastUvCondition),
                out uvCondition))
            { WelrevelAssert.Assert2(false, Properties.Resources.E050B_A_Select_Failed); }

            // specularComponent convert for SCI_SCE
            if (specularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                // Runs only when the resolved specular component is SCI_SCE. uvCondition is
                // overwritten only on a table hit, so Full, Cut and Adjust pass through. Example:
                // SCI_SCE with Full_Cut_Adjust ends as Adjust, and the cut lookup below then sees
                // Adjust and yields Zero_Copy.
                var newUvCondition = CM2600dConst.CM2600dUvConditionEnum.Full;
                if (_convert_SCIE_UvConditionDictionary.TryGetValue(uvCondition, out newUvCondition))
                {
                    uvCondition = newUvCondition;
                }
            }

            // uvCut
            var uvCut = CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy;
            // Keyed by the UV condition after the SCI_SCE narrowing. Narrowing Full_Cut to Cut
            // therefore still keeps the last cut value, while narrowing to Adjust forces
            // Zero_Copy.
            if (!_convertUvCutWithLastDataDictionary.TryGetValue(Tuple.Create(
                    uvCondition,
                    lastUvCutFilter),
                out uvCut))
            { WelrevelAssert.Assert2(false, Properties.Resources.E050B_A_Select_Failed); }

            // MeasCondMode
            var measCondMode = cm2600dCurrentMeasurementCondition.MeasCondMode;
            // OPACITY is carried over only when the last mode was OPACITY and the area, the
            // resolved specular component and the resolved UV condition all equal the last values;
            // otherwise the current mode is kept. Example: last OPACITY with SCI and Full, then
            // current SCI and Full in the same area, keeps OPACITY; changing the UV condition to
            // Cut drops it.
            if (lastMeasurementMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY &&
                cm2600dCurrentMeasurementCondition.MeasurementArea == lastMeasurementArea &&
                specularComponent == lastSpecularComponent &&
                uvCondition == lastUvCondition)
            {
                measCondMode = CM2600dConst.CM2600dMeasCondModeEnum.OPACITY;
            }

            // new measurment condition
            cm2600dCurrentMeasurementCondition.SpecularComponent = specularComponent;
            cm2600dCurrentMeasurementCondition.UvCondition = uvCondition;
            cm2600dCurrentMeasurementCondition.UvCut = uvCut;
            cm2600dCurrentMeasurementCondition.MeasCondMode = measCondMode;
            return cm2600dCurrentMeasurementCondition;
        }

        /// <summary>
        /// Builds a new condition for the instrument and leaves the input object unchanged.
        /// Specular and UV condition pass through the ForSensor tables, area and UV cut are copied,
        /// and the mode is always Reflectance, so an OPACITY mode on the input is not sent.
        /// Example: SCE with Full_Cut becomes SCI_SCE with Cut.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            var cm2600dCurrentMeasurementCondition = currentMeasurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(cm2600dCurrentMeasurementCondition != null);

            // specularComponent
            CM2600dConst.CM2600dSpecularComponentEnum specularComponent;
            if (!_convertSpecularComponentForSensorDictionary.TryGetValue(cm2600dCurrentMeasurementCondition.SpecularComponent,
                out specularComponent))
            { WelrevelAssert.Assert2(false, Properties.Resources.E050B_A_Select_Failed); }

            // uvCondtion
            CM2600dConst.CM2600dUvConditionEnum uvCondition;
            if (!_convertUvConditionForSensorDictionary.TryGetValue(cm2600dCurrentMeasurementCondition.UvCondition,
                out uvCondition))
            { WelrevelAssert.Assert2(false, Properties.Resources.E050B_A_Select_Failed); }

            // new measurment condition
            return new CM2600dMeasurementCondition(
                         cm2600dCurrentMeasurementCondition.MeasurementArea,
                         specularComponent,
                         uvCondition,
                         cm2600dCurrentMeasurementCondition.UvCut,
                         CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        public int PermissionConnectSensors => 0;

        /// <summary>
        /// Every read returns the shared CM2600dSensorAnalyzer.Instance, which the
        /// MeasuredDataAnalyzer objects built in this class wrap.
        /// </summary>
        public ISensorAnalyzer SensorAnalyzer => CM2600dSensorAnalyzer.Instance;

        /// <summary>
        /// The white-calibration setting lists, GetCustomIndexes and
        /// HasUpperLimitListItemCountForTolerance throw NotSupportedException for this series.
        /// </summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting => throw new NotSupportedException();

        public List<string> CanUseWhiteCalibrationDataFileExt => throw new NotSupportedException();

        public int WhiteCalibrationMsec => 5 * 1000;

        public int WhiteCalibrationWavelengthAAMsec => 5 * 1000;

        public int WhiteCalibrationUV2BankMsec => 19500;

        public int WhiteCalibrationTransmittanceMsec => 4300;

        /// <summary>
        /// The output comes from mainMesCnd alone, through DeepClone; the content of subMesCnd is
        /// not read.
        /// </summary>
        public void ConvertMeasurementConditionForSubSensor(
            IMeasurementCondition mainMesCnd,
            IMeasurementCondition subMesCnd,
            out IMeasurementCondition outSubMesCond
        )
        {
            outSubMesCond = mainMesCnd.DeepClone();
        }

        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Leaves both the sensor and the condition untouched.
        /// </summary>
        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
            return;
        }

        /// <summary>
        /// Job files are not supported for this series: both loading and saving throw
        /// NotSupportedException.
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

        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, Libs.Core.QC.UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the public SaveJobFile, so calls made
        /// through ISensorPlugin end in the same NotSupportedException.
        /// </summary>
        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, Libs.Core.QC.UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            SaveJobFile(filePath, info, in jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }

        /// <summary>
        /// Reads the condition to edit from the measured data through an analyzer, then lets the
        /// window factory build the control's view model together with the data's group trait type.
        /// measuredData must be non-null, because its Traits are read.
        /// </summary>
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
            MeasuredData measuredData,
            bool canUseUvAdjust,
            bool[] editItems,
            ISensor sensor = null,
            bool isUseOpacityAndHaze = true,
            DeviceFirmwareVersion firmwareVersion = null
        )
        {
            var window = WindowFactory as CM2600dSensorWindowFactory;
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);
            var mesCnd = analyzer.GetMeasurementConditionForEdit();
            return window.CreateMeasurementConditionViewModel(mesCnd, analyzer, editItems, canUseUvAdjust, sensor, isUseOpacityAndHaze, measuredData.Traits.Type, firmwareVersion);
        }

        /// <summary>
        /// Validates a target in two phases and reports failure by throwing
        /// CannotWriteTargetException, never by returning false. The first phase checks the data
        /// itself (trait type, reflectance, spectral range, illuminants, observers, colour ranges)
        /// and throws with CanModifiedCause false. Only if it passes does the second phase check
        /// area, specular, UV condition and name, throwing with CanModifiedCause true. Within a
        /// phase, every failing check adds its reason before the throw, so the exception lists them
        /// together.
        /// </summary>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            // sensor check
            var npAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(target.Data);
            // Shared by both phases. It is still empty when phase two starts, because phase one
            // throws whenever the list holds a reason.
            var cannotReasonList = new List<string>();
            {
                // submode check -- data support mode check
                var mType = target.Data.Traits.Type;
                // Plain, specular-pair and UV-pair data are accepted; any other trait type adds a
                // reason.
                switch (mType)
                {
                    case GroupTraitType.None:
                    case GroupTraitType.SpecularComponents:
                    case GroupTraitType.UvSettings:
                        break;
                    default:
                        cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Common_Plugin_InvalidSampleSingleOrDual));
                        break;
                }

                // Reflectance data contains check
                var reflectance = npAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
                // At least one measured type must be Reflectance.
                if (!reflectance.Any() || !reflectance.Any(p => p == MeasuredType.Reflectance))
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Common_Plugin_NoReflectance));
                }

                // spectral value range
                if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
                {
                    // Added when any raw spectral value lies outside 0 to 300; data without
                    // spectra passes, as CheckSpectrumValue shows.
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.CM2600dPlugin_OutOfPermittedWHenTargetOfSpectralValue));
                }

                // Illuminant
                IEnumerable<IlluminantEnum> ill = npAnalyzer.GetColorXYZIlluminants();
                // Fails when the data names any XYZ illuminant that the connected sensor does not
                // list; data without XYZ illuminants passes. The sensor's list is fetched again
                // for each illuminant checked.
                if (ill.Any() && ill.Any(x => !sensor.GetAvailableIlluminantList().Contains(x)))
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.CM2600dPlugin_NotSupportedIlluminant));
                }

                //Tristimulus value observer
                IEnumerable<ObserverEnum> obs = npAnalyzer.GetColorXYZObservers();
                // Data with XYZ observers must carry exactly one. A count of two or more adds a
                // reason, and an empty set passes.
                if (obs.Any() && obs.Count() != 1)
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.CM2600dPlugin_NumberObservers));
                }

                // color value max min check
                var ColorValueList = npAnalyzer.GetMaxMinColorValue();
                // Checks each colour space of ColorValueRangeDictionary against the data's minimum
                // and maximum. At most one reason is added, because the loop stops at the first
                // space out of range.
                if (ColorValueList.Any())
                {
                    // range check
                    foreach (var item in CM2600dPlugin.ColorValueRangeDictionary)
                    {
                        if (!CheckColorValueRange(item.Key, ColorValueList, item.Value.Item1, item.Value.Item2))
                        {
                            cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.CM2600dPlugin_OutOfPermittedWHenDataOfColorValue));
                            break;
                        }
                    }
                }

                if (cannotReasonList.Any())
                {
                    var cannotWriteException = new CannotWriteTargetException(String.Empty)
                    {
                        CanModifiedCause = false
                    };
                    cannotWriteException.AddCannotWriteItems(cannotReasonList);
                    throw cannotWriteException;
                }
            }

            // Sensor setting check
            {
                // MeasurementArea
                var measurementArea = npAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
                // Passes when at least one stored area is SAV_3mm or MAV_8mm; other areas stored
                // alongside are tolerated.
                if (!measurementArea.Any() ||
                    !measurementArea.Any(p => new[]
                                 {
                                    MeasurementArea.SAV_3mm,
                                    MeasurementArea.MAV_8mm,
                                 }
                                 .Contains(p)))
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Common_Plugin_DoesntHaveExpectedMeasurementCondition));
                }

                // SpecularComponent
                var specularComponent = npAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
                // The same at-least-one rule applies to specular: SCI or SCE must appear.
                if (!specularComponent.Any() ||
                    !specularComponent.Any(p => new[]
                                 {
                                    SpecularComponent.SCI,
                                    SpecularComponent.SCE,
                                 }
                                 .Contains(p)))
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Common_Plugin_DoesntHaveExpectedMeasurementCondition));
                }

                // UvCondition
                var uvCondition = npAnalyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
                // Stricter than the two checks above: every UV condition must be Full, Cut400,
                // Adjust or Cut, so one other value among them is enough to add a reason.
                // CanAutoEditMeasurementCondition also accepts Cut400N, which this check does not.
                if (!uvCondition.Any() ||
                    !uvCondition.All(p => new[]
                                 {
                                    UvCondition.Full,
                                    UvCondition.Cut400,
                                    UvCondition.Adjust,
                                    UvCondition.Cut,
                                 }
                                 .Contains(p)))
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Common_Plugin_DoesntHaveExpectedMeasurementCondition));
                }

                // sensor measurement names invalid
                var validStatus = SensorAnalyzer
                                  .SetSensor(sensor)
                                  .IsValidText(target.Name.Value);
                // The target name is checked by the shared analyzer after SetSensor(sensor) is
                // called on it.
                if (!validStatus)
                {
                    cannotReasonList.Add(TheGlobalization.Default.T(Properties.Resources.Plugin_UnavailableCharacter));
                }

                if (cannotReasonList.Any())
                {
                    // Condition and name problems are marked as modifiable causes, unlike the data
                    // problems of the first phase.
                    var cannotWriteException = new CannotWriteTargetException(String.Empty)
                    {
                        CanModifiedCause = true
                    };
                    cannotWriteException.AddCannotWriteItems(cannotReasonList);
                    throw cannotWriteException;
                }
            }
            return true;
        }

        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts from the enum's DispString and replaces it with the translated table text for the
        /// four indexes listed there; the illuminant does not change the result.
        /// </summary>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            var dispString = sensorCustomIndex.DispString();

            if (_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                dispString = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }

            return dispString;
        }

        /// <summary>
        /// No strings are treated as empty for this series.
        /// </summary>
        public string[] GetTreatAsEmptyStrings()
        {
            return new string[] { };
        }

        /// <summary>
        /// No tolerance data creator is provided; callers receive null.
        /// </summary>
        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            return null;
        }

        /// <summary>
        /// Overwrites the area, specular and UV properties of measuredData in place to match the
        /// given condition, and returns the same object. measurementCondition must be a
        /// CM2600dMeasurementCondition.
        /// </summary>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            var editor = new MeasuredDataEditor();
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            var window = WindowFactory as CM2600dSensorWindowFactory;
            var condition = measurementCondition as CM2600dMeasurementCondition;

            // MeasArea property
            var area = window.ConvertMeasurementArea(condition.MeasurementArea);
            editor.ReplaceDataProperty(measuredData, area);

            // replace specular component
            var spcs = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            var scs = window.ConvertSpecularComponent(condition.SpecularComponent).ToList();
            // A single converted value, or data without specular values, replaces the property as
            // a whole, and scs[0] needs at least one converted value. Otherwise stored values are
            // swapped by position, so the condition must convert to at least as many values as the
            // data holds. Example: data holding SCI then SCE, with a condition that converts to
            // two values, has its first entry replaced by the first value and its second by the
            // second.
            if (spcs.Count == 0 || scs.Count == 1)
            {
                editor.ReplaceDataProperty(measuredData, scs[0]);
            }
            else
            {
                for (var index = 0; index < spcs.Count; index++)
                {
                    editor.ReplaceDataProperty(measuredData, spcs[index], scs[index]);
                }
            }

            // replace uv-condition
            var uvs = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition).ToList();
            var ucs = window.ConvertUvCondition(condition.UvCondition).ToList();
            // The same rule applies to UV conditions: one converted value replaces them all, and
            // otherwise replacement pairs values by index.
            if (uvs.Count == 0 || ucs.Count == 1)
            {
                editor.ReplaceDataProperty(measuredData, ucs[0]);
            }
            else
            {
                for (var index = 0; index < uvs.Count; index++)
                {
                    editor.ReplaceDataProperty(measuredData, uvs[index], ucs[index]);
                }
            }

            return measuredData;
        }

        /// <summary>
        /// Reports which of area (index 0), specular (1) and UV condition (2) lie outside what this
        /// series accepts. It returns true only when the single wrong item is the one that matches
        /// a two-bank group. editItems is filled either way, so it is also valid when false is
        /// returned.
        /// </summary>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // All three flags start false and all three reasons start true; each failing check
            // clears its reason and sets its flag.
            editItems = new bool[3];
            var reason1 = true;
            var reason2 = true;
            var reason3 = true;
            var mType = measuredData.Traits.Type;
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            // Measurement area
            var area = analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // The area needs at least one SAV_3mm or MAV_8mm entry.
            if (!area.Any() ||
                !area.Any(p => new[]
                             {
                                MeasurementArea.SAV_3mm,
                                MeasurementArea.MAV_8mm,
                             }
                             .Contains(p)))
            {
                reason1 = false;
                editItems[0] = true;
            }

            // SpecularComponent
            var specularComponent = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            if (!specularComponent.Any() ||
                !specularComponent.Any(p => new[]
                             {
                                SpecularComponent.SCI,
                                SpecularComponent.SCE,
                             }
                             .Contains(p)))
            {
                reason2 = false;
                editItems[1] = true;
            }

            // UvCondition
            var uvCondition = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Every UV condition must be one of five values, Cut400N included.
            if (!uvCondition.Any() ||
                !uvCondition.All(p => new[]
                             {
                                UvCondition.Full,
                                UvCondition.Cut400,
                                UvCondition.Cut400N,
                                UvCondition.Cut,
                                UvCondition.Adjust,
                             }
                             .Contains(p)))
            {
                reason3 = false;
                editItems[2] = true;
            }

            // Two-bank specular-pair data is auto-editable when only the specular check failed.
            // Example: area MAV_8mm, UV Full and specular values other than SCI and SCE, over two
            // banks, return true with editItems false, true, false.
            if (mType == GroupTraitType.SpecularComponents && analyzer.GetBankCount() == 2 &&
                reason1 && !reason2 && reason3)
            {
                return true;
            }

            // Two-bank UV-pair data is auto-editable when only the UV check failed.
            if (mType == GroupTraitType.UvSettings && analyzer.GetBankCount() == 2 &&
                reason1 && reason2 && !reason3)
            {
                return true;
            }

            // Any other combination, including two failing items or a group without exactly two
            // banks, cannot be auto-edited.
            return false;
        }

        /// <summary>
        /// Empty spectrum collections pass. Otherwise every raw value of every spectrum must lie
        /// within 0 to 300 inclusive, so a single value of 300.5 fails the whole set.
        /// firmwareVersion does not affect the result.
        /// </summary>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            if (spectrums.Count == 0)
            {
                return true;
            }

            return spectrums.SelectMany(s => s.RawData())
                            .All(x => 0 <= x && x <= 300);
        }

        /// <summary>
        /// Returns true when the space is absent from the data's list, or when its stored minimum
        /// (Item1) and maximum (Item2) both lie inside min and max; the bounds are inclusive.
        /// Example: Yxy stored as (-10, 200) with limits -200 and 200 passes, while (-10, 200.1)
        /// fails.
        /// </summary>
        private bool CheckColorValueRange(ColorSpaceEnum colorSpace,
                                          Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList,
                                          double min,
                                          double max)
        {
            if (!colorValueList.ContainsKey(colorSpace))
            {
                return true;
            }

            if (colorValueList[colorSpace].Item1 < min ||
                colorValueList[colorSpace].Item2 > max)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always reports the same area, whatever conditions are given.
        /// </summary>
        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond)
        {
            return true;
        }

        /// <summary>
        /// Applies only under a trial license. If the connected sensor's condition uses UV
        /// adjustment, it is switched to Full and written back to the sensor. Conditions of another
        /// type are left alone, and other license states make no sensor call.
        /// </summary>
        private void SetMeasurementConditionForLicense(ISensor sensor)
        {
            // check license
            if (LicenceService.ProductState == WelrevelProductState.Trial)
            {
                var condition = sensor.ReadAndGetMeasurementCondition() as CM2600dMeasurementCondition;
                if (condition == null)
                {
                    return;
                }
                if (condition.HasUvAdjustmentCondition())
                {
                    condition.UvCondition = CM2600dConst.CM2600dUvConditionEnum.Full;
                    sensor.SetMeasurementCondition(condition);
                }
            }
        }

        /// <summary>
        /// Shutter operations have no effect for this series.
        /// </summary>
        public void OpenShutter(ISensor sensor)
        {
        }

        public void CloseShutter(ISensor sensor)
        {
        }

        /// <summary>
        /// Raises nothing and changes nothing for any data or firmware version.
        /// </summary>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
        }

        /// <summary>
        /// Neither the sample temperature nor the pointer image is saved for this series.
        /// </summary>
        public bool IsUseSaveSampleTemperature => false;

        public bool IsUseSavePointerImage => false;
    }
}
