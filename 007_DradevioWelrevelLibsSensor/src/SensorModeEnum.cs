/*
 * Sensor is explicitly 0, and Demo, Sim and TriggerDemo follow as 1 to 3.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorModeEnum
    {
        Sensor = 0,
        Demo,
        Sim,
        TriggerDemo
    }
}
