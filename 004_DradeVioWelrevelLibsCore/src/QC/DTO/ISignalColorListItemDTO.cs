using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned SignalColorListItem DTOs (SignalColorListItemDTO_V1, SignalColorListItemDTO_V2).
    /// </summary>
    public interface ISignalColorListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
