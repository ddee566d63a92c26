using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO
{
    /// <summary>
    /// Stored form of a graph's center point.
    /// </summary>
    public interface IGraphCenterDataDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
