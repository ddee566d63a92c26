using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UvInputParameter DTOs.
    /// </summary>
    public interface IUvInputParameterDTO : IWelrevelSerializable
    {
    }
}
