using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ToleranceWarningItem DTOs (ToleranceWarningItemDTO_V1).
    /// </summary>
    public interface IToleranceWarningItemDTO : IWelrevelSerializable
    {
    }
}
