namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Stored form of a trend graph model.
    /// </summary>
    public interface ITrendGraphModelDTO : ICanvasItemModelDTO
    {
    }
}
