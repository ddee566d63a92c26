namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing observer.
    /// </summary>
    public enum JobFileObserverEnum
    {
        /// <summary>   
        /// Use observer 2 degree.
        /// </summary>
        Deg2 = 0,
        /// <summary>   
        /// Use observer 10 degree.
        /// </summary>
        Deg10= 1,
    }
}
