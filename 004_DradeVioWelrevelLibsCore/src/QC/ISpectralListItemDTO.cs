using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned SpectralListItem DTOs (SpectralListItemDTO_V1).
    /// </summary>
    public interface ISpectralListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
