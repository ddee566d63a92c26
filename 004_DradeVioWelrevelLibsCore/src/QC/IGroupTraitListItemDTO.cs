using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned GroupTraitListItem DTOs (GroupTraitListItemDTO_V1, GroupTraitListItemDTO_V2).
    /// </summary>
    public interface IGroupTraitListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
