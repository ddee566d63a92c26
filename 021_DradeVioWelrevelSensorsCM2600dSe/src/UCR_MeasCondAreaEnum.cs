/*
 * Area values Mav at 0 and Sav at 1, like the other area enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UCR_MeasCondAreaEnum : int
    {
        Mav,
        Sav
    }
}
