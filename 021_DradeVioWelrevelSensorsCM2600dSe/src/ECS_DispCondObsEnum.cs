/*
 * Observer codes matching ECR_DispCondObsEnum, with Angle10 at 0 and Angle2 at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum ECS_DispCondObsEnum : int
    {
        Angle10,
        Angle2
    }
}
