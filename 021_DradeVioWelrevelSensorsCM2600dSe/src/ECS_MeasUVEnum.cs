/*
 * UV codes Normal 0, Cut 1 and Adjust 2, as in ECR_MeasUVEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum ECS_MeasUVEnum : int
    {
        Normal,
        Cut,
        Adjust
    }
}
