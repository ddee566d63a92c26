/*
 * Supplies the WPF pieces for this device: the connection control, measurement-condition view
 * models and views, the calibration control and dialog, and the tolerance control. It also checks
 * the hardware by comparing the measurement area read from the device with the one a condition
 * requires. The calibration control and the dialog share GetSteps, which always gives two steps: a
 * zero step, then either a user or a white calibration step, depending on what the sensor reports.
 * The conversion methods turn device enums into shared property values, and values they do not
 * handle give null or an empty sequence. The tolerance table is static and built once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.ViewModel;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF.Properties;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
    public class CM700dSensorWindowFactory : ISensorWindowFactoryWPF, ISensorWindowFactory
    {
        /// <summary>
        /// Tolerance settings keyed by list-item id, built once in the static constructor.
        /// GetToleranceAttachedItemTable returns this same instance, and it is also handed to
        /// TargetWriteToleranceLegacyControl, so a change made through either path is seen by all
        /// users.
        /// </summary>
        static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable;

        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            return _toleranceAttachedItemTable;
        }

        static CM700dSensorWindowFactory()
        {
            // The -6000 to -6004 entries use the two-value constructor. All others use the
            // four-value form, with finer 0.2/0.001 limits for -1302 and -1303 and wider 200/1
            // limits for 2120. Every entry carries the same label text.
            _toleranceAttachedItemTable = new Dictionary<int, ToleranceAdditionalInfoProperties>()
            {
                {-6001, new ToleranceAdditionalInfoProperties(0.1, 20.0, "D65/10° (SCI)")},
                {-6003, new ToleranceAdditionalInfoProperties(0.1, 20.0, "D65/10° (SCI)")},
                {-6000, new ToleranceAdditionalInfoProperties(0.1, 20.0, "D65/10° (SCI)")},
                {-6002, new ToleranceAdditionalInfoProperties(0.1, 20.0, "D65/10° (SCI)")},
                {-6004, new ToleranceAdditionalInfoProperties(0.1, 20.0, "D65/10° (SCI)")},
                {-1202, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1203, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1601, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1602, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1603, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1101, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1102, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1103, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1001, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1002, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1003, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-1302, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "D65/10° (SCI)")},
                {-1303, new ToleranceAdditionalInfoProperties(0.2, 0.001, -0.001, -0.2, "D65/10° (SCI)")},
                {-2202, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2207, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2208, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2209, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2302, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2301, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {-2802, new ToleranceAdditionalInfoProperties(20.0, 0.1, -0.1, -20.0, "D65/10° (SCI)")},
                {2120, new ToleranceAdditionalInfoProperties(200.0, 1.0, -1.0, -200.0, "D65/10° (SCI)")}
            };
        }

        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args) 
        {
            // A null or non-serial argument gives an empty port string instead of throwing.
            string comPort = (args as SerialSensorArg)?.ComPort ?? string.Empty;
            return new ComPortSelectionControl(false, comPort);
        }

        public List<MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin) 
        {
            return new List<MenuItem>();
        }

        public UserControl CreateStatusControl(ISensor sensor) 
        {
            // Every call throws.
            throw new NotImplementedException();
        }

        public Window CreateCalibrationDialog(ISensor sensor)
        {
            return CreateDialog(sensor);
        }

        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the device's own condition view model, asserting the condition type with
        /// localized messages. Only isUseOpacityAndHaze, type and mode are passed on;
        /// canUseUvAdjust, sensor, firmwareVersion and showAutoMeasAreaSetting are not.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel
            (IMeasurementCondition measurementCondition, 
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false)
        {
            var cm700dcondition = measurementCondition as CM700dMeasurementCondition;
            WelrevelAssert.Assert(cm700dcondition != null, 
                TheGlobalization.Default.T(Properties.Resources.WelrevelUnexpectedData),
                TheGlobalization.Default.T(Properties.Resources.WelrevelInvalidDataFromDevice));

            return new CM700dMeasurementConditionViewModel(cm700dcondition, isUseOpacityAndHaze, type, mode);
        }

        /// <summary>
        /// This overload is for editing stored data, so the analyzer and editItems are passed to
        /// the view model.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel
            (IMeasurementCondition measurementCondition, 
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None)
        {
            var cm700dcondition = measurementCondition as CM700dMeasurementCondition;
            WelrevelAssert.Assert(cm700dcondition != null, 
                TheGlobalization.Default.T(Properties.Resources.WelrevelUnexpectedData),
                TheGlobalization.Default.T(Properties.Resources.WelrevelInvalidDataFromDevice));

            return new CM700dMeasurementConditionViewModel(cm700dcondition, analyzer, editItems, isUseOpacityAndHaze, type);
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel
            (IMeasurementCondition measurementCondition, 
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            DeviceFirmwareVersion firmwareVersion = null)
        {
            // Uses the defaults of the overload above: opacity and haze enabled, and no group
            // trait.
            return CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode);
        }

        public UserControl CreateMeasurementConditionControl
            (IMeasurementConditionControlViewModel viewModel, 
            bool isReadOnly, 
            int columnTitleWidth = 0)
        {
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth);
        }

        /// <summary>
        /// The result is the same for any isBluetooth value: 9600 baud, 8 data bits, no parity, one
        /// stop bit and no handshake. These match the settings GetAvailableSensors puts on its
        /// found ports.
        /// </summary>
        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel
            (bool isBluetooth = false) 
        {
            return new InstrumentCommunicationSettingsOptionLegacyAViewModel()
            {
                SelectedBaudrate = InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600,
                SelectedDataBits = InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight,
                SelectedParity = InstrumentCommunicationSettingsOptionViewModel.Parity.None,
                SelectedStopBits = InstrumentCommunicationSettingsOptionViewModel.StopBits.One,
                SelectedHandshake = InstrumentCommunicationSettingsOptionViewModel.Handshake.None
            };
        }

        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(
            ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            throw new NotSupportedException();
        }

        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor,
            CalibrationUser user = CalibrationUser.Measurement)
        {
            // The current condition is read from the device itself, not passed in by the caller.
            var condition = sensor.ReadAndGetMeasurementCondition() as CM700dMeasurementCondition;
            var conditions = new List<DradeVio.Welrevel.Libs.Sensor.CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition>();
            // One calibration condition is added per specular component. SCI_SCE gives two (SCI,
            // then SCE), SCI or SCE gives one, and other modes give none, which leaves the
            // collection empty.
            foreach (var component in ConvertSpecularComponent(condition.MeasurementMode))
            {
                conditions.Add(new DradeVio.Welrevel.Libs.Sensor.CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition()
                {
                    MeasurementType = MeasuredType.Reflectance,
                    MeasurementArea = ConvertMeasurementArea(condition.MeasurementArea),
                    SpecularComponent = component,
                });
            }
            var collection = new CalibrationMeasurementConditionCollection(conditions);
            // Timings come from the plugin; for this device's plugin both values are 5000.
            var calibrationMsec = plugin.WhiteCalibrationMsec;
            var calibrationAAMsec = plugin.WhiteCalibrationWavelengthAAMsec;
            var calibrationView = new DradeVio.Welrevel.Libs.Gui.WPF.CalibrationControl();
            // The skip lambda asks the sensor again each time the view model calls it, instead of
            // using a value captured here.
            calibrationView.DataContext =
                new DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel(GetSteps(sensor), collection, calibrationMsec, calibrationAAMsec, () => sensor.IsSkipZeroCalibration());
            return calibrationView;
        }

        /// <summary>
        /// Always returns exactly two steps. The zero step comes first and is skippable whenever
        /// the sensor says so. The second step is a user calibration when CanUserCalibratoin
        /// reports On, otherwise a white calibration that shows the sensor's current plate id.
        /// </summary>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor cm700d)
        {
            List<CalibrationControlViewModel.CalibrationStep> calibrationSteps =
                new List<CalibrationControlViewModel.CalibrationStep>{
                    // ZERO
                    new CalibrationControlViewModel.ZeroCalibrationStep
                    {
                        Title = TheGlobalization.Default.T(Properties.Resources.SensingTabZeroCalibration),
                        Description = TheGlobalization.Default.T(Properties.Resources.SensingTabCalZeroDescription),
                        Skippable = cm700d.IsSkipZeroCalibration(),
                        Execute = cm700d.DarkCalibration,
                        BitmapImage = Properties.Resources.ZeroCalibration,
                        IsVisibleCalibrationPlateId = false,
                        CalibrationPlateIdLabel = string.Empty,
                        CalibrationPlateId = string.Empty,
                    },
                };

            // The sensor's user-calibration setting decides which kind of second step is built.
            if (CanUserCalibratoin(cm700d))
            {
                calibrationSteps.Add(new CalibrationControlViewModel.UserCalibrationStep
                {
                    Title = TheGlobalization.Default.T(Properties.Resources.SensingTabUserCalibration),
                    Description = TheGlobalization.Default.T(Properties.Resources.SensingTabCalUserDescription),
                    Skippable = false,
                    Execute = cm700d.UserCalibration,
                    BitmapImage = Properties.Resources.WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = string.Empty,
                    CalibrationPlateId = string.Empty,
                });
            }
            else
            {
                calibrationSteps.Add(new CalibrationControlViewModel.WhiteCalibrationStep
                {
                    Title = TheGlobalization.Default.T(Properties.Resources.SensingTabWhiteCalibration),
                    Description = TheGlobalization.Default.T(Properties.Resources.SensingTabCalWhiteDescription),
                    Skippable = false,
                    Execute = cm700d.WhiteCalibration,
                    BitmapImage = Properties.Resources.WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = TheGlobalization.Default.T(Properties.Resources.SensingTabCalBatch),
                    CalibrationPlateId = cm700d.Status.WhiteCalibrationPlateID.DispString,
                });
            }

            return calibrationSteps;
        }

        /// <summary>
        /// Lazy iterator with no default branch. SCI yields SCI, SCE yields SCE, SCI_SCE yields SCI
        /// and then SCE, and any other mode, such as an opacity mode, yields nothing.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM700dConst.CM700dMeasurementModeEnum src)
        {
            if (src == CM700dConst.CM700dMeasurementModeEnum.SCI)
            {
                yield return SpecularComponent.SCI;
            }
            else if(src == CM700dConst.CM700dMeasurementModeEnum.SCE)
            {
                yield return SpecularComponent.SCE;
            }
            else if (src == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                yield return SpecularComponent.SCI;
                yield return SpecularComponent.SCE;
            }
        }

        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        public UserControl CreateTargetNumberWriteDestinationControl()
        {
            return new TargetNumberWriteDestinationControl();
        }

        public UserControl CreateTargetWriteToleranceControl(
            ISensorPlugin plugin,
            ISensor sensor,
            UserIlluminantCollection userIlluminantCollection,
            ListItemHistory history)
        {
            // The same static tolerance table is passed on every call. The sensor and the user
            // illuminants are not used.
            return new TargetWriteToleranceLegacyControl(_toleranceAttachedItemTable, plugin, history);
        }

        /// <summary>
        /// Reflectance and OPACITY both map to Reflectance, and any other value returns null, so
        /// callers must handle null.
        /// </summary>
        public MeasuredType ConvertMeasuredType(CM700dConst.CM700dMeasurementTypeEnum src)
        {
            MeasuredType dst = null;
            switch (src)
            {
                case CM700dConst.CM700dMeasurementTypeEnum.Reflectance:
                case CM700dConst.CM700dMeasurementTypeEnum.OPACITY:
                    dst = MeasuredType.Reflectance;
                    break;
            }
            return dst;
        }

        /// <summary>
        /// Only SAV and MAV are mapped. Any other value returns null.
        /// </summary>
        public MeasurementArea ConvertMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum src)
        {
            MeasurementArea dst = null;
            switch (src)
            {
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    dst = MeasurementArea.SAV_3mm;
                    break;
                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    dst = MeasurementArea.MAV_8mm;
                    break;
            }
            return dst;
        }

        /// <summary>
        /// Create calibration dialog
        /// </summary>
        private Window CreateDialog(ISensor cm700d)
        {
            // Unlike CreateCalibrationControl, the dialog's view model receives only the steps and
            // the skip check, with no condition collection or timings.
            var dialog = new CalibrationDialog()
            {
                DataContext = new CalibrationControlViewModel(GetSteps(cm700d), () => cm700d.IsSkipZeroCalibration())
            };

            return dialog;
        }

        /// <summary>
        /// Makes sure the device's measurement area matches the required condition, and may ask the
        /// user to change it. A demo sensor, or an area that already matches, returns true at once.
        /// With trigger set, a warning decides the result. Without it, a guide dialog is shown and
        /// the device is read again afterwards. A mismatch that remains then returns false, except
        /// during QC condition setting, where it throws.
        /// </summary>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {
            if (sensor.IsDemo)
            {
                return true;
            }

            // The real device's current area is compared against the required condition's area.
            var condition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM700dMeasurementCondition;
            var mainCondition = measurementCondition as CM700dMeasurementCondition;

            if (condition.MeasurementArea != mainCondition.MeasurementArea)
            {
                if (trigger)
                {
                    // With trigger set, the user only confirms or rejects the mismatch; the area
                    // is not read again.
                    return DisplayMeasurementAreaIncorrectWarning();
                }
                else
                {
                    if (!DisplayMeasurementAreaGuide(mainCondition.MeasurementArea))
                    {
                        return false;
                    }

                    // The area is read again because it may have changed while the guide dialog
                    // was open.
                    if ((sensor.RealSensor.ReadAndGetMeasurementCondition() as CM700dMeasurementCondition).MeasurementArea == mainCondition.MeasurementArea)
                    {
                        return true;
                    }
                    else
                    {
                        if (step == HardwareCheckStep.BeforeMeasure)
                        {
                            return false;
                        }
                        else if (step == HardwareCheckStep.QcMeasurementConditionSetting)
                        {
                            // Only during QC condition setting does a mismatch that remains become
                            // an exception instead of a false result.
                            throw new WelrevelMeasurementMaskSettingFailedException(
                                TheGlobalization.Default.T(Properties.Resources.WelrevelCannotChangeMeasurementArea)
                            );
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Non-interactive version of the area check: true for demo sensors or when the areas
        /// match, otherwise false.
        /// </summary>
        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            if (sensor.IsDemo)
            {
                return true;
            }

            var condition = sensor.RealSensor.ReadAndGetMeasurementCondition() as CM700dMeasurementCondition;
            var mainCondition = measurementCondition as CM700dMeasurementCondition;

            if (condition.MeasurementArea != mainCondition.MeasurementArea)
            {
                return false;
            }

            return true;
        }

        private bool DisplayMeasurementAreaGuide(CM700dConst.CM700dMeasurementAreaEnum to)
        {
            // The body text is filled in with the target area's enum name, for example "MAV".
            Window dialog = new MessageWindowWithImage(
                string.Format(
                    TheGlobalization.Default.T(Properties.Resources.ModifyMeasurementAreaBody),
                    to.ToString()),
                null,
                WelrevelStandardButton.OK,
                WelrevelStandardButton.OK);
            dialog.Title = TheGlobalization.Default.T(Properties.Resources.ModifyMeasurementAreaTitle);
            // The dialog is owned by the application's main window and centred on it, so
            // Application.Current must be set when this runs.
            dialog.Owner = Application.Current.MainWindow;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            bool? result = dialog.ShowDialog();

            // A closed or cancelled dialog gives null or false, and both count as false.
            return result == true;
        }

        private bool DisplayMeasurementAreaIncorrectWarning()
        {
            // Yes and No buttons are offered, with No as the default.
            Window dialog = new MessageWindow(
                TheGlobalization.Default.T(Properties.Resources.WarningTitle),
                SystemIconEnum.Warning,
                WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                WelrevelStandardButton.No,
                MessageWindowRequest.MessageLevel.Low);
            dialog.Title = TheGlobalization.Default.T(Properties.Resources.WarnMeasurementAreaIncorrect);
            dialog.Owner = Application.Current.MainWindow;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            bool? result = dialog.ShowDialog();

            return result == true;
        }

        private bool CanUserCalibratoin(ISensor sensor)
        {
            var canNext = SensorEnableOnOffEnum.Off;
            var measMode = SensorMeasModeEnum.Reflectance;
            // The Off default is overwritten by the out parameter, and the returned measurement
            // mode is not looked at.
            sensor.GetUserCalibrationEnable(out canNext, out measMode);
            return canNext == SensorEnableOnOffEnum.On;
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(
            IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false,
            bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // These members throw on every call.
            throw new NotSupportedException();
        }

        public Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This overload without a plugin throws, while the overload that takes a plugin builds the
        /// control.
        /// </summary>
        public UserControl CreateCalibrationControl(ISensor sensor, CalibrationUser use = CalibrationUser.Measurement)
        {
            throw new NotImplementedException();
        }

    }
}
