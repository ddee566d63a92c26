using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Node in a category tree; Children is settable, so the tree can be rebuilt in place.
    /// </summary>
    public interface ICategoryNode
    {
        /// <summary>
        /// DispString
        /// </summary>
        string DispString { get; }

        /// <summary>
        /// Category Id
        /// </summary>
        long Id { get; }

        /// <summary>
        /// Childrens
        /// </summary>
        IList<ICategoryNode> Children { get; set; }
    }
}
