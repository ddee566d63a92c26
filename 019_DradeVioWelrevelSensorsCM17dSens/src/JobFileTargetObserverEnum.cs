namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing observer.
    /// </summary>
    public enum JobFileTargetObserverEnum
    {
        /// <summary>
        /// No observer.
        /// </summary>
        OBS_NONE = 0,

        /// <summary>
        /// Use observer 2 degree.
        /// </summary>
        OBS_02 = 2,

        /// <summary>
        /// Use observer 10 degree.
        /// </summary>
        OBS_10 = 10,
    }
}
