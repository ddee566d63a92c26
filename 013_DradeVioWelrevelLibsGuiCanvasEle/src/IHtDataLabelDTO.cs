using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of a data label.
    /// </summary>
    public interface IHtDataLabelDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
