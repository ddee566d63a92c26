/*
 * Acts as the plugin through which the host application works with one colour-measuring
 * instrument. Its capability flags, option lists and display strings are read once, when the
 * instance is built, from static series, core and globalization helpers. Connect and ConnectDemo
 * open a real serial device or a demo device, and both refresh the user-calibration flag, so
 * HasUserCalibration is only meaningful after one of them has run. CanWriteTarget checks stored
 * measured data against the device's limits, and EditMeasuredData and the condition converters
 * adapt data and conditions to this instrument. Several of these methods use the window factory,
 * which is created lazily, to map instrument enums onto the generic property values.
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
using static DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.Properties;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
  /// <summary>
  /// Most members return fixed values. The few that carry logic are connection, port probing,
  /// target-write checks and the measurement-condition and data rewriting methods.
  /// </summary>
  public class CM700dUPlugin : ISensorPlugin
  {
    /// <summary>
    /// Holds the allowed range of colour values for each colour space. Item1 is the lower bound and
    /// Item2 the upper bound, and both are inclusive. CanWriteTarget tests every entry, and a space
    /// missing from the data passes. For example, Lab data spanning -12 to 95 passes, while data
    /// reaching 210 fails.
    /// </summary>
    private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary = new Dictionary<ColorSpaceEnum, Tuple<double, double>>()
    {
      {
        ColorSpaceEnum.XYZ,
        Tuple.Create<double, double>(0.0, 200.0)
      },
      {
        ColorSpaceEnum.Hunter_Lab,
        Tuple.Create<double, double>(-100.0, 200.0)
      },
      {
        ColorSpaceEnum.Lab,
        Tuple.Create<double, double>(-100.0, 200.0)
      }
    };
    /// <summary>
    /// Stays false until Connect or ConnectDemo runs. After that it reflects the real or demo
    /// series helper used in the most recent connect call.
    /// </summary>
    private bool _hasUserCalibration;
    /// <summary>
    /// Maps each custom index to its display text. The texts are translated once, when the instance
    /// is created, and kept as plain strings. GetSensorCustomIndexDispString reads this table.
    /// </summary>
    private readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable = new Dictionary<SensorCustomIndexEnum, string>()
    {
      {
        SensorCustomIndexEnum.Fluorescence1,
        TheGlobalization.Default.T((IDString) "CM700d.Common.FluorescenceIndex BlueLight")
      },
      {
        SensorCustomIndexEnum.Ueoctf_1251,
        TheGlobalization.Default.T((IDString) "CM700d.Common.Ueoctf1251")
      },
      {
        SensorCustomIndexEnum.UV_CutRatio,
        TheGlobalization.Default.T((IDString) "CM700d.Common.UVCutRatio")
      },
      {
        SensorCustomIndexEnum.LBlue_CutRatio,
        TheGlobalization.Default.T((IDString) "CM700d.Common.LBlueWCutRatio")
      },
      {
        SensorCustomIndexEnum.YellowRedness,
        TheGlobalization.Default.T((IDString) "CM700d.Common.YellowNessRedNess")
      },
      {
        SensorCustomIndexEnum.Fluorescence2,
        TheGlobalization.Default.T((IDString) "CM700d.Common.FluorescenceIndex UVData")
      }
    };
    private readonly string SensorSeriesString = TheGlobalization.Default.T((IDString) "CM700d.Common.SensorSeries");
    private readonly int _pluginid = SensorPluginId.CM700dU;
    private readonly string _pluginName = TheGlobalization.Default.T((IDString) "CM700d.Common.PluginName");
    private readonly bool _available = true;
    private readonly string InstrumentNameString = TheGlobalization.Default.T((IDString) "CM700d.Common.InstrumentName");
    /// <summary>
    /// These flags, and the option lists below, are queried once per instance. The matching
    /// properties return the cached values without asking the helpers again.
    /// </summary>
    private readonly bool _isUseSdk = AbstractCM700dSeries.IsUseSdkStatic();
    private readonly bool _isUseViewFinder = AbstractCM700dSeries.IsUseViewFinderStatic();
    private readonly bool _canUseDemoMode = CM700dUCore.CanUseDemoMode();
    private readonly bool _canMultiConnect = true;
    private readonly bool _isAutomaticDetectionSensor = true;
    private readonly bool _isDiagnosisApplyingInstrument = true;
    private readonly bool _isCMSA2SupportInstrument = false;
    private readonly InstrumentTypeEnum _instrumentType = AbstractCM700dSeries.InstrumentType();
    private readonly bool _hasReflectance = AbstractCM700dSeries.HasReflectance();
    private readonly bool _hasTransmittance = AbstractCM700dSeries.HasTransmittance();
    private readonly bool _hasGloss = AbstractCM700dSeries.HasGloss();
    private readonly bool _hasOpacity = AbstractCM700dSeries.HasOpacity();
    private readonly bool _hasHaze = AbstractCM700dSeries.HasHaze();
    private readonly IEnumerable<SpecularComponent> _specularComponents = CM700dUCore.GetAvailableSpecularComponents();
    private readonly IEnumerable<UvCondition> _uvConditions = CM700dUCore.GetAvailableUvConditions();
    private readonly IEnumerable<Geometry> _geometries = CM700dUCore.GetAvailableGeometries();
    private readonly IEnumerable<OpacityBacking> _opacityBackings = CM700dUCore.GetAvailableOpacityBackings();
    private readonly IEnumerable<HazeBacking> _hazeBackings = CM700dUCore.GetAvailableHazeBackings();
    private readonly bool _hasUserCalibrationPlateID = AbstractCM700dSeries.HasUserCalibrationPlateID();
    private readonly bool _hasWhiteCalibrationforCR400 = AbstractCM700dSeries.HasWhiteCalibrationForCR400();
    private readonly bool _hasBluetooth = AbstractCM700dSeries.HasBlutoothConnect();

    public CM700dUPlugin()
    {
      // Registers a factory under InstrumentName, so that condition DTOs stored under this name
      // are rebuilt as CM700dUMeasurementCondition. InstrumentNameString is a field initializer,
      // so it is already set when this constructor body runs.
      MeasurementConditionDTOFactory.Register(this.InstrumentName, new Func<IMeasurementConditionDTO, IMeasurementCondition>(CM700dUMeasurementCondition.FromDTO));
    }

    public string SensorSeries => this.SensorSeriesString;

    /// <summary>
    /// Created on first read and reused afterwards. CalibrationHistoryDate,
    /// GetEditMeasurementConditionControlViewModel and EditMeasuredData cast this value to
    /// CM700dUSensorWindowFactory.
    /// </summary>
    public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM700dUSensorWindowFactory());
    private ISensorWindowFactory _windowFactory; // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.

    public IReadOnlyCollection<string> DeviceVariations => throw new NotImplementedException();

    public ISensorArg CurrentSensorArg { get; set; }

    public int PluginId => this._pluginid;

    public string PluginName => this._pluginName;

    public bool Available => this._available;

    public ILicenseService LicenceService { private get; set; }

    public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; } = new WelrevelInteractionRequest<MessageWindowRequest>();

    public Bitmap InstrumentImage => Resources.Instrument_CM700dU;

    public string InstrumentName => this.InstrumentNameString;

    public bool IsUseSdk => this._isUseSdk;

    public bool IsUseViewFinder => this._isUseViewFinder;

    public bool CanUseDemoMode => this._canUseDemoMode;

    public bool CanMultiConnect => this._canMultiConnect;

    public bool IsAutomaticDetectionSensor => this._isAutomaticDetectionSensor;

    public bool IsDiagnosisApplyingInstrument => this._isDiagnosisApplyingInstrument;

    public bool IsCMSA2SupportInstrument => this._isCMSA2SupportInstrument;

    /// <summary>
    /// Has no setter and no initializer, so it always returns false.
    /// </summary>
    public bool IsWifiConnect { get; }

    public InstrumentTypeEnum InstrumentType => this._instrumentType;

    public bool HasReflectance => this._hasReflectance;

    public bool HasTransmittance => this._hasTransmittance;

    public bool HasGloss => this._hasGloss;

    public bool HasOpacity => this._hasOpacity;

    public bool HasHaze => this._hasHaze;

    /// <summary>
    /// None of the haze white or black descriptions or images are provided: each text is empty and
    /// each image is null.
    /// </summary>
    public string HazeWhiteDescription => string.Empty;

    public Bitmap HazeWhiteImage => null;

    public string HazeWhiteCriteriaDescription => string.Empty;

    public Bitmap HazeWhiteCriteriaImage => null;

    public string HazeBlackDescription => string.Empty;

    public Bitmap HazeBlackImage => null;

    public string HazeBlackCriteriaDescription => string.Empty;

    public Bitmap HazeBlackCriteriaImage => null;

    public IEnumerable<SpecularComponent> AvailableSpecularComponents => this._specularComponents;

    public IEnumerable<UvCondition> AvailableUvConditions => this._uvConditions;

    public IEnumerable<Geometry> AvailableGeometries => this._geometries;

    public IEnumerable<OpacityBacking> AvailableOpacityBacking => this._opacityBackings;

    public IEnumerable<HazeBacking> AvailableHazeBacking => this._hazeBackings;

    /// <summary>
    /// Reflects the last Connect or ConnectDemo call, and is false before either has run.
    /// </summary>
    public bool HasUserCalibration => this._hasUserCalibration;

    public bool HasUserCalibrationPlateID => this._hasUserCalibrationPlateID;

    public bool HasWhiteCalibrationForCR400 => this._hasWhiteCalibrationforCR400;

    public bool HasBlutoothConnect => this._hasBluetooth;

    public bool HasParametricCoefficientForEachData => true;

    public IEnumerable<SensorCategory> SensorCategories => AbstractCM700dSeries.GetSensorCategories();

    /// <summary>
    /// Unlike the other strings here, this returns the resource key itself, without passing it
    /// through TheGlobalization.
    /// </summary>
    public string TargetNumberWriteDetinationDescription => "CM700d.Common.TargetNumberWriteDestinationDescription";

    public bool IsUseTargetNumberWriteDestination => true;

    public bool IsIndividualDeleteTarget => true;

    public bool IsAllowTargetWriteEmptyNumber => true;

    /// <summary>
    /// Accepts only a SerialSensorArg whose ComPort is not empty, and an empty port raises
    /// ArgumentNullException. The calibration flag and CurrentSensorArg are set before the device
    /// call, so they change even when CM700dUCore.Connect throws. IO and sensor exceptions are
    /// logged and then rethrown unchanged. Any other exception passes through without being logged.
    /// </summary>
    public ISensor Connect(ISensorArg arg)
    {
      try
      {
        SerialSensorArg serialSensorArg = arg as SerialSensorArg;
        WelrevelAssert.Assert(serialSensorArg != null, "DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.microsoft.cs", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.Connect (Sensor sensor)", 184);
        if (string.IsNullOrEmpty(serialSensorArg.ComPort))
          throw new ArgumentNullException();
        this._hasUserCalibration = AbstractCM700dSeries.HasUserCalibration();
        this.CurrentSensorArg = serialSensorArg;
        return CM700dUCore.Connect(serialSensorArg.ComPort, 5000, true);
      }
      catch (System.IO.IOException ex)
      {
        TheLogger.Error(ex.Message, "DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.microsoft.cs", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.Connect (Sensor sensor)", 199);
        throw;
      }
      catch (WelrevelSensorException ex)
      {
        TheLogger.Error(ex.Message, "DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.microsoft.cs", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.Connect (Sensor sensor)", 204);
        throw;
      }
    }

    /// <summary>
    /// Opens a demo device in the given mode. It refreshes the calibration flag from the demo
    /// series but leaves CurrentSensorArg unchanged.
    /// </summary>
    public ISensor ConnectDemo(ISensorMode sensorMode)
    {
      SensorMode mode = sensorMode as SensorMode;
      WelrevelAssert.Assert(mode != null, "modeNum.GetType() == typeof(SensorMode)", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.ConnectDemo(ISensorMode sensorMode)", 212);
      this._hasUserCalibration = DemoAbstractCM700dSeries.HasUserCalibration();
      return DemoCM700dUCore.Connect(mode);
    }

    /// <summary>
    /// Probes each port in order. A port is listed only when SearchDevice returns true and also
    /// yields a non-null info. Every match gets a new argument with fixed serial settings: 9600
    /// baud, 8 data bits, no parity, one stop bit and no handshake. An empty port list yields an
    /// empty dictionary.
    /// </summary>
    public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
    {
      Dictionary<ISensorArg, ISensorInfo> availableSensors = new Dictionary<ISensorArg, ISensorInfo>();
      ISensorInfo sensorInfo;
      foreach (string portNum in portNums)
      {
        if (CM700dUCore.SearchDevice(portNum, out sensorInfo) && sensorInfo != null)
          availableSensors.Add(new SerialSensorArg()
          {
            ComPort = portNum,
            Baudrate = 9600,
            DataBits = 8,
            Handshake = Handshake.None,
            Parity = Parity.None,
            StopBits = StopBits.One
          }, sensorInfo);
      }
      return availableSensors;
    }

    /// <summary>
    /// Builds four default colour list items, each scoped to every bank, with the given ids and
    /// resource keys. A new collection is created on each call.
    /// </summary>
    public ListItemCollection DefaultListItems() => new ListItemCollection(new IListItem[4]
    {
      new ColorListItem(-1101, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM700d.Common.ColorListName1", "CM700d.Common.ColorListName1_2", 2),
      new ColorListItem(-1102, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM700d.Common.ColorListName2", "CM700d.Common.ColorListName2_2", 2),
      new ColorListItem(-1103, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM700d.Common.ColorListName3", "CM700d.Common.ColorListName3_2", 2),
      new ColorListItem(-6000, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM700d.Common.ColorListName4", "CM700d.Common.ColorListName4_2", 2)
    });

    /// <summary>
    /// Returns an empty collection whatever sensor is passed.
    /// </summary>
    public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor) => new ListItemCollection();

    /// <summary>
    /// The default condition is MAV area, SCI_SCE mode and reflectance type.
    /// </summary>
    public IMeasurementCondition GetDefaultMeasurementCondition() => new CM700dUMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum.MAV, CM700dConst.CM700dMeasurementModeEnum.SCI_SCE, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);

    public bool HasInstrumentDisplayInteval() => true;

    /// <summary>
    /// This list and the two that follow are rebuilt on each read, so a caller can change the list
    /// it receives without affecting other callers.
    /// </summary>
    public List<SensorMeasModeEnum> MeasModes => new List<SensorMeasModeEnum>()
    {
      SensorMeasModeEnum.Reflectance
    };

    public List<SensorMeasAreaEnum> MeasAreas => new List<SensorMeasAreaEnum>()
    {
      SensorMeasAreaEnum.USAV
    };

    public List<SensorSpecularComponentEnum> SpecularComponents => new List<SensorSpecularComponentEnum>()
    {
      SensorSpecularComponentEnum.SCI,
      SensorSpecularComponentEnum.SCE
    };

    /// <summary>
    /// The calibration value is kept between 50 and 150 and starts at 100. Its increment of 0.001
    /// matches the three decimals in the mask.
    /// </summary>
    public double CaliblationMinValue => 50.0;

    public double CaliblationMaxValue => 150.0;

    public double CalibrationInitValue => 100.0;

    public string CaliblationValueMask => "0.000";

    public double CaliblationValueIncrement => 0.001;

    public int DisplayOrder => 32;

    public bool IsDisplay => true;

    public bool IsWarningLevelLegacyDisplay => false;

    /// <summary>
    /// Converts the condition's type, area and specular mode through the window factory into the
    /// codes the history lookup expects. The condition passed in must be a
    /// CM700dUMeasurementCondition.
    /// </summary>
    public LastCalibrationDate CalibrationHistoryDate(
      ICalibrationHistories histories,
      string sensorName,
      string serialNumber,
      IMeasurementCondition measurementCondition)
    {
      CM700dUMeasurementCondition condition = measurementCondition as CM700dUMeasurementCondition;
      CM700dUSensorWindowFactory windowFactory = this.WindowFactory as CM700dUSensorWindowFactory;
      // The type and area converters return nullable values, and .Value requires both to map to a
      // value.
      return histories.LastCalibrationHistoryDateForSingle(sensorName, serialNumber, (int) windowFactory.ConvertMeasuredType(condition.MeasCondMode).Value, (int) windowFactory.ConvertMeasurementArea(condition.MeasurementArea).Value, windowFactory.ConvertSpecularComponent(condition.MeasurementMode), 0);
    }

    /// <summary>
    /// With no last condition, the current one is returned untouched. Otherwise the only possible
    /// change is adopting OPACITY from the last condition, and that change is made on the current
    /// instance in place. For example, if the last condition is OPACITY and the current mode is
    /// SCI, the type becomes OPACITY. If the current mode is SCI_SCE, nothing changes.
    /// </summary>
    public IMeasurementCondition ConvertMeasurementConditionWithLastData(
      IMeasurementCondition currentMeasurementCondition,
      IMeasurementCondition lastMeasurementCondition)
    {
      if (lastMeasurementCondition == null)
        return currentMeasurementCondition;
      CM700dUMeasurementCondition condition = currentMeasurementCondition as CM700dUMeasurementCondition;
      WelrevelAssert.Assert(condition != null, "val is CM700dUMeasurementCondition", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.ConvertMeasurementConditionWithLastData (IMeasurementCondition currentMeasurementCondition,\n              IMeasurementCondition lastMeasurementCondition)", 340);
      CM700dUMeasurementCondition lastCondition = lastMeasurementCondition as CM700dUMeasurementCondition;
      WelrevelAssert.Assert(lastCondition != null, "lastMeasurementCondition as CM700dUMeasurementCondition != null", "DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.CM700dUPlugin.ConvertMeasurementConditionWithLastData (IMeasurementCondition currentMeasurementCondition,\n              IMeasurementCondition lastMeasurementCondition)", 342);
      if (lastCondition.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY && this.CanSetOpacityWithCurrentMeasurementCondition(condition, lastCondition))
        condition.MeasCondMode = lastCondition.MeasCondMode;
      return condition;
    }

    /// <summary>
    /// Returns the same instance unchanged.
    /// </summary>
    public IMeasurementCondition ConvertMeasurementConditionForSensor(
      IMeasurementCondition currentMeasurementCondition)
    {
      return currentMeasurementCondition;
    }

    public int PermissionConnectSensors => 3;

    public ISensorAnalyzer SensorAnalyzer => CM700dUSensorAnalyzer.Instance;

    /// <summary>
    /// The white-calibration setting lists and file extensions are not supported, and reading any
    /// of them throws NotSupportedException.
    /// </summary>
    public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting => throw new NotSupportedException();

    public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting => throw new NotSupportedException();

    public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting => throw new NotSupportedException();

    public List<string> CanUseWhiteCalibrationDataFileExt => throw new NotSupportedException();

    /// <summary>
    /// These are the calibration durations in milliseconds for each calibration kind.
    /// </summary>
    public int WhiteCalibrationMsec => 5000;

    public int WhiteCalibrationWavelengthAAMsec => 5000;

    public int WhiteCalibrationUV2BankMsec => 19500;

    public int WhiteCalibrationTransmittanceMsec => 4300;

    /// <summary>
    /// Works on a deep clone of the sub condition, so neither input is modified. If the main
    /// condition is a CM600d, CM700d or CM700dU condition, its MeasurementMode is copied onto the
    /// clone. Any other main type leaves the clone as it was. The clone must be a
    /// CM700dUMeasurementCondition.
    /// </summary>
    public void ConvertMeasurementConditionForSubSensor(
      IMeasurementCondition mainMesCnd,
      IMeasurementCondition subMesCnd,
      out IMeasurementCondition outSubMesCond)
    {
      outSubMesCond = subMesCnd.DeepClone();
      CM700dUMeasurementCondition measurementCondition = outSubMesCond as CM700dUMeasurementCondition;
      if (mainMesCnd is CM600dMeasurementCondition cm600dCondition)
      {
        measurementCondition.MeasurementMode = cm600dCondition.MeasurementMode;
      }
      else
      {
        if (!(mainMesCnd is CM700dMeasurementCondition cm700dCondition))
        {
          if (!(mainMesCnd is CM700dUMeasurementCondition cm700dUCondition))
            return;
          measurementCondition.MeasurementMode = cm700dUCondition.MeasurementMode;
          return;
        }
        measurementCondition.MeasurementMode = cm700dCondition.MeasurementMode;
      }
    }

    public List<SensorCustomIndexEnum> GetCustomIndexes(
      DeviceFirmwareVersion firmwareVersion)
    {
      // Custom indexes are not supported for this instrument.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Makes no change to the condition.
    /// </summary>
    public void ModifyMeasurementConditionForUvAdjustmentSensor(
      ISensor sensor,
      IMeasurementCondition measurementCondition)
    {
    }

    public void LoadJobFile(
      string filePath,
      ISensorInfo info,
      IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants,
      string usableCharactors,
      List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData,
      ref JobInfo jobInfo,
      ref bool isProtectedTarget)
    {
      // Loading job files is not supported, and this throws.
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
      // Saving job files is not supported, and this throws.
      throw new NotSupportedException();
    }

    public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
      MeasuredData measuredData,
      bool canUseUvAdjust,
      bool[] editItems,
      ISensor sensor = null,
      bool isUseOpacityAndHaze = true,
      DeviceFirmwareVersion firmwareVersion = null)
    {
      // Takes the condition to edit from the analyzer built over the data. It then hands that
      // condition to the factory, together with the data's group trait type, to build the view
      // model.
      CM700dUSensorWindowFactory windowFactory = this.WindowFactory as CM700dUSensorWindowFactory;
      MeasuredDataAnalyzer measuredDataAnalyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
      IMeasurementCondition measurementConditionForEdit = measuredDataAnalyzer.GetMeasurementConditionForEdit();
      return windowFactory.CreateMeasurementConditionViewModel(measurementConditionForEdit, measuredDataAnalyzer, editItems, isUseOpacityAndHaze, measuredData.Traits.Type);
    }

    /// <summary>
    /// Runs its checks in two rounds. The first round covers the data type, measured type, spectral
    /// values, illuminants, observers and colour ranges. Any failure there throws with
    /// CanModifiedCause false. The second round covers area, specular component, UV condition and
    /// target name, and runs only when the first round passes. Failures there throw with
    /// CanModifiedCause true. Each failed check adds one message. The method never returns false.
    /// </summary>
    public bool CanWriteTarget(Target target, ISensor sensor)
    {
      List<string> cannotWriteCauses = new List<string>();
      MeasuredDataAnalyzer measuredDataAnalyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(target.Data);
      // Only ungrouped data, or data grouped by specular component, can be written.
      switch (target.Data.Traits.Type)
      {
        case GroupTraitType.None:
        case GroupTraitType.SpecularComponents:
          break;
        default:
          cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseDataType"));
          break;
      }
      // At least one measured type must be Reflectance. Mixed types pass as long as one of them is
      // Reflectance.
      if (!measuredDataAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType).Any<MeasuredType>() || !measuredDataAnalyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType).Any<MeasuredType>(p => MeasuredType.Reflectance == p))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseMeasuredType"));
      // Every raw spectral value must lie within 0 to 300. Data without spectra passes.
      if (!this.CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUsePARM"));
      // Every XYZ illuminant in the data must be offered by the connected sensor. Data with no XYZ
      // illuminants passes.
      if (measuredDataAnalyzer.GetColorXYZIlluminants().Any<IlluminantEnum>() && measuredDataAnalyzer.GetColorXYZIlluminants().Any<IlluminantEnum>(x => !sensor.GetAvailableIlluminantList().Contains<IlluminantEnum>(x)))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseTCS"));
      // When observers are present there must be exactly one. For example, data holding both a 2°
      // and a 10° observer fails.
      if (measuredDataAnalyzer.GetColorXYZObservers().Any<ObserverEnum>() && measuredDataAnalyzer.GetColorXYZObservers().Count<ObserverEnum>() != 1)
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseTCB"));
      Dictionary<ColorSpaceEnum, Tuple<double, double>> maxMinColorValue = measuredDataAnalyzer.GetMaxMinColorValue();
      if (maxMinColorValue.Any<KeyValuePair<ColorSpaceEnum, Tuple<double, double>>>())
      {
        // Only the first colour space that fails adds the message, so the message appears at most
        // once.
        foreach (KeyValuePair<ColorSpaceEnum, Tuple<double, double>> colorValueRange in CM700dUPlugin.ColorValueRangeDictionary)
        {
          if (!CM700dUPlugin.CheckColorValueRange(colorValueRange.Key, maxMinColorValue, colorValueRange.Value.Item1, colorValueRange.Value.Item2))
          {
            cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseMeasuredValue"));
            break;
          }
        }
      }
      if (cannotWriteCauses.Any<string>())
      {
        // The message is empty, and the reasons are carried as the exception's cannot-write items.
        CannotWriteTargetException exception = new CannotWriteTargetException(string.Empty)
        {
          CanModifiedCause = false
        };
        exception.AddCannotWriteItems(cannotWriteCauses);
        throw exception;
      }
      // The data's areas must include USAV_24mm.
      if (!measuredDataAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea).Any<MeasurementArea>() || !measuredDataAnalyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea).Any<MeasurementArea>(p => new MeasurementArea[1]
      {
        MeasurementArea.USAV_24mm
      }.Contains<MeasurementArea>(p)))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseMeasurementArea"));
      // At least one specular component must be SCI or SCE.
      if (!measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).Any<SpecularComponent>() || !measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).Any<SpecularComponent>(p => new SpecularComponent[2]
      {
        SpecularComponent.SCI,
        SpecularComponent.SCE
      }.Contains<SpecularComponent>(p)))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseSCI_SCE"));
      IEnumerable<UvCondition> uvConditions = measuredDataAnalyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
      // Data passes when it has no UV conditions or when all of them are None. Any other UV
      // condition fails.
      if (uvConditions.Any<UvCondition>() && !uvConditions.All<UvCondition>(p => p == UvCondition.None))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseUV_EXAD_EX"));
      // The target name is checked by the analyzer after it is bound to this sensor.
      if (!this.SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
        cannotWriteCauses.Add(TheGlobalization.Default.T((IDString) "CM700d.ErrorMessage.NotUseTargetName"));
      if (cannotWriteCauses.Any<string>())
      {
        CannotWriteTargetException exception = new CannotWriteTargetException(string.Empty)
        {
          CanModifiedCause = true
        };
        exception.AddCannotWriteItems(cannotWriteCauses);
        throw exception;
      }
      return true;
    }

    public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion) => throw new NotSupportedException();

    /// <summary>
    /// Indexes missing from the table give an empty string. The illuminant does not affect the
    /// result.
    /// </summary>
    public string GetSensorCustomIndexDispString(
      SensorCustomIndexEnum sensorCustomIndex,
      IlluminantEnum illuminant)
    {
      string dispStr = string.Empty;
      if (this._sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
        dispStr = this._sensorCustomIndexDispStringTable[sensorCustomIndex];
      return dispStr;
    }

    /// <summary>
    /// Instrument values equal to this placeholder are treated as empty.
    /// </summary>
    public string[] GetTreatAsEmptyStrings() => new string[1]
    {
      "---.-"
    };

    /// <summary>
    /// No tolerance data creator is provided.
    /// </summary>
    public ISensorToleranceDataCreator GetSensorToleranceDataCreator() => null;

    /// <summary>
    /// Rewrites the data's area and specular properties to match the given condition, and drops
    /// the UVCondition and UvCut properties. The caller's MeasuredData is changed in place, and that same
    /// instance is returned.
    /// </summary>
    public MeasuredData EditMeasuredData(
      MeasuredData measuredData,
      IMeasurementCondition measurementCondition)
    {
      MeasuredDataEditor dataEditor = new MeasuredDataEditor();
      MeasuredDataAnalyzer measuredDataAnalyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
      CM700dUSensorWindowFactory windowFactory = this.WindowFactory as CM700dUSensorWindowFactory;
      CM700dUMeasurementCondition condition = measurementCondition as CM700dUMeasurementCondition;
      // The area is replaced before the specular components are handled. This order does not
      // affect the specular list, which is read from the data afterwards.
      MeasurementArea measurementArea = windowFactory.ConvertMeasurementArea(condition.MeasurementArea);
      dataEditor.ReplaceDataProperty(measuredData, measurementArea);
      List<SpecularComponent> specComponents = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList<SpecularComponent>();
      List<SpecularComponent> specComponentsForConvert = windowFactory.ConvertSpecularComponent(condition.MeasurementMode).ToList<SpecularComponent>();
      // If the data has no specular components, or the condition maps to a single one, that one is
      // written. Otherwise the components are paired by index: data [SCI, SCE] with converted
      // [SCI, SCE] replaces SCI with SCI and SCE with SCE. The converted list needs at least one
      // entry, and in the paired case it must be at least as long as the data's list.
      if (specComponents.Count == 0 || specComponentsForConvert.Count == 1)
      {
        dataEditor.ReplaceDataProperty(measuredData, specComponentsForConvert[0]);
      }
      else
      {
        for (int index = 0; index < specComponents.Count; ++index)
          dataEditor.ReplaceDataProperty(measuredData, specComponents[index], specComponentsForConvert[index]);
      }
      dataEditor.RemoveDataProperty(measuredData, PropertyCode.UVCondition);
      dataEditor.RemoveDataProperty(measuredData, PropertyCode.UvCut);
      return measuredData;
    }

    public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
    {
      // Only editItems[1], the specular flag, is ever set here. The other two flags stay false.
      editItems = new bool[3];
      bool isSpecularComponentUsable = true;
      GroupTraitType type = measuredData.Traits.Type;
      MeasuredDataAnalyzer measuredDataAnalyzer = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
      IEnumerable<SpecularComponent> specularComponents = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
      // The specular component counts as usable only when at least one component is SCI or SCE.
      if (!specularComponents.Any<SpecularComponent>() || !specularComponents.Any<SpecularComponent>(p => new SpecularComponent[2]
      {
        SpecularComponent.SCI,
        SpecularComponent.SCE
      }.Contains<SpecularComponent>(p)))
      {
        isSpecularComponentUsable = false;
        editItems[1] = true;
      }
      // Returns true when the specular component is usable, or when the data is grouped by
      // specular component with exactly two banks. For example, data with no SCI or SCE component
      // but two specular banks returns true, with editItems[1] also set.
      return isSpecularComponentUsable || type == GroupTraitType.SpecularComponents && measuredDataAnalyzer.GetBankCount() == 2;
    }

    private bool CanSetOpacityWithCurrentMeasurementCondition(
      CM700dUMeasurementCondition currentMeasCond,
      CM700dUMeasurementCondition lastMeasCond)
    {
      // Only the current mode decides the result, and the last condition is not read. Opacity is
      // refused only in SCI_SCE mode.
      return currentMeasCond.MeasurementMode != CM700dConst.CM700dMeasurementModeEnum.SCI_SCE;
    }

    private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
    {
      // The bounds are inclusive, and the firmware version does not enter the check.
      return spectrums.Count == 0 || spectrums.SelectMany<Spectrum, double>(s => s.RawData()).All<double>(x => 0.0 <= x && x <= 300.0);
    }

    private static bool CheckColorValueRange(
      ColorSpaceEnum colorSpace,
      Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList,
      double min,
      double max)
    {
      // A colour space missing from the data passes. Otherwise Item1 of the data's pair must be at
      // least min and Item2 at most max. For example, with XYZ bounds 0 to 200, data (3.2, 95.1)
      // passes and data (-0.5, 90) fails.
      if (!colorValueList.ContainsKey(colorSpace))
        return true;
      return colorValueList[colorSpace].Item1 >= min && colorValueList[colorSpace].Item2 <= max;
    }

    public bool IsSameMeasurementAreaForOpacity(
      IMeasurementCondition whiteMeasCond,
      IMeasurementCondition currentMeasCond)
    {
      // Always reports the areas as matching.
      return true;
    }

    /// <summary>
    /// Does nothing for this instrument.
    /// </summary>
    public void OpenShutter(ISensor sensor)
    {
    }

    /// <summary>
    /// Does nothing for this instrument.
    /// </summary>
    public void CloseShutter(ISensor sensor)
    {
    }

    /// <summary>
    /// Does nothing and never throws, so every firmware version is accepted.
    /// </summary>
    public void CanWirteUV2BankFirmwareVersion(
      MeasuredData measuredData,
      DeviceFirmwareVersion firmwareVersion)
    {
    }

    /// <summary>
    /// Neither the sample temperature nor the pointer image is saved for this instrument.
    /// </summary>
    public bool IsUseSaveSampleTemperature => false;

    public bool IsUseSavePointerImage => false;
  }
}
