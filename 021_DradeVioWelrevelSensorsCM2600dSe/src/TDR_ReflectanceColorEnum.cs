/*
 * Two output kinds backed by int, with Reflectance at 0 and Color at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDR_ReflectanceColorEnum : int
    {
        Reflectance,
        Color
    }
}
