using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned NullTolerance DTOs (NullToleranceDTO_V1).
    /// </summary>
    public interface INullToleranceDTO : IWelrevelSerializable, IToleranceDTO
    {
    }
}
