using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UvResultData DTOs (UvResultDataDTO_V2).
    /// </summary>
    public interface IUvResultDataDTO : IWelrevelSerializable
    {
    }
}
