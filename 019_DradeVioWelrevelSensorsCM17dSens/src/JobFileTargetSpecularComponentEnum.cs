namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing component for measurement.
    /// </summary>
    public enum JobFileTargetSpecularComponentEnum
    {
        /// <summary>
        /// Measurement SCI.
        /// </summary>
        SCI = 1,
        /// <summary>
        /// Measurement SCE.
        /// </summary>
        SCE = 2,
        /// <summary>
        /// Measurement SCI/SCE.
        /// </summary>
        SCI_SCE = 3,
    }
}
