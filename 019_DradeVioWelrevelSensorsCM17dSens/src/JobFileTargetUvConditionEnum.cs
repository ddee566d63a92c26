namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// UV compensation type
    /// </summary>
    public enum JobFileTargetUvConditionEnum
    {
        /// <summary>
        /// Cut 400 Light.
        /// </summary>
        Full = 1,

        /// <summary>
        /// Cut the influence of fluorescent agents.
        /// </summary>
        Cut400 = 2,

        /// <summary>
        /// Adjust the amount by which blue is biased in a sample.
        /// </summary>
        Adjust = 8,

        /// <summary>
        /// Cut 400 Light + Cut the influence of fluorescent agents.
        /// </summary>
        Full_Cut400 = 12,
    }
}
