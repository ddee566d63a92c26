using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned ListItemUserDefinedInfoItem DTOs (ListItemUserDefinedInfoItemDTO_V1).
    /// </summary>
    public interface IListItemUserDefinedInfoItemDTO : IWelrevelSerializable, ISearchUserDefinedInfoItemDTO
    {
    }
}
