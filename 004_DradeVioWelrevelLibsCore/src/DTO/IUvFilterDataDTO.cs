using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UvFilterData DTOs.
    /// </summary>
    public interface IUvFilterDataDTO : IWelrevelSerializable
    {
    }
}
