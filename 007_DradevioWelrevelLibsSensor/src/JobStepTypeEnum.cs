/*
 * Classifies a job step as operation (0) or result (1), with -1 for unknown.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum JobStepTypeEnum
    {
        Unknown = -1,
        OPERATION = 0,
        RESULT = 1,
    }
}
