namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Enum of datetime by format type.
    /// </summary>
    public enum DateFormatEnum
    {
        /// <summary>
        /// No type.
        /// </summary>
        NONE,

        /// <summary>
        /// YYYYMMDDHHMMSS.
        /// </summary>
        YYYYMMDDHHMMSS,

        /// <summary>
        /// YYYYMMDDHHMM.
        /// </summary>
        YYYYMMDDHHMM,

        /// <summary>
        /// YYYYMMDD.
        /// </summary>
        YYYYMMDD
    }
}
