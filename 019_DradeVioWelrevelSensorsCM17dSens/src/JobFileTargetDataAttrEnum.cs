namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing attribute of target data.
    /// </summary>
    public enum JobFileTargetDataAttrEnum
    {
        /// <summary>
        /// Jobfile Target Data is SPECTRUM.
        /// </summary>
        SPECTRUM = 0,

        /// <summary>
        /// Jobfile Target Data is XYZ.
        /// </summary>
        XYZ = 1,

        /// <summary>
        /// Jobfile Target Data is Lab.
        /// </summary>
        LAB = 2,

        /// <summary>
        /// Jobfile Target Data is Hunter Lab.
        /// </summary>
        HLAB = 3,
    }
}
