/*
 * Exposes whether the sensor runs as a device, in demo, in simulation or in trigger demo.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorMode
    {
        SensorModeEnum Mode { get; }
    }
}
