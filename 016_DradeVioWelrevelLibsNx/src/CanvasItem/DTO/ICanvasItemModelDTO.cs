using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Stored form of a canvas item model.
    /// </summary>
    public interface ICanvasItemModelDTO : IWelrevelSerializable
    {
        /// <summary>
        /// Version of the stored format.
        /// </summary>
        int Version { get; }

        /// <summary>
        /// Item type.
        /// </summary>
        CanvasItemCode ItemType { get; }

        /// <summary>
        /// Object type.
        /// </summary>
        CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Z order.
        /// </summary>
        int ZOrder { get; }
    }
}
