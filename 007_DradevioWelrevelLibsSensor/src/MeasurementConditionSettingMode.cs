/*
 * Two modes for setting measurement conditions: full, or limited to a QC template.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum MeasurementConditionSettingMode
    {
        Full,
        QCTemplateLimit
    }
}
