using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of an axis value label.
    /// </summary>
    public interface IHtAxisLabelDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
