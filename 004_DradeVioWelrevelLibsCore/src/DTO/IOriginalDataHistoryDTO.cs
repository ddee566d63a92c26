using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned OriginalDataHistory DTOs (OriginalDataHistoryDTO_V1).
    /// </summary>
    public interface IOriginalDataHistoryDTO : IWelrevelSerializable, IDataHistoryDTO
    {
    }
}
