/*
 * Tolerance values Box at 0 and Oval at 1, as in TDR_ToleranceEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDS_ToleranceEnum : int
    {
        Box,
        Oval
    }
}
