using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned TintInputParameter DTOs (TintInputParameterDTO_V1).
    /// </summary>
    public interface ITintInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
