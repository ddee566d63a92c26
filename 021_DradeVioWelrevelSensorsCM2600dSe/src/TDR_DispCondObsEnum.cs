/*
 * Observer codes with Angle10 at 0 and Angle2 at 1, like the other observer enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDR_DispCondObsEnum : int
    {
        Angle10,
        Angle2
    }
}
