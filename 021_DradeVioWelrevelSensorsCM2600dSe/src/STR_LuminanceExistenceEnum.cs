/*
 * Luminance state, with Possible at 0 (the default) and Impossible at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum STR_LuminanceExistenceEnum : int
    {
        Possible,
        Impossible
    }
}
