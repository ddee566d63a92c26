using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UpperLowerTolerance DTOs (UpperLowerToleranceDTO_V1, UpperLowerToleranceDTO_V2).
    /// </summary>
    public interface IUpperLowerToleranceDTO : IWelrevelSerializable, IToleranceDTO
    {
    }
}
