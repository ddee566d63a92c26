using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// A canvas item model that tells its item type.
    /// </summary>
    public interface ITypedCanvasItemModel
    {
        /// <summary>
        /// Item type.
        /// </summary>
        CanvasItemCode ItemType { get; }
    }
}
