using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Stored form of an information caption label.
    /// </summary>
    public interface IHtInformationCaptionLabelDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }
    }
}
