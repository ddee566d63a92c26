using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned UvStandard DTOs.
    /// </summary>
    public interface IUvStandardDTO : IWelrevelSerializable
    {
    }
}
