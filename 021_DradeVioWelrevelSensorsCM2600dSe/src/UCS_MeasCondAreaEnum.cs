/*
 * Area values Mav at 0 and Sav at 1, as in UCR_MeasCondAreaEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UCS_MeasCondAreaEnum : int
    {
        Mav,
        Sav
    }
}
