using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned UserDefInfoListItem DTOs (UserDefInfoListItemDTO_V1, UserDefInfoListItemDTO_V2).
    /// </summary>
    public interface IUserDefInfoListItemDTO : IWelrevelSerializable, IListItemDTO
    {
    }
}
