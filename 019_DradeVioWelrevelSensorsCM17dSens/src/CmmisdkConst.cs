namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Marker values of the CMMISDK structures that the CM-17d series reads.
    /// </summary>
    public static class CmmisdkConst
    {
        /// <summary>
        /// Padding byte of the SDK's fixed-length names and comments.
        /// </summary>
        public const byte CMMISDK_NULL_MARK = 0;

        /// <summary>
        /// Unused slot of a target's group list.
        /// </summary>
        public const int CMMISDK_TARGETGROUP_NONE = 0;

        /// <summary>
        /// Unused slot of a selected-tolerance list.
        /// </summary>
        public const int TABLE_ID_NOT_FOUND = 0;

        /// <summary>
        /// Whether a job step measures on from the previous or into the next step.
        /// </summary>
        public enum CmmisdkContinuousMeasurementEnum
        {
            Disable = 0,
            Enable = 1
        }
    }
}
