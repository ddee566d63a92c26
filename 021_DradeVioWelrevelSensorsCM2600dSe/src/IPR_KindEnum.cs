/*
 * Kind values backed by int, with Cie94 at 0 and Cie00 at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum IPR_KindEnum : int
    {
        Cie94,
        Cie00
    }
}
