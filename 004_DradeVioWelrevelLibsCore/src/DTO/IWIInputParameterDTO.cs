using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned WIInputParameter DTOs (WIInputParameterDTO_V1).
    /// </summary>
    public interface IWIInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
