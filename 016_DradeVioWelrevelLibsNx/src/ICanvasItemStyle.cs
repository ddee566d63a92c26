using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Canvas item style interface.
    /// </summary>
    public interface ICanvasItemStyle
    {
        /// <summary>
        /// Item id.
        /// </summary>
        CanvasItemCode ItemId { get; }

        /// <summary>
        /// Style id of item icon.
        /// </summary>
        string ItemIconStyleId { get; }

        /// <summary>
        /// Custom style id of item.
        /// </summary>
        string ItemCustomStyleId { get; }

        /// <summary>
        /// Display string.
        /// </summary>
        string DisplayString { get; }

        /// <summary>
        /// Object type.
        /// </summary>
        CanvasObjectType ObjectType { get; }
    }
}
