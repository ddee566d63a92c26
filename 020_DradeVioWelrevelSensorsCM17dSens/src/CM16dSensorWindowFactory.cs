/*
 * Builds the WPF controls, dialogs and view models that the host asks a sensor plugin for, here
 * for a sensor whose measurement condition is a CM16dMeasurementCondition. The calibration control
 * and the calibration condition collection both take the condition the sensor reports and expand
 * it into one calibration entry per specular component. The entries use the Convert* helpers to
 * map device enums to the shared MeasurementMode, MeasurementArea and SpecularComponent values.
 * Hardware checks compare only the measurement area read from the device with the one requested.
 * Several interface members throw NotSupportedException, and GetToleranceAttachedItemTable returns
 * null.
 */
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.WPF;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Nx.Tolerance;
    using DradeVio.Welrevel.Libs.Runtime;
    using DradeVio.Welrevel.Libs.Sensor;
    using DradeVio.Welrevel.Libs.Sensor.ViewModel;
    using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;

    /// <summary>
    /// CM-16dのWindowファクトリクラス。
    /// </summary>
    public class CM16dSensorWindowFactory : ISensorWindowFactoryWPF, ISensorWindowFactory
    {
        /// <summary>
        /// 実機のフード様式が設定に対し適正か検査する。
        /// </summary>
        /// <param name="sensor">検査対象センサー</param>
        /// <param name="measurementCondition">検査対象測定条件情報</param>
        /// <param name="measurementCount">測定回数（省略可）</param>
        /// <returns>適正ならtrue</returns>
        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            // Starts as true, so a demo sensor always passes; only a real sensor can fail the
            // check.
            bool ret = true;
            if (!sensor.IsDemo)
            {
                // The reference condition is read from RealSensor, so it reflects the connected
                // device rather than any stored setting; both objects must be
                // CM16dMeasurementCondition, because a failed `as` cast gives null and the
                // property access below would throw.
                CM16dMeasurementCondition condition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition;
                CM16dMeasurementCondition cond = measurementCondition as CM16dMeasurementCondition;
                // Only the measurement area decides the result; any other difference between the
                // two conditions still returns true.
                if (condition.MeasurementArea != cond.MeasurementArea)
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// キャリブレーションのユーザーコントロールを作成する。
        /// </summary>
        /// <param name="plugin">プラグイン</param>
        /// <param name="sensor">センサー</param>
        /// <param name="user">ユーザ種別</param>
        /// <returns>ユーザーコントロール</returns>
        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement)
        {
            // Reads the condition through the sensor itself, not through RealSensor as the
            // hardware checks do.
            CM16dMeasurementCondition condition = sensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition;
            // Each specular component from ConvertSpecularComponentForCalibration becomes one
            // entry with the same mode and area; for COLOR_ONLY and MAV this gives two entries,
            // (COLOR_ONLY, MAV_8mm, SCI) and (COLOR_ONLY, MAV_8mm, SCE).
            CalibrationMeasurementConditionCollection calibrationCondition = new CalibrationMeasurementConditionCollection(
                ConvertSpecularComponentForCalibration(condition.SpecularComponent, user)
                    .Select(Spec => Spec)
                    .Select(Spec => new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition
                    {
                        MeasurementMode = this.ConvertMeasurementMode(condition.MeasurementMode),
                        MeasurementArea = this.ConvertMeasurementArea(condition.MeasurementArea),
                        SpecularComponent = Spec,
                    }));
            // Both plugin values are handed unchanged to the calibration view model.
            var x = plugin.WhiteCalibrationMsec;
            var y = plugin.WhiteCalibrationWavelengthAAMsec;
            // The view model gets the calibration steps and the initial collection, plus two
            // callbacks that it can call later to rebuild the collection and to ask whether zero
            // calibration may be skipped.
            CalibrationControlViewModel viewModel = new CalibrationControlViewModel(this.GetSteps(sensor, condition), calibrationCondition,
                x, y,
                () =>
                {
                    // Re-reads the condition on each call and overwrites the captured local, so a
                    // condition changed on the sensor after the control was created is used when
                    // the collection is rebuilt.
                    condition = sensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition;
                    return this.CreateCalibrationMeasurementConditionCollection(sensor, condition, user);
                },
                () => sensor.IsSkipZeroCalibration());
            return new CalibrationControl() { DataContext = viewModel };
        }

        /// <summary>
        /// キャリブレーションダイアログファクトリメソッド。
        /// </summary>
        /// <param name="sensor">センサー</param>
        /// <returns>Windowクラス</returns>
        public Window CreateCalibrationDialog(ISensor sensor)
        {
            // Not supported for this sensor; callers get NotSupportedException and must use
            // CreateCalibrationControl instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// キャリブレーションダイアログで使用する測定条件設定を取得する。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <param name="measurementCondition">測定条件オブジェクト</param>
        /// <param name="user">ユーザ種別</param>
        /// <returns>キャリブレーションダイアログで使用する測定条件設定</returns>
        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            // Builds the collection from the condition the sensor reports now, with the same
            // mapping as CreateCalibrationControl, so the initial and refreshed collections always
            // have the same shape.
            CM16dMeasurementCondition condition = sensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition;
            return new CalibrationMeasurementConditionCollection(
                ConvertSpecularComponentForCalibration(condition.SpecularComponent, user)
                    .Select(Spec => Spec)
                    .Select(Spec => new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition
                    {
                        MeasurementMode = this.ConvertMeasurementMode(condition.MeasurementMode),
                        MeasurementArea = this.ConvertMeasurementArea(condition.MeasurementArea),
                        SpecularComponent = Spec,
                    }));
        }

        /// <summary>
        /// 接続設定コントロールを作成する。
        /// </summary>
        /// <param name="args">設定セレクト</param>
        /// <returns>コントロールオブジェクト。</returns>
        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ファインダー画像コントロールを作成する。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <returns>ファインダー画像コントロール</returns>
        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            // The finder image control gets the sensor object directly.
            return new FinderImageControl(sensor);
        }

        /// <summary>
        /// 実機通信設定オプションViewModelを作成する。
        /// </summary>
        /// <param name="isBluetooth">Bluetooth接続ならtrue。USB接続/Wi-Fi接続ならfalse。</param>
        /// <returns>実機通信設定オプションViewModel</returns>
        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false)
        {
            // Bluetooth connections get the ModernB options view model; every other connection
            // gets the Modern one.
            if (isBluetooth)
            {
                return new Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionModernBViewModel();
            }

            return new Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionModernViewModel();
        }

        /// <summary>
        /// 実機設定ダイアログを作成する。
        /// </summary>
        /// <param name="sensor">各機種のセンサーオブジェクト</param>
        /// <param name="errorAction">作成に失敗した時に実行する処理</param>
        /// <returns>ダイアログ</returns>
        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 測定条件設定コントロールを作成する。
        /// </summary>
        /// <param name="viewModel">測定条件設定コントロールのコントロールビューモデル</param>
        /// <param name="isReadOnly">読み取り専用か</param>
        /// <param name="columnTitleWidth">項目幅</param>
        /// <returns>測定条件コントロール</returns>
        public UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0)
        {
            // The caller's read-only flag and title width are passed through with a fixed extra
            // argument.
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth, 15);
        }

        /// <summary>
        /// ジョブ用の測定条件コントロールのビューモデルを作成する。
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="sensor">センサー</param>
        /// <param name="isReadOnly">読み取りのみか</param>
        /// <param name="isUseOpacityAndHaze">不透明度/ヘーズを使用するか</param>
        /// <param name="isOnlySpecularComponent">SCE/SCI/SCIのみ表示かどうか</param>
        /// <returns>測定条件設定コントロールのコントロールビューモデル</returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false, bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // A condition of any other type becomes null here and fails the assertion.
            var cond = measurementCondition as CM16dMeasurementCondition;
            WelrevelAssert.Assert(cond != null);
            // A sensor that is null or not a CM16dCore is passed as null.
            return new CM17d.ViewModel.CM16dMeasurementConditionForJobViewModel(cond, sensor as CM16dCore, isReadOnly, isUseOpacityAndHaze, isOnlySpecularComponent);
        }

        /// <summary>
        /// 測定条件設定コントロールのビューモデルを作成する。
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="canUseUvAdjust">UVのチェック可能か</param>
        /// <param name="sensor">センサー</param>
        /// <param name="mode">測定条件設定モード(センサー通信設定時に必要)</param>
        /// <returns>測定条件設定コントロールのコントロールビューモデル</returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, DeviceFirmwareVersion firmwareVersion = null)
        {
            // Delegates to CreateMeasurementConditionViewModel with opacity/haze enabled and no
            // group trait, forwarding the UV flag, sensor and mode.
            return this.CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode, true, GroupTraitType.None);
        }

        /// <summary>
        /// 測定条件設定コントロールのビューモデルを作成する。
        /// </summary>       
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="canUseUvAdjust">UVのチェック可能か</param>
        /// <param name="sensor">センサー</param>
        /// <param name="isUseOpacityAndHaze">不透明度/ヘーズを使用するか</param>
        /// <param name="mode">測定条件設定モード(センサー通信設定時に必要)</param>
        /// <param name="type">ジョブ用かジョブグループ用か</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        /// <param name="showAutoMeasAreaSetting">自動計測エリア設定を行うかどうか</param>
        /// <returns>測定条件設定コントロールのコントロールビューモデル</returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false)
        {
            // Same type rule as the job view model: the condition must be a
            // CM16dMeasurementCondition.
            CM16dMeasurementCondition cond = measurementCondition as CM16dMeasurementCondition;
            WelrevelAssert.Assert(cond != null);
            // The sensor is narrowed to CM16dCore, giving null for any other sensor type.
            return new CM17d.ViewModel.CM16dMeasurementConditionViewModel(cond, canUseUvAdjust, sensor as CM16dCore, isUseOpacityAndHaze, type, mode);
        }

        /// <summary>
        /// 測定条件設定コントロールのビューモデルを作成する。
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="analyzer">解析器</param>
        /// <param name="editItems">設定可能項目</param>
        /// <param name="canUseUvAdjust">UVのチェック可能か</param>
        /// <param name="sensor">センサー</param>
        /// <param name="isUseOpacityAndHaze">不透明度/ヘーズを使用するか</param>
        /// <param name="mode">測定条件設定モード(センサー通信設定時に必要)</param>
        /// <param name="type">ジョブ用かジョブグループ用か</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        /// <param name="showAutoMeasAreaSetting">自動計測エリア設定を行うかどうか</param>
        /// <returns>測定条件設定コントロールのコントロールビューモデル</returns>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, Libs.Sensor.Analyzer.MeasuredDataAnalyzer analyzer, bool[] editItems, bool canUseUvAdjust, ISensor sensor = null, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // This overload adds an analyzer and a per-item edit mask to the view model; the
            // condition type rule is the same.
            CM16dMeasurementCondition cond = measurementCondition as CM16dMeasurementCondition;
            WelrevelAssert.Assert(cond != null);
            return new CM17d.ViewModel.CM16dMeasurementConditionViewModel(cond, analyzer, editItems, canUseUvAdjust, sensor as CM16dCore, isUseOpacityAndHaze, type);
        }

        /// <summary>
        /// サンプルリード設定ビューモデルを作成する。
        /// </summary>
        /// <param name="plugin">プラグイン</param>
        /// <returns>サンプルリード設定ビューモデル</returns>
        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            // Only the plugin's IsUseSdk flag configures the sample-read settings.
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        /// <summary>
        /// 設定メニュー項目を作成する。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <param name="plugin">プラグイン</param>
        /// <returns>メニュー項目リスト</returns>
        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 状態表示コントロールを作成する。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <returns>コントロールオブジェクト。</returns>
        public UserControl CreateStatusControl(ISensor sensor)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 目標値書込先を設定するコントロールを作成する。
        /// </summary>
        /// <returns>目標値書込先設定コントロール</returns>
        public UserControl CreateTargetNumberWriteDestinationControl()
        {
            return new TargetNumberWriteDestinationControl();
        }

        /// <summary>
        /// 測定器向け目標値書込時の追加許容差設定UserControlを作成する
        /// </summary>
        /// <param name="plugin">プラグイン</param>
        /// <param name="sensor">センサー</param>
        /// <param name="userIlluminantCollection">ユーザー看貌</param>
        /// <param name="history">履歴</param>
        /// <returns>UserControl</returns>
        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, UserIlluminantCollection userIlluminantCollection, ListItemHistory history)
        {
            // Firmware version, observation illuminants and usable tolerance item codes are all
            // read from the sensor once, while the control is being built.
            return new TargetWriteToleranceModernControl(plugin, sensor.Info.FirmwareVersion, sensor.ReadObservationIlluminants(), sensor.GetUsableToleranceListItemCodes(), userIlluminantCollection, history);
        }

        /// <summary>
        /// 許容差付加情報リストを取得する
        /// </summary>
        /// <returns>辞書</returns>
        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            // No tolerance add-on table exists for this sensor; callers receive null rather than
            // an empty dictionary.
            return null;
        }

        /// <summary>
        /// ハードウエア設定更新ウィザードを実行する。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <param name="measurementCondition">測定条件オブジェクト</param>
        /// <param name="trigger">測定ヘッドトリガースイッチの検査要求フラグ</param>
        /// <param name="step">ハードウエア設定更新ウィザードの更新ステップ</param>
        /// <returns>ハードウエア設定更新ウィザードが、すでに設定正常完了しているかどうか</returns>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {
            // The device condition is read through RealSensor before the demo check, so this first
            // read also happens for demo sensors.
            CM16dCore realsensor = sensor.RealSensor as CM16dCore;
            CM16dMeasurementCondition cond = realsensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition;
            CM16dMeasurementCondition cond2 = measurementCondition as CM16dMeasurementCondition;
            // If the device already has the requested area, the wizard reports success at once,
            // demo or not.
            if (cond.MeasurementArea == cond2.MeasurementArea)
            {
                return true;
            }
            else if (sensor.IsDemo)
            {
                // A demo sensor whose area differs cannot be brought into line, so the demo-mode
                // exception is thrown.
                throw new Libs.Sensor.Exceptions.WelrevelDemomodeNotSupportedException("");
            }

            // Queries the device a second time and accepts a match found by that fresh read.
            if ((realsensor.ReadAndGetMeasurementCondition() as CM16dMeasurementCondition).MeasurementArea == cond2.MeasurementArea)
            {
                return true;
            }

            // A mismatch is fatal only at the step before measuring and setting the condition,
            // where the localized mask-mismatch exception is thrown; every other step just returns
            // false.
            switch (step)
            {
                case HardwareCheckStep.BeforeMeasureAndSetMeasurementCondition:
                    throw new Libs.Sensor.Exceptions.WelrevelMeasurementMaskSettingFailedException(TheGlobalization.Default.T(Properties.Resources.Welrevel_Exceptions_WelrevelSensorException_MaskMismatchMessage));

                default:
                    return false;
            }
        }

        /// <summary>
        /// MeasurementAreaを変換する。
        /// </summary>
        /// <param name="src">測定エリア</param>
        /// <returns>測定エリア</returns>
        public MeasurementArea ConvertMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum src)
        {
            // Stays null for any source value without a case below.
            MeasurementArea dst = null;
            switch (src)
            {
                // MAV is the only mapped area; it becomes MAV_8mm, and every other value returns
                // null.
                case CM17dConst.CM17dMeasurementAreaEnum.MAV:
                    dst = MeasurementArea.MAV_8mm;
                    break;
            }

            return dst;
        }

        /// <summary>
        /// SpecularComponentを変換する。
        /// </summary>
        /// <param name="src">スペキュラー成分</param>
        /// <returns>スペキュラー成分リスト</returns>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM17dConst.CM17dSpecularComponentEnum src)
        {
            // Yields one or two components per device value, for example SCI_SCE gives SCI
            // followed by SCE; an unmapped value yields nothing.
            switch (src)
            {
                case CM17dConst.CM17dSpecularComponentEnum.SCE:
                    yield return SpecularComponent.SCE;
                    break;

                case CM17dConst.CM17dSpecularComponentEnum.SCI:
                    yield return SpecularComponent.SCI;
                    break;

                case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
                    yield return SpecularComponent.SCI;
                    yield return SpecularComponent.SCE;
                    break;
            }

            // A break inside the iterator's switch only leaves the switch; this ends the sequence
            // for every case.
            yield break;
        }

        /// <summary>
        /// SpecularComponentをキャリブレーション用に変換する。
        /// </summary>
        /// <param name="src">スペキュラー成分</param>
        /// <param name="user">ユーザ種別</param>
        /// <returns>スペキュラー成分リスト</returns>
        public IEnumerable<SpecularComponent> ConvertSpecularComponentForCalibration(CM17dConst.CM17dSpecularComponentEnum src, CalibrationUser user)
        {
            // Always yields SCI then SCE, whatever src and user are, so calibration covers both
            // components even when measuring uses only one.
            yield return SpecularComponent.SCI;
            yield return SpecularComponent.SCE;
        }

        /// <summary>
        /// キャリブレーションステップを取得する
        /// </summary>
        /// <param name="cm16d">CM-16d</param>
        /// <param name="cm16dMeasurementCondition">CM-16dの測定条件</param>
        /// <returns>キャリブレーションステップのリスト</returns>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor cm16d, CM16dMeasurementCondition cm16dMeasurementCondition)
        {
            // Null when RealSensor does not implement ISensorWavelengthCorrection; the white step
            // treats null as false.
            var isEnabledWavelengthCorrection = (cm16d.RealSensor as ISensorWavelengthCorrection)?.IsEnabledWavelengthCorrection();
            var ret = new List<CalibrationControlViewModel.CalibrationStep>();

            // Zero calibration is always the first step; its Execute delegate runs DarkCalibration
            // only when the view model invokes it, and its skip flag is read once here.
            ret.Add(new CalibrationControlViewModel.ZeroCalibrationStep()
            {
                Title = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_ZeroCalibration_StepsTitle),
                Description = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_ZeroCalibration_StepsDescription),
                Skippable = cm16d.IsSkipZeroCalibration(),
                Execute = () => { cm16d.DarkCalibration(); },
                BitmapImage = Properties.Resources.CM16d_ZeroCalibration,
                IsVisibleCalibrationPlateId = false,
                CalibrationPlateIdLabel = String.Empty,
                CalibrationPlateId = String.Empty
            });

            // Exactly one second step is added: user calibration when the sensor reports it
            // enabled, otherwise white calibration.
            if (CanUserCalibratoin(cm16d))
            {
                ret.Add(new CalibrationControlViewModel.UserCalibrationStep()
                {
                    Title = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_UserCalibration_StepsTitle),
                    Description = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_UserCalibration_StepsDescription),
                    Skippable = false,
                    Execute = () => { cm16d.UserCalibration(); },
                    BitmapImage = Properties.Resources.CM16d_WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_UserCalibration_CalibrationPlateIdLabel),
                    CalibrationPlateId = cm16d.Status.UserCalibrationPlateID == null ? String.Empty : cm16d.Status.UserCalibrationPlateID.DispString
                });
            }
            else
            {
                // Only the white step carries the wavelength-correction flag and shows the
                // sensor's white calibration plate ID.
                ret.Add(new CalibrationControlViewModel.WhiteCalibrationStep()
                {
                    Title = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_WhiteCalibration_StepsTitle),
                    Description = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_WhiteCalibration_StepsDescription),
                    Skippable = false,
                    Execute = () => { cm16d.WhiteCalibration(); },
                    BitmapImage = Properties.Resources.CM16d_WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.Welrevel_Plugins_CM16_WhiteCalibration_CalibrationPlateIdLabel),
                    CalibrationPlateId = cm16d.Status.WhiteCalibrationPlateID.DispString,
                    IsEnabledWavelengthCorrection = isEnabledWavelengthCorrection.HasValue ? isEnabledWavelengthCorrection.Value : false,
                });
            }

            // The list always holds two steps, zero calibration then either user or white
            // calibration.
            return ret;
        }

        /// <summary>
        /// MeasurementModeを変換する。
        /// </summary>
        /// <param name="src">測定モード</param>
        /// <returns>測定モード</returns>
        private MeasurementMode ConvertMeasurementMode(CM17dConst.CM17dMeasurementModeEnum src)
        {
            // Stays null for any mode other than the single mapped one.
            MeasurementMode dst = null;
            switch (src)
            {
                // COLOR_ONLY maps to the shared COLOR_ONLY mode; all other values return null.
                case CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY:
                    dst = MeasurementMode.COLOR_ONLY;
                    break;
            }

            return dst;
        }

        /// <summary>
        /// キャリブレーションの可否を判定し、返す。
        /// </summary>
        /// <param name="sensor">対象センサー</param>
        /// <returns>true-利用可能,false-利用不可</returns>
        private bool CanUserCalibratoin(ISensor sensor)
        {
            Libs.Sensor.SensorEnableOnOffEnum enable;
            Libs.Sensor.SensorMeasModeEnum sensorMode;
            // The sensor fills both out values; only the on/off value is used.
            sensor.GetUserCalibrationEnable(out enable, out sensorMode);
            // Any state other than On, including Off, is treated as user calibration not being
            // available.
            return (enable == Libs.Sensor.SensorEnableOnOffEnum.On);
        }
    }
}
