/*
 * Supplies the WPF pieces a host application needs for this sensor: a shared table of tolerance
 * limits, a serial port picker, measurement condition view models, fixed serial communication
 * settings, and calibration dialogs and controls. CreateCalibrationControl reads the sensor's
 * current measurement condition and expands its specular component into one reflectance
 * calibration condition per SCI or SCE. It pairs those conditions with the step list from
 * GetSteps. CreateCalibrationDialog uses the same steps but no calibration conditions. The static
 * tolerance table is the only state; every instance hands out the same dictionary, both from
 * GetToleranceAttachedItemTable and to the tolerance write control. Several members only throw
 * NotSupportedException, return empty placeholders or return true.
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
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF
{
    /// <summary>
    /// Implements both the WPF and the general factory interfaces. It holds no instance fields, so
    /// instances differ in nothing and all of them share the static table below.
    /// </summary>
    internal class CM2300dSensorWindowFactory : ISensorWindowFactoryWPF, ISensorWindowFactory
    {

        #region Fields, Properties

        /// <summary>
        /// Keyed by integer item code. Most entries give a positive band of 0.1 to 20.0 for the
        /// upper limit and the mirrored band of -20.0 to -0.1 for the lower limit. The -1302 and
        /// -1303 entries use the narrower 0.001 to 0.2 band and a different inputFormat string.
        /// Keys -6000 to -6004 and 2100 use the single limitLower/limitUpper form instead. The
        /// field is readonly, but the dictionary itself is mutable, so any caller's change is seen
        /// by every instance.
        /// </summary>
        private static readonly Dictionary<int, ToleranceAdditionalInfoProperties> _toleranceAttachedItemTable = new Dictionary<int, ToleranceAdditionalInfoProperties>
        {
            { -2802, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3031, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3032, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3033, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3041, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3042, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -3043, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1202, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1203, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1601, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1602, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1603, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1101, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1102, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1103, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2601, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2610, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2202, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2201, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2210, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1001, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1002, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1003, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2301, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -2302, new ToleranceAdditionalInfoProperties(upperLimitUpper:20.0, upperLimitLower:0.1, lowerLimitUpper:-0.1, lowerLimitLower:-20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -1302, new ToleranceAdditionalInfoProperties(upperLimitUpper:0.2, upperLimitLower:0.001, lowerLimitUpper:-0.001, lowerLimitLower:-0.2,inputFormat: "dab13091-b58b-4336-bd74-89f0db9a979e") },
            { -1303, new ToleranceAdditionalInfoProperties(upperLimitUpper:0.2, upperLimitLower:0.001, lowerLimitUpper:-0.001, lowerLimitLower:-0.2,inputFormat: "dab13091-b58b-4336-bd74-89f0db9a979e") },
            { -6001, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -6003, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -6000, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -6002, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { -6004, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
            { 2100, new ToleranceAdditionalInfoProperties(limitLower:0.1, limitUpper:20.0,inputFormat: "abccd49b-4a94-4642-a039-9d2b52ba202b") },
        };
        #endregion

        #region Implements ISensorWindowFactoryWPF
        public Dictionary<int, ToleranceAdditionalInfoProperties> GetToleranceAttachedItemTable()
        {
            // Returns the shared static instance by reference, not a copy.
            return _toleranceAttachedItemTable;
        }

        public ConnectionSettingsControl CreateConnectionSettingsControl(ISensorArg args)
        {
            // The as cast yields null for a null argument or any non-serial argument type.
            var serialArg = args as SerialSensorArg;
            // In that case an empty port name is passed, so no port is preselected by name.
            var com = serialArg != null ? serialArg.ComPort : string.Empty;
            return new ComPortSelectionControl(isExcludeBLE: false, selectedPortName: com);
        }

        public UserControl CreateStatusControl(ISensor sensor)
        {
            // Returns a blank control rather than null, so callers always get a usable status
            // area.
            return new UserControl();
        }

        public List<System.Windows.Controls.MenuItem> CreateSensorMenuItems(ISensor sensor, ISensorPlugin plugin)
        {
            // Returns an empty list, so the sensor adds no menu items of its own.
            return new List<System.Windows.Controls.MenuItem>();
        }

        public Window CreateCalibrationDialog(ISensor sensor)
        {
            // Delegates to CreateDialog, which builds the calibration steps but no calibration
            // measurement conditions.
            return CreateDialog(sensor);
        }

        public UserControl CreateFinderImageControl(ISensor sensor)
        {
            throw new NotSupportedException();
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, DeviceFirmwareVersion firmwareVersion = null, bool showAutoMeasAreaSetting = false)
        {
            // The as cast yields null for any other condition type. The assertion below checks
            // this before the view model is built from mc.
            var mc = measurementCondition as CM2300dMeasurementCondition;
            WelrevelAssert.Assert(mc != null, "Error.2710", "Incorrect measurement condition instance: must be instance of DradeVio.Welrevel.Sensors.CM2300dSensor.CM2300dMeasurementCondition");
            // The canUseUvAdjust, sensor, firmwareVersion and showAutoMeasAreaSetting arguments
            // are not used by this sensor's view model.
            return new CM2300dMeasurementConditionViewModel(mc, isUseOpacityAndHaze, type, mode);
        }

        public IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(IMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor = null, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full, DeviceFirmwareVersion firmwareVersion = null)
        {
            // Only four arguments are forwarded, so isUseOpacityAndHaze and type fall back to
            // their defaults of true and GroupTraitType.None, and firmwareVersion is dropped.
            return CreateMeasurementConditionViewModel(measurementCondition, canUseUvAdjust, sensor, mode);
        }

        public UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0)
        {
            // The fourth argument is passed as the literal 15 for this sensor.
            return new MeasurementConditionControlView(viewModel, isReadOnly, columnTitleWidth, 15);
        }

        public IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false)
        {
            // The settings are fixed at 9600 baud, eight data bits, no parity, two stop bits and
            // XON/XOFF handshake; the isBluetooth argument is not consulted.
            return new InstrumentCommunicationSettingsOptionLegacyAViewModel()
            {
                SelectedBaudrate = InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600,
                SelectedDataBits = InstrumentCommunicationSettingsOptionViewModel.DataBits.Eight,
                SelectedParity = InstrumentCommunicationSettingsOptionViewModel.Parity.None,
                SelectedStopBits = InstrumentCommunicationSettingsOptionViewModel.StopBits.Two,
                SelectedHandshake = InstrumentCommunicationSettingsOptionViewModel.Handshake.XOnXOff
            };
        }

        public CalibrationMeasurementConditionCollection CreateCalibrationMeasurementConditionCollection(ISensor sensor, IMeasurementCondition measurementCondition, CalibrationUser user)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// <see cref="ISensorWindowFactoryWPF.CreateCalibrationControl"/>
        /// </summary>
        public UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement)
        {
            // The condition is read from the sensor on every call. If the sensor returns a
            // different type, the cast gives null and the first property access below throws
            // NullReferenceException.
            var cm2300dVM = sensor.ReadAndGetMeasurementCondition() as CM2300dMeasurementCondition;
            var mcList = new List<CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition>();

            // ConvertSpecularComponent yields one value for SCI or SCE and two for SCI_SCE, in the
            // order SCI then SCE. Any other value yields nothing, which leaves the collection
            // empty. For example, SCI_SCE produces two conditions that differ only in
            // SpecularComponent.
            foreach (var sc in ConvertSpecularComponent(cm2300dVM.SpecularComponent))
            {
                // MeasurementArea comes from ConvertMeasurementArea, which gives null for every
                // area except MAV.
                mcList.Add(new CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition()
                {
                    MeasurementType = MeasuredType.Reflectance,
                    MeasurementArea = ConvertMeasurementArea(cm2300dVM.MeasurementArea),
                    SpecularComponent = sc,
                    UvCondition = UvCondition.Full,
                    UvCut = UvCutEnum.Unknown
                });
            }
            var condition = new CalibrationMeasurementConditionCollection(mcList);

            // Both calibration durations come from the plugin, not the sensor, and are passed
            // straight into the view model.
            var whiteCalibrationMsec = plugin.WhiteCalibrationMsec;
            var whiteCalibrationWavelengthAAMsec = plugin.WhiteCalibrationWavelengthAAMsec;

            // Skip is passed as a lambda, so IsSkipZeroCalibration is queried whenever the view
            // model calls it. The Skippable flags inside GetSteps, by contrast, are captured once
            // when the steps are built.
            return new CalibrationControl
            {
                DataContext = new CalibrationControlViewModel(GetSteps(sensor), condition, whiteCalibrationMsec, whiteCalibrationWavelengthAAMsec, () => sensor.IsSkipZeroCalibration())
            };
        }

        public ReadSamplesSettingsViewModel CreateReadSamplesSettingsViewModel(ISensorPlugin plugin)
        {
            // Only the plugin's IsUseSdk flag is used to configure the view model.
            return new ReadSamplesSettingsViewModel(plugin.IsUseSdk);
        }

        public System.Windows.Controls.UserControl CreateTargetNumberWriteDestinationControl()
        {
            // The control's ViewModel is already available right after construction, so it can be
            // adjusted before the control is returned.
            var c = new TargetNumberWriteDestinationControl();

            //ターゲット番号を変更できない
            c.ViewModel.IsEnabledTargetNumber = false;

            return c;
        }

        public UserControl CreateTargetWriteToleranceControl(ISensorPlugin plugin, ISensor sensor, UserIlluminantCollection userIlluminantCollection, ListItemHistory history)
        {
            // Passes the shared table itself. The sensor and userIlluminantCollection arguments
            // are not used.
            return new TargetWriteToleranceLegacyControl(_toleranceAttachedItemTable, plugin, history);
        }

        public MeasurementArea ConvertMeasurementArea(CM2600dSensor.CM2600d.CM2600dConst.CM2600dMeasurementAreaEnum src)
        {
            // Starts as null and is replaced only for MAV, so every other area value returns null.
            MeasurementArea dst = null;
            if (src == CM2600dSensor.CM2600d.CM2600dConst.CM2600dMeasurementAreaEnum.MAV)
            {
                // MAV is mapped to the 8 mm area; this is the only area mapping this method makes.
                dst = MeasurementArea.MAV_8mm;
            }
            return dst;
        }

        /// <summary>
        /// An iterator method: nothing runs until the result is enumerated, and an unmatched enum
        /// value ends the sequence empty.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM2600dSensor.CM2600d.CM2600dConst.CM2600dSpecularComponentEnum src)
        {
            switch (src)
            {
                case CM2600dSensor.CM2600d.CM2600dConst.CM2600dSpecularComponentEnum.SCI:
                    yield return SpecularComponent.SCI;
                    break;
                case CM2600dSensor.CM2600d.CM2600dConst.CM2600dSpecularComponentEnum.SCE:
                    yield return SpecularComponent.SCE;
                    break;
                // The combined setting expands into both components, SCI first, and this fixes the
                // order of the calibration conditions built from it.
                case CM2600dSensor.CM2600d.CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE:
                    yield return SpecularComponent.SCI;
                    yield return SpecularComponent.SCE;
                    break;
            }
        }

        #endregion

        #region Private methods



        /// <summary>
        /// Unlike CreateCalibrationControl, this dialog's view model gets no calibration condition
        /// collection or calibration durations, only the steps and the skip delegate.
        /// </summary>
        private Window CreateDialog(ISensor cm2300d)
        {
            var dialog = new CalibrationDialog();
            // The skip check is deferred in a lambda, so it reflects the sensor's state when the
            // view model calls it.
            var vm = new CalibrationControlViewModel(GetSteps(cm2300d), () => { return cm2300d.IsSkipZeroCalibration(); });
            dialog.DataContext = vm;
            return dialog;
        }

        /// <summary>
        /// Builds the steps in a fixed order: zero, then white, then user calibration only when the
        /// sensor reports it enabled. Each Execute lambda calls the sensor only when the step runs.
        /// </summary>
        private IEnumerable<CalibrationControlViewModel.CalibrationStep> GetSteps(ISensor CM2300d)
        {
            var steps = new List<CalibrationControlViewModel.CalibrationStep>();
            // Skippable is read from the sensor once, here. If the sensor's answer changes later,
            // this step keeps the old value.
            steps.Add(new CalibrationControlViewModel.ZeroCalibrationStep()
            {
                Title = TheGlobalization.Default.T("ZERO Calibration"),
                Description = TheGlobalization.Default.T("Insert the ZERO Calibration Plate and press the BUTTON."),
                Skippable = CM2300d.IsSkipZeroCalibration(),
                Execute = () => { CM2300d.DarkCalibration(); },
                BitmapImage = Properties.Resources.ZeroCalibration,
                IsVisibleCalibrationPlateId = false,
                CalibrationPlateIdLabel = string.Empty,
                CalibrationPlateId = string.Empty
            });
            // The white step is never skippable. Its plate ID is read from the sensor status at
            // build time, so later changes on the device are not shown.
            steps.Add(new CalibrationControlViewModel.WhiteCalibrationStep
            {
                Title = TheGlobalization.Default.T("WHITE Calibration"),
                Description = TheGlobalization.Default.T("Insert the WHITE Calibration Plate and press the BUTTON."),
                Skippable = false,
                Execute = () => { CM2300d.WhiteCalibration(); },
                BitmapImage = Properties.Resources.WhiteCalibration,
                IsVisibleCalibrationPlateId = true,
                CalibrationPlateIdLabel = TheGlobalization.Default.T("Calibration plate ID"),
                CalibrationPlateId = CM2300d.Status.WhiteCalibrationPlateID.DispString
            });
            // Asks the sensor each time the steps are built, so the user step appears or
            // disappears with the device's current setting.
            if (CanUserCalibratoin(CM2300d))
            {
                // Reuses the white plate instruction and image. The plate ID area is shown, but
                // its label and ID are left empty.
                steps.Add(new CalibrationControlViewModel.UserCalibrationStep()
                {
                    Title = TheGlobalization.Default.T("USER Calibration"),
                    Description = TheGlobalization.Default.T("Insert the WHITE Calibration Plate and press the BUTTON."),
                    Skippable = false,
                    Execute = () => { CM2300d.UserCalibration(); },
                    BitmapImage = Properties.Resources.WhiteCalibration,
                    IsVisibleCalibrationPlateId = true,
                    CalibrationPlateIdLabel = string.Empty,
                    CalibrationPlateId = string.Empty
                });

            }
            return steps;
        }

        /// <summary>
        /// Always reports success without checking the sensor, the condition or the step.
        /// </summary>
        public bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step)
        {

            return true;
        }

        /// <summary>
        /// Always returns true regardless of arguments, so callers never see a hardware mismatch
        /// for this sensor.
        /// </summary>
        public bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0)
        {
            return true;
        }

        /// <summary>
        /// Only the enable flag decides the result; the measurement mode output is read but never
        /// used.
        /// </summary>
        private bool CanUserCalibratoin(ISensor sensor)
        {
            SensorEnableOnOffEnum userCalibrationEnable;
            SensorMeasModeEnum userCalibrationMode;
            sensor.GetUserCalibrationEnable(out userCalibrationEnable, out userCalibrationMode);
            return userCalibrationEnable == SensorEnableOnOffEnum.On;
        }

        #endregion

        public IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(IMeasurementCondition measurementCondition, ISensor sensor = null, bool isReadOnly = false, bool isUseOpacityAndHaze = true, bool isOnlySpecularComponent = false)
        {
            // Job-specific condition view models are not provided for this sensor.
            throw new NotSupportedException();
        }

        public System.Windows.Window CreateInstrumentSettingsDialog(ISensor sensor, Action<Exception> errorAction)
        {
            // No instrument settings dialog is provided; the errorAction is never invoked.
            throw new NotSupportedException();
        }

        public UserControl CreateCalibrationControl(ISensor sensor, CalibrationUser use = CalibrationUser.Measurement)
        {
            // This overload without a plugin throws, while the overload that takes a plugin builds
            // a working control.
            throw new NotSupportedException();
        }
    }
}
