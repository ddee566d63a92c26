namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Tab type.
    /// </summary>
    public enum MeasurementTypeControlType
    {
        /// <summary>
        /// Item color tab.
        /// </summary>
        Color,

        /// <summary>
        /// Gloss tab.
        /// </summary>
        Gloss,

        /// <summary>
        /// Image tab.
        /// </summary>
        Image
    }
}
