/*
 * Builds the WPF controls, dialogs and view models that a host asks for around one sensor:
 * connection settings, measurement-condition editing, serial communication defaults, tolerance
 * writing and calibration. Both calibration entry points share GetSteps, which lists a zero step
 * and a white step and adds a user step only when the sensor reports user calibration as On. The
 * calibration control also reads the sensor's current measurement condition and turns its specular
 * component into one calibration condition per SCI or SCE mode. Several members return empty
 * objects or true, or throw NotSupportedException. One static tolerance table is shared by every
 * instance and handed out by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF.Properties;
using System.Windows.Controls;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>
    /// Implements ISensorWindowFactoryWPF; it holds no per-instance state, so every instance
    /// behaves the same apart from the sensor and plugin passed into each call.
    /// </summary>
    internal class CM2500dSensorWindowFactory : ISensorWindowFactoryWPF
    {
        /// <summary>
        /// Tolerance extras keyed by int, built once per process. Most entries use the
        /// five-argument constructor; the last group uses the three-argument form. readonly fixes
        /// only the reference, so any change a caller makes to the contents is seen by
        /// GetToleranceAttachedItemTable and by every TargetWriteToleranceLegacyControl built
        /// later.
        /// </summary>
        private static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable =
            new Dictionary<int, ToleranceAdditionalInfoProperties>
            {
                { -2802, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3031, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3032, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3033, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3041, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3042, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -3043, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -1202, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1203, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -1601, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1602, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1603, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -1101, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1102, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1103, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -2601, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -2610, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -2202, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -2201, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -2210, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -1001, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1002, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -1003, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -2301, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },
                { -2302, new ToleranceAdditionalInfoProperties(20d, 0.1, -0.1, -20d, "CIElab") },

                { -1302, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "DE2000") },
                { -1303, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "DE2000") },

                { -6001, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },
                { -6003, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },

                { -6000, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },
                { -6002, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },
                { -6004, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },

                { 2100, new ToleranceAdditionalInfoProperties(0.1, 20d, "CIElab") },
            };

        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            // Returns the shared dictionary itself, not a copy.
            return _toleranceAttachedItemTable;
        }

        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args)
        {
            // Only SerialSensorArg carries a port; any other argument type, including null, gives
            // an empty string, so the control opens with no port preselected.
            string comPort = args is SerialSensorArg ? (args as SerialSensorArg).ComPort : string.Empty;

            return new ComPortSelectionControl(false, comPort);
        }

        public UserControl CreateStatusControl(ISensor sensor)
        {
            // A fresh blank control, so the host gets a non-null status area with nothing in it.
            return new UserControl();
        }

        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin)
        {
            // An empty list rather than null, so callers can enumerate it without checking.
            return new List<MenuItem>();
        }

        public Window CreateCalibrationDialog(ISensor sensor)
        {
            // The dialog comes from CreateDialog, which builds only the step list, without the
            // condition collection or white calibration times that CreateCalibrationControl
            // supplies.
            return CreateDialog(sensor);
        }

        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the condition, the opacity/haze flag, the trait type and the mode reach the view
        /// model; canUseUvAdjust, sensor, firmwareVersion and showAutoMeasAreaSetting are accepted
        /// but not used.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false)
        {
            CM2500dMeasurementCondition cm2500dMC = measurementCondition as CM2500dMeasurementCondition;
            // The as-cast yields null for any condition that is not a CM2500dMeasurementCondition,
            // and the assert states that precondition.
            WelrevelAssert.Assert(cm2500dMC != null, "Precondition : measurementCondition type must be CM2500dMeasurementCondition", "CM2500dSensorWindowFactory#CreateMeasurementConditionViewModel", 98);

            return new CM2500dMeasurementConditionViewModel(cm2500dMC, isUseOpacityAndHaze, type, mode);
        }

        /// <summary>
        /// Analyzer variant: passes analyzer and editItems through, takes no mode parameter, and
        /// ignores the UV, sensor, firmware and auto-area arguments just like the other overload.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool[] editItems, bool canUseUvAdjust, ISensor sensor = null, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false)
        {
            CM2500dMeasurementCondition cm2500dMC = measurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(cm2500dMC != null, "Precondition : measurementCondition type must be CM2500dMeasurementCondition", "CM2500dSensorWindowFactory#CreateMeasurementConditionViewModel", 106);

            return new CM2500dMeasurementConditionViewModel(cm2500dMC, analyzer, editItems, isUseOpacityAndHaze, type);
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, DeviceFirmwareVersion firmwareVersion = null)
        {
            // Forwards to the first overload, so isUseOpacityAndHaze falls back to true and type
            // to GroupTraitType.None, and firmwareVersion is dropped.
            return CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode);
        }

        public UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0)
        {
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth, 15);
        }

        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false)
        {
            // Always 9600 baud, 8 data bits, no parity, 1 stop bit and no handshake; isBluetooth
            // does not change any of it.
            return new InstrumentCommunicationSettingsOptionLegacyAViewModel()
            {
                SelectedBaudrate = InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600,
                SelectedDataBits = InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight,
                SelectedParity = InstrumentCommunicationSettingsOptionViewModel.Parity.None,
                SelectedStopBits = InstrumentCommunicationSettingsOptionViewModel.StopBits.One,
                SelectedHandshake = InstrumentCommunicationSettingsOptionViewModel.Handshake.None
            };
        }

        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            throw new NotSupportedException();
        }

        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement)
        {

            // Reads the condition from the device on every call, so the collection reflects the
            // sensor's current specular and area settings rather than a cached copy.
            var mc = sensor.ReadAndGetMeasurementCondition() as CM2500dMeasurementCondition;
            var conditions = new List<CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition>();
            // One calibration condition per yielded specular component: SCI_SCE gives two
            // conditions (SCI, then SCE), while SCI or SCE alone gives one, and an unmatched value
            // gives an empty collection.
            foreach (var item in ConvertSpecularComponent(mc.SpecularComponent))
            {
                var condition = new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition();
                conditions.Add(condition);
                condition.MeasurementType = MeasuredType.Reflectance;
                // Only SAV maps to an area; for any other area value ConvertMeasurementArea
                // returns null and that null is stored in the condition.
                condition.MeasurementArea = ConvertMeasurementArea(mc.MeasurementArea);
                condition.SpecularComponent = item;
                condition.UvCondition = UvCondition.Full;
                condition.UvCut = UvCutEnum.Unknown;
            }
            var collection = new CalibrationMeasurementConditionCollection(conditions);

            // White calibration times come from the plugin, not from the sensor, and go to the
            // view model with the step list and the condition collection.
            var calibratedWavelength = plugin.WhiteCalibrationMsec;
            var calibratedWavelengthAA = plugin.WhiteCalibrationWavelengthAAMsec;

            var control = new CalibrationControl();
            // The skip-zero check is a lambda, so the view model can ask the sensor when it needs
            // the answer, while the zero step's Skippable inside GetSteps is read once when the
            // steps are built.
            var viewModel = new CalibrationControlViewModel(GetSteps(sensor), collection, calibratedWavelength, calibratedWavelengthAA, isSkipZeroCalibration: () => sensor.IsSkipZeroCalibration());
            control.DataContext = viewModel;
            return control;
        }

        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        public UserControl CreateTargetNumberWriteDestinationControl()
        {
            // The nested initializer sets IsEnabledTargetNumber on the ViewModel object the
            // control already exposes instead of assigning a new one, so the target number option
            // starts disabled.
            return new TargetNumberWriteDestinationControl() { ViewModel = { IsEnabledTargetNumber = false } };
        }

        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, UserIlluminantCollection userIlluminantCollection, ListItemHistory history)
        {
            // Passes the shared tolerance table by reference; sensor and userIlluminantCollection
            // are not used.
            return new TargetWriteToleranceLegacyControl(_toleranceAttachedItemTable, plugin, history);
        }

        public MeasuredType ConvertMeasuredType(CM2600dConst.CM2600dMeasCondModeEnum src)
        {
            MeasuredType ret = null;
            // OPACITY and Reflectance both map to MeasuredType.Reflectance; every other mode
            // leaves ret null, so callers must handle a null result.
            switch (src)
            {
                case CM2600dConst.CM2600dMeasCondModeEnum.OPACITY: // fall through
                case CM2600dConst.CM2600dMeasCondModeEnum.Reflectance:
                    ret = MeasuredType.Reflectance;
                    break;
            }
            return ret;
        }

        public MeasurementArea ConvertMeasurementArea(CM2600dConst.CM2600dMeasurementAreaEnum src)
        {
            MeasurementArea ret = null;
            // SAV is the only recognised area and maps to MAV_8mm; every other value returns null.
            switch (src)
            {
                case CM2600dConst.CM2600dMeasurementAreaEnum.SAV:
                    ret = MeasurementArea.MAV_8mm;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// An iterator, so none of the body runs until the result is enumerated, and each
        /// enumeration runs the switch again.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM2600dConst.CM2600dSpecularComponentEnum src)
        {
            switch (src)
            {
                case CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE:
                    yield return SpecularComponent.SCI;
                    yield return SpecularComponent.SCE;
                    break;
                case CM2600dConst.CM2600dSpecularComponentEnum.SCI:
                    yield return SpecularComponent.SCI;
                    break;
                case CM2600dConst.CM2600dSpecularComponentEnum.SCE:
                    yield return SpecularComponent.SCE;
                    break;
            }
            yield break;
        }
        // Calibration
        // キャリブレーションダイアログの作成
        private Window CreateDialog(ISensor cm2500d)
        {
            var dialog = new CalibrationDialog();
            var viewModel = new CalibrationControlViewModel(GetSteps(cm2500d), isSkipZeroCalibration: () => cm2500d.IsSkipZeroCalibration());
            dialog.DataContext = viewModel;
            return dialog;
        }
        /// <summary>
        /// CM2500dのキャリブレーションステップを作成する
        /// </summary>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor cm2500d)
        {
            var steps = new List<CalibrationControlViewModel.CalibrationStep>();
            steps.Add(new CalibrationControlViewModel.ZeroCalibrationStep
            {
                Title = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_DARK_TITLE),
                Description = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_SENSOR_DARK_DESCRIPTION),
                Skippable = cm2500d.IsSkipZeroCalibration(),
                Execute = () => cm2500d.DarkCalibration(),
                BitmapImage = CM2600dSensor.CM2600dPlugin.WPF.Properties.Resources.ZeroCalibration,
                IsVisibleCalibrationPlateId = false,
                CalibrationPlateIdLabel = string.Empty,
                CalibrationPlateId = string.Empty
            });
            steps.Add(new CalibrationControlViewModel.WhiteCalibrationStep()
            {
                Title = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_DEVICE_WHITE_TITLE),
                Description = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_SENSOR_WHITE_DESCRIPTION),
                Skippable = false,
                Execute = () => cm2500d.WhiteCalibration(),
                BitmapImage = CM2600dSensor.CM2600dPlugin.WPF.Properties.Resources.WhiteCalibration,
                IsVisibleCalibrationPlateId = true,
                CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_DEVICE_WHITE_ID),
                CalibrationPlateId = cm2500d.Status.WhiteCalibrationPlateID.DispString
            });
            // Asks the device whether user calibration is enabled each time the steps are built,
            // so turning the setting on or off takes effect the next time a dialog or control is
            // created.
            if (CanUserCalibratoin(cm2500d))
            {
                steps.Add(new CalibrationControlViewModel.UserCalibrationStep()
                {
                    Title = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_USER_TITLE),
                    Description = TheGlobalization.Default.T(Properties.Resources.MSG_ID_CALIBRATION_SENSOR_USER_DESCRIPTION),
                    Skippable = false,
                    Execute = () => cm2500d.UserCalibration(),
                    BitmapImage = CM2600dSensor.CM2600dPlugin.WPF.Properties.Resources.WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = string.Empty,
                    CalibrationPlateId = string.Empty
                });
            }
            return steps;
        }

        // Hardware Setting Wizard
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {
            // Reports success without checking anything, so a host wizard built on this result
            // always proceeds.
            return true;
        }

        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            // Always true, whatever the measurement count.
            return true;
        }
        private bool CanUserCalibratoin(ISensor sensor)
        {
            // Both initial values are overwritten by the out parameters; they only satisfy
            // definite assignment.
            SensorEnableOnOffEnum en_user_calibration = SensorEnableOnOffEnum.Off;
            SensorMeasModeEnum dummy = SensorMeasModeEnum.Reflectance;
            // The measurement-mode output is discarded; only the on/off flag decides the result.
            sensor.GetUserCalibrationEnable(out en_user_calibration, out dummy);
            // Anything other than On, including Off, counts as disabled.
            return en_user_calibration == SensorEnableOnOffEnum.On;
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false, bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // Job-specific condition editing is not offered for this sensor; callers get
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            // No instrument settings dialog exists here; calling this throws.
            throw new NotSupportedException();
        }

        public UserControl CreateCalibrationControl(ISensor sensor, CalibrationUser use = CalibrationUser.Measurement)
        {
            // Unlike the overload that takes a plugin, this one has no plugin to supply white
            // calibration times and always throws NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
