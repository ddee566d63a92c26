using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredData DTOs (MeasuredDataDTO_V1, MeasuredDataDTO_V2, MeasuredDataDTO_V3).
    /// </summary>
    public interface IMeasuredDataDTO : IWelrevelSerializable
    {
    }
}
