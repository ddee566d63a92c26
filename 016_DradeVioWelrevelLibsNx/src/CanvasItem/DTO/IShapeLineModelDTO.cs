namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Stored form of a shape line model.
    /// </summary>
    public interface IShapeLineModelDTO : ICanvasItemModelDTO
    {
    }
}
