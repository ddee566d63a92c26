namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Stored form of a shape rectangle model.
    /// </summary>
    public interface IShapeRectangleModelDTO : ICanvasItemModelDTO
    {
    }
}
