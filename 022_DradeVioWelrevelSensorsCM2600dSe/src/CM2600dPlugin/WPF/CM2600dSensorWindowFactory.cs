/*
 * Builds the WPF controls, dialogs and view models that the host uses to operate a CM2600d-type
 * sensor, plus a few checks that run against the live instrument. Measurement-condition requests
 * are cast to CM2600dMeasurementCondition before a CM2600d-specific view model is built.
 * Calibration UI is built from the step list produced by GetSteps. For the calibration control,
 * the device's own area, specular, UV and UV-cut values are mapped to the shared library types,
 * and the specular and UV choices are expanded into every combination. The hardware-setting
 * methods read the instrument's current condition, swap in the requested measurement area and try
 * to write it back, and in the wizard the user is involved only when that write is refused. One
 * static tolerance table is shared by GetToleranceAttachedItemTable and the tolerance control, and
 * several members return empty controls or throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF.Properties;
using QCListItemHistory = DradeVio.Welrevel.Libs.Core.QC.ListItemHistory;
using QCUserIlluminantCollection = DradeVio.Welrevel.Libs.Core.QC.UserIlluminantCollection;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    internal class CM2600dSensorWindowFactory : ISensorWindowFactoryWPF
    {
        /// <summary>
        /// Static tolerance table keyed by item code, shared by every instance of the factory.
        /// Entries use one of two constructor shapes: four limits in descending order (upper, inner
        /// upper, inner lower, lower) plus a string, or two values plus a string. Most codes share
        /// the ±20 / ±0.1 set, two codes use ±0.2 / ±0.001, and the last group uses the two-value
        /// form.
        /// </summary>
        private static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable = new Dictionary<int, ToleranceAdditionalInfoProperties>
        {
            { -2802, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3031, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3032, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3033, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3041, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3042, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -3043, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1202, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1203, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1601, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1602, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1603, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1101, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1102, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1103, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2601, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2610, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2202, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2201, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2210, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1001, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1002, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1003, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2301, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -2302, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "") },
            { -1302, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "") },
            { -1303, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "") },
            { -6001, new ToleranceAdditionalInfoProperties(0.1, 20d, "") },
            { -6003, new ToleranceAdditionalInfoProperties(0.1, 20d, "") },
            { -6000, new ToleranceAdditionalInfoProperties(0.1, 20d, "") },
            { -6002, new ToleranceAdditionalInfoProperties(0.1, 20d, "") },
            { -6004, new ToleranceAdditionalInfoProperties(0.1, 20d, "") },
            { 2100, new ToleranceAdditionalInfoProperties(0.1, 20d, "") }
        };

        /// <summary>
        /// Returns the static dictionary itself rather than a copy, so a caller that adds or
        /// changes entries alters the table for every later caller and for
        /// CreateTargetWriteToleranceControl.
        /// </summary>
        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            return _toleranceAttachedItemTable;
        }

        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args)
        {
            // Any argument that is not a SerialSensorArg, including null, leaves the control with
            // an empty COM port instead of failing.
            var serialArg = args as SerialSensorArg;
            var comPort = serialArg != null ? serialArg.ComPort : string.Empty;
            return new ComPortSelectionControl(false, comPort);
        }

        public UserControl CreateStatusControl(ISensor sensor)
        {
            // The status area for this sensor is a blank UserControl; nothing is bound to the
            // sensor.
            return new UserControl();
        }

        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin)
        {
            return new List<MenuItem>();
        }

        public Window CreateCalibrationDialog(ISensor sensor)
        {
            // The dialog path builds its view model from the calibration steps and the skip
            // predicate only, without the condition collection or the timing values that
            // CreateCalibrationControl supplies.
            return CreateDialog(sensor);
        }

        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            throw new NotSupportedException();
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false)
        {
            // The `as` cast yields null for any other condition type, and the assert reports that
            // case under the given resource keys before the view model is built. The
            // firmwareVersion and showAutoMeasAreaSetting arguments are not passed on.
            var condition = measurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, "CM2600d_Condition", "CM2600d_ConditionError");
            return new CM2600dMeasurementConditionViewModel(condition, canUseUvAdjust, sensor, isUseOpacityAndHaze, type, mode);
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool canUseUvAdjust,
            ISensor sensor = null,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // Same type check as the other overload. This variant also hands the analyzer and the
            // editItems flags to the view model, which fixes which condition items are editable.
            var condition = measurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(condition != null, "CM2600d_Condition", "CM2600d_ConditionError");
            return new CM2600dMeasurementConditionViewModel(condition, analyzer, editItems, canUseUvAdjust, sensor,
                isUseOpacityAndHaze, type, mode);
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            DeviceFirmwareVersion firmwareVersion = null)
        {
            // The positional arguments resolve to the overload without an analyzer. Opacity/haze
            // therefore stays at its default of true and the trait type at None, whatever the
            // caller would otherwise pass.
            return CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode);
        }

        public UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0)
        {
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth, 15);
        }

        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false)
        {
            // The serial settings are fixed for this instrument: 9600 baud, 8 data bits, even
            // parity, two stop bits and RTS handshaking. The same values are returned whether or
            // not isBluetooth is set.
            return new InstrumentCommunicationSettingsOptionLegacyAViewModel
            {
                SelectedBaudrate = InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600,
                SelectedDataBits = InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight,
                SelectedParity = InstrumentCommunicationSettingsOptionViewModel.Parity.Even,
                SelectedStopBits = InstrumentCommunicationSettingsOptionViewModel.StopBits.Two,
                SelectedHandshake = InstrumentCommunicationSettingsOptionViewModel.Handshake.RequestToSend
            };
        }

        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            throw new NotSupportedException();
        }

        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement)
        {
            // The current condition is read from the instrument each time the control is created,
            // so the list below reflects the device state at that moment.
            var condition = sensor.ReadAndGetMeasurementCondition() as CM2600dMeasurementCondition;

            // Builds one reflectance calibration entry for every pair of specular component and UV
            // condition, with the specular value as the outer loop. For example, SCI_SCE with
            // Full_Cut gives four entries: SCI/Full, SCI/Cut400, SCE/Full, SCE/Cut400. Area and UV
            // cut are the same in every entry. If either conversion yields nothing, the collection
            // is empty.
            var col = new CalibrationMeasurementConditionCollection(
                ConvertSpecularComponent(condition.SpecularComponent)
                    .SelectMany(Spec => ConvertUvCondition(condition.UvCondition), (Spec, Uv) => new { Spec, Uv })
                    .Select(x =>
                    {
                        return new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition
                        {
                            MeasurementType = MeasuredType.Reflectance,
                            MeasurementArea = ConvertMeasurementArea(condition.MeasurementArea),
                            SpecularComponent = x.Spec,
                            UvCondition = x.Uv,
                            UvCut = ConvertUvCut(condition.UvCut)
                        };
                    })
            );

            // Calibration timing values come from the plugin, not from the sensor, and are passed
            // unchanged to the view model.
            int whiteCalibrationMsec = plugin.WhiteCalibrationMsec;
            int whiteCalibrationWavelengthAAMsec = plugin.WhiteCalibrationWavelengthAAMsec;

            // The skip predicate is a lambda, so IsSkipZeroCalibration is queried again whenever
            // the view model calls it. The Skippable flag inside GetSteps is instead fixed when
            // the steps are built.
            var model = new CalibrationControlViewModel(GetSteps(sensor), col, whiteCalibrationMsec, whiteCalibrationWavelengthAAMsec, () => sensor.IsSkipZeroCalibration());
            return new CalibrationControl { DataContext = model };
        }

        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        public UserControl CreateTargetNumberWriteDestinationControl()
        {
            // The nested initializer sets a property on the ViewModel the control already holds
            // rather than assigning a new one. Target-number writing is turned off on it.
            return new TargetNumberWriteDestinationControl()
            {
                ViewModel = { IsEnabledTargetNumber = false }
            };
        }

        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, QCUserIlluminantCollection userIlluminantCollection, QCListItemHistory history)
        {
            // Passes the same static tolerance table that GetToleranceAttachedItemTable returns.
            // The sensor and illuminant-collection arguments are not used.
            return new TargetWriteToleranceLegacyControl(_toleranceAttachedItemTable, plugin, history);
        }

        public MeasurementArea ConvertMeasurementArea(CM2600dConst.CM2600dMeasurementAreaEnum src)
        {
            // Only MAV and SAV are mapped, to the 8 mm and 3 mm areas. Any other device value
            // leaves the result null.
            MeasurementArea dst = null;
            switch (src)
            {
                case CM2600dConst.CM2600dMeasurementAreaEnum.MAV:
                    dst = MeasurementArea.MAV_8mm;
                    break;
                case CM2600dConst.CM2600dMeasurementAreaEnum.SAV:
                    dst = MeasurementArea.SAV_3mm;
                    break;
            }

            return dst;
        }

        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM2600dConst.CM2600dSpecularComponentEnum src)
        {
            // Either a single component is yielded or, for SCI_SCE, both in the order SCI then
            // SCE. An unmatched value yields an empty sequence, which empties the calibration
            // collection built from it.
            if (src == CM2600dConst.CM2600dSpecularComponentEnum.SCI)
            {
                yield return SpecularComponent.SCI;
            }
            else if (src == CM2600dConst.CM2600dSpecularComponentEnum.SCE)
            {
                yield return SpecularComponent.SCE;
            }
            else if (src == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                yield return SpecularComponent.SCI;
                yield return SpecularComponent.SCE;
            }
        }

        public IEnumerable<UvCondition> ConvertUvCondition(CM2600dConst.CM2600dUvConditionEnum src)
        {
            // Combined device settings expand into several library values in a fixed order (Full,
            // Cut400, Adjust). The device Cut setting maps to Cut400. Values not listed yield
            // nothing.
            switch (src)
            {
                case CM2600dConst.CM2600dUvConditionEnum.Full:
                    yield return UvCondition.Full;
                    break;
                case CM2600dConst.CM2600dUvConditionEnum.Cut:
                    yield return UvCondition.Cut400;
                    break;
                case CM2600dConst.CM2600dUvConditionEnum.Adjust:
                    yield return UvCondition.Adjust;
                    break;
                case CM2600dConst.CM2600dUvConditionEnum.Full_Cut:
                    yield return UvCondition.Full;
                    yield return UvCondition.Cut400;
                    break;
                case CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust:
                    yield return UvCondition.Full;
                    yield return UvCondition.Cut400;
                    yield return UvCondition.Adjust;
                    break;
            }
        }

        public UvCutEnum ConvertUvCut(CM2600dConst.CM2600dUvCutEnum src)
        {
            // Starts at Unknown so that any device value other than the two copy modes maps to
            // Unknown.
            UvCutEnum dst = UvCutEnum.Unknown;
            switch (src)
            {
                case CM2600dConst.CM2600dUvCutEnum.Zero_Copy:
                    dst = UvCutEnum.Zero_Copy;
                    break;
                case CM2600dConst.CM2600dUvCutEnum.Wavelength_Copy:
                    dst = UvCutEnum.Wavelentgh_Copy;
                    break;
            }

            return dst;
        }

        private Window CreateDialog(ISensor cm2600d)
        {
            var dialog = new CalibrationDialog();
            // The dialog view model gets the steps and a live skip predicate only, without the
            // condition collection or timing values.
            var viewModel = new CalibrationControlViewModel(GetSteps(cm2600d), () => cm2600d.IsSkipZeroCalibration());
            dialog.DataContext = viewModel;
            return dialog;
        }

        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor cm2600d)
        {
            // Steps run in list order: zero (black) calibration, then white calibration, then user
            // calibration when the instrument has it enabled.
            var result = new List<CalibrationControlViewModel.CalibrationStep>();
            // Whether the zero step can be skipped is read from the sensor once, here. Its Execute
            // delegate runs DarkCalibration only when the step is carried out.
            result.Add(new CalibrationControlViewModel.ZeroCalibrationStep
            {
                Title = TheGlobalization.Default.T("Resources_BlackCalibration"),
                Description = TheGlobalization.Default.T("Message_ZeroCalibrationText"),
                Skippable = cm2600d.IsSkipZeroCalibration(),
                Execute = () => cm2600d.DarkCalibration(),
                BitmapImage = Resources.ZeroCalibration,
                IsVisibleCalibrationPlateId = false,
                CalibrationPlateIdLabel = string.Empty,
                CalibrationPlateId = string.Empty
            });
            // White calibration can never be skipped. The plate ID shown is read from the sensor
            // status when the steps are built, not when the step runs.
            result.Add(new CalibrationControlViewModel.WhiteCalibrationStep
            {
                Title = TheGlobalization.Default.T("Resources_WhiteCalibration"),
                Description = TheGlobalization.Default.T("Message_WhiteLegacyCalibrationText"),
                Skippable = false,
                Execute = () => cm2600d.WhiteCalibration(),
                BitmapImage = Resources.WhiteCalibration,
                IsVisibleCalibrationPlateId = true,
                CalibrationPlateIdLabel = TheGlobalization.Default.T("Settings_CalibrationPlateId"),
                CalibrationPlateId = cm2600d.Status.WhiteCalibrationPlateID.DispString
            });
            // The user-calibration step exists only while the instrument reports user calibration
            // as On.
            if (CanUserCalibratoin(cm2600d))
            {
                result.Add(new CalibrationControlViewModel.UserCalibrationStep
                {
                    Title = TheGlobalization.Default.T("Message_UserCalibration"),
                    Description = TheGlobalization.Default.T("Message_WhiteCalibrationOnlyForUVAdjust"),
                    Skippable = false,
                    Execute = () => cm2600d.UserCalibration(),
                    BitmapImage = Resources.WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = string.Empty,
                    CalibrationPlateId = string.Empty,
                });
            }
            return result;
        }

        /// <summary>
        /// Returns true when the instrument ends up accepting the requested condition, false when
        /// it does not or the user declines the guide. The only case that throws is a refused final
        /// write during BeforeMeasureAndSetMeasurementCondition. Demo sensors pass at once with no
        /// instrument access.
        /// </summary>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {
            if (sensor.IsDemo)
            {
                return true;
            }

            // The current instrument condition is used as a base, and only its measurement area is
            // replaced with the requested one. The first write therefore tests the area alone and
            // keeps every other device setting.
            var solidMeasurementCondition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM2600dMeasurementCondition;
            var liquidMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;
            solidMeasurementCondition.MeasurementArea = liquidMeasurementCondition.MeasurementArea;

            // If writing the area succeeds, the instrument already accepts it and no operator
            // action is needed. A WelrevelSensorException here means the area is not accepted as it
            // stands.
            try
            {
                sensor.SetMeasurementCondition(solidMeasurementCondition);
                return true;
            }
            catch (WelrevelSensorException) { }

            // When the check was started by a trigger, no guide is offered. The user sees a
            // warning and the wizard reports failure.
            if (trigger)
            {
                DisplayMeasurementAreaIncorrectError();
                return false;
            }

            // The guide names the area the user must set on the instrument. Closing it without
            // confirming ends the wizard with false.
            if (!DisplayMeasurementAreaGuide(liquidMeasurementCondition.MeasurementArea))
            {
                return false;
            }

            try
            {
                // After the user confirms, the whole requested condition is written, not just the
                // area.
                sensor.SetMeasurementCondition(liquidMeasurementCondition);
            }
            catch (WelrevelSensorException)
            {
                // Only in the before-measure-and-set step is a refused write escalated to an
                // exception carrying a localized message. In any other step the failure becomes
                // false.
                if (step == HardwareCheckStep.BeforeMeasureAndSetMeasurementCondition)
                {
                    throw new WelrevelMeasurementMaskSettingFailedException(Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("Message_MeaningfulHardwareSetting_Error_MeasureMentMaskSet"));
                }

                return false;
            };

            return true;
        }

        /// <summary>
        /// Same area test as the wizard's first write, but without any user interaction, and
        /// written straight to the RealSensor. True means the instrument accepted the current
        /// condition with the requested area. The measurementCount argument does not affect the
        /// result.
        /// </summary>
        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            if (sensor.IsDemo)
            {
                return true;
            }

            // Reading and writing both go through RealSensor, so the check targets the physical
            // instrument rather than the wrapper's SetMeasurementCondition.
            var solidMeasurementCondition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM2600dMeasurementCondition;
            var liquidMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;
            solidMeasurementCondition.MeasurementArea = liquidMeasurementCondition.MeasurementArea;

            try
            {
                sensor.RealSensor.SetMeasurementCondition(solidMeasurementCondition);
            }
            catch (WelrevelSensorException)
            {
                return false;
            }
            return true;
        }

        private bool DisplayMeasurementAreaGuide(CM2600dConst.CM2600dMeasurementAreaEnum to)
        {
            // The guide text is formatted with the enum name of the target area (for example
            // "MAV"). Yes is the only button and also the default.
            var window = new MessageWindowWithImage(
                 String.Format(Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("Message_MeaningfulHardwareSetting_MeasurementAreaGuideText"), to.ToString()),
                 null,
                 WelrevelStandardButton.Yes,
                 WelrevelStandardButton.Yes)
            {
                Title = Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("Message_MeaningfulHardwareSetting_MeasurementAreaGuideTitle"),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // ShowDialog returns a nullable bool, so closing the window in any way other than Yes
            // counts as not confirmed.
            return window.ShowDialog() == true;
        }

        /// <summary>
        /// Only the enable flag decides the result; the measurement mode returned alongside it is
        /// read but ignored.
        /// </summary>
        private bool CanUserCalibratoin(ISensor sensor)
        {
            SensorEnableOnOffEnum enable;
            SensorMeasModeEnum mode;
            sensor.GetUserCalibrationEnable(out enable, out mode);
            return enable == SensorEnableOnOffEnum.On;
        }

        private void DisplayMeasurementAreaIncorrectError()
        {
            // A high-level warning with only an OK button. It is shown modally over the main
            // window, and the caller returns false whatever the user clicks.
            var window = new MessageWindow(
                "Message_MeaningfulHardwareSetting_Error_ChangeMeasurementArea",
                SystemIconEnum.Warning,
                WelrevelStandardButton.OK,
                level: Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.MessageLevel.High)
            {
                Title = Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("Message_MeaningfulHardwareSetting_Error_MeasurementAreaIsIncorrect"),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            window.ShowDialog();
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false, bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // Job-specific condition view models are not supported for this sensor; callers must
            // not use this path.
            throw new NotSupportedException();
        }

        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            throw new NotSupportedException();
        }
    }
}
