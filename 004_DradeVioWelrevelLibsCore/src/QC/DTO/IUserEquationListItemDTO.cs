using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserEquationListItem DTOs (UserEquationListItemDTO_V1).
    /// </summary>
    public interface IUserEquationListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
