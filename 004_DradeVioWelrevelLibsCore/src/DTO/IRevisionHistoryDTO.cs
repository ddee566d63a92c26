using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned RevisionHistory DTOs (RevisionHistoryDTO_V1).
    /// </summary>
    public interface IRevisionHistoryDTO : IWelrevelSerializable, IDataHistoryDTO
    {
    }
}
