/*
 * Four specular options backed by int and numbered 0 to 3, running from Sci through Sce and Xe1 to
 * Xe2.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum CDR_SpecularComponentEnum : int
    {
        Sci,
        Sce,
        Xe1,
        Xe2
    }
}
