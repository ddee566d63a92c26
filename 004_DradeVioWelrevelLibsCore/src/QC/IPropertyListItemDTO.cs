using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned PropertyListItem DTOs (PropertyListItemDTO_V1, PropertyListItemDTO_V2).
    /// </summary>
    public interface IPropertyListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
