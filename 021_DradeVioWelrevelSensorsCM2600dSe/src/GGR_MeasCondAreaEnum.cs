/*
 * Area values Mav at 0 and Sav at 1, numbered like the other area enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum GGR_MeasCondAreaEnum : int
    {
        Mav,
        Sav
    }
}
