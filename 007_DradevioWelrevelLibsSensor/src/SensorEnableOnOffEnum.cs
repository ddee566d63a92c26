/*
 * Off is 0 and On is 1, so the default value is Off.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorEnableOnOffEnum
    {
        Off,
        On
    }
}
