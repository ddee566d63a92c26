using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned WITintInputParameter DTOs (WITintInputParameterDTO_V1).
    /// </summary>
    public interface IWITintInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
