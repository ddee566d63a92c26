namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// image display type.
    /// </summary>
    public enum ImageDisplayTypeEnum
    {
        /// <summary>
        /// Target image.
        /// </summary>
        Target,

        /// <summary>
        /// Simplae image
        /// </summary>
        Sample,

        /// <summary>
        /// Image
        /// </summary>
        Image,

        /// <summary>
        /// Target image for sample viewer.
        /// </summary>
        SampleViewerTarget,

        /// <summary>
        /// Sample image for sample viewer.
        /// </summary>
        SampleViewerSample,

        /// <summary>
        /// No image.
        /// </summary>
        None
    }
}
