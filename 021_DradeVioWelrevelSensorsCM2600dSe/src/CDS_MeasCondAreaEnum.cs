/*
 * Mirrors CDR_MeasCondAreaEnum: Mav is 0 and Sav is 1, so default(CDS_MeasCondAreaEnum) is Mav.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum CDS_MeasCondAreaEnum : int
    {
        Mav,
        Sav
    }
}
