namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// StepNum is read-only and runs from 0 to 9, so at most ten steps can be numbered.
    /// </summary>
    public interface IJobStep
    {
        /// <summary>
        /// [Read-Only][49h] Setting number
        /// 0 to 9
        /// </summary>
        int StepNum { get; }

        /// <summary>
        /// [Write and Read][00h] Setting type
        /// </summary>
        JobStepTypeEnum StepType { get; }
    }
}
