/*
 * Builds the WPF controls and view models that the CM17d sensor plugin offers the host, and checks
 * the instrument's measurement area (mask) against a requested condition. Calibration UI is built
 * from the condition read back from the sensor: a fixed pair of SCI/SCE calibration conditions
 * plus a step list whose second step depends on the sensor's user-calibration setting. The
 * hardware-setting wizard compares the area read from the real instrument with the one the view
 * asks for, shows warning or guide dialogs, reads the instrument again after a guide, and either
 * returns false or throws depending on the check step.
 */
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
using static DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF.Properties;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF
{
    /// <summary>
    /// Implements the WPF sensor window factory for CM17d sensors, casting the general condition
    /// and sensor interfaces to their CM17d types where needed.
    /// </summary>
    public class CM17dSensorWindowFactory : ISensorWindowFactoryWPF {
        /// <summary>
        /// Demo sensors always pass; otherwise only the measurement area is compared, so a mismatch
        /// in mode or specular component still returns true.
        /// </summary>
        public bool CheckHardwareSetting(
                  ISensor sensor,
                  IMeasurementCondition measurementCondition,
                  int measurementCount = 0) {
            if (sensor.IsDemo) {
                return true;
            }

            // Reads from sensor.RealSensor, so the comparison uses the condition the instrument
            // reports now rather than the one passed in.
            var readCondition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;
            var checkCondition = measurementCondition as CM17dMeasurementCondition;

            if (readCondition.MeasurementArea != checkCondition.MeasurementArea) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The condition is read from the sensor here and handed both to the step builder and to
        /// the condition collection builder.
        /// </summary>
        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement) {
            var condition = sensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;

            // CreateCalibrationMeasurementConditionCollection reads the sensor's condition again
            // itself, so the result is built from the sensor's current state.
            var conditionCollection = CreateCalibrationMeasurementConditionCollection(sensor, condition, user);

            // The view model also gets the plugin's white calibration timings, a refresh callback
            // that rebuilds the condition collection, and a callback that asks the sensor whether
            // zero calibration may be skipped.
            var vm = new CalibrationControlViewModel(
                GetSteps(sensor, condition),
                conditionCollection,
                plugin.WhiteCalibrationMsec,
                plugin.WhiteCalibrationWavelengthAAMsec,
                () => {
                    // Assigning here updates the captured local, so after a refresh the outer
                    // condition variable holds the newly read value as well.
                    condition = sensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;
                    return CreateCalibrationMeasurementConditionCollection(sensor, condition, user);
                },
                () => sensor.IsSkipZeroCalibration()
            );

            return new CalibrationControl() {
                DataContext = vm
            };
        }

        public Window CreateCalibrationDialog(ISensor sensor) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Produces one calibration condition per specular component, all sharing the sensor's mode
        /// and area. Because ConvertSpecularComponentForCalibration always yields SCI then SCE,
        /// there are always two entries; for MAV in COLOR_ONLY mode they are (COLOR_ONLY, MAV_8mm,
        /// SCI) and (COLOR_ONLY, MAV_8mm, SCE).
        /// </summary>
        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user) {
            var condition = sensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;

            var collection = ConvertSpecularComponentForCalibration(condition.SpecularComponent, user).Select(Spec => Spec).Select(x => new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition {
                MeasurementMode = ConvertMeasurementMode(condition.MeasurementMode),
                MeasurementArea = ConvertMeasurementArea(condition.MeasurementArea),
                SpecularComponent = x,
            });

            return new CalibrationMeasurementConditionCollection(collection);
        }


        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args) {
            throw new NotImplementedException();
        }

        public UserControl CreateFinderImageControl(ISensor sensor) {
            return new FinderImageControl(sensor);
        }

        /// <summary>
        /// Bluetooth connections get the ModernB option view model; every other connection gets the
        /// Modern one.
        /// </summary>
        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false) {
            if (isBluetooth)
                return new InstrumentCommunicationSettingsOptionModernBViewModel();

            return new InstrumentCommunicationSettingsOptionModernViewModel();
        }

        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction) {
            throw new NotImplementedException();
        }

        public UserControl CreateMeasurementConditionControl(
            IMeasurementConditionControlViewModel viewModel,
            bool isReadOnly,
            int columnTitleWidth = 0) {
            return new MeasurementConditionControlView(
                viewModel,
                isReadOnly,
                columnTitleWidth);
        }

        /// <summary>
        /// The assert requires a CM17d condition; the sensor is cast with as, so a non-CM17d sensor
        /// reaches the view model as null.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(
            IMeasurementCondition measurementCondition,
            ISensor sensor = null,
            bool isReadOnly = false,
            bool isUseOpacityAndHaze = true,
            bool isOnlySpecularComponent = false) {

            var condition = measurementCondition as CM17dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, Properties.Resources.AssertConditionIsNull);

            return new CM17dMeasurementConditionForJobViewModel(
                condition,
                sensor as CM17dCore,
                isReadOnly,
                isUseOpacityAndHaze,
                isOnlySpecularComponent);
        }

        /// <summary>
        /// Forwards to the first CreateMeasurementConditionViewModel overload with opacity and haze
        /// enabled and no group trait.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(
            IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            DeviceFirmwareVersion firmwareVersion = null) {

            return CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode, true, GroupTraitType.None);
        }

        /// <summary>
        /// Unlike the other factory methods, this one passes the sensor to the view model as
        /// ISensor without casting it to CM17dCore, and it forwards the setting mode.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(
            IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false) {

            var condition = measurementCondition as CM17dMeasurementCondition;
            WelrevelAssert.Assert(condition != null,Properties.Resources.AssertConditionIsNull);

            return new CM17dMeasurementConditionViewModel(
                condition,
                canUseUvAdjust,
                sensor,
                isUseOpacityAndHaze,
                type,
                mode);
        }

        /// <summary>
        /// This overload adds an analyzer and an array of editable-item flags and passes the sensor
        /// cast to CM17dCore, so a non-CM17d sensor becomes null.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(
            IMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool canUseUvAdjust,
            ISensor sensor = null,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full) {

            var condition = measurementCondition as CM17dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, Properties.Resources.AssertConditionIsNull);

            return new CM17dMeasurementConditionViewModel(
                condition,
                analyzer,
                editItems,
                canUseUvAdjust,
                sensor as CM17dCore,
                isUseOpacityAndHaze,
                type);
        }

        /// <summary>
        /// Whether the SDK is used comes from the plugin, not from the sensor.
        /// </summary>
        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin) {
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin) {
            throw new NotImplementedException();
        }

        public UserControl CreateStatusControl(ISensor sensor) {
            throw new NotImplementedException();
        }

        public UserControl CreateTargetNumberWriteDestinationControl() {
            return new TargetNumberWriteDestinationControl();
        }

        /// <summary>
        /// Firmware version, observation illuminants and usable tolerance item codes are all read
        /// from the sensor while the control is being created.
        /// </summary>
        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, UserIlluminantCollection userIlluminantCollection, ListItemHistory history) {
            return new TargetWriteToleranceModernControl(plugin, sensor.Info.FirmwareVersion, sensor.ReadObservationIlluminants(), sensor.GetUsableToleranceListItemCodes(), userIlluminantCollection, history);
        }

        /// <summary>
        /// Returns null rather than an empty dictionary, so this sensor supplies no attached
        /// tolerance item table.
        /// </summary>
        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable() {
            return null;
        }

        /// <summary>
        /// Returns true when the instrument's mask matches the view's area or the user corrects it.
        /// The QC step has its own path. With trigger set, the user only confirms a warning and the
        /// mask is not checked again. Otherwise a guide dialog is shown and the instrument is read
        /// again.
        /// </summary>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step) {
            var realSensor = sensor.RealSensor as CM17dCore;

            var measCondFromInstrument = realSensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;
            var measCondFromView = measurementCondition as CM17dMeasurementCondition;

            // The QC setting step never returns false; it either succeeds or throws.
            if (step == HardwareCheckStep.QcMeasurementConditionSetting) {
                return PerformHardwareSettingWizardForQCMeasurementConditionSetting(realSensor, measCondFromInstrument, measCondFromView);
            }


            // A matching area returns before the demo check, so demo sensors pass when the areas
            // already agree and throw only on a mismatch.
            if (measCondFromInstrument.MeasurementArea == measCondFromView.MeasurementArea) {
                return true;
            }

            if (sensor.IsDemo) {
                throw new WelrevelDemomodeNotSupportedException("");
            }

            // Returns the user's Yes/No answer to the warning without checking the instrument
            // again.
            if (trigger) {
                return DisplayMeasurementAreaIncorrectWarning();
            }

            // A declined or cancelled guide ends with false and no further read.
            if (!DisplayMeasurementAreaGuide(measCondFromView.MeasurementArea)) {
                return false;
            }

            // Reads the instrument again to confirm the mask was physically changed while the
            // guide was open.
            measCondFromInstrument = realSensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;
            if (measCondFromInstrument.MeasurementArea == measCondFromView.MeasurementArea) {
                return true;
            }

            // Only this step turns a remaining mismatch into an exception; any other step returns
            // false.
            if (step == HardwareCheckStep.BeforeMeasureAndSetMeasurementCondition) {
                throw new WelrevelMeasurementMaskSettingFailedException(
                    TheGlobalization.Default.T(Properties.Resources.MeasurementMaskSettingFailed));
            }

            return false;
        }

        /// <summary>
        /// Shows a Yes/No warning with No as the default; only an explicit true dialog result
        /// counts as acceptance.
        /// </summary>
        private bool DisplayMeasurementAreaIncorrectWarning() {
            var window = new MessageWindow(
                    Properties.Resources.IDS_CM17D_MESSAGE_MEASUREMENT_MASK_LABEL,
                    SystemIconEnum.Warning,
                    (WelrevelStandardButton)(WelrevelStandardButton.Yes | WelrevelStandardButton.No),
                    WelrevelStandardButton.No,
                    MessageLevel.High)
            {
                Title = TheGlobalization.Default.T(Properties.Resources.IDS_SENSOR_MESSAGE_TITLE_ATTENTION_CORRECT_MASK),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            return window.ShowDialog() == true;
        }

        /// <summary>
        /// A mismatch in demo mode throws the demo exception. A real sensor shows the guide: a
        /// declined guide or an area that still differs after the second read throws the
        /// mask-setting exception, and a match returns true.
        /// </summary>
        private bool PerformHardwareSettingWizardForQCMeasurementConditionSetting(
            CM17dCore realSensor,
            CM17dMeasurementCondition measCondFromInstrument,
            CM17dMeasurementCondition measCondFromView) {

            if (measCondFromInstrument.MeasurementArea != measCondFromView.MeasurementArea) {
                if (realSensor.IsDemo) {
                    throw new WelrevelDemomodeNotSupportedException("");
                }

                if (DisplayMeasurementAreaGuide(measCondFromView.MeasurementArea)) {
                    measCondFromInstrument = realSensor.ReadAndGetMeasurementCondition() as CM17dMeasurementCondition;
                    if (measCondFromInstrument.MeasurementArea != measCondFromView.MeasurementArea) {
                        throw new WelrevelMeasurementMaskSettingFailedException(
                            TheGlobalization.Default.T(Properties.Resources.MeasurementMaskSettingFailed));
                    }

                    return true;
                }
                throw new WelrevelMeasurementMaskSettingFailedException(
                    TheGlobalization.Default.T(Properties.Resources.MeasurementMaskSettingFailed));
            }

            return true;
        }

        /// <summary>
        /// Chooses the MAV text and image when the target is MAV and the SAV ones for any other
        /// value. The dialog offers only Cancel, and the method returns true only when ShowDialog
        /// returns true; false or null count as declined.
        /// </summary>
        private bool DisplayMeasurementAreaGuide(CM17dConst.CM17dMeasurementAreaEnum to) {
            MessageWindowWithImage window;

            if (to == CM17dConst.CM17dMeasurementAreaEnum.MAV) {
                window = new MessageWindowWithImage(
                    string.Format(TheGlobalization.Default.T(Properties.Resources.IDS_SENSOR_MESSAGE_CHANGE_MEASUREMENT_AREA),
                        Properties.Resources.IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_MAV),
                    Resources.MeasurementAreToMAV_17d,
                    WelrevelStandardButton.Cancel,
                    WelrevelStandardButton.Cancel);
            }
            else {
                window = new MessageWindowWithImage(
                    string.Format(TheGlobalization.Default.T(Properties.Resources.IDS_SENSOR_MESSAGE_CHANGE_MEASUREMENT_AREA),
                        Properties.Resources.IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_SAV),
                    Resources.MeasurementAreToSAV_17d,
                    WelrevelStandardButton.Cancel,
                    WelrevelStandardButton.Cancel);
            }

            window.Title = TheGlobalization.Default.T(Properties.Resources.IDS_SENSOR_MESSAGE_TITLE_ATTENTION_CORRECT_MASK);
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            return window.ShowDialog() == true;
        }

        /// <summary>
        /// Maps MAV to MAV_8mm and SAV to SAV_3mm; any other value returns null.
        /// </summary>
        public MeasurementArea ConvertMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum src) {
            MeasurementArea result = null;

            switch (src) {
            case CM17dConst.CM17dMeasurementAreaEnum.MAV:
                result = MeasurementArea.MAV_8mm;
                break;

            case CM17dConst.CM17dMeasurementAreaEnum.SAV:
                result = MeasurementArea.SAV_3mm;
                break;
            }

            return result;
        }

        /// <summary>
        /// SCI_SCE yields SCI then SCE; an unmatched value yields an empty sequence.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM17dConst.CM17dSpecularComponentEnum src) {
            switch (src) {
            case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
                yield return SpecularComponent.SCI;
                yield return SpecularComponent.SCE;
                break;
            case CM17dConst.CM17dSpecularComponentEnum.SCE:
                yield return SpecularComponent.SCE;
                break;
            case CM17dConst.CM17dSpecularComponentEnum.SCI:
                yield return SpecularComponent.SCI;
                break;
            }
        }

        /// <summary>
        /// Ignores both arguments and always yields SCI then SCE, so calibration covers both
        /// components whatever the sensor is set to.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponentForCalibration(CM17dConst.CM17dSpecularComponentEnum src, CalibrationUser user) {
            yield return SpecularComponent.SCI;
            yield return SpecularComponent.SCE;
        }

        /// <summary>
        /// The zero calibration step always comes first; the second step is either user calibration
        /// or white calibration, never both.
        /// </summary>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(
            ISensor cm17d,
            CM17dMeasurementCondition cm17dMeasurementCondition) {



            // Null when RealSensor does not implement ISensorWavelengthCorrection; the white step
            // then treats it as false.
            var isEnabledWavelengthCorrection = (cm17d.RealSensor as ISensorWavelengthCorrection)?.IsEnabledWavelengthCorrection();

            var result = new List<CalibrationControlViewModel.CalibrationStep>() {
                new CalibrationControlViewModel.ZeroCalibrationStep() {
                    // Zero calibration can be skipped only when the sensor reports it may be, and
                    // it shows no calibration plate ID.
                    Title = TheGlobalization.Default.T( Properties.Resources.IDS_COMMON_ZERO_CALIBRATION),
                    Description = TheGlobalization.Default.T( Properties.Resources.IDS_COMMON_ZERO_CALIBRATION_INSTRUCTION),
                    Skippable = cm17d.IsSkipZeroCalibration(),
                    Execute = () => cm17d.DarkCalibration(),
                    BitmapImage = Resources.CM17d_ZeroCalibration,
                    IsVisibleCalibrationPlateId = false,
                    CalibrationPlateIdLabel = string.Empty,
                    CalibrationPlateId = string.Empty,
                }
            };

            // User calibration replaces white calibration only when the sensor reports user
            // calibration as On.
            if (CanUserCalibratoin(cm17d)) {
                // A missing user calibration plate ID is shown as an empty string.
                result.Add(new CalibrationControlViewModel.UserCalibrationStep() {
                    Title = TheGlobalization.Default.T( Properties.Resources.IDS_COMMON_COLOR_CALIBRATION),
                    Description = TheGlobalization.Default.T(Properties.Resources.IDS_COMMON_COLOR_CALIBRATION_INSTRUCTION),
                    Skippable = false,
                    Execute = () => cm17d.UserCalibration(),
                    BitmapImage = Resources.CM17d_WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.IDS_COMMON_COLOR_CALIBRATION_STEP_2_LABEL),
                    CalibrationPlateId = cm17d.Status.UserCalibrationPlateID == null ? string.Empty : cm17d.Status.UserCalibrationPlateID.DispString,
                });
            }
            else {
                // Only the white step carries the wavelength correction flag; its plate ID is read
                // without a null check.
                result.Add(new CalibrationControlViewModel.WhiteCalibrationStep() {
                    Title = TheGlobalization.Default.T( Properties.Resources.IDS_COMMON_WHITE_CALIBRATION),
                    Description = TheGlobalization.Default.T(Properties.Resources.IDS_COMMON_WHITE_CALIBRATION_INSTRUCTION),
                    Skippable = false,
                    Execute = () => cm17d.WhiteCalibration(),
                    BitmapImage = Resources.CM17d_WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.IDS_COMMON_WHITE_CALIBRATION_STEP_3_LABEL),
                    CalibrationPlateId = cm17d.Status.WhiteCalibrationPlateID.DispString,
                    IsEnabledWavelengthCorrection = isEnabledWavelengthCorrection ?? false
                });
            }

            return result;
        }

        /// <summary>
        /// Only COLOR_ONLY is mapped; every other mode gives null.
        /// </summary>
        private MeasurementMode ConvertMeasurementMode(CM17dConst.CM17dMeasurementModeEnum src) {
            MeasurementMode result = null;

            if (src == CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY) {
                result = MeasurementMode.COLOR_ONLY;
            }

            return result;
        }


        /// <summary>
        /// Only the on/off state decides the result; the measurement mode returned alongside it is
        /// not used.
        /// </summary>
        private bool CanUserCalibratoin(ISensor sensor) {
            SensorEnableOnOffEnum state;
            SensorMeasModeEnum mode;
            sensor.GetUserCalibrationEnable(out state, out mode);

            return state == SensorEnableOnOffEnum.On;
        }
    }
}
