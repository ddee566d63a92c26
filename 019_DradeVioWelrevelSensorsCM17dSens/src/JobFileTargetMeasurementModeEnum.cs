namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing measurement mode.
    /// </summary>
    public enum JobFileTargetMeasurementModeEnum
    {
        /// <summary>   
        /// COLOR_AND_GLOSS.
        /// </summary>
        COLOR_AND_GLOSS = 6,
        /// <summary>   
        /// COLOR_ONLY.
        /// </summary>
        COLOR_ONLY = 7,
        /// <summary>   
        /// GLOSS_ONLY.
        /// </summary>
        GLOSS_ONLY = 8,
    }
}
