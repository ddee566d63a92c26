/*
 * Display type codes 0 to 4, in the same order as ECR_DispCondTypeEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum ECS_DispCondTypeEnum : int
    {
        ColorDiffAbsoluteValue,
        OkNg,
        ColorChart,
        SpectrumGraph,
        Evaluation
    }
}
