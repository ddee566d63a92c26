/*
 * None is 0 and so is the default value; CannotConvertDate is the only error.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorErrorCodeEnum
    {
        None,
        CannotConvertDate
    }
}
