using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataAveragedHistory DTOs (DataAveragedHistoryDTO_V1).
    /// </summary>
    public interface IDataAveragedHistoryDTO : IWelrevelSerializable, IDataHistoryDTO
    {
    }
}
