/*
 * Six mode values, 0 through 5, in the same order and numbering as CPR_MeasCondModeEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum CPS_MeasCondModeEnum : int
    {
        Sci,
        SciSce,
        SciSciut,
        SciSceScicutScecut,
        SciScicutSciadjust,
        SciSceScicutScecutSciadjustSceadjust
    }
}
