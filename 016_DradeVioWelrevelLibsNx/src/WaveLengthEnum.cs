namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Wavelength range.
    /// </summary>
    public enum WaveLengthEnum
    {
        /// <summary>
        /// From 360nm to 740nm.
        /// </summary>
        From360_To740,

        /// <summary>
        /// From 400nm to 700nm.
        /// </summary>
        From400_To700
    }
}
