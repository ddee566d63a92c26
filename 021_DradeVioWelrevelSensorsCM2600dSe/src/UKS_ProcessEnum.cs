/*
 * Process codes where None is 0 and so the default, while the two processes take 1 and 2.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum UKS_ProcessEnum : int
    {
        None,
        FluorescentCoefficient,
        FluorescentReflectingRateCorrectionValue
    }
}
