/*
 * Single-member geometry enum, where Geo_d8 is 0 and therefore also the default.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum IDR_GeometryEnum : int
    {
        Geo_d8
    }
}
