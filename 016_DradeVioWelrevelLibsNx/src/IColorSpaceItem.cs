using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Interface for ColorSpaceItem
    /// </summary>
    public interface IColorSpaceItem
    {
        /// <summary>
        /// Value exists or not.
        /// </summary>
        bool HasValue { get; }

        /// <summary>
        /// Parameter of difference equation.
        /// </summary>
        double Parameter { get; set; }

        /// <summary>
        /// Group trait of this object
        /// </summary>
        GroupTrait GroupTrait { get; }

        /// <summary>
        /// Base list item of this object.
        /// </summary>
        IListItem ListItem { get; }
    }
}
