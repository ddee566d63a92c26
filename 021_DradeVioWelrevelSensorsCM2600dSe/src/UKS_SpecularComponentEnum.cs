/*
 * Specular values Sci at 0 and Sce at 1, as in UKR_SpecularComponentEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UKS_SpecularComponentEnum : int
    {
        Sci,
        Sce
    }
}
