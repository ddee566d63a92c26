namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing measurement area.
    /// </summary>
    public enum JobFileMeasurementAreaEnum
    {
        /// <summary>   
        /// MAV.
        /// </summary>
        MAV = 0,
        /// <summary>   
        /// SAV.
        /// </summary>
        SAV = 1,
    }
}
