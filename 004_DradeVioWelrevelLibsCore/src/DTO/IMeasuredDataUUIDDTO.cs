using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasuredDataUUID DTOs (MeasuredDataUUIDDTO_V1).
    /// </summary>
    public interface IMeasuredDataUUIDDTO : IWelrevelSerializable
    {
    }
}
