namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// A canvas item model with a size.
    /// </summary>
    public interface ISizeModel
    {
        /// <summary>
        /// Height of view pixel.
        /// </summary>
        double Height_Px { get; set; }

        /// <summary>
        /// Width of view pixel.
        /// </summary>
        double Width_Px { get; set; }
    }
}
