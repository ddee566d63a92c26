using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UvAdjustCoefData DTOs.
    /// </summary>
    public interface IUvAdjustCoefDataDTO : IWelrevelSerializable
    {
    }
}
