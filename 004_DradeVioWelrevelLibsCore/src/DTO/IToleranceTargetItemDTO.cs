using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ToleranceTargetItem DTOs (ToleranceTargetItemDTO_V1).
    /// </summary>
    public interface IToleranceTargetItemDTO : IWelrevelSerializable
    {
    }
}
