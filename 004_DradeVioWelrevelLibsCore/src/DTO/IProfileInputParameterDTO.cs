using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ProfileInputParameter DTOs.
    /// </summary>
    public interface IProfileInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
