/*
 * UV codes Normal 0, Cut 1 and Adjust 2, like the other UV enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDR_MeasUVEnum : int
    {
        Normal,
        Cut,
        Adjust
    }
}
