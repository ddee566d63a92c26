using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned PhysicalListItem DTOs (PhysicalListItemDTO_V1, PhysicalListItemDTO_V2).
    /// </summary>
    public interface IPhysicalListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
