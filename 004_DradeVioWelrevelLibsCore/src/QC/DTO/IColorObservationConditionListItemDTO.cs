using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorObservationConditionListItem DTOs.
    /// </summary>
    public interface IColorObservationConditionListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
