namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Print page orientation; Vertical is the default value zero.
    /// </summary>
    public enum PageOrientationEnum
    {
        /// <summary>
        /// Vertical.
        /// </summary>
        Vertical,

        /// <summary>
        /// Horizonta.l
        /// </summary>
        Horizontal
    }
}
