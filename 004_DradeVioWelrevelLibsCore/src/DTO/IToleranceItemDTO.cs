using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ToleranceItem DTOs (ToleranceItemDTO_V1).
    /// </summary>
    public interface IToleranceItemDTO : IWelrevelSerializable
    {
    }
}
