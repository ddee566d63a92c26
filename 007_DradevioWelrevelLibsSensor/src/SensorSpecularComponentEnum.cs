/*
 * None is 0, SCI is 1 and SCE is 2, so the default reads as None.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorSpecularComponentEnum
    {
        None,
        SCI,
        SCE
    }
}
