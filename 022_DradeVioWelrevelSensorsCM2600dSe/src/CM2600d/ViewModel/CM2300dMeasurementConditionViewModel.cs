using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.CommonProperty;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel
{
    /// <summary>
    /// View model for the measurement condition screen of this instrument; all behaviour comes from
    /// the generic base, bound to CM2300dMeasurementCondition so the factory can hand over the
    /// typed condition without casting again.
    /// </summary>
    public class CM2300dMeasurementConditionViewModel : MeasurementConditionViewModel<CM2300dMeasurementCondition>
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="CM2300dMeasurementConditionViewModel"/> class.
        /// </summary>
        /// <param name="measurementCondition">The measurement condition.</param>
        /// <param name="useOpacityAndHaze">if set to <c>true</c> [use opacity and haze].</param>
        /// <param name="type">The type.</param>
        /// <param name="mode">The mode.</param>
        public CM2300dMeasurementConditionViewModel(CM2300dMeasurementCondition measurementCondition, bool useOpacityAndHaze, GroupTraitType type, MeasurementConditionSettingMode mode) : base(measurementCondition, useOpacityAndHaze, type, mode) { }

        #endregion



    }
}
