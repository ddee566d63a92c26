/*
 * Describes one colour-measuring instrument to the host through ISensorPlugin: fixed capability
 * flags and limits, serial or demo connection, serial port search, default list items and
 * measurement condition, and the rules for writing targets to the device. Most capability values
 * are read once, when an instance is built, from static helpers of AbstractCM700dSeries and
 * CM600dCore, while HasUserCalibration only gets its value when Connect or ConnectDemo runs.
 * Measurement conditions are handled as CM600dMeasurementCondition, and several methods cast
 * WindowFactory to CM600dSensorWindowFactory to turn a condition's area, mode and type into
 * property values. CanWriteTarget, EditMeasuredData and CanAutoEditMeasurementCondition read
 * measured data through a MeasuredDataAnalyzer built on the shared CM600dSensorAnalyzer instance.
 * Several members throw NotSupportedException, and the shutter and UV hooks do nothing.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Drawing;
using System.Resources;

using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using static DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
    /// <summary>
    /// Instances keep per-connection state in _hasUserCalibration and CurrentSensorArg, so what
    /// they report can change after each Connect or ConnectDemo call.
    /// </summary>
    public class CM600dPlugin : ISensorPlugin
    {
        /// <summary>
        /// 色値の許容範囲(最小, 最大)
        /// </summary>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary = new Dictionary<ColorSpaceEnum, Tuple<double, double>>
        {
            {ColorSpaceEnum.XYZ, Tuple.Create(0d, 200d)},
            {ColorSpaceEnum.Lab, Tuple.Create(-100d, 200d)},
            {ColorSpaceEnum.Hunter_Lab, Tuple.Create(-100d, 200d)}
        };

        /// <summary>
        /// Maps custom-index kinds to display text; GetSensorCustomIndexDispString reads it and
        /// gives an empty string for any kind that is not one of its six keys.
        /// </summary>
        private readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable;

        #region プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM600dPlugin()
        {
            // Six entries, one for each SensorCustomIndexEnum value listed; the texts are fetched
            // through TheGlobalization once, when this instance is constructed, not on each
            // lookup.
            _sensorCustomIndexDispStringTable = new Dictionary<SensorCustomIndexEnum, string>
            {
                {SensorCustomIndexEnum.Haze, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"Haze_300_CM")},
                {SensorCustomIndexEnum.Opacity, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_Opacity_CM")},
                {SensorCustomIndexEnum.L, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_517_CM")},
                {SensorCustomIndexEnum.A, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_529_CM")},
                {SensorCustomIndexEnum.B, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_547_CM")},
                {SensorCustomIndexEnum.Y, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_556_CM")}
            };

            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            PluginMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // InstrumentName is an auto-property initializer, and those run before the constructor
            // body, so the name used as the registration key is already set here. Each new
            // instance registers again under that same name.
            DradeVio.Welrevel.Libs.Core.Factory.MeasurementConditionDTOFactory.Register(InstrumentName, CM600dMeasurementCondition.FromDTO);
        }

        /// <summary>
        /// センサ機種を取得する
        /// </summary>
        public string SensorSeries { get; } = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM600dPlugin_SeriesName_CM");

        /// <summary>
        /// ウインドウを取得する
        /// </summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM600dSensorWindowFactory());
        /// <summary>
        /// Backing field for WindowFactory; it stays null until the getter first runs, after which
        /// that same factory is returned on every access. Because the getter only ever creates
        /// CM600dSensorWindowFactory, the casts to that type elsewhere in this class yield a
        /// non-null factory.
        /// </summary>
        private ISensorWindowFactory _windowFactory;

        /// <summary>
        /// 派生機リストを取得する
        /// </summary>
        public IReadOnlyCollection<string> DeviceVariations
        {
            get
            {
                // No list of device variations is offered; any read of this property throws, so
                // callers must not enumerate it for this plugin.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// センサ接続情報
        /// </summary>
        public ISensorArg CurrentSensorArg { get; set; }

        /// <summary>
        /// プラグインIDを取得する
        /// </summary>
        public int PluginId { get; } = SensorPluginId.CM600d;

        /// <summary>
        /// プラグイン名を取得する
        /// </summary>
        public string PluginName { get; } = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM600dPlugin_PluginName_CM");

        /// <summary>
        /// 利用可能であること(true固定)
        /// </summary>
        public bool Available { get; } = true;

        /// <summary>
        /// ライセンス管理UIモデルを設定する
        /// </summary>
        public ILicenseService LicenceService { private get; set; }

        /// <summary>
        /// プラグインのメッセージウインドウリクエスト
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; }

        /// <summary>
        /// この測色機のイメージ
        /// </summary>
        public Bitmap InstrumentImage { get { return Properties.Resources.Instrument_CM600d; } }

        /// <summary>
        /// 測色機名
        /// </summary>
        public string InstrumentName { get; } = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM600dPlugin_InstrumentName_CM");

        /// <summary>
        /// SDKの使用かどうか
        /// </summary>
        public bool IsUseSdk { get; } = AbstractCM700dSeries.IsUseSdkStatic();

        /// <summary>
        /// ビューファインダーの必要有無
        /// </summary>
        public bool IsUseViewFinder { get; } = AbstractCM700dSeries.IsUseViewFinderStatic();

        /// <summary>
        /// ダミーのデータを提供可能かどうか
        /// </summary>
        public bool CanUseDemoMode { get; } = CM600dCore.CanUseDemoMode();

        /// <summary>
        /// 複数の測色機を一つのプロセスで処理可能かどうか
        /// </summary>
        public bool CanMultiConnect { get; } = true;

        /// <summary>
        /// 外部のSDKによるシリアルポートの自動検出を行うかどうか
        /// </summary>
        public bool IsAutomaticDetectionSensor { get; } = true;

        /// <summary>
        /// 診断を適用する機器かどうか
        /// </summary>
        public bool IsDiagnosisApplyingInstrument { get; } = true;

        /// <summary>
        /// CMSA2表示対象の機器かどうか
        /// </summary>
        public bool IsCMSA2SupportInstrument { get; } = true;

        /// <summary>
        /// 接続方法がワイヤレスである測色器かどうか
        /// </summary>
        public bool IsWifiConnect { get { return false; } }




        /// <summary>
        /// 測色機のタイプ
        /// </summary>
        public InstrumentTypeEnum InstrumentType { get; } = AbstractCM700dSeries.InstrumentType();

        /// <summary>
        /// 反射モードを使用できるかかどうか
        /// </summary>
        public bool HasReflectance { get; } = AbstractCM700dSeries.HasReflectance();

        /// <summary>
        /// 透過モードを使用できるかどうか
        /// </summary>
        public bool HasTransmittance { get; } = AbstractCM700dSeries.HasTransmittance();

        /// <summary>
        /// 光沢モードを使用できるかどうか
        /// </summary>
        public bool HasGloss { get; } = AbstractCM700dSeries.HasGloss();

        /// <summary>
        /// 不透明度機能を使用できるかどうか
        /// </summary>
        public bool HasOpacity { get; } = AbstractCM700dSeries.HasOpacity();

        /// <summary>
        /// ヘイズ値を使用できるかどうか
        /// </summary>
        public bool HasHaze { get; } = AbstractCM700dSeries.HasHaze();


        /// <summary>
        /// ヘイズ測定で使用する白標準器についての説明文
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインは空文字を返すこと</remarks>
        public string HazeWhiteDescription { get { return string.Empty; } }

        /// <summary>
        /// ヘイズ測定で使用する白標準器の画像
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインはnullを返すこと</remarks>
        public Bitmap HazeWhiteImage { get { return null; } }

        /// <summary>
        /// ヘイズ測定で使用する白標準器の規格の説明文
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインは空文字を返すこと</remarks>
        public string HazeWhiteCriteriaDescription { get { return string.Empty; } }

        /// <summary>
        /// ヘイズ測定で使用する白標準器の規格の画像
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインはnullを返すこと</remarks>
        public Bitmap HazeWhiteCriteriaImage { get { return null; } }

        /// <summary>
        /// ヘイズ測定で使用する黒標準器についての説明文
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインは空文字を返すこと</remarks>
        public string HazeBlackDescription { get { return string.Empty; } }

        /// <summary>
        /// ヘイズ測定で使用する黒標準器の画像
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインはnullを返すこと</remarks>
        public Bitmap HazeBlackImage { get { return null; } }

        /// <summary>
        /// ヘイズ測定で使用する黒標準器の規格の説明文
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインは空文字を返すこと</remarks>
        public string HazeBlackCriteriaDescription { get { return string.Empty; } }

        /// <summary>
        /// ヘイズ測定で使用する黒標準器の規格の画像
        /// </summary>
        /// <remarks>ヘイズ機能が無いプラグインはnullを返すこと</remarks>
        public Bitmap HazeBlackCriteriaImage { get { return null; } }



        /// <summary>
        /// 利用可能な鏡面除去の種類を取得する
        /// </summary>
        public IEnumerable<SpecularComponent> AvailableSpecularComponents { get; } = CM600dCore.GetAvailableSpecularComponents();

        /// <summary>
        /// 利用可能なUVの種類を取得する
        /// </summary>
        public IEnumerable<UvCondition> AvailableUvConditions { get; } = CM600dCore.GetAvailableUvConditions();

        /// <summary>
        /// 利用可能なジオメトリの種類を取得する
        /// </summary>
        public IEnumerable<Geometry> AvailableGeometries { get; } = CM600dCore.GetAvailableGeometries();

        /// <summary>
        /// 利用可能な不透明度の裏地タイプを取得する
        /// </summary>
        public IEnumerable<OpacityBacking> AvailableOpacityBacking { get; } = CM600dCore.GetAvailableOpacityBackings();

        /// <summary>
        /// 利用可能なヘイズの計算で使用する標準器タイプを取得する
        /// </summary>
        public IEnumerable<HazeBacking> AvailableHazeBacking { get; } = CM600dCore.GetAvailableHazeBackings();


        /// <summary>
        /// ユーザー校正設定が可能かどうか
        /// </summary>
        public bool HasUserCalibration
        {
            get
            {
                // False by default until Connect or ConnectDemo stores a value, so reading it
                // before any connection reports no user calibration.
                return _hasUserCalibration;
            }
        }
        /// <summary>
        /// Written only by Connect and ConnectDemo; the most recent connection made through this
        /// instance decides its value.
        /// </summary>
        private bool _hasUserCalibration;

        /// <summary>
        /// ユーザー校正時のバッチID設定が可能かどうか
        /// </summary>
        public bool HasUserCalibrationPlateID { get; } = AbstractCM700dSeries.HasUserCalibrationPlateID();

        /// <summary>
        /// CR400号機の製品校正に対応するためのバッチID入力項目の対応要否
        /// </summary>
        public bool HasWhiteCalibrationForCR400 { get; } = AbstractCM700dSeries.HasWhiteCalibrationForCR400();

        /// <summary>
        /// ブルートゥース接続かどうか
        /// </summary>
        public bool HasBlutoothConnect { get; } = AbstractCM700dSeries.HasBlutoothConnect();

        /// <summary>
        /// 各々のクォリティコントロールデータのパラメトリック係数を持つかどうか
        /// </summary>
        public bool HasParametricCoefficientForEachData { get { return true; } }



        /// <summary>
        /// カテゴリの取得
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SensorCategory> SensorCategories { get { return AbstractCM700dSeries.GetSensorCategories(); } }

        /// <summary>
        /// 対象番号書き込み対象の説明
        /// </summary>
        public string TargetNumberWriteDetinationDescription
        {
            get
            {
                // A fixed text returned as is, not passed through TheGlobalization like the other
                // display strings of this class.
                return "Internal";
            }
        }

        /// <summary>
        /// 対象番号の書き込み先が選択できるかどうか
        /// </summary>
        public bool IsUseTargetNumberWriteDestination { get { return true; } }

        /// <summary>
        /// 対象個別削除を使用するかどうか
        /// </summary>
        public bool IsIndividualDeleteTarget
        {
            get { return true; }
        }

        /// <summary>
        /// 対象番号に000の書込が行えるかどうか
        /// </summary>
        public bool IsAllowTargetWriteEmptyNumber { get { return true; } }

        /// <summary>
        /// シリアル接続で測色機に接続する
        /// </summary>
        /// <param name="arg">接続情報</param>
        /// <returns>接続した測色機</returns>
        public ISensor Connect(ISensorArg arg)
        {
            try
            {
                // Only SerialSensorArg is accepted; any other ISensorArg becomes null here and
                // fails the assertion below.
                var serialArg = arg as SerialSensorArg;
                WelrevelAssert.Assert(serialArg != null);

                // A null or empty port name is rejected before any state on this plugin is
                // changed.
                if (string.IsNullOrEmpty(serialArg.ComPort))
                {
                    throw new ArgumentNullException();
                }

                // The user-calibration flag and CurrentSensorArg are set before the device is
                // contacted, so they keep these new values even if CM600dCore.Connect then throws.
                _hasUserCalibration = AbstractCM700dSeries.HasUserCalibration();
                CurrentSensorArg = serialArg;

                // Connects on the chosen port with 5000 as the second argument, the same number
                // GetAvailableSensors passes to SearchDevice, and true as the third; the sensor
                // returned goes straight to the caller.
                return CM600dCore.Connect(serialArg.ComPort, 5000, true);
            }
            catch (System.IO.IOException ex)
            {
                // IO failures are logged and then rethrown with a bare throw, so the caller still
                // receives the original exception with its stack.
                TheLogger.Error(ex.Message);
                throw;
            }
            catch (DradeVio.Welrevel.Libs.Sensor.Exceptions.WelrevelSensorException ex)
            {
                // Sensor-library failures are logged the same way; exceptions of any other type,
                // such as the ArgumentNullException from the empty-port check, leave this method
                // without being logged.
                TheLogger.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// デモモードで接続する
        /// </summary>
        /// <param name="sensorMode">デモの動作モード</param>
        /// <returns>接続したデモ機</returns>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            // Demo connections take a SensorMode; any other ISensorMode type becomes null and
            // fails the assertion.
            var mode = sensorMode as SensorMode;
            WelrevelAssert.Assert(mode != null);

            // The flag comes from the demo series here, so after a demo connection
            // HasUserCalibration reflects DemoAbstractCM700dSeries rather than
            // AbstractCM700dSeries.
            _hasUserCalibration = DemoAbstractCM700dSeries.HasUserCalibration();

            return DemoCM600dCore.Connect(mode);
        }

        /// <summary>
        /// 指定されたポートから接続可能な測色機を検索する
        /// </summary>
        /// <param name="portNums">検索対象のポート</param>
        /// <returns>接続情報と測色機情報の組み合わせ</returns>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            // Keys are new SerialSensorArg objects, one per device found; an empty port list gives
            // an empty dictionary, while a null list throws as soon as the foreach starts.
            var availableSensors = new Dictionary<ISensorArg, ISensorInfo>();
            // Reused across iterations, but the out argument makes SearchDevice overwrite it on
            // every call, so a value left from an earlier port is never added for a later one.
            ISensorInfo info = null;

            foreach (var portNum in portNums)
            {
                // An IOException on one port is swallowed so the remaining ports are still
                // searched; an exception of any other type ends the whole search and reaches the
                // caller.
                try
                {
                    // A port counts only when SearchDevice returns true and also puts out a
                    // non-null info; 5000 is passed as its third argument.
                    if (CM600dCore.SearchDevice(portNum, out info, 5000) && info != null)
                    {
                        // The connection settings stored for each found device are fixed at 9600
                        // baud, 8 data bits, no parity, one stop bit and no handshake, whatever
                        // the device reported; info is the object SearchDevice gave for this port.
                        availableSensors.Add(new SerialSensorArg
                        {
                            ComPort = portNum,
                            Baudrate = 9600,
                            DataBits = 8,
                            Handshake = Handshake.None,
                            Parity = Parity.None,
                            StopBits = StopBits.One
                        }, info);
                    }
                }
                catch (System.IO.IOException)
                {
                }
            }

            return availableSensors;
        }

        /// <summary>
        /// 既定のリスト項目を取得する
        /// </summary>
        public ListItemCollection DefaultListItems()
        {
            // Builds a new collection on each call with four colour items, each using the default
            // observation condition, EachBank scope, 2 as the seventh argument, no calculation
            // parameters and an empty last string; only the number and the name and caption key
            // strings differ.
            return new ListItemCollection(new IListItem[]
            {
                new ColorListItem(-1101, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM600dPlugin_ListItem1_Name", "CM600dPlugin_ListItem1_Caption", 2, (CalcColorParameterCollection)null, ""),
                new ColorListItem(-1102, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM600dPlugin_ListItem2_Name", "CM600dPlugin_ListItem2_Caption", 2, (CalcColorParameterCollection)null, ""),
                new ColorListItem(-1103, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM600dPlugin_ListItem3_Name", "CM600dPlugin_ListItem3_Caption", 2, (CalcColorParameterCollection)null, ""),
                new ColorListItem(-6000, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "CM600dPlugin_ListItem4_Name", "CM600dPlugin_ListItem4_Caption", 2, (CalcColorParameterCollection)null, "")
            });
        }

        /// <summary>
        /// 現在の測定条件に応じた既定のリスト項目を取得する
        /// </summary>
        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            // Ignores the sensor and always returns an empty collection, so no condition-specific
            // items are added for this instrument.
            return new ListItemCollection();
        }

        /// <summary>
        /// 既定の測定条件を取得する
        /// </summary>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            // Defaults to the MAV area, the SCI_SCE mode and reflectance; because the mode is
            // SCI_SCE, CanSetOpacityWithCurrentMeasurementCondition refuses opacity while this
            // default is still in force.
            return new CM600dMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum.MAV,
                                                  CM700dConst.CM700dMeasurementModeEnum.SCI_SCE,
                                                  CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
        }

        /// <summary>
        /// 表示オーダーを取得する
        /// </summary>
        public int DisplayOrder
        {
            // Fixed position 18 among the plugins.
            get { return 18; }
        }

        /// <summary>
        /// 通常使用時にプラグインを表示するかどうか
        /// </summary>
        public bool IsDisplay
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 警報のレベル表示を行う子バージョン(Legacy)だけで使用する表示かどうか
        /// </summary>
        public bool IsWarningLevelLegacyDisplay
        {
            get { return false; }
        }

        /// <summary>
        /// 測色機に表示インターバルがあるかどうか
        /// </summary>
        /// <returns>表示インターバルの有無</returns>
        public bool HasInstrumentDisplayInteval()
        {
            return true;
        }

        /// <summary>
        /// 利用可能な測定モードを返す
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes { get { return new List<SensorMeasModeEnum> { SensorMeasModeEnum.Reflectance }; } }

        /// <summary>
        /// 利用可能な測定エリアを返す
        /// </summary>
        public List<SensorMeasAreaEnum> MeasAreas { get { return new List<SensorMeasAreaEnum> { SensorMeasAreaEnum.MAV }; } }

        /// <summary>
        /// 利用可能なSpecular Componentを返す
        /// </summary>
        public List<SensorSpecularComponentEnum> SpecularComponents { get { return new List<SensorSpecularComponentEnum> { SensorSpecularComponentEnum.SCI, SensorSpecularComponentEnum.SCE }; } }

        /// <summary>
        /// Calibration value limits run from 50 to 150, with 100 as the starting value.
        /// </summary>
        public double CaliblationMinValue { get { return 50d; } }
        public double CaliblationMaxValue { get { return 150d; } }
        public double CalibrationInitValue { get { return 100d; } }
        /// <summary>
        /// The mask shows three decimals, matching the 0.001 step below, so a value of 100 appears
        /// as 100.000 and 5.5 as 5.500.
        /// </summary>
        public string CaliblationValueMask { get { return "##0.000"; } }
        public double CaliblationValueIncrement { get { return 0.001; } }

        #endregion

        #region メソッド

        /// <summary>
        /// 校正日を取得する
        /// </summary>
        /// <returns>校正日</returns>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            // Expects a CM600dMeasurementCondition from the caller; the cast of WindowFactory
            // always yields a CM600dSensorWindowFactory because that is the only type the getter
            // creates.
            var cm600dCondForGetCalDate = measurementCondition as CM600dMeasurementCondition;
            var converter = WindowFactory as CM600dSensorWindowFactory;

            // Each part of the condition is turned into the property value the calibration history
            // is keyed by: MeasCondMode gives the measured type, MeasurementArea the area and
            // MeasurementMode the specular component.
            var measuredType = converter.ConvertMeasuredType(cm600dCondForGetCalDate.MeasCondMode);
            var measuredAreaType = converter.ConvertMeasurementArea(cm600dCondForGetCalDate.MeasurementArea);
            var specularComponentType = converter.ConvertSpecularComponent(cm600dCondForGetCalDate.MeasurementMode);

            // Type and area go in as their Value cast to int, the specular component is passed as
            // converted, and the last argument is fixed at 0.
            return histories.LastCalibrationHistoryDateForSingle(sensorName,
                                                                 serialNumber,
                                                                 (int)measuredType.Value,
                                                                 (int)measuredAreaType.Value,
                                                                 specularComponentType,
                                                                 0);
        }

        /// <summary>
        /// 直前の測定情報を適用し指定された測定条件を返す
        /// </summary>
        /// <param name="currentMeasurementCondition">現在適用している測定条件</param>
        /// <param name="lastMeasurementCondition">直前の測定に使用した測定条件</param>
        /// <returns>適用後の測定条件</returns>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            // With no earlier condition the current one is returned as is, without the casts or
            // assertions below.
            if (lastMeasurementCondition == null)
                return currentMeasurementCondition;

            // Opacity対応
            var cm600dCondCurrent = currentMeasurementCondition as CM600dMeasurementCondition;
            WelrevelAssert.Assert(cm600dCondCurrent != null);

            var cm600dCondLast = lastMeasurementCondition as CM600dMeasurementCondition;
            WelrevelAssert.Assert(cm600dCondLast != null);

            // Only an earlier opacity measurement is carried over; any other earlier measurement
            // type leaves the current condition untouched.
            if (cm600dCondLast.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
            {
                if (CanSetOpacityWithCurrentMeasurementCondition(cm600dCondCurrent, cm600dCondLast))
                {
                    // Changes the caller's current condition object in place and returns that same
                    // object. Example: last type OPACITY with a current mode other than SCI_SCE
                    // turns the current type into OPACITY; with current mode SCI_SCE it stays as
                    // it was.
                    cm600dCondCurrent.MeasCondMode = cm600dCondLast.MeasCondMode;
                }
            }

            return cm600dCondCurrent;
        }

        /// <summary>
        /// 画面に表示するための測定条件を生成する
        /// </summary>
        /// <param name="currentMeasurementCondition">現在適用している測定条件</param>
        /// <returns>表示用の測定条件</returns>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            // Returns the condition unchanged; no separate display-only condition is built for
            // this instrument.
            return currentMeasurementCondition;
        }

        /// <summary>
        /// 測定がつながる台数を取得する
        /// </summary>
        public int PermissionConnectSensors { get { return 3; } }

        /// <summary>
        /// One shared analyzer instance, used by every MeasuredDataAnalyzer built in this class and
        /// by the name check in CanWriteTarget.
        /// </summary>
        public ISensorAnalyzer SensorAnalyzer => CM600dSensorAnalyzer.Instance;

        /// <summary>
        /// 利用可能な測定モードを返す
        /// </summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting { get { throw new NotSupportedException(); } }

        /// <summary>
        /// 利用可能な測定エリアを返す
        /// </summary>
        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ホワイトキャリブレーションで利用可能なSpecular Componentを返す
        /// </summary>
        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting { get { throw new NotSupportedException(); } }

        /// <summary>
        /// 利用可能なホワイトキャリブレーションファイルで使用するファイルタイプを返す
        /// </summary>
        public List<string> CanUseWhiteCalibrationDataFileExt { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Fixed white-calibration timing values; the UV2Bank one, 19500, is the largest of the
        /// four, and transmittance uses 4300.
        /// </summary>
        public int WhiteCalibrationMsec { get { return 5000; } }
        public int WhiteCalibrationWavelengthAAMsec { get { return 5000; } }
        public int WhiteCalibrationUV2BankMsec { get { return 19500; } }
        public int WhiteCalibrationTransmittanceMsec { get { return 4300; } }

        /// <summary>
        /// サブ機の測定条件をメイン機と同一になるように変換する
        /// </summary>
        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond)
        {
            // The output is built from the sub-sensor condition's DeepClone, and only its
            // MeasurementMode is set afterwards; area and type stay as the sub-sensor had them.
            outSubMesCond = subMesCnd.DeepClone();

            // subMesCnd is expected to be a CM600dMeasurementCondition, since its clone is used
            // through this cast without a separate check.
            var subMesCndCM600d = outSubMesCond as CM600dMeasurementCondition;

            // Main conditions are matched in order: this instrument, then CM700d, then CM700dU;
            // the first match copies its MeasurementMode and returns. A main condition of any
            // other type leaves the clone as it was.
            if (mainMesCnd is CM600dMeasurementCondition mesCondCM600d)
            {
                subMesCndCM600d.MeasurementMode = mesCondCM600d.MeasurementMode;
                return;
            }

            if (mainMesCnd is CM700dMeasurementCondition mesCondCM700d)
            {
                subMesCndCM600d.MeasurementMode = mesCondCM700d.MeasurementMode;
                return;
            }

            if (mainMesCnd is CM700dUMeasurementCondition mesCondCM700dU)
            {
                subMesCndCM600d.MeasurementMode = mesCondCM700dU.MeasurementMode;
                return;
            }
        }

        /// <summary>
        /// ファームウェアに対応したカスタムインデックスの一覧を作成する
        /// </summary>
        /// <param name="firmwareVersion">ファームのバージョン</param>
        /// <returns>引数のファームバージョンに対応したカスタムインデックスリスト</returns>
        public List<SensorCustomIndexEnum> GetCustomIndexes(DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion firmwareVersion)
        {
            // Custom indexes by firmware are not supported; every call throws, whatever the
            // version.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing for this instrument; the sensor and condition are left unchanged.
        /// </summary>
        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
        }

        /// <summary>
        /// ジョブファイルを読み込む
        /// </summary>
        public void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo, ref bool isProtectedTarget)
        {
            // Job files are not supported; every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ジョブファイルを保存する
        /// </summary>
        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Every call throws, including calls made through the ISensorPlugin interface, which
            // are forwarded here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 測定条件部の調整用ViewModelを取得する
        /// </summary>
        /// <param name="measuredData">測定結果データ</param>
        /// <param name="canUseUvAdjust">UV校正がOnかどうか</param>
        /// <param name="editItems">調整対象</param>
        /// <param name="sensor">動作機</param>
        /// <param name="isUseOpacityAndHaze">不透明度&ヘイズを使用するか</param>
        /// <param name="firmwareVersion"></param>
        /// <returns>ViewModelが返却される</returns>
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(MeasuredData measuredData, bool canUseUvAdjust, bool[] editItems, ISensor sensor = null, bool isUseOpacityAndHaze = true, DeviceFirmwareVersion firmwareVersion = null)
        {
            // WindowFactory is always a CM600dSensorWindowFactory, so this cast gives the factory
            // that builds the view model.
            var windowFactory = WindowFactory as CM600dSensorWindowFactory;

            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            // The condition to edit is derived from the measured data itself, not from
            // CurrentSensorArg or the default condition.
            var conditionForEdit = analyzer.GetMeasurementConditionForEdit();

            // The view model is built from that derived condition, the analyzer, the edit flags,
            // the opacity-and-haze switch and the data's trait type.
            return windowFactory.CreateMeasurementConditionViewModel(conditionForEdit, analyzer, editItems, isUseOpacityAndHaze, measuredData.Traits.Type);
        }

        /// <summary>
        /// 引数のターゲットが書き込み可能かどうか判定する
        /// </summary>
        /// <param name="target">書き込み対象</param>
        /// <returns>引数のターゲットが書き込み可能かどうか</returns>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            // Collects translated reasons. Checks run in two rounds, and each round throws at its
            // end if any reason was gathered, so the caller sees every reason of the first failing
            // round at once.
            List<string> cannotWriteItems = new List<string>();

            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(target.Data);

            // Only plain data, or data grouped by specular component, can be written; any other
            // grouping kind adds a reason.
            var traitsType = target.Data.Traits.Type;
            switch (traitsType)
            {
                case GroupTraitType.None:
                case GroupTraitType.SpecularComponents:
                    break;

                default:
                    cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1291_CM"));
                    break;
            }

            // The data must hold a reflectance measurement; an empty property list fails too,
            // since Any with a predicate is false on an empty sequence.
            var measuredType = analyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);

            if (!measuredType.Any() || !measuredType.Any(p => p == MeasuredType.Reflectance))
            {
                cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1401_CM"));
            }


            // Spectral values must lie within 0 to 300, and data without spectra passes; sensor
            // must be non-null here because its Info is read.
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
            {
                cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1523_CM"));
            }

            // Every XYZ illuminant in the data must be one the connected sensor offers; the
            // sensor's list is fetched again for each illuminant checked. Data without XYZ
            // illuminants passes.
            var colorXYZIlluminants = analyzer.GetColorXYZIlluminants();
            if (colorXYZIlluminants.Any())
            {
                if (colorXYZIlluminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x)))
                {
                    cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1629_CM"));
                }
            }

            // If XYZ observers are present there must be exactly one; two different observers add
            // a reason, while none at all passes.
            var colorXYZObservers = analyzer.GetColorXYZObservers();
            if (colorXYZObservers.Any())
            {
                if (colorXYZObservers.Count() != 1)
                {
                    cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1743_CM"));
                }
            }

            // Gives a (minimum, maximum) pair per colour space, compared with
            // ColorValueRangeDictionary: XYZ 0 to 200, Lab and Hunter Lab -100 to 200. The loop
            // stops at the first space out of range, so one reason is added however many spaces
            // fail. Example: a Lab minimum of -120 fails, since -120 is below -100.
            var colorValueTable = analyzer.GetMaxMinColorValue();
            if (colorValueTable.Any())
            {
                foreach (var colorValueParam in ColorValueRangeDictionary)
                {
                    if (!CheckColorValueRange(colorValueParam.Key, colorValueTable, colorValueParam.Value.Item1, colorValueParam.Value.Item2))
                    {
                        cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1849_CM"));
                        break;
                    }
                }
            }

            // First-round failures are thrown with CanModifiedCause false, and the second round
            // below then never runs.
            if (cannotWriteItems.Any())
            {
                var expOption = new DradeVio.Welrevel.Libs.Core.Exceptions.CannotWriteTargetException(String.Empty, null)
                {
                    CanModifiedCause = false
                };
                expOption.AddCannotWriteItems(cannotWriteItems);
                throw expOption;

            }

            // Second round: the area list must include MAV_8mm, and an empty list fails because
            // Any with a predicate is false on it.
            var measurementArea = analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            if (!measurementArea.Any() ||
                !measurementArea.Any(p => new[] { MeasurementArea.MAV_8mm }.Contains(p))
               )
            {
                cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_1981_CM"));
            }

            // The specular components must include SCI or SCE; data without any component fails
            // this check.
            var specularComponent = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            if (!specularComponent.Any() ||
                !specularComponent.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p))
                )
            {
                cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_2103_CM"));
            }

            // UV conditions, when present, must all be None; data without a UV condition passes.
            var uvCondition = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            if (uvCondition.Any())
            {
                if (!uvCondition.All(p => p == UvCondition.None))
                {
                    cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_2227_CM"));
                }
            }


            // The target's Name is cast to DataName and its Value checked as text for the
            // connected sensor, which is set on the shared analyzer first.
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText((target.Name as DataName).Value))
            {
                cannotWriteItems.Add(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T((IDString)"CM700dPlugin_2339_CM"));
            }

            // Second-round failures are thrown with CanModifiedCause true, unlike the first round.
            if (cannotWriteItems.Any())
            {
                var expOption = new DradeVio.Welrevel.Libs.Core.Exceptions.CannotWriteTargetException(String.Empty, null)
                {
                    CanModifiedCause = true
                };
                expOption.AddCannotWriteItems(cannotWriteItems);
                throw expOption;
            }

            // Reached only when both rounds found nothing; the method never returns false, since a
            // failure always ends in an exception.
            return true;
        }

        /// <summary>
        /// 測定結果の製品保証管理候補の最大値制限機能に対応しているか
        /// </summary>
        /// <param name="deviceFirmwareVersion">対象機のファームバージョン</param>
        /// <returns>対応しているか(現状は必ずException)</returns>
        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Every call throws, whatever the firmware version.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Looks up the translated label for a custom index in the table built by the constructor;
        /// kinds outside its six keys give an empty string.
        /// </summary>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            string ret = string.Empty;

            if (_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                ret = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }

            return ret;
        }

        /// <summary>
        /// 空文字列として取り扱う特定の文字列を返却する
        /// </summary>
        /// <returns>空文字列として取り扱う文字列の配列</returns>
        public string[] GetTreatAsEmptyStrings()
        {
            // A lone hyphen is the only string to be treated as empty.
            return new string[] { "-" };
        }

        /// <summary>
        /// センサの精度データを作成するクラスを取得する
        /// </summary>
        /// <returns></returns>
        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            // No tolerance-data creator exists for this instrument; callers get null and must
            // handle that.
            return null;
        }

        /// <summary>
        /// 測定した情報を この機種向けの情報に変更．
        /// </summary>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            // 測定データデータのエディタ(各機種毎に特定キーが異なっている、などの要求があれば新規プロパティ追加するなどが必要)
            var measuredDataEditor = new DradeVio.Welrevel.Libs.Sensor.Builder.MeasuredDataEditor();
            // アナライザ、つまり各属性キーの取得方法が強く依存している
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            //機種DLLでの上書き
            var converter = WindowFactory as CM600dSensorWindowFactory;
            // Expects a CM600dMeasurementCondition; its area and mode drive every change below.
            var cm600dCond = measurementCondition as CM600dMeasurementCondition;

            //Measurement Area
            var measArea = converter.ConvertMeasurementArea(cm600dCond.MeasurementArea);
            // The area property is replaced with the one converted from the condition's
            // MeasurementArea.
            measuredDataEditor.ReplaceDataProperty(measuredData, measArea);

            //SCIとかいらない情報を削除
            var currMeasSpecularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            // The current components are read before any of them is replaced, and the new ones
            // come from the condition's MeasurementMode.
            var newMeasSpecularComponents = converter.ConvertSpecularComponent(cm600dCond.MeasurementMode).ToList();

            // With no current components, or exactly one new one, the first new component replaces
            // the property as a whole; the converter must give at least one item, since index 0 is
            // read. Example: new [SCI] with current [SCI, SCE] leaves only SCI.
            if (currMeasSpecularComponents.Count == 0 || newMeasSpecularComponents.Count == 1)
            {
                measuredDataEditor.ReplaceDataProperty(measuredData, newMeasSpecularComponents[0]);
            }
            else
            {
                // Otherwise components are swapped by position, current item i becoming new item
                // i, so the new list must hold at least as many items as the current one.
                for (int i = 0; i < currMeasSpecularComponents.Count; i++)
                {
                    measuredDataEditor.ReplaceDataProperty(measuredData, currMeasSpecularComponents[i], newMeasSpecularComponents[i]);
                }
            }

            //UV
            measuredDataEditor.RemoveDataProperty(measuredData, PropertyCode.UVCondition);
            //グロス
            measuredDataEditor.RemoveDataProperty(measuredData, PropertyCode.UvCut);

            // The UV condition and UV cut properties have been removed above; the same
            // measuredData object passed in is returned.
            return measuredData;
        }


        /// <summary>
        /// 自動で測定条件を調整できるかどうか
        /// </summary>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // Three flags are returned; only index 1, the specular-component flag, is ever set
            // here, and the others stay false.
            editItems = new bool[3];

            bool ret = true;

            var measType = measuredData.Traits.Type;
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer).SetMeasuredData(measuredData);

            var specularComponent = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // Data whose specular components are missing, or include neither SCI nor SCE, cannot
            // be used as is, so index 1 marks that item for editing.
            if (!specularComponent.Any() ||
                !specularComponent.Any(p => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p))
               )
            {
                ret = false;
                editItems[1] = true;
            }

            // With acceptable components nothing needs editing, and true comes back with all flags
            // false.
            if (ret == true)
                return ret;

            // Otherwise automatic editing is possible only for data grouped by specular component
            // with exactly two banks; ret is always false at this point. Example: one-bank data
            // with no known component returns false with editItems[1] set to true.
            if (measType == GroupTraitType.SpecularComponents
                && analyzer.GetBankCount() == 2
                && ret == false)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 現在の測定条件が不透明度を設定できるかどうかを判定する
        /// </summary>
        /// <param name="currentMeasCond">現在設定している測定条件</param>
        /// <param name="lastMeasCond">直前に使用した測定条件</param>
        /// <returns>設定できるかどうか</returns>
        private bool CanSetOpacityWithCurrentMeasurementCondition(CM600dMeasurementCondition currentMeasCond, CM600dMeasurementCondition lastMeasCond)
        {
            //DoubleShutterにはOpacity不可
            if (currentMeasCond.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
                return false;

            // Only the current mode decides: SCI_SCE refuses opacity, and any other mode allows
            // it.
            return true;
        }

        /// <summary>
        /// アナライザの反射率を使用してスペクトラルデータのチェックを行う
        /// </summary>
        /// <param name="spectrums"></param>
        /// <returns></returns>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            // An empty spectrum collection passes.
            if (spectrums.Count == 0)
            {
                return true;
            }

            // Flattens the raw data of every spectrum and requires each value within 0 to 300
            // inclusive; a single value of 300.5 fails the whole set.
            return spectrums.SelectMany(s => s.RawData()).All(x => (0d <= x) && (x <= 300d));
        }

        /// <summary>
        /// 指定された色空間と最大最小値をチェックし範囲外かどうかを判定する
        /// </summary>
        /// <param name="colorSpace">判定対象の色空間</param>
        /// <param name="colorValueList">色値リスト</param>
        /// <param name="min">最小許可値</param>
        /// <param name="max">最大許可値</param>
        /// <returns>範囲内ならTrue、範囲外ならFalse</returns>
        private bool CheckColorValueRange(ColorSpaceEnum colorSpace, Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList, double min, double max)
        {
            // A colour space missing from the measured table counts as within range.
            if (!colorValueList.ContainsKey(colorSpace))
            {
                return true;
            }
            else
            {
                // Fails when the lowest value is below min or the highest above max; values equal
                // to the limits pass. Example: an XYZ maximum of 200 passes, 200.1 fails.
                if (colorValueList[colorSpace].Item1 < min || colorValueList[colorSpace].Item2 > max)
                {
                    return false;
                }

            }
            return true;

        }

        /// <summary>
        /// 不透明度の測定に使用する測定条件と白標準器を取得したときの測定条件で
        /// 指定された計測エリアが同一かどうかをチェックする
        /// </summary>
        /// <param name="whiteMeasCond">白標準器を取得したときの測定条件</param>
        /// <param name="currentMeasCond">現在選択している測定条件</param>
        /// <returns>測定面積の真偽値</returns>
        public bool IsSameMeasurementAreaForOpacity(
            IMeasurementCondition whiteMeasCond,
            IMeasurementCondition currentMeasCond
            )
        {
            //不透明度に影響ないためいつもtrue
            return true;
        }

        #endregion

        /// <summary>
        /// Opening the shutter does nothing for this instrument.
        /// </summary>
        public void OpenShutter(ISensor sensor)
        {
        }

        /// <summary>
        /// Closing the shutter does nothing for this instrument.
        /// </summary>
        public void CloseShutter(ISensor sensor)
        {
        }
        /// <summary>
        /// Does nothing and never throws, whatever the data or firmware.
        /// </summary>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
        }

        /// <summary>
        /// Sample temperature is not saved for this instrument.
        /// </summary>
        public bool IsUseSaveSampleTemperature
        {
            get { return false; }
        }

        /// <summary>
        /// Pointer images are not saved for this instrument.
        /// </summary>
        public bool IsUseSavePointerImage
        {
            get { return false; }
        }

        /// <summary>
        /// Explicit interface implementation forwarding to the public SaveJobFile, which throws
        /// NotSupportedException, so interface callers receive that same exception.
        /// </summary>
        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            SaveJobFile(filePath, info, in jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
    }
}
