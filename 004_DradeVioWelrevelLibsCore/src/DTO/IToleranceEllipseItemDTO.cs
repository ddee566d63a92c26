using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ToleranceEllipseItem DTOs (ToleranceEllipseItemDTO_V1, ToleranceEllipseItemDTO_V2).
    /// </summary>
    public interface IToleranceEllipseItemDTO : IWelrevelSerializable
    {
    }
}
