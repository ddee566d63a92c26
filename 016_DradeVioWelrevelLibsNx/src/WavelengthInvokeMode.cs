namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Wavelength invoke mode.
    /// </summary>
    public enum WavelengthInvokeMode
    {
        /// <summary>
        /// Warning.
        /// </summary>
        Warning,

        /// <summary>
        /// Expired.
        /// </summary>
        Expired
    }
}
