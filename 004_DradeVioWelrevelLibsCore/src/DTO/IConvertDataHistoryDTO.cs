using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ConvertDataHistory DTOs (ConvertDataHistoryDTO_V1).
    /// </summary>
    public interface IConvertDataHistoryDTO : IWelrevelSerializable, IDataHistoryDTO
    {
    }
}
