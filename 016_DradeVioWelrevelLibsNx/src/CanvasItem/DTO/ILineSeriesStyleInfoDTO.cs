using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Stored form of a line series style info.
    /// </summary>
    public interface ILineSeriesStyleInfoDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }

        HtLineStyle LineStyle { get; }

        double LineWidth { get; }

        Color Color { get; }

        bool Visible { get; }

        string LegendString { get; }
    }
}
