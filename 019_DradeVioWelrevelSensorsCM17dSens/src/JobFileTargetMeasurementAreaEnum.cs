namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing measurement area.
    /// </summary>
    public enum JobFileTargetMeasurementAreaEnum
    {
        /// <summary>   
        /// SAV.
        /// </summary>
        SAV = 1,
        /// <summary>   
        /// MAV.
        /// </summary>
        MAV = 4,
    }
}
