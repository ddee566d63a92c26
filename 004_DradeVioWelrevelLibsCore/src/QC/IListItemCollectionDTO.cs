using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned ListItemCollection DTOs (ListItemCollectionDTO_V1).
    /// </summary>
    public interface IListItemCollectionDTO : IWelrevelSerializable
    {
    }
}
