using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned TargetNameListItem DTOs.
    /// </summary>
    public interface ITargetNameListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
