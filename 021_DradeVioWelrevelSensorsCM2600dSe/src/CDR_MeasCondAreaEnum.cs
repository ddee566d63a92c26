/*
 * Area choice backed by int, with Mav as 0 and Sav as 1, numbered the same as
 * CDS_MeasCondAreaEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum CDR_MeasCondAreaEnum : int
    {
        Mav,
        Sav
    }
}
