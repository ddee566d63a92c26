using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Tolerance DTOs.
    /// </summary>
    public interface IToleranceDTO : IWelrevelSerializable
    {
    }
}
