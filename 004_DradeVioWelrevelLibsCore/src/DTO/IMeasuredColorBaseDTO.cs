using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredColorBase DTOs (MeasuredColorBaseDTO_V1, MeasuredColorBaseDTO_V2).
    /// </summary>
    public interface IMeasuredColorBaseDTO : IWelrevelSerializable
    {
    }
}
