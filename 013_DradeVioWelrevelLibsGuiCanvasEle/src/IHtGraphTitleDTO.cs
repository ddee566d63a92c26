using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of a graph title.
    /// </summary>
    public interface IHtGraphTitleDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
