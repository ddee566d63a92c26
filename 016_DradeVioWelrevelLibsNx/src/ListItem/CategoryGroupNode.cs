namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Category tree group: a major category whose children are its middle categories.
    /// </summary>
    public class CategoryGroupNode : CategoryNode
    {
        /// <summary>
        /// Creates the group node with no children yet.
        /// </summary>
        /// <param name="id">Category Id</param>
        /// <param name="name">Category name (resource ID)</param>
        public CategoryGroupNode(long id, string name)
            : base(id, name)
        {
        }
    }
}
