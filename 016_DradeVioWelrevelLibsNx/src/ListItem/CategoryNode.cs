using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Category tree leaf: one category, shown by its translated name.
    /// </summary>
    public class CategoryNode : ICategoryNode
    {
        /// <summary>
        /// Creates the node; a null or empty name gives an empty DispString.
        /// </summary>
        /// <param name="id">Category Id</param>
        /// <param name="name">Category name (resource ID)</param>
        public CategoryNode(long id, string name)
        {
            this.Id = id;
            this.DispString = string.IsNullOrEmpty(name) ? string.Empty : TheGlobalization.Default.T((IDString)name);
            this.Children = new List<ICategoryNode>();
        }

        /// <summary>
        /// DispString
        /// </summary>
        public string DispString { get; }

        /// <summary>
        /// Category Id
        /// </summary>
        public long Id { get; }

        /// <summary>
        /// Childrens
        /// </summary>
        public IList<ICategoryNode> Children { get; set; }
    }
}
