using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Listitem user base interface
    /// It can be user in reordering list.
    /// </summary>
    public interface IListItemUserCanvasItem
    {
        /// <summary>
        /// Get list items.
        /// </summary>
        IEnumerable<IListItem> ListItems { get; }
    }
}
