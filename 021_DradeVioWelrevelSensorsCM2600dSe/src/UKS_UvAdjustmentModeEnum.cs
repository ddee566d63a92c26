/*
 * Adjustment modes 0 to 4 in the same order as UKR_UvAdjustmentModeEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UKS_UvAdjustmentModeEnum : int
    {
        Profile,
        WI,
        TintAndWI,
        ISOBrightness,
        GanzGrieser
    }
}
