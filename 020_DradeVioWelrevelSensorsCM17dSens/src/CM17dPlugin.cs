/*
 * Implements the sensor plugin for one instrument series. Most capability flags and option lists
 * are read once in the constructor from static queries on CM17dCore and AbstractCM17dSeries, and
 * the rest are constants. Connections are made over a serial port or in demo mode. Before a target
 * is written to a sensor, it is checked in two passes, and each failing pass throws
 * CannotWriteTargetException. CanAutoEditMeasurementCondition flags which condition items measured
 * data lacks. EditMeasuredData then rewrites those properties from a CM17dMeasurementCondition,
 * using the converters on the lazily built window factory. Job file import and export are passed
 * to dedicated import and export classes.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using QC = DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF
{
    /// <summary>
    /// Construct this before looking up conditions by this instrument's name, because the
    /// constructor performs the DTO converter registration.
    /// </summary>
    public class CM17dPlugin : ISensorPlugin
    {
        #region 定数

        #endregion //定数

        #region フィールド
        /// <summary>
        /// Stays null until WindowFactory is first read, and from then on holds that single factory
        /// instance.
        /// </summary>
        private ISensorWindowFactory _windowFactory;
        /// <summary>
        /// Connect sets this before it calls the core connect, so it keeps the serial argument even
        /// if that call then throws.
        /// </summary>
        private ISensorArg _currentSensorArg = null;
        /// <summary>
        /// Readonly, so PluginMessageWindowRequest always hands out this same request object for
        /// the plugin's lifetime.
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _pluginMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
        /// <summary>
        /// Most of these readonly flags are filled once in the constructor, so the properties below
        /// return values taken at construction rather than querying again.
        /// </summary>
        private readonly bool _IsUseSdk;
        private readonly bool _IsUseViewFinder;
        private readonly bool _CanMultiConnect;
        private readonly bool _IsDiagnosisApplyingInstrument;
        private readonly bool _IsCMSA2SupportInstrument;
        private readonly bool _CanUseDemoMode;
        private readonly InstrumentTypeEnum _InstrumentType;
        private readonly bool _HasReflectance;
        private readonly bool _HasTransmittance;
        private readonly bool _HasGloss;
        private readonly bool _HasOpacity;
        private readonly bool _HasHaze;
        private readonly bool _HasUserCalibration;
        private readonly bool _HasUserCalibrationPlateID;
        private readonly bool _HasWhiteCalibrationForCR400;
        private readonly bool _HasBlutoothConnect;
        /// <summary>
        /// Both sequences are stored exactly as the core returned them and are exposed through
        /// their properties without further processing.
        /// </summary>
        private readonly IEnumerable<SpecularComponent> _availableSpecularComponents;
        private readonly IEnumerable<Geometry> _availableGeometrys;
        #endregion //フィールド

        #region プロパティ
        /// <summary>
        /// SensorSeries and InstrumentName translate the same resource key on every read, so they
        /// yield the same string.
        /// </summary>
        public string SensorSeries => TheGlobalization.Default.T((IDString)$"{Properties.Resources.CM17D}");
        /// <summary>
        /// Other methods cast this to CM17dSensorWindowFactory to reach its condition converters
        /// and view model creation.
        /// </summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM17dSensorWindowFactory());

        public ISensorArg CurrentSensorArg
        {
            get => _currentSensorArg;
            set => _currentSensorArg = value;
        }
        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest => _pluginMessageWindowRequest;
        public string InstrumentName => TheGlobalization.Default.T((IDString)$"{Properties.Resources.CM17D}");

        public Bitmap InstrumentImage => Resources.Instrument_CM17d;
        public bool IsUseSdk => _IsUseSdk;
        public bool IsUseViewFinder => _IsUseViewFinder;
        public bool CanMultiConnect => _CanMultiConnect;
        /// <summary>
        /// Constant true here, in contrast to the flags that come from static queries.
        /// </summary>
        public bool IsAutomaticDetectionSensor => true;
        public bool IsDiagnosisApplyingInstrument => _IsDiagnosisApplyingInstrument;
        public bool IsCMSA2SupportInstrument => _IsCMSA2SupportInstrument;
        public bool CanUseDemoMode => _CanUseDemoMode;
        public InstrumentTypeEnum InstrumentType => _InstrumentType;
        public bool HasReflectance => _HasReflectance;
        public bool HasTransmittance => _HasTransmittance;
        public bool HasGloss => _HasGloss;
        public bool HasOpacity => _HasOpacity;
        public bool HasHaze => _HasHaze;
        public bool HasUserCalibration => _HasUserCalibration;
        public bool HasUserCalibrationPlateID => _HasUserCalibrationPlateID;
        public bool HasWhiteCalibrationForCR400 => _HasWhiteCalibrationForCR400;
        public bool HasBlutoothConnect => _HasBlutoothConnect;
        public bool HasParametricCoefficientForEachData => true;
        /// <summary>
        /// The haze description texts and images below are supplied empty or null by this plugin,
        /// whatever HasHaze reports.
        /// </summary>
        public string HazeWhiteDescription => string.Empty;
        public Bitmap HazeWhiteImage => null;
        public string HazeWhiteCriteriaDescription => string.Empty;
        public Bitmap HazeWhiteCriteriaImage => null;
        public string HazeBlackDescription => string.Empty;
        public Bitmap HazeBlackImage => null;
        public string HazeBlackCriteriaDescription => string.Empty;
        public string TargetNumberWriteDetinationDescription => Properties.Resources.TargetNameWriteDestination;
        public Bitmap HazeBlackCriteriaImage => null;
        public bool IsUseTargetNumberWriteDestination => true;
        public bool IsIndividualDeleteTarget => true;
        public bool IsAllowTargetWriteEmptyNumber => true;
        public IEnumerable<SpecularComponent> AvailableSpecularComponents => _availableSpecularComponents;
        /// <summary>
        /// Unlike the specular component and geometry lists, which are cached, UV conditions and
        /// the backings below are queried from the core on every read.
        /// </summary>
        public IEnumerable<UvCondition> AvailableUvConditions => CM17dCore.GetAvailableUvConditions();
        public IEnumerable<Geometry> AvailableGeometries => _availableGeometrys;
        #region AvailableOpacityBacking
        /// <summary>
        /// 利用可能な隠蔽率背景条件を取得する
        /// </summary>
        public IEnumerable<OpacityBacking> AvailableOpacityBacking => CM17dCore.GetAvailableOpacityBackings();
        #endregion

        #region AvailableHazeBacking
        /// <summary>
        /// 利用可能なHazeBacking条件を返す
        /// </summary>
        public IEnumerable<HazeBacking> AvailableHazeBacking => CM17dCore.GetAvailableHazeBackings();
        #endregion

        public IEnumerable<SensorCategory> SensorCategories => AbstractCM17dSeries.GetSensorCategories();
        /// <summary>
        /// Each read builds a new list, so a caller that changes it does not affect later reads.
        /// These sets match the checks in CanAutoEditMeasurementCondition and CanWriteTarget:
        /// reflectance only, SAV or MAV area, and SCI or SCE.
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes => new List<SensorMeasModeEnum> { SensorMeasModeEnum.Reflectance };
        public List<SensorMeasAreaEnum> MeasAreas => new List<SensorMeasAreaEnum> { SensorMeasAreaEnum.SAV, SensorMeasAreaEnum.MAV };
        public List<SensorSpecularComponentEnum> SpecularComponents => new List<SensorSpecularComponentEnum> { SensorSpecularComponentEnum.SCI, SensorSpecularComponentEnum.SCE };
        /// <summary>
        /// Reading any of these four white calibration lists throws NotSupportedException, so
        /// callers must not touch them for this instrument.
        /// </summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting => throw new NotSupportedException();
        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting => throw new NotSupportedException();
        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting => throw new NotSupportedException();
        public List<string> CanUseWhiteCalibrationDataFileExt => throw new NotSupportedException();
        /// <summary>
        /// Together with the next two values, this defines a range from 50.0 to 150.0 that starts
        /// at its midpoint of 100.0.
        /// </summary>
        public double CaliblationMinValue => 50.0;
        public double CaliblationMaxValue => 150.0;
        public double CalibrationInitValue => 100.0;
        public string CaliblationValueMask => "###0%";
        public double CaliblationValueIncrement => 0.001;
        public int DisplayOrder => 11;
        public bool IsDisplay => true;
        public bool IsWarningLevelLegacyDisplay => false;
        public int PermissionConnectSensors => 0;
        /// <summary>
        /// Every MeasuredDataAnalyzer built in this class wraps this shared instance, and
        /// CanWriteTarget also calls SetSensor on it.
        /// </summary>
        public ISensorAnalyzer SensorAnalyzer => CM17dSensorAnalyzer.Instance;
        public int PluginId => SensorPluginId.CM17d;
        public string PluginName => TheGlobalization.Default.T((IDString)Properties.Resources.CM17DSERIESSENSORPLUGINNAME);
        public bool Available => true;
        /// <summary>
        /// This instrument has no device variations, so callers must not enumerate this property.
        /// </summary>
        public IReadOnlyCollection<string> DeviceVariations => throw new NotSupportedException();

        #region LicenceService
        private ILicenseService _licenceService;
        /// <summary>
        /// The setter is public but the getter is private, so outside code can assign the service
        /// but not read it back.
        /// </summary>
        public ILicenseService LicenceService { private get => _licenceService; set => _licenceService = value; }
        #endregion
        #endregion //プロパティ

        #region コンストラクタ
        /// <summary>
        /// Fills each capability field from one static query or constant, then registers the DTO
        /// converter. The field order does not matter, because InstrumentName does not read any of
        /// them.
        /// </summary>
        public CM17dPlugin()
        {
            _IsUseSdk = AbstractCM17dSeries.IsUseSdkStatic();
            _IsUseViewFinder = CM17dCore.HasViewFinder();
            // These two flags are fixed at true rather than queried.
            _IsDiagnosisApplyingInstrument = true;
            _IsCMSA2SupportInstrument = true;
            _CanUseDemoMode = AbstractCM17dSeries.CanUseDemoMode();
            _InstrumentType = AbstractCM17dSeries.InstrumentType();
            _HasReflectance = AbstractCM17dSeries.HasReflectance();
            _HasTransmittance = AbstractCM17dSeries.HasTransmittance();
            _HasGloss = AbstractCM17dSeries.HasGloss();
            _HasOpacity = AbstractCM17dSeries.HasOpacity();
            _HasHaze = CM17dCore.HasHaze();
            _HasUserCalibration = CM17dCore.HasUserCalibration();
            _HasUserCalibrationPlateID = CM17dCore.HasUserCalibrationPlateID();
            _HasWhiteCalibrationForCR400 = AbstractCM17dSeries.HasWhiteCalibrationForCR400();
            _HasBlutoothConnect = CM17dCore.HasBlutoothConnect();
            _availableSpecularComponents = CM17dCore.GetAvailableSpecularComponents();
            _availableGeometrys = CM17dCore.GetAvailableGeometries();
            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            // Registers the DTO converter under the localized instrument name, so condition
            // lookups depend on the same translated string being used as the key.
            MeasurementConditionDTOFactory.Register(InstrumentName, CM17dMeasurementCondition.FromDTO);
        }
        #endregion

        #region ISensorPlugin実装
        /// <summary>
        /// Index 0 of editItems flags the measurement area and index 1 the specular component, and
        /// index 2 is never set here. Returns true when both are valid. It also returns true for
        /// two-bank specular component data whose area is valid and whose specular component is
        /// not. For example, with area MAV_8mm, no specular component, type SpecularComponents and
        /// 2 banks, editItems becomes [false, true, false] and the result is true.
        /// </summary>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // Always allocated with three entries, even when the method returns true with none of
            // them set.
            editItems = new bool[3];
            bool isValidMeasurementArea = true;
            bool isValidSpecularComponent = true;
            GroupTraitType measuredDataType = measuredData.Traits.Type;
            MeasuredDataAnalyzer measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);
            //MeasuredDataに保存されているMeasurementAreaによって計測条件が決定できなければ、AUTOにする
            IEnumerable<MeasurementArea> measurementAreas = measuredDataAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // The area counts as valid when at least one stored value is SAV_3mm or MAV_8mm. An
            // empty sequence fails, which also sets editItems[0].
            if (!measurementAreas.Any() || !measurementAreas.Any(x => new[] { MeasurementArea.SAV_3mm, MeasurementArea.MAV_8mm }.Contains(x))) { isValidMeasurementArea = false; editItems[0] = true; }
            //MeasuredDataに保存されているSpecularComponentとMeasurementModeに従って計測条件が決定できなければ、AUTOにする
            IEnumerable<SpecularComponent> specularComponents = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // Same rule for the specular component: at least one SCI or SCE is required, otherwise
            // editItems[1] is set.
            if (!specularComponents.Any() || !specularComponents.Any(x => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(x))) { isValidSpecularComponent = false; editItems[1] = true; }
            if (isValidMeasurementArea && isValidSpecularComponent) { return true; }
            //MeasuredDataが2バンクのサンプルであれば、MeasuredDataに保存されているMeasurementAreaに従って計測条件が決定できれば、計測条件の自動編集を許可する
            if (measuredDataType == GroupTraitType.SpecularComponents &&
                measuredDataAnalyzer.GetBankCount() == 2 &&
                isValidMeasurementArea &&
                !isValidSpecularComponent) return true;
            // Reached whenever the area is invalid, or the specular component is invalid outside
            // the two-bank case, for example a single-bank sample with no SCI or SCE.
            return false;
        }

        /// <summary>
        /// MeasuredDataに対してUV2Bankのファームウェアバージョンを書き込むことができるか
        /// 本機種では何もしない
        /// </summary>
        /// <param name="measuredData">書き込む対象になるMeasuredData</param>
        /// <param name="firmwareVersion">UV2Bank用のファームウェアバージョン</param>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
            //何もしない
        }

        /// <summary>
        /// Never returns false; it either returns true or throws. The first pass collects reasons
        /// that editing cannot cure and throws with CanModifiedCause false. The second pass
        /// collects reasons the condition editor can fix and throws with CanModifiedCause true.
        /// </summary>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            // The first pass throws if this list has any entry, so the second pass always starts
            // with it empty.
            List<string> cannotWriteItems = new List<string>();

            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(target.Data);

            GroupTraitType type = target.Data.Traits.Type;
            // Group types None, UvSettings and SpecularComponents pass this check; any other group
            // type adds the first remark.
            switch (type)
            {
                //GroupTraitType.None
                case GroupTraitType.None: break;
                //GroupTraitType.UvSettings
                case GroupTraitType.UvSettings: break;
                //それ以外
                default:
                    if(type != GroupTraitType.SpecularComponents)
                    {
                        cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetToSensorRemark1));
                    }
                    break;
            }

            // MeasuredTypeは反射のみ
            IEnumerable<MeasuredType> measuredTypes = analyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            // At least one stored measured type must be Reflectance, and an empty sequence fails
            // as well.
            if (!measuredTypes.Any() || !measuredTypes.Any(x => x == MeasuredType.Reflectance)) { cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetToSensorRemark3)); }

            // スペクトルデータが範囲外
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion)) { cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetToSensorRemark9)); }


            // 外観値
            IEnumerable<IlluminantEnum> appearanceIlluminants = analyzer.GetColorXYZIlluminants();
            // Because && binds tighter than ||, this reads as: some appearance illuminant is
            // missing from the sensor's list, or the data uses USER while the sensor has no user
            // illuminant capability.
            if (appearanceIlluminants.Any() && appearanceIlluminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x))
                || (!sensor.Capability.UserIlluminant && appearanceIlluminants.Any(x => x == IlluminantEnum.USER)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetToSensorRemark4));
            }

            // 修正できない書込み失敗理由情報
            if (cannotWriteItems.Any())
            {
                // CanModifiedCause false tells the caller that editing the measurement condition
                // cannot resolve these reasons.
                var cannotModifyException = new CannotWriteTargetException(string.Empty, null) { CanModifiedCause = false };
                cannotModifyException.AddCannotWriteItems(cannotWriteItems);
                throw cannotModifyException;
            }

            // 測定エリア
            IEnumerable<MeasurementArea> measurementAreas = analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // The second pass starts here, and it repeats the area and specular rules from
            // CanAutoEditMeasurementCondition.
            if (!measurementAreas.Any() || !measurementAreas.Any(x => new[] { MeasurementArea.SAV_3mm, MeasurementArea.MAV_8mm }.Contains(x))) { cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetRemark5)); }

            // 正反射モード
            IEnumerable<SpecularComponent> specularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            if (!specularComponents.Any() || !specularComponents.Any(x => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(x))) { cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetRemark1)); }

            // UV条件
            IEnumerable<UvCondition> uvConditions = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Having no UV condition is accepted. If any are present, every one must be None; a
            // single other value adds the remark.
            if (uvConditions.Any())
            {
                if (!uvConditions.All(x => x == UvCondition.None))
                {
                    cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetRemark12));
                }
            }

            // サンプル名フィルタ
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T((IDString)Properties.Resources.CsmaCanNotWriteTargetRemark14));
            }

            // 書込み失敗理由情報
            if (cannotWriteItems.Any())
            {
                // CanModifiedCause true marks these reasons as correctable by editing the
                // condition.
                var cannotWriteTargetException = new CannotWriteTargetException(string.Empty, null) { CanModifiedCause = true };
                cannotWriteTargetException.AddCannotWriteItems(cannotWriteItems);
                throw cannotWriteTargetException;
            }

            return true;
        }

        /// <summary>
        /// An empty collection passes at once. Each spectrum must contain a nonzero value, and
        /// every value must then lie within -10.0 to 250.0. Example: [[1, 2], [3, 300]] fails on
        /// 300; [[1, 2], [0, 0]] fails on the all-zero spectrum; [[1, 2]] passes.
        /// </summary>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            if (spectrums.Count == 0)
            {
                return true;
            }

            // The result is reset at the start of each spectrum, so the value returned reflects
            // the last spectrum examined.
            bool result = false;
            // 0以外の値があれば正常とみなす
            foreach (Spectrum s in spectrums)
            {
                result = false;
                // Any nonzero value ends the search; a spectrum with no entries leaves the result
                // false.
                for (int i = 0; i < s.Count; i++)
                {
                    if (s[i] != 0.0)
                    {
                        result = true;
                        break;
                    }
                }
                // 0以外の値あり
                if (result)
                {
                    for (int i = 0; i < s.Count; i++)
                    {
                        // 機種共通の上下限値チェック(-10～250)
                        if (s[i] < -10.0 || 250.0 < s[i])
                        {
                            return false;
                        }
                    }
                    // A spectrum that passed both checks moves on. A range failure returns false
                    // at once, so no later spectrum can override it.
                    continue;
                }
                // 0以外の値はない
                break;
            }
            // This is true only if every spectrum had a nonzero value within range. An all-zero or
            // empty spectrum leaves the loop early with false.
            return result;
        }

        /// <summary>
        /// No shutter control for this instrument; OpenShutter is likewise empty.
        /// </summary>
        public void CloseShutter(ISensor sensor)
        {
            //何もしない
        }

        /// <summary>
        /// Requires a SerialSensorArg with a non-empty ComPort. Only WelrevelSensorException is
        /// logged here; other exceptions, including the ArgumentNullException for a missing port,
        /// pass through unlogged.
        /// </summary>
        public ISensor Connect(ISensorArg arg)
        {
            try
            {
                // The as cast yields null for any other argument type, which the assert on the
                // next line checks.
                SerialSensorArg serialSensorArg = arg as SerialSensorArg;
                WelrevelAssert.Assert(serialSensorArg != null);
                if (string.IsNullOrEmpty(serialSensorArg.ComPort)) { throw new ArgumentNullException(); }

                CurrentSensorArg = serialSensorArg;

                return CM17dCore.Connect(serialSensorArg.ComPort);
            }
            catch (WelrevelSensorException ex)
            {
                TheLogger.Error(ex.Message);
                // A bare throw rethrows the same exception with its original stack trace after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// The mode must be a concrete SensorMode, and the assert checks this after the as cast.
        /// </summary>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            SensorMode mode = sensorMode as SensorMode;
            WelrevelAssert.Assert(mode != null);
            return CM17dCore.ConnectDemo(mode);
        }

        /// <summary>
        /// Passes the condition through as the same instance.
        /// ConvertMeasurementConditionWithLastData also ignores the last condition.
        /// </summary>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            return currentMeasurementCondition;
        }

        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond)
        {
            // The sub condition is produced by DeepClone of the main condition; the subMesCnd
            // passed in is never read.
            outSubMesCond = mainMesCnd.DeepClone();

            return;
        }

        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            return currentMeasurementCondition;
        }

        /// <summary>
        /// Both default list methods return a new empty collection on every call.
        /// </summary>
        public ListItemCollection DefaultListItems()
        {
            return new ListItemCollection();
        }

        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            return new ListItemCollection();
        }

        /// <summary>
        /// Edits the measured data in place and returns that same instance. The condition must be a
        /// CM17dMeasurementCondition, since any other type makes the cast null and the area
        /// conversion then throws NullReferenceException.
        /// </summary>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            MeasuredDataEditor editor = new MeasuredDataEditor();
            MeasuredDataAnalyzer analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);
            CM17dSensorWindowFactory factory = WindowFactory as CM17dSensorWindowFactory;
            CM17dMeasurementCondition condition = measurementCondition as CM17dMeasurementCondition;

            MeasurementArea measurementArea = factory.ConvertMeasurementArea(condition.MeasurementArea);
            editor.ReplaceDataProperty(measuredData, measurementArea);

            var oldSpecularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            var newSpecularComponents = factory.ConvertSpecularComponent(condition.SpecularComponent).ToList();

            // With no old values, or a single new value, every specular component is replaced by
            // newSpecularComponents[0]. For example, old [SCI, SCE] with new [SCE] collapses to
            // SCE. Otherwise the values are replaced pairwise by index, so the new list must be at
            // least as long as the old one.
            if (oldSpecularComponents.Count == 0 || newSpecularComponents.Count == 1)
            {
                editor.ReplaceDataProperty(measuredData, newSpecularComponents[0]);
            }
            else
            {
                for (int i = 0; i < oldSpecularComponents.Count; i++)
                {
                    editor.ReplaceDataProperty(measuredData, oldSpecularComponents[i], newSpecularComponents[i]);
                }
            }

            //UV条件を削除
            editor.RemoveDataProperty(measuredData, PropertyCode.UVCondition);

            editor.RemoveDataProperty(measuredData, PropertyCode.UvCut);
            return measuredData;
        }

        /// <summary>
        /// Returns an empty dictionary and ignores portNums, so this method never reports any
        /// sensor.
        /// </summary>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            return new Dictionary<ISensorArg, ISensorInfo>();
        }

        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            // Custom indexes depend on firmware version and come straight from the core.
            return CM17dCore.GetSensorCustomIndexes(firmwareVersion);
        }

        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            // Defaults to MAV area, SCI, COLOR_ONLY mode and false for the last flag.
            return new CM17dMeasurementCondition(
                CM17dConst.CM17dMeasurementAreaEnum.MAV,
                CM17dConst.CM17dSpecularComponentEnum.SCI,
                CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY,
                false);
        }

        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(MeasuredData measuredData,
                                                                                                 bool canUseUvAdjust,
                                                                                                 bool[] editItems,
                                                                                                 ISensor sensor = null,
                                                                                                 bool isUseOpacityAndHaze = true,
                                                                                                 DeviceFirmwareVersion firmwareVersion = null)
        {
            // The condition shown for editing comes from the measured data itself, not from any
            // sensor. The factory then builds the view model with that data's group trait type.
            var factory = WindowFactory as CM17dSensorWindowFactory;
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);
            var measurementCondition = analyzer.GetMeasurementConditionForEdit();

            return factory.CreateMeasurementConditionViewModel(measurementCondition,
                analyzer,
                editItems,
                canUseUvAdjust,
                sensor,
                isUseOpacityAndHaze,
                measuredData.Traits.Type,
                firmwareVersion);
        }

        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            // The illuminant is ignored; the display string depends only on the index.
            return sensorCustomIndex.DispString();
        }

        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            // Returns null, so callers must handle the absence of a tolerance data creator.
            return null;
        }

        /// <summary>
        /// An empty array means no input strings are treated as empty values.
        /// </summary>
        public string[] GetTreatAsEmptyStrings() => new string[] { };

        public bool HasInstrumentDisplayInteval() => false;

        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion) => true;

        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond) => true;

        /// <summary>
        /// Creates a new importer on every call and passes the ref arguments through, so the
        /// importer fills jobInfo and isProtectedTarget directly.
        /// </summary>
        public void LoadJobFile(string filePath,
            ISensorInfo info,
            IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants,
            string usableCharactors,
            List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData,
            ref JobInfo jobInfo,
            ref bool isProtectedTarget)
        {
            (new CM17dJobFileImport() as AbstractJobFileImport).ImportJobFile(filePath, info, sensorObserverIlluminants, usableCharactors, userIlluminantInfoDocumentData, ref jobInfo, ref isProtectedTarget);
        }

        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
            //何もしない
        }

        public void OpenShutter(ISensor sensor)
        {
            //何もしない
        }

        /// <summary>
        /// Creates a new exporter on every call. jobInfo is passed as an in parameter, so it
        /// arrives as a read-only reference.
        /// </summary>
        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, QC.UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            (new CM17dJobFileExport() as AbstractJobFileExport).ExportJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
        public bool IsUseSaveSampleTemperature => false;

        public bool IsUseSavePointerImage => false;

        /// <summary>
        /// This explicit interface implementation is the one used for calls made through
        /// ISensorPlugin, and it simply forwards to the public SaveJobFile.
        /// </summary>
        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, QC.UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            SaveJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
        /// <summary>
        /// The white calibration durations here are fixed constants, and the UV2Bank value is the
        /// longest of them.
        /// </summary>
        public int WhiteCalibrationMsec => 5000;
        public int WhiteCalibrationWavelengthAAMsec => 5000;
        public int WhiteCalibrationUV2BankMsec => 19500;
        public int WhiteCalibrationTransmittanceMsec => 4300;
        public bool IsWifiConnect => true;

        /// <summary>
        /// Converts the condition's area and specular component with the window factory's
        /// converters, then asks for the last single calibration date using the fixed arguments -1
        /// and 0. The condition must be a CM17dMeasurementCondition, or the cast yields null and
        /// the area conversion throws.
        /// </summary>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            var cm = measurementCondition as CM17dMeasurementCondition;
            var factory = WindowFactory as CM17dSensorWindowFactory;
            MeasurementArea measurementArea = factory.ConvertMeasurementArea(cm.MeasurementArea);
            IEnumerable < SpecularComponent > specular = factory.ConvertSpecularComponent(cm.SpecularComponent);

            return histories.LastCalibrationHistoryDateForSingle(sensorName
                , serialNumber
                , -1
                , (int)measurementArea.Value
                , specular
                , 0
                );
        }
        #endregion //ISensorPlugin実装
    }
}
