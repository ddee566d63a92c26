/*
 * Voltage state, with Normal at 0 (the default) and Decrease at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum STR_VoltageStateEnum : int
    {
        Normal,
        Decrease
    }
}
