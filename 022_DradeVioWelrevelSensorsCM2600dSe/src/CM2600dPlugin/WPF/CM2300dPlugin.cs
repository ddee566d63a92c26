/*
 * Adapts one colour instrument to the host's ISensorPlugin contract. Most capability flags and
 * condition lists come from static calls on AbstractCM2600dSeries and CM2300dCore, and property
 * initializers run them once, when the plugin is constructed. Connect and ConnectDemo open a
 * serial or a demo sensor, and each refreshes the shared user-calibration flag that
 * HasUserCalibration reports. CanWriteTarget and EditMeasuredData both read measured data through
 * MeasuredDataAnalyzer backed by the singleton SensorAnalyzer: the first rejects data the device
 * cannot store, and the second rewrites area, specular and UV properties to match a condition.
 * Many members throw NotSupportedException or return fixed values, so callers must not rely on
 * them for this instrument.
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

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>CM2300dのプラグインです。</summary>
    public class CM2300dPlugin : ISensorPlugin
    {
        /// <summary>各ColorSpaceで登録値範囲のディクショナリ</summary>
        /// <remarks>
        ///  Dictionary&lt; ColorSpaceEnum, Tuple &lt; min, max &gt; &gt;
        ///  値の範囲外であれば、測定データ登録（ターゲット登録）できません。
        /// </remarks>
        private static readonly IDictionary<ColorSpaceEnum, Tuple<double, double>> ColorValueRangeDictionary =
            new Dictionary<ColorSpaceEnum, Tuple<double, double>>
            {
                { ColorSpaceEnum.XYZ, Tuple.Create(-200d, 200d) },
                { ColorSpaceEnum.Yxy, Tuple.Create(-200d, 200d) },
                { ColorSpaceEnum.Hunter_Lab, Tuple.Create(-200d, 200d) },
            };

        /// <summary>
        /// Stays false until Connect or ConnectDemo runs, and each of them overwrites it.
        /// HasUserCalibration therefore describes whichever sensor was connected last, real or
        /// demo.
        /// </summary>
        private bool _hasUserCalibration;
        /// <summary>
        /// Overrides the display text for the four UV index values. The strings are translated
        /// once, when the plugin instance is built, so a later change of UI language does not
        /// update them. GetSensorCustomIndexDispString reads this table.
        /// </summary>
        readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable =
            new Dictionary<SensorCustomIndexEnum, string>()
            {
                    { SensorCustomIndexEnum.ShortWavelengthUvIndex, TheGlobalization.Default.T(Properties.Resources.sensorCustomIndex10)},
                    { SensorCustomIndexEnum.UvIndex, TheGlobalization.Default.T(Properties.Resources.sensorCustomIndex20)},
                    { SensorCustomIndexEnum.LongWavelengthUvIndex, TheGlobalization.Default.T(Properties.Resources.sensorCustomIndex30)},
                    { SensorCustomIndexEnum.VisibleRangeUvIndex, TheGlobalization.Default.T(Properties.Resources.sensorCustomIndex40)},
            };

        /// <summary>プラグインを生成し、測色条件の変換処理を登録する</summary>
        public CM2300dPlugin()
        {
            // InstrumentName is an auto-property initializer, so it already holds its translated
            // value when the constructor body registers FromDTO under that key. Conditions
            // serialized under this name can then be rebuilt as CM2300dMeasurementCondition.
            MeasurementConditionDTOFactory.Register(InstrumentName, CM2300dMeasurementCondition.FromDTO);
        }

        /// <summary>プラグインIDを取得する</summary>
        public int PluginId { get; } = SensorPluginId.CM2300d;

        /// <summary>プラグイン名を取得する</summary>
        public string PluginName { get; } = TheGlobalization.Default.T(Properties.Resources.Plugin_Name);

        /// <summary>アクティビティを取得する</summary>
        public bool Available { get; } = true;

        /// <inheritdoc/>
        public ILicenseService LicenceService { private get; set; }

        /// <summary>
        ///  機種分類<br/>
        ///  Documentのシリアライズ情報
        /// </summary>
        public string SensorSeries { get; } = TheGlobalization.Default.T(Properties.Resources.Option_CM2300_Series);

        /// <summary>現在接続中の測色器情報を取得または設定する</summary>
        public ISensorArg CurrentSensorArg { get; set; }

        /// <summary>センサーのWindowを生成するファクトリー</summary>
        public ISensorWindowFactory WindowFactory => _windowFactory ?? (_windowFactory = new CM2300dSensorWindowFactory());
        private ISensorWindowFactory _windowFactory; // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.

        /// <summary>デバイスの種類を表す文字列のリストを取得する</summary>
        /// <remarks>
        /// 例えばデバイスの種類が C, UV, UV-Free 3種類あるデバイスであれば、
        /// DeviceVariations = [ C, UV, UV-Free ]となる。
        /// </remarks>
        public IReadOnlyCollection<string> DeviceVariations => throw new NotSupportedException();

        /// <summary>
        /// Created once per plugin instance. Nothing in this class raises a request on it, so a
        /// host that subscribes receives only what other code sends through it.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; } = new WelrevelInteractionRequest<MessageWindowRequest>();

        /// <inheritdoc/>
        public Bitmap InstrumentImage => Resources.Instrument_CM2600d;

        /// <summary>測色器名称を取得<br /></summary>
        public string InstrumentName { get; } = TheGlobalization.Default.T(Properties.Resources.Option_CM2300_Name);

        /// <summary>SDKを使用するかどうか取得する<br /></summary>
        public bool IsUseSdk { get; } = AbstractCM2600dSeries.IsUseSdkStatic();

        /// <summary>ビューファインダを使用するかを取得 <br/></summary>
        /// <remarks>
        /// trueならビューファインダ有、falseならビューファインダ無し。
        /// </remarks>
        public bool IsUseViewFinder { get; } = AbstractCM2600dSeries.IsUseViewFinderStatic();

        /// <summary>デモモードを使用可能かどうか取得する</summary>
        /// <value>使用可能の場合はtrue。それ以外はfalse。</value>
        public bool CanUseDemoMode { get; } = AbstractCM2600dSeries.CanUseDemoMode();

        /// <summary>複数台同時接続可能かどうか取得する</summary> 
        public bool CanMultiConnect => false;

        /// <summary>適用BMキットを自動検出できるセンサーかどうか</summary>
        public bool IsAutomaticDetectionSensor => false;

        /// <summary>日常診断の対象となる測色器かどうかを取得する</summary>
        public bool IsDiagnosisApplyingInstrument => false;

        /// <summary>CMSA2に対応した測色器かどうかを取得する</summary>
        public bool IsCMSA2SupportInstrument => false;

        /// <summary>WiFiで接続可能かどうかを取得する</summary>
        public bool IsWifiConnect => false;

        /// <summary>
        /// Like the other initialized capability properties, this is read once when the plugin is
        /// constructed. Changes in the series class after that point are not reflected.
        /// </summary>
        public InstrumentTypeEnum InstrumentType { get; } = AbstractCM2600dSeries.InstrumentType();

        /// <summary>反射をサポートしている測色器かを取得する</summary>
        public bool HasReflectance { get; } = AbstractCM2600dSeries.HasReflectance();

        /// <summary>透過をサポートしている測色器かを取得する</summary>
        public bool HasTransmittance { get; } = AbstractCM2600dSeries.HasTransmittance();

        /// <summary>グロスをサポートしている測色器かを取得する</summary>
        public bool HasGloss { get; } = AbstractCM2600dSeries.HasGloss();

        /// <summary>不透明度をサポートしている測色器かを取得する</summary>
        public bool HasOpacity { get; } = AbstractCM2600dSeries.HasOpacity();

        /// <summary>へーズをサポートしている測色器かを取得する</summary>
        public bool HasHaze { get; } = AbstractCM2600dSeries.HasHaze();

        /// <summary>測色器の利用可能なSpecularComponent情報を取得する。</summary>
        public IEnumerable<SpecularComponent> AvailableSpecularComponents { get; } = CM2300dCore.GetAvailableSpecularComponents();

        /// <summary>測色器の利用可能なUvCondition情報を取得する。</summary>
        public IEnumerable<UvCondition> AvailableUvConditions { get; } = CM2300dCore.GetAvailableUvConditions();

        /// <summary>幾何条件情報を取得する</summary>
        public IEnumerable<Geometry> AvailableGeometries { get; } = CM2300dCore.GetAvailableGeometries();

        /// <summary>不透明度用下地情報を取得する</summary>
        public IEnumerable<OpacityBacking> AvailableOpacityBacking { get; } = CM2300dCore.GetAvailableOpacityBackings();

        /// <summary>へーズ用下地情報を取得する</summary>
        public IEnumerable<HazeBacking> AvailableHazeBacking { get; } = CM2300dCore.GetAvailableHazeBackings();

        /// <summary>ユーザー校正が登録できるかどうか</summary>
        /// <returns>可能：trueを返す</returns>
        public bool HasUserCalibration { get { return _hasUserCalibration; } }

        /// <summary><see cref="SensorPluginHelper.HasUserCalibrationPlateID"/></summary>
        public bool HasUserCalibrationPlateID { get; } = CM2300dCore.HasUserCalibrationPlateID();

        /// <summary><see cref="SensorPluginHelper.HasWhiteCalibrationForCR400"/></summary>
        public bool HasWhiteCalibrationForCR400 { get; } = AbstractCM2600dSeries.HasWhiteCalibrationForCR400();

        /// <summary>
        /// <see cref="SensorPluginHelper.HasBlutoothConnect"/>
        /// </summary>
        public bool HasBlutoothConnect { get; } = CM2300dCore.HasBlutoothConnect();

        /// <summary><see cref="SensorPluginHelper.HasParametricCoefficientForEachData"/></summary>
        public bool HasParametricCoefficientForEachData => false;

        /// <summary><see cref="SensorPluginHelper.HazeWhiteDescription"/></summary>
        public string HazeWhiteDescription => string.Empty;

        /// <summary><see cref="SensorPluginHelper.HazeWhiteImage"/></summary>
        public Bitmap HazeWhiteImage => null;

        /// <summary><see cref="SensorPluginHelper.HazeWhiteCriteriaDescription"/></summary>
        public string HazeWhiteCriteriaDescription => string.Empty;

        /// <summary><see cref="SensorPluginHelper.HazeWhiteCriteriaImage"/></summary>
        public Bitmap HazeWhiteCriteriaImage => null;

        /// <summary><see cref="SensorPluginHelper.HazeBlackDescription"/></summary>
        public string HazeBlackDescription => string.Empty;

        /// <summary><see cref="SensorPluginHelper.HazeBlackImage"/></summary>
        public Bitmap HazeBlackImage => null;

        /// <summary><see cref="SensorPluginHelper.HazeBlackCriteriaDescription"/></summary>
        public string HazeBlackCriteriaDescription => string.Empty;

        /// <summary><see cref="SensorPluginHelper.HazeBlackCriteriaImage"/></summary> 
        public Bitmap HazeBlackCriteriaImage => null;

        /// <summary><see cref="SensorPluginHelper.SensorCategories"/></summary>
        public IEnumerable<SensorCategory> SensorCategories => CM2300dCore.GetSensorCategories();

        /// <summary>ターゲット番号書き込み先として使用する設定の説明テキスト</summary>
        public string TargetNumberWriteDetinationDescription => "Bank 0";

        /// <summary><see cref="SensorPluginHelper.IsUseTargetNumberWriteDestination"/></summary>
        public bool IsUseTargetNumberWriteDestination => false;

        /// <summary><see cref="SensorPluginHelper.IsIndividualDeleteTarget"/></summary>
        public bool IsIndividualDeleteTarget => true;

        /// <summary><see cref="SensorPluginHelper.IsAllowTargetWriteEmptyNumber"/></summary>
        public bool IsAllowTargetWriteEmptyNumber => true;

        /// <summary><see cref="SensorPluginHelper.DisplayOrder"/></summary>
        public int DisplayOrder => 33;

        /// <summary><see cref="SensorPluginHelper.IsDisplay"/></summary>
        public bool IsDisplay => false;

        /// <summary><see cref="SensorPluginHelper.IsWarningLevelLegacyDisplay"/></summary>
        public bool IsWarningLevelLegacyDisplay => false;

        /// <summary>測色器情報を取得する</summary>
        /// <param name="portNums">ポート情報</param>
        /// <returns>取得した測色器情報</returns>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            // Discovery returns a new empty dictionary for any port list, so no sensor is ever
            // offered from here. A connection has to start from a SerialSensorArg passed straight
            // to Connect.
            return new Dictionary<ISensorArg, ISensorInfo>();
        }

        /// <summary>指定した測色器に接続する</summary>
        /// <returns><see cref="ISensor"/></returns>
        /// <exception cref="ArgumentNullException">
        ///   ComPortが空の場合にスローされる
        /// </exception>
        public ISensor Connect(ISensorArg arg)
        {
            // Only WelrevelSensorException is logged before it is rethrown. Argument failures and
            // other exceptions pass through without being logged.
            try
            {
                //
                // 引数チェック
                //
                var serialSensorArg = arg as SerialSensorArg;
                // The argument must be a SerialSensorArg, because ComPort is read from it on the
                // next step.
                WelrevelAssert.Assert(serialSensorArg != null,
                    nameof(CM2300dPlugin) ,
                    nameof(CM2300dPlugin) + ":SerialSensorArg" ,
                    182);
                // An empty or null port name is rejected before any device call is made.
                if (string.IsNullOrEmpty(serialSensorArg.ComPort))
                {
                    // Raised without a parameter name. The catch below handles only
                    // WelrevelSensorException, so this exception reaches the caller unlogged.
                    throw new ArgumentNullException();
                }

                //
                // Connectを実行する処理
                //
                _hasUserCalibration = CM2300dCore.HasUserCalibration();
                // Set before the device call, so if CM2300dCore.Connect throws, CurrentSensorArg
                // still holds the argument of the failed attempt, and _hasUserCalibration has also
                // already been updated.
                CurrentSensorArg = serialSensorArg;
                // The returned ISensor comes straight from CM2300dCore, which receives the port
                // name and the fixed arguments 5000 and true.
                return CM2300dCore.Connect(serialSensorArg.ComPort, 5000, true);
            }
            catch (WelrevelSensorException e)
            {
                // Logs with the class name and a tag naming this method. Only the message text is
                // logged, not the stack trace.
                TheLogger.Error(e.Message, nameof(CM2300dPlugin), nameof(CM2300dPlugin) + ":Connect", 197);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// 指定した測色器を仮想化され（デモモードセンサ）たセンサにして返却する
        /// 指定したセンサーがデモモードセンサの場合は、モードの再設定のみ行う
        /// </summary>
        /// <returns>
        /// デモモードセンサ
        /// </returns>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            #region "引数の検査"
            // ConnectDemo accepts only the concrete SensorMode type. Any other ISensorMode fails
            // this cast and reaches the assertion as null.
            var mode = sensorMode as SensorMode;
            // The message text names SerialSensorArg, but the condition actually checks the
            // SensorMode cast.
            WelrevelAssert.Assert(mode != null, "CM2300dPluginNX.ConnectDemo", "argはSerialSensorArgである必要があります。",
                205);
            #endregion


            // The flag is taken from the demo series class, not the real device, so after a demo
            // connection HasUserCalibration reports the demo answer.
            _hasUserCalibration = DemoAbstractCM2600dSeries.HasUserCalibration();

            // DemoCM2300dCore builds the virtual sensor from the mode. Per the summary, a sensor
            // that is already a demo sensor only has its mode set again.
            return DemoCM2300dCore.Connect(mode);
        }


        /// <summary>QCの項目リストクラスを取得</summary>
        public ListItemCollection DefaultListItems()
        {
            // QC default list items are not offered, so any caller must avoid this call for this
            // plugin.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The sensor argument is ignored.
        /// </summary>
        public ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            // A new empty collection on every call, so callers may add to it without affecting
            // later calls.
            return new ListItemCollection();
        }

        /// <summary>
        /// A fresh default condition is built on every call.
        /// </summary>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            // The default uses the MAV measurement area and SCE specular handling.
            return new CM2300dMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum.MAV, CM2600dConst.CM2600dSpecularComponentEnum.SCE);
        }

        /// <summary>
        /// 計測器の表示更新インターバルが有効かどうか取得する
        /// MsDeviceのみの機能
        /// </summary> 
        public bool HasInstrumentDisplayInteval()
        {
            // No display-refresh interval is offered for this instrument.
            return false;
        }

        /// <summary>
        /// This property and the following calibration range, mask and increment properties throw
        /// from their getters. Any binding, reflection or serializer that reads every property of
        /// the plugin will therefore fail here.
        /// </summary>
        public List<SensorMeasModeEnum> MeasModes
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public List<SensorMeasAreaEnum> MeasAreas
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public List<SensorSpecularComponentEnum> SpecularComponents
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The calibration limits below are not defined for this instrument. Reading any of them
        /// throws instead of returning a value.
        /// </summary>
        public double CaliblationMinValue
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public double CaliblationMaxValue
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public double CalibrationInitValue
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public string CaliblationValueMask
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public double CaliblationValueIncrement
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>指定した測色器の白色校正した日付を測色器から取得する。</summary>
        /// <param name="histories">校正履歴情報</param>
        /// <param name="sensorName">機種名</param>
        /// <param name="serialNumber">シリアル</param>
        /// <param name="measurementCondition">測色条件</param>
        /// <returns>校正した日時</returns>
        public LastCalibrationDate CalibrationHistoryDate(
            ICalibrationHistories histories,
            string sensorName,
            string serialNumber,
            IMeasurementCondition measurementCondition)
        {
            //Plugin固有の校正元となるWhiteCalibration管理下のMeasurementConditionを作成する
            var measDataWhite = measurementCondition as CM2300dMeasurementCondition;
            // WindowFactory always creates a CM2300dSensorWindowFactory, so this cast yields the
            // concrete factory whose conversion helpers are needed below. The condition cast above
            // requires a CM2300dMeasurementCondition.
            var factory = WindowFactory as CM2300dSensorWindowFactory;
            // Converts the plugin's own area enum into the shared MeasurementArea type, which the
            // history lookup needs as an integer.
            var measurementArea = factory.ConvertMeasurementArea(measDataWhite.MeasurementArea);
            // The specular component is converted the same way and passed on as the factory
            // returns it.
            var specular = factory.ConvertSpecularComponent(measDataWhite.SpecularComponent);

            // The lookup key is sensor name, serial number, the converted area's underlying value
            // and the converted specular component, plus the fixed arguments 0 and 8.
            return histories.LastCalibrationHistoryDateForSingle(sensorName,
                                                                 serialNumber,
                                                                 0,
                                                                 (int)measurementArea.Value,
                                                                 specular,
                                                                 8);
        }

        /// <summary>デバイスからの読み込んだ測色条件の測定値のみを補完して返す</summary>
        /// <param name="currentMeasurementCondition">デバイスから読込んだ測色条件(測定値のみ有効な情報)</param>
        /// <param name="lastMeasurementCondition">現在設定している測色条件</param>
        /// <returns>新たに補完した測色条件</returns>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            // Returns the device-read condition unchanged, so nothing from the last condition is
            // merged in.
            return currentMeasurementCondition;
        }

        /// <summary>センサーに合わせた測色条件に変換する</summary>
        /// <param name="currentMeasurementCondition">現在測色条件</param>
        /// <returns>変更した測色条件</returns>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            // No conversion is needed for this instrument, so the same instance is returned.
            return currentMeasurementCondition;
        }

        /// <summary>このプラグインで接続可能な測色器数を取得する</summary>
        /// <returns>各プラグインで指定した数</returns>
        public int PermissionConnectSensors => 0;

        /// <summary>測色器情報の機種プロパティにアクセスする取得する。</summary>
        public ISensorAnalyzer SensorAnalyzer => CM2300dSensorAnalyzer.Instance;

        /// <summary>白色校正設定用の測定モードのリスト</summary>
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting
        {
            // Reading any of the white-calibration setting lists below throws
            // NotSupportedException.
            get
            {
                // White-calibration mode selection is not offered.
                throw new NotSupportedException();
            }
        }

        /// <summary>白色校正設定用の測定径のリスト</summary>
        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting
        {
            // The getter throws, in the same way as the mode list above.
            get
            {
                // White-calibration area selection is not offered.
                throw new NotSupportedException();
            }
        }

        /// <summary>白色校正設定用の正反射処理のリスト</summary>
        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting
        {
            // The getter throws, in the same way as the lists above.
            get
            {
                // White-calibration specular selection is not offered.
                throw new NotSupportedException();
            }
        }

        /// <summary>使用可能な白色校正データファイルの拡張子</summary>
        public List<string> CanUseWhiteCalibrationDataFileExt
        {
            // White-calibration data files are not supported, so no extension list exists.
            get
            {
                // Throws rather than returning an empty list, so callers cannot probe it safely.
                throw new NotSupportedException();
            }
        }

        /// <summary>白色校正の所要時間(ミリ秒)</summary>
        public int WhiteCalibrationMsec => 5000;

        /// <summary>波長AA白色校正の所要時間(ミリ秒)</summary>
        public int WhiteCalibrationWavelengthAAMsec => 5000;

        /// <summary>UV2Bank白色校正の所要時間(ミリ秒)</summary>
        public int WhiteCalibrationUV2BankMsec => 19500;

        /// <summary>透過白色校正の所要時間(ミリ秒)</summary>
        public int WhiteCalibrationTransmittanceMsec => 4300;

        /// <summary>サブセンサー用の測色条件に変換する</summary>
        /// <param name="mainMesCnd">メインセンサーの測色条件</param>
        /// <param name="subMesCnd">サブセンサーの測色条件</param>
        /// <param name="outSubMesCond">変換したサブセンサーの測色条件</param>
        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond)
        {
            // The sub-sensor condition is a deep copy of the main condition, and subMesCnd is
            // ignored. Changing the output later does not affect mainMesCnd.
            outSubMesCond = mainMesCnd.DeepClone();
        }

        /// <summary>カスタムインデックスのリストを取得する</summary>
        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            // Custom indexes are not listed for any firmware version. Only their display text is
            // supplied, through GetSensorCustomIndexDispString.
            throw new NotSupportedException();
        }

        /// <summary>UV調整センサー用に測色条件を変更する</summary>
        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
        }

        /// <summary>ジョブファイルを読み込む</summary>
        public void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo, ref bool isProtectedTarget)
        {
            // Job files cannot be loaded, and the ref arguments are never assigned.
            throw new NotSupportedException();
        }

        /// <summary>ジョブファイルを保存する</summary>
        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // The explicit ISensorPlugin.SaveJobFile at the end of the class forwards here, so
            // saving through the interface throws as well.
            throw new NotSupportedException();
        }

        /// <summary>測色条件編集用のViewmodelを取得 <br/></summary>
        /// <param name="measuredData">測定データ<br/></param>
        /// <param name="canUseUvAdjust">UV調整を使用できるか否か<br/></param>
        /// <param name="editItems">編集項目<br/></param>
        /// <param name="sensor">センサー情報</param>
        /// <param name="isUseOpacityAndHaze">不透明度とへーズを使用できるか否か</param>
        /// <param name="firmwareVersion">測定データに記録されていたファームバージョン</param>
        /// <returns>測色条件編集用のViewmodel</returns>
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
            MeasuredData measuredData,
            bool canUseUvAdjust,
            bool[] editItems,
            ISensor sensor = null,
            bool isUseOpacityAndHaze = true,
            DeviceFirmwareVersion firmwareVersion = null)
        {
            //plugin固有の処理
            var factory = WindowFactory as CM2300dSensorWindowFactory;

            //測定データから、前回の測定条件を復元
            var measCnd = new MeasuredDataAnalyzer(SensorAnalyzer)
                .SetMeasuredData(measuredData)
                .GetMeasurementConditionForEdit();

            // Uses the condition restored from the measured data, Full setting mode and the data's
            // trait type, with false as the last argument. The editItems argument is not used.
            return factory.CreateMeasurementConditionViewModel(measCnd, canUseUvAdjust, sensor, MeasurementConditionSettingMode.Full, isUseOpacityAndHaze, measuredData.Traits.Type, firmwareVersion, false);
        }

        /// <summary>ターゲットへの書込みを許可する測定条件かどうかを取得<br /></summary>
        /// <param name="target">ターゲット情報</param>
        /// <param name="sensor">センサー情報</param>
        /// <returns>満たしている: true</returns>
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            // Collects messages for problems the user cannot fix by editing the measurement
            // condition. The same list is reused after the first throw point for fixable problems.
            var notPluginRelatedResult = new List<string>();

            // One analyzer over target.Data serves every property check below.
            var analyzer = new MeasuredDataAnalyzer(SensorAnalyzer)
                .SetMeasuredData(target.Data);

            // Only plain data and opacity data can be written. Any other trait type adds a
            // mismatch message.
            switch (target.Data.Traits.Type)
            {
                // None and Opacity fall through to the same break and pass this check.
                case GroupTraitType.None:
                case GroupTraitType.Opacity:
                    break;
                // Every remaining trait type is rejected here.
                default:
                    notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_DataTypeMissMatch));
                    break;
            }

            // Reads every measurement type recorded in the data.
            var measuredTypes = analyzer.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            // Fails when no type is recorded or when none of them is Reflectance. For example,
            // [Reflectance, Transmittance] passes, while [] and [Transmittance] fail.
            if (!measuredTypes.Any() || measuredTypes.Any(p => MeasuredType.Reflectance == p) == false)
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_MeasuredType));
            }

            // Collects the illuminants used by the XYZ colour values in the data.
            var colorXYZIlluminants = analyzer.GetColorXYZIlluminants();
            // Data with no XYZ illuminants passes. Otherwise every illuminant must be in the
            // connected sensor's available list, and a single unknown one fails.
            if (colorXYZIlluminants.Any() && colorXYZIlluminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x)))
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_SpectrumInformationError_Illumination));
            }

            // Collects the observers used by the XYZ colour values.
            var colorXYZObservers = analyzer.GetColorXYZObservers();
            // Zero observers passes and exactly one passes. Two or more distinct observers fail.
            if (colorXYZObservers.Any() && colorXYZObservers.Count() != 1)//monoでないなら
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_SpectrumInformationError_Observer));
            }

            // Maps each colour space to the smallest and largest value found in the data, as
            // CheckColorValueRange reads it.
            var maxMinColorValueDic = analyzer.GetMaxMinColorValue();
            // With no colour values at all, the range check is skipped and passes.
            if (maxMinColorValueDic.Any())
            {
                // Checks XYZ, Yxy and Hunter Lab against the static range table. Colour spaces
                // missing from the data pass inside CheckColorValueRange.
                foreach (var key in ColorValueRangeDictionary)
                {
                    // The table gives the allowed minimum as Item1 and the allowed maximum as
                    // Item2.
                    if (!CheckColorValueRange(key.Key, maxMinColorValueDic, key.Value.Item1, key.Value.Item2))
                    {
                        // One colour-range message is added however many colour spaces are out of
                        // range.
                        notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_ColorInformationError));
                        // Stops at the first failing colour space so the message is not
                        // duplicated.
                        break;
                    }
                }
            }

            // Unfixable problems throw at this point, so the area, specular, UV and name checks
            // below never run for such data.
            if (notPluginRelatedResult.Any())
            {
                // CanModifiedCause false tells the handler that changing the measurement condition
                // cannot make this data writable.
                var exception = new CannotWriteTargetException(string.Empty) { CanModifiedCause = false };
                // The exception carries every collected message, not just the first.
                exception.AddCannotWriteItems(notPluginRelatedResult);
                throw exception;
            }

            // The area, specular and UV checks from here on describe problems a condition edit can
            // fix.
            var measurementAreas = analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // At least one recorded area must be MAV_8mm. An empty list fails.
            if (!measurementAreas.Any() || !measurementAreas.Any(x => new[] { MeasurementArea.MAV_8mm }.Contains(x)))
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_MeasAreaMissMatch));
            }

            // Reads every specular component recorded in the data.
            var specularComponents = analyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // Passes when at least one recorded component is SCI or SCE. For example, [SCI]
            // passes, while [] fails.
            if (!specularComponents.Any() ||
                !specularComponents.Any(x => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(x)))
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_SpecularComponentMissMatch));
            }

            // Reads every UV condition recorded in the data.
            var uvConditions = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Unlike the checks above, every entry must be Full, and an empty list fails. For
            // example, [Full, Full] passes, while [Full, another value] fails.
            if (!uvConditions.Any() ||
                !uvConditions.All(x => x == UvCondition.Full))
            {
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_UVConditionMissMatch));
            }

            // The target name is validated by the analyzer returned from SetSensor on the shared
            // SensorAnalyzer instance, so the connected sensor takes part in the check.
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                // An invalid name is grouped with the fixable problems.
                notPluginRelatedResult.Add(TheGlobalization.Default.T(Properties.Resources.Message_NotWriteTarget_TargetNameError));
            }

            // Fixable problems throw here with every message gathered since the first throw point.
            if (notPluginRelatedResult.Any())
            {
                // CanModifiedCause true marks these causes as ones the caller may correct, for
                // example by editing the condition or renaming the target.
                var exception = new CannotWriteTargetException(string.Empty) { CanModifiedCause = true };
                // Adds every fixable message gathered above.
                exception.AddCannotWriteItems(notPluginRelatedResult);
                // Reached only when the first stage found nothing, because the list would
                // otherwise have thrown earlier.
                throw exception;
            }

            // Returns only when both stages found nothing. Failures are reported by exception,
            // never by false.
            return true;
        }

        /// <summary>デバイスのハード的な理由でQCのアップパーリミット件数を切り上げることに関する可否を取得する。</summary>
        /// <param name="deviceFirmwareVersion">デバイスファームウェアバージョン</param>
        /// <returns>可：true。不可：false。</returns>
        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Not supported, so callers must not query tolerance upper-limit rounding for this
            // instrument.
            throw new NotSupportedException();
        }

        /// <summary>SensorCustomIndexの表示文字列を取得します</summary>
        /// <returns>表示文字列</returns>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            // Starts from the enum's general display string, which applies to every value not in
            // the table.
            var dispString = sensorCustomIndex.DispString();
            // Only the four UV index values are present in the table. The illuminant argument does
            // not affect the result.
            if (_sensorCustomIndexDispStringTable.ContainsKey(sensorCustomIndex))
            {
                // The table text replaces the default for those four values.
                dispString = _sensorCustomIndexDispStringTable[sensorCustomIndex];
            }
            // Every value gets a result, either from the table or from the default.
            return dispString;
        }

        /// <summary>デバイスから受け取る文字列のうち、空文字として扱う文字列を取得する</summary>
        /// <returns>空文字として扱う文字列</returns>
        public string[] GetTreatAsEmptyStrings()
        {
            // An empty array means no string received from the device is treated as empty.
            return new string[] { };
        }

        /// <summary>測色機種のToleranceDataBuilderを作成する</summary>
        /// <returns>測色機種のToleranceDataBuilder。作成しない場合はnullを返す。</returns>
        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            // Returning null tells the caller that this instrument provides no tolerance data
            // creator.
            return null;
        }

        /// <summary>測定データを編集して返す。</summary>
        /// <param name="measuredData">測定データ。</param>
        /// <param name="measurementCondition"></param>
        /// <returns>編集した測定データ。</returns>
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            // The editor changes measuredData in place, and the same instance is returned at the
            // end.
            var measuredDataEditor = new MeasuredDataEditor();
            // Cast to the concrete factory to use its conversion helpers, as in
            // CalibrationHistoryDate.
            var factory = WindowFactory as CM2300dSensorWindowFactory;
            // The analyzer is built over the data before any edit, so the specular list read below
            // reflects the original values.
            var measuredDataAnalyzer = new MeasuredDataAnalyzer(SensorAnalyzer)
                .SetMeasuredData(measuredData);

            // The condition must be a CM2300dMeasurementCondition.
            var cm2300dmc = measurementCondition as CM2300dMeasurementCondition;

            // Converts the condition's area into the shared MeasurementArea type.
            var measurementArea = factory.ConvertMeasurementArea(cm2300dmc.MeasurementArea);
            // The single-argument replace writes the condition's area into the data.
            measuredDataEditor.ReplaceDataProperty(measuredData, measurementArea);

            // Specular components currently recorded in the data.
            var before = measuredDataAnalyzer.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            // Specular components the new condition asks for, converted through the factory.
            var after = factory.ConvertSpecularComponent(cm2300dmc.SpecularComponent).ToList();

            // When the data has no specular components or the condition yields exactly one, a
            // single replace is used. For example, before [SCI, SCE] and after [SCE] take this
            // branch with SCE.
            if (before.Count == 0 || after.Count == 1)
            {
                // Uses the first, and in the single-component case the only, converted component.
                measuredDataEditor.ReplaceDataProperty(measuredData, after[0]);
            }
            else
            {
                // Otherwise maps components by position. For example, before [SCI, SCE] and after
                // [SCE, SCI] replaces SCI with SCE, then SCE with SCI.
                for (var count = 0; count < before.Count; count++)
                {
                    // The two-argument replace swaps one specific old component for the new one at
                    // the same index.
                    measuredDataEditor.ReplaceDataProperty(measuredData, before[count], after[count]);
                }
            }
            // UV condition is always set to Full, the only UV condition CanWriteTarget accepts.
            measuredDataEditor.ReplaceDataProperty(measuredData, UvCondition.Full);

            // The same instance passed in, now edited.
            return measuredData;
        }

        /// <summary>自動編集された測色条件が、指定された測定データの測色条件と同じになるかどうか</summary>
        /// <param name="measuredData">チェック対象の測定データ</param>
        /// <param name="editItems">指定された測定データでの編集状態</param>
        /// <returns>可能:true 不可能:false</returns>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // Three flags for the edit state. Only index 1 is ever set here, so indexes 0 and 2
            // stay false.
            editItems = new bool[3];
            // Starts as true, so data whose specular components are acceptable can be edited
            // automatically.
            var result = true;

            // Reads the specular components recorded in the data.
            var specularComponents = new MeasuredDataAnalyzer(SensorAnalyzer)
                .SetMeasuredData(measuredData)
                .GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);

            // Uses the same SCI-or-SCE rule as CanWriteTarget. An empty list or a list without
            // either value fails.
            if (!specularComponents.Any() || !specularComponents.Any(x => new[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(x)))
            {
                // Auto-editing cannot reproduce the data's condition.
                result = false;
                // Marks the specular item as one the user must edit.
                editItems[1] = true;
            }

            // Measurement area and UV condition are not examined here.
            return result;
        }

        /// <summary>
        /// Checks the observed extremes of one colour space against an allowed range. The check is
        /// inclusive, so a value equal to min or max passes.
        /// </summary>
        private bool CheckColorValueRange(
            ColorSpaceEnum colorSpace,
            Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList,
            double min, double max)
        {
            // A colour space absent from the data has nothing to check.
            if (!colorValueList.ContainsKey(colorSpace))
            {
                // Treated as within range.
                return true;
            }

            // Item1 is the smallest observed value and Item2 the largest. For example, with the
            // range -200 to 200, XYZ (-5, 150) passes, while (-250, 10) fails because -250 is
            // below -200.
            if (colorValueList[colorSpace].Item1 < min || colorValueList[colorSpace].Item2 > max)
            {
                // Any value outside the range fails the whole colour space.
                return false;
            }

            // Both extremes lie inside the range.
            return true;
        }

        /// <summary>
        /// Both conditions are ignored.
        /// </summary>
        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond)
        {
            // Always reports that the areas match, so opacity measurement never rejects a
            // condition on area grounds here.
            return true;
        }

        /// <summary>シャッターを開く</summary>
        public void OpenShutter(ISensor sensor)
        {
        }

        /// <summary>シャッターを閉じる</summary>
        public void CloseShutter(ISensor sensor)
        {
        }

        /// <summary>UV2BankとFirmWareVersionの整合性チェック</summary> 
        /// <param name="measuredData">測色データ</param>
        /// <param name="firmwareVersion">測色データに記録されていたファームバージョン</param>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
            // 何もしない
        }

        /// <summary>サンプリング時の温度を保存するかどうか</summary>
        public bool IsUseSaveSampleTemperature => false;

        /// <summary>ポインタ校正画像を保存するかどうか</summary>
        public bool IsUseSavePointerImage => false;


        /*---------------------------------------------------
         * インターフェースの明示的な実装
         * --------------------------------------------------*/
        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
            => SaveJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
    }
}
