/*
 * Same sparse numbering as TDR_DispCondColorSpaceEnum, with Lab_E 0, XYZ 4 and HunterLab 6.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDS_DispCondColorSpaceEnum : int
    {
        Lab_E,
        XYZ = 4,
        HunterLab = 6
    }
}
