using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of a value that is set either automatically or manually.
    /// </summary>
    /// <typeparam name="T">Type of the values.</typeparam>
    public interface IHtAutoOrManualDTO<T> : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
