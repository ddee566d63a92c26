/*
 * Observer codes with Angle10 at 0 and Angle2 at 1, as in TDR_DispCondObsEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDS_DispCondObsEnum : int
    {
        Angle10,
        Angle2
    }
}
