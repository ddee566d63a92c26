namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing component for measurement.
    /// </summary>
    public enum JobFileSpecularComponentEnum
    {
        /// <summary>
        /// Measurement SCI.
        /// </summary>
        SCI = 0,
        /// <summary>
        /// Measurement SCE.
        /// </summary>
        SCE = 1,
        /// <summary>
        /// Measurement SCI/SCE.
        /// </summary>
        SCI_SCE = 2,
    }
}
