/*
 * Averaging codes whose int is the position, not the count, so Times_8 equals 3.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum ECR_MeasAutoAveTimesEnum : int
    {
        Times_1,
        Times_3,
        Times_5,
        Times_8
    }
}
