using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of an axis.
    /// </summary>
    public interface IHtAxisDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
