namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing data type of target data.
    /// </summary>
    public enum JobFileTargetDataTypeEnum
    {
        /// <summary>
        /// Jobfile Target Data Type is SPECTRAL.
        /// </summary>
        SPECTRAL = 1,

        /// <summary>
        /// Jobfile Target Data Type is COLORIMETRIC.
        /// </summary>
        COLORIMETRIC = 2,
    }
}
