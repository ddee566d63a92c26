using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ListItem settings interface
    /// </summary>
    public interface ICanvasItemListItemSettings
    {
        /// <summary>
        /// Get list item.
        /// </summary>
        ListItemCollection GetListItem();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, ListItemCollection listItemCollection, SessionInfo sessionInfo);
    }
}
