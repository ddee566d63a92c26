using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned EllipseTolerance DTOs (EllipseToleranceDTO_V1).
    /// </summary>
    public interface IEllipseToleranceDTO : IWelrevelSerializable, IToleranceDTO
    {
    }
}
