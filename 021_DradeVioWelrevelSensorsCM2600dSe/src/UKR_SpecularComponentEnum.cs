/*
 * Specular values Sci at 0 and Sce at 1, numbered like the other specular enums.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UKR_SpecularComponentEnum : int
    {
        Sci,
        Sce
    }
}
