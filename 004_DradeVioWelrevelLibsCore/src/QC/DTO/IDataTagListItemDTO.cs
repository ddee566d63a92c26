using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned DataTagListItem DTOs.
    /// </summary>
    public interface IDataTagListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
