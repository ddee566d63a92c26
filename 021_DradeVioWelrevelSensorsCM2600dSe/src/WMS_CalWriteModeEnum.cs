/*
 * Write mode with On at 0 and Off at 1, so default(WMS_CalWriteModeEnum) is On.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum WMS_CalWriteModeEnum : int
    {
        On,
        Off
    }
}
