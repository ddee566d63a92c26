/*
 * Numbering starts at 1, so a zero value matches no member.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorMeasModeEnumForWhiteCalibrationSetting
    {
        Reflectance = 1,
        Transmittance = 2,
        Gloss = 3
    }
}
