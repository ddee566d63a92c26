using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned KsListItem DTOs (KsListItemDTO_V1, KsListItemDTO_V2).
    /// </summary>
    public interface IKsListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
