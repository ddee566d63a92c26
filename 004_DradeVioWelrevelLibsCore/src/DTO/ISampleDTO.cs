using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Sample DTOs.
    /// </summary>
    public interface ISampleDTO : IWelrevelSerializable
    {
    }
}
