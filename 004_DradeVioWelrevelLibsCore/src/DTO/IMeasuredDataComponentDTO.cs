using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredDataComponent DTOs.
    /// </summary>
    public interface IMeasuredDataComponentDTO : IWelrevelSerializable
    {
    }
}
