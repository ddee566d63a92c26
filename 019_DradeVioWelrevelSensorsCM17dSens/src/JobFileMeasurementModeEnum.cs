namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{

    /// <summary>
    /// Enum representing measurement mode.
    /// </summary>
    public enum JobFileMeasurementModeEnum
    {
        /// <summary>   
        /// COLOR_ONLY.
        /// </summary>
        COLOR_ONLY = 1,
    }
}
