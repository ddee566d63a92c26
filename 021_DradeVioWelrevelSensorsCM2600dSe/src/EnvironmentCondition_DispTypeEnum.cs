/*
 * Public display type values 0 to 4, numbered like ECR_DispCondTypeEnum and ECS_DispCondTypeEnum.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public enum EnvironmentCondition_DispTypeEnum : int
    {
        ColorDiffAbsoluteValue,
        OkNg,
        ColorChart,
        SpectrumGraph,
        Evaluation
    }
}
