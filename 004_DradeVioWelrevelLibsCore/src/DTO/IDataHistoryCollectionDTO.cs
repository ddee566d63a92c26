using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataHistoryCollection DTOs (DataHistoryCollectionDTO_V1).
    /// </summary>
    public interface IDataHistoryCollectionDTO : IWelrevelSerializable
    {
    }
}
