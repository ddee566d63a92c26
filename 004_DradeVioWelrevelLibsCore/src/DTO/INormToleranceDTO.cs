using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned NormTolerance DTOs (NormToleranceDTO_V1).
    /// </summary>
    public interface INormToleranceDTO : IWelrevelSerializable, IToleranceDTO
    {
    }
}
