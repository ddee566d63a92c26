/*
 * Names the hardware-check points: two for measurement and two for calibration.
 */
namespace DradeVio.Welrevel.Libs.Runtime
{
    public enum HardwareCheckStep
    {
        // Measurement
        BeforeMeasure,
        MeasurementConditionSetting,

        // Calibration
        BeforeMeasureAndSetMeasurementCondition,
        QcMeasurementConditionSetting
    }
}
