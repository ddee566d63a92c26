namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// A canvas item model placed on the canvas.
    /// </summary>
    public interface IPositionModel
    {
        /// <summary>
        /// Z order.
        /// </summary>
        int ZOrder { get; set; }

        /// <summary>
        /// Position in canvas X pixel.
        /// </summary>
        double PositionX_Px { get; set; }

        /// <summary>
        /// Position in canvas Y pixel.
        /// </summary>
        double PositionY_Px { get; set; }
    }
}
