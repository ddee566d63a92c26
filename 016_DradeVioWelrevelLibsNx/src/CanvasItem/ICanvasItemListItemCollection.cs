using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ListItemCollection interface
    /// </summary>
    public interface ICanvasItemListItemCollection
        {
        /// <summary>
        /// Anal items.
        /// </summary>
        ListItemCollection ListItemCollection { get; set; }

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
