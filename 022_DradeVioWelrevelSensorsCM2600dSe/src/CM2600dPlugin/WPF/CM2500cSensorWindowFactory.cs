/*
 * Builds the WPF dialogs, controls and view models that the host application asks for when this
 * spectrophotometer model is in use, and answers its hardware-setting queries. Calibration is the
 * most involved path: CreateCalibrationDialog and CreateCalibrationControl both take their ordered
 * step list from GetSteps, which reads the sensor's zero-calibration skip flag, white plate ID and
 * user-calibration setting while the list is built. The tolerance table is one static dictionary
 * shared by GetToleranceAttachedItemTable and CreateTargetWriteToleranceControl. Several interface
 * members have no support here and throw NotSupportedException, and the hardware-setting checks
 * always report success.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>
    /// CM-25D・cのWindowFactoryの実装クラス
    /// </summary>
    partial class CM2500cSensorWindowFactory : ISensorWindowFactoryWPF
    {
        /// <summary>
        /// Name passed to the assertions of this factory
        /// </summary>
        private const string ObjName = nameof(CM2500cSensorWindowFactory);

        /// <summary>
        /// 許容差管理で利用する付帯情報
        /// </summary>
        private static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable = new Dictionary<int, ToleranceAdditionalInfoProperties>() {
            { -2802, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3031, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3032, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3033, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3041, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3042, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -3043, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1202, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1203, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1601, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1602, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1603, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1101, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1102, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1103, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2601, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2610, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2202, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2201, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2210, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1001, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1002, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1003, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2301, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -2302, new ToleranceAdditionalInfoProperties(20, 0.1, -0.1, -20, "") },
            { -1302, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "") },
            { -1303, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "") },
            { -6001, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
            { -6003, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
            { -6000, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
            { -6002, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
            { -6004, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
            { 2100, new ToleranceAdditionalInfoProperties(0.1, 20, "") },
        };

        /// <summary>
        /// 許容差管理で利用する付帯情報の取得
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            // Returns the static dictionary itself rather than a copy, so any change a caller
            // makes is seen by every instance and by CreateTargetWriteToleranceControl, which
            // passes the same object on.
            return _toleranceAttachedItemTable;
        }

        /// <summary>
        /// 通信ポート設定用Controlを作成する。
        /// </summary>
        /// <param name="args">通信ポート番号が含まれるObject。</param>
        /// <returns></returns>
        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args)
        {
            // The "as" cast gives null both when args is null and when it is another ISensorArg
            // type, and the next line handles both cases the same way.
            var serialArg = args as SerialSensorArg;
            // Falls back to String.Empty when no serial argument was supplied, so the selection
            // control is still created instead of failing.
            var comPort = serialArg != null ? serialArg.ComPort : String.Empty;
            return new ComPortSelectionControl(false, comPort);
        }

        /// <summary>
        /// 分光測色機状態表示用Controlを作成する。
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        public UserControl CreateStatusControl(ISensor sensor)
        {
            // This model has no status display, so an empty control is returned; the sensor
            // argument is not read.
            return new UserControl();
        }

        /// <summary>
        /// 分光測色機Menu表示用MenuItem群を作成する。
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin)
        {

            // No extra menu entries exist for this model, so an empty list is returned; sensor and
            // plugin are not read.
            var menus = new List<MenuItem>();
            return menus;
        }

        /// <summary>
        /// キャリブレーション画面用windowを作成する。
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        public Window CreateCalibrationDialog(ISensor sensor)
        {
                // The dialog gets the same steps as CreateCalibrationControl through GetSteps, but
                // its view model receives no measurement-condition collection and no step
                // durations.
                return CreateDialog(sensor);
        }

        /// <summary>
        /// Finder画面で使用するコントロールを作成する。
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            //Finder表示を行わないので、使用される事はないが
            //WindowFactoryのInterfaceであるため定義する。
            throw new NotSupportedException();
        }

        /// <summary>
        /// 測定条件編集画面に使用する測定条件制御ViewModelを作成する
        /// </summary>
        /// <param name="measurementCondition">制御に使用する測定条件</param>
        /// <param name="canUseUvAdjust"></param>
        /// <param name="sensor"></param>
        /// <param name="mode"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="type"></param>
        /// <param name="firmwareVersion">ファームウェアのバージョン情報</param>
        /// <param name="showAutoMeasAreaSetting"></param>
        /// <returns></returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false)
        {
            // Any condition type other than CM2500cMeasurementCondition, and a null argument, both
            // give null here.
            var cm2500CMeasurementCondition = measurementCondition as CM2500cMeasurementCondition;
            // The assertion documents that only CM2500cMeasurementCondition is accepted. Whether
            // execution continues after a failed assertion depends on WelrevelAssert; if it does,
            // the ViewModel receives null.
            WelrevelAssert.Assert(cm2500CMeasurementCondition != null, ObjName, "予期しない測定条件型が渡されました。");
            // Only the condition, isUseOpacityAndHaze and mode reach the view model;
            // canUseUvAdjust, sensor, type, firmwareVersion and showAutoMeasAreaSetting have no
            // effect on the result.
            return new CM2600d.ViewModel.CM2500cMeasurementConditionViewModel(cm2500CMeasurementCondition, isUseOpacityAndHaze, mode);
        }

        /// <summary>
        /// 測定条件Set sensor画面に使用する測定条件制御ViewModelを作成する
        /// </summary>
        /// <param name="measurementCondition">制御に使用する測定条件</param>
        /// <param name="canUseUvAdjust"></param>
        /// <param name="sensor"></param>
        /// <param name="mode"></param>
        /// <param name="firmwareVersion">ファームウェアのバージョン情報</param>
        /// <returns></returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, DeviceFirmwareVersion firmwareVersion = null)
        {
            // The call leaves out isUseOpacityAndHaze, so it takes its default of true. For
            // example, a call with mode ReadOnly produces a view model built from the condition,
            // true and ReadOnly, and firmwareVersion is dropped.
            return this.CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode);
        }

        /// <summary>
        /// 測定条件編集画面に使用する測定条件制御UIを作成する
        /// </summary>
        /// <param name="viewModel">viewModel</param>
        /// <param name="isReadOnly">編集・読み取り専用を定義するPropertyTypeのReadOnly伝搬フラグ</param>
        /// <param name="columnTitleWidth">columnTitleWidth</param>
        /// <returns></returns>
        public UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0)
        {
            // The view is the shared MeasurementConditionControlView, so it works with any view
            // model that implements the interface, including the one created above.
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth);
        }

        /// <summary>
        /// 通信条件設定画面で表示するオプション設定用ViewModelを作成する
        /// </summary>
        /// <returns>ViewModel</returns>
        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false)
        {
            // The isBluetooth argument does not change the result. Every call returns fixed serial
            // settings of 9600 baud, eight data bits, no parity, two stop bits and XOn/XOff
            // handshake.
            return new InstrumentCommunicationSettingsOptionLegacyAViewModel()
            {
                SelectedBaudrate = InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600,
                SelectedDataBits = InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight,
                SelectedParity = InstrumentCommunicationSettingsOptionViewModel.Parity.None,
                SelectedStopBits = InstrumentCommunicationSettingsOptionViewModel.StopBits.Two,
                SelectedHandshake = InstrumentCommunicationSettingsOptionViewModel.Handshake.XOnXOff
            };
        }

        /// <summary>
        /// CalibrationMeasurementConditionCollectionを作成する
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="measurementCondition"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            // This model's calibration conditions are built inside CreateCalibrationControl
            // instead, and this entry point throws on every call.
            throw new NotSupportedException();
        }

        /// <summary>
        /// キャリブレーションUIを作成する
        /// </summary>
        /// <param name="plugin"></param>
        /// <param name="sensor"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement)
        {
            // Nothing here checks whether the sensor is a CM-25cG; it is used as plain ISensor,
            // and the cast on the next line yields null for any other condition type.
            // If the condition read back is not a CM2500cMeasurementCondition, scm2500C is null
            // and reading MeasurementArea below throws a NullReferenceException.
            var scm2500C = sensor.ReadAndGetMeasurementCondition() as CM2500cMeasurementCondition;

            // The collection holds exactly one condition. It is added to the list before its
            // properties are set, which works because the list holds a reference to the same
            // object.
            var measurementConditionCollection = new List<CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition>();
            var conditionRef = new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition();
            measurementConditionCollection.Add(conditionRef);
            conditionRef.MeasurementType = MeasuredType.Reflectance;
            // ConvertMeasurementArea maps only MAV, to 7mm. For any other area value it returns
            // null, and that null is stored as the condition's measurement area.
            conditionRef.MeasurementArea = ConvertMeasurementArea(scm2500C.MeasurementArea);
            // The condition is fixed to reflectance with specular component not available, full UV
            // and an unknown UV cut. Only the area depends on the sensor.
            conditionRef.SpecularComponent = SpecularComponent.NotAvailable;
            conditionRef.UvCondition = UvCondition.Full;
            conditionRef.UvCut = UvCutEnum.Unknown;

            // The single-entry list is wrapped in the collection type that the calibration view
            // model expects.
            var measurementConditions = new CalibrationMeasurementConditionCollection(measurementConditionCollection);

            // Both durations come straight from the plugin properties named here, and they are
            // passed on unchanged in this order to the view model's two duration parameters.
            var darkDurationMsec = plugin.WhiteCalibrationMsec;
            var whiteDurationMsec = plugin.WhiteCalibrationWavelengthAAMsec;

            // The control is created bare and only gets its behaviour from the DataContext
            // assigned below.
            var control = new CalibrationControl();
            // GetSteps calls the sensor right away (IsSkipZeroCalibration, Status and
            // GetUserCalibrationEnable). The lambda passed last lets the view model ask
            // IsSkipZeroCalibration again later, whenever it needs the current value.
            var viewModel = new CalibrationControlViewModel(GetSteps(sensor), measurementConditions, darkDurationMsec, whiteDurationMsec, () => sensor.IsSkipZeroCalibration());
            control.DataContext = viewModel;

            return control;
        }

        /// <summary>
        /// ReadSamplesSettingsViewModelを作成する
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            // Only the plugin's IsUseSdk flag is used to configure the settings view model.
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        /// <summary>
        /// 測色値保存Setting画面で使用するTargetNumberWriteDestinationControlを作成する
        /// </summary>
        /// <returns></returns>
        public UserControl CreateTargetNumberWriteDestinationControl()
        {
            // The nested "ViewModel = { ... }" initializer does not create a new object. It sets
            // IsEnabledTargetNumber on the ViewModel instance that the control's constructor
            // already made, so that instance must exist once construction finishes.
            return new TargetNumberWriteDestinationControl()
            {
                ViewModel =
                {
                    IsEnabledTargetNumber = false
                }
            };
        }

        /// <summary>
        /// 測色値保存Setting画面で使用するTargetWriteToleranceControlを作成する
        /// </summary>
        /// <param name="plugin"></param>
        /// <param name="sensor"></param>
        /// <param name="userIlluminantCollection"></param>
        /// <param name="history"></param>
        /// <returns></returns>
        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, UserIlluminantCollection userIlluminantCollection, ListItemHistory history)
        {
            // Passes the shared static tolerance table, the plugin and the history; sensor and
            // userIlluminantCollection are not used.
            return new TargetWriteToleranceLegacyControl(_toleranceAttachedItemTable, plugin, history);
        }

        /// <summary>
        /// 引数で受け取ったCM2500の外部定義 測定面積 を,Hathor定義 測定面積に変換し戻り値で返す
        /// </summary>
        /// <param name="src">CM2500の外部定義 測定面積</param>
        /// <returns>Hathor定義 測定面積</returns>
        public MeasurementArea ConvertMeasurementArea(CM2600dConst.CM2600dMeasurementAreaEnum src)
        {
            // Starts as null so that any enum value without a case below returns null.
            MeasurementArea dst = null;
            switch (src)
            {
                // MAV is the only value mapped, and it becomes the 7mm area. Every other
                // CM2600dMeasurementAreaEnum value leaves dst as null.
                case CM2600dConst.CM2600dMeasurementAreaEnum.MAV:
                    dst = MeasurementArea._7mm;
                    break;
            }
            return dst;
        }

        /// <summary>
        /// Builds the calibration dialog used by CreateCalibrationDialog. The parameter is a plain
        /// ISensor, and the steps and skip callback both use it.
        /// </summary>
        private Window CreateDialog(ISensor cm2500C)
        {
            var dialog = new CalibrationDialog();
            // The skip lambda runs IsSkipZeroCalibration each time the view model calls it. The
            // Skippable flag inside the zero step is read only once, when GetSteps runs.
            var viewModel = new CalibrationControlViewModel(GetSteps(cm2500C), () => cm2500C.IsSkipZeroCalibration());
            dialog.DataContext = viewModel;
            return dialog;
        }

        /// <summary>
        /// Returns the calibration steps in the order they are shown: zero (dark) calibration,
        /// white calibration, and then user calibration if the sensor has it switched on.
        /// </summary>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor cm2500C)
        {
            // A new list is built on every call, so each dialog or control gets its own step
            // objects with the sensor values read at that moment.
            var steps = new List<CalibrationControlViewModel.CalibrationStep>();
            // Zero step: it can be skipped only if the sensor reported so while the list was being
            // built. DarkCalibration runs only when the step's Execute delegate is invoked, and
            // the plate-ID field stays hidden.
            steps.Add(new CalibrationControlViewModel.ZeroCalibrationStep() { Title = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationBlackTitle), Description = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationBlackMessage), Skippable = cm2500C.IsSkipZeroCalibration(), Execute = () => cm2500C.DarkCalibration(), BitmapImage = Resources.ZeroCalibration, IsVisibleCalibrationPlateId = false, CalibrationPlateIdLabel = string.Empty, CalibrationPlateId = string.Empty });
            // White step: it can never be skipped. The plate ID shown is copied from
            // Status.WhiteCalibrationPlateID.DispString when the step is built, so a later change
            // on the sensor does not update it.
            steps.Add(new CalibrationControlViewModel.WhiteCalibrationStep() { Title = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationWhiteTitle), Description = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationWhiteMessage), Skippable = false, Execute = () => cm2500C.WhiteCalibration(), BitmapImage = Resources.WhiteCalibration, IsVisibleCalibrationPlateId = true, CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.Sensor_WhiteCalibrationPlateIDLabel), CalibrationPlateId = cm2500C.Status.WhiteCalibrationPlateID.DispString});

            // Asks the sensor whether user calibration is enabled; when it is off, only the zero
            // and white steps are returned.
            if (this.CanUserCalibratoin(cm2500C))
            {
                // User step: it cannot be skipped, reuses the white calibration image, hides the
                // plate ID and runs UserCalibration only when Execute is invoked.
                steps.Add(new CalibrationControlViewModel.UserCalibrationStep() { Title = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationUserTitle), Description = TheGlobalization.Default.T(Properties.Resources.Sensor_CalibrationUserMessage), Skippable = false, Execute = () => cm2500C.UserCalibration(), BitmapImage = Resources.WhiteCalibration, IsVisibleCalibrationPlateId = true, CalibrationPlateIdLabel = string.Empty, CalibrationPlateId = string.Empty });
            }

            return steps;
        }

        /// <summary>
        /// 指定条件でハードウェアセッティングを行います。メッセージボックスが表示され、
        /// ユーザによるセンサの取り回しが必要な場合があります。
        /// </summary>
        /// <param name="sensor">設定対象。</param>
        /// <param name="measurementCondition">セッティング対象のセンサのMeasurementCondition。</param>
        /// <param name="trigger">Falseの場合はセッティングを行わず、メッセージボックスも表示しない。</param>
        /// <param name="step">ハードウェアチェックステップ。</param>
        /// <returns>成功の場合はTrue、失敗はFalse。</returns>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {
            // Returns true without using any argument, so callers always see a successful setting
            // and no message box is shown.
            return true;
        }

        /// <summary>
        /// 指定条件でハードウェアセッティングを行います。
        /// </summary>
        /// <param name="sensor">設定対象。</param>
        /// <param name="measurementCondition">設定対象のMeasurementCondition。</param>
        /// <param name="measurementCount">測定ターゲット数。</param>
        /// <returns>成功の場合はTrue、失敗はFalse。</returns>
        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            // Returns true without looking at the sensor, the condition or measurementCount.
            return true;
        }

        /// <summary>
        /// Reports whether user calibration is switched on, using the two out values that
        /// GetUserCalibrationEnable fills in.
        /// </summary>
        private bool CanUserCalibratoin(ISensor sensor)
        {
            SensorEnableOnOffEnum mode;
            SensorMeasModeEnum measMode;
            // Both out values are filled by the sensor call; only mode is used for the decision,
            // and measMode is not read.
            sensor.GetUserCalibrationEnable(out mode, out measMode);

            // Only On counts as enabled; every other SensorEnableOnOffEnum value leaves the user
            // step out of GetSteps.
            return mode == SensorEnableOnOffEnum.On;
        }

        /// <summary>
        /// Jobダイアログ上の測定条件編集コントロールに対応したVMを作成し、返却する。
        /// </summary>
        /// <param name="measurementCondition">測定条件。</param>
        /// <param name="sensor">制御対象のセンサ。</param>
        /// <param name="isReadOnly">画面の読取専用フラグ。</param>
        /// <param name="isUseOpacityAndHaze">不透明度ととへイズの有無。</param>
        /// <param name="isOnlySpecularComponent">正反射光成分のフラグ。</param>
        /// <returns>測定条件制御UI用ViewModel。</returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false, bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // This model has no job-dialog condition editor, so every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 分光測色機設定用Windowを作成する。
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="errorAction"></param>
        /// <returns></returns>
        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            // No instrument settings window exists for this model; every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// キャリブレーションに使用する画面エレメントをUser Controlとして作成する
        /// </summary>
        /// <param name="sensor">校正対象のISensorインスタンス</param>
        /// <param name="use">呼び出し元のアプリケーションごとの校正可能プロパティを判定するための値</param>
        /// <returns>校正画面UI</returns>
        public UserControl CreateCalibrationControl(ISensor sensor, CalibrationUser use = CalibrationUser.Measurement)
        {
            // Only the overload that takes a plugin builds a calibration control; this
            // two-argument overload throws on every call.
            throw new NotSupportedException();
        }
    }
}
