using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned ColorListItem DTOs (ColorListItemDTO_V1, ColorListItemDTO_V2).
    /// </summary>
    public interface IColorListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
