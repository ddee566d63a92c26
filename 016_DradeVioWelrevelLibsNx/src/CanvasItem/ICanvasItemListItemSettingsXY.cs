using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ListItem settings interface
    /// </summary>
    public interface ICanvasItemListItemSettingsXY
    {
        /// <summary>
        /// Get list item X.
        /// </summary>
        ListItemCollection GetListItemX();

        /// <summary>
        /// Get list item Y.
        /// </summary>
        ListItemCollection GetListItemY();

        /// <summary>
        /// UpdateDataX
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateDataX(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo);

        /// <summary>
        /// UpdateDataY
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateDataY(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo);
    }
}
