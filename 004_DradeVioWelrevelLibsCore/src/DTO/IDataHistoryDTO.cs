using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DataHistory DTOs.
    /// </summary>
    public interface IDataHistoryDTO : IWelrevelSerializable
    {
    }
}
