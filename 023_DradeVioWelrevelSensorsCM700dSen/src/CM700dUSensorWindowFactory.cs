/*
 * Builds the CM700dU measurement-condition view models and inherits the rest from
 * CM700dSensorWindowFactory. Both methods hide the base methods of the same signature, require a
 * CM700dUMeasurementCondition and return a CM700dUMeasurementConditionViewModel around it.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.ViewModel;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
    /// <summary>
    /// Window factory of the CM700dU. Its condition holds the CM700d enums, so the conversions and views
    /// are the CM700d factory's; only the condition view models are its own.
    /// </summary>
    public class CM700dUSensorWindowFactory : CM700dSensorWindowFactory, ISensorWindowFactoryWPF, ISensorWindowFactory
    {
        /// <summary>
        /// A caller holding this object as CM700dSensorWindowFactory reaches the base method,
        /// because this one hides it and does not override it. The interfaces listed again on the
        /// class map to this method wherever they declare this signature.
        /// </summary>
        public new IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel
            (IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false)
        {
            var condition = measurementCondition as CM700dUMeasurementCondition;
            // The as-cast above yields null for null or for any other condition class, so this
            // assert is the only type check before the view model is built.
            WelrevelAssert.Assert(condition != null);

            // Only the condition, isUseOpacityAndHaze, type and mode shape the view model.
            return new CM700dUMeasurementConditionViewModel(condition, isUseOpacityAndHaze, type, mode);
        }

        public new IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel
            (IMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None)
        {
            var condition = measurementCondition as CM700dUMeasurementCondition;
            WelrevelAssert.Assert(condition != null);

            // This overload passes the analyzer and editItems to the view model and takes no
            // setting mode.
            return new CM700dUMeasurementConditionViewModel(condition, analyzer, editItems, isUseOpacityAndHaze, type);
        }
    }
}
