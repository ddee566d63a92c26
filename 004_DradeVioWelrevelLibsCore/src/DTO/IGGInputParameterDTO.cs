using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned GGInputParameter DTOs (GGInputParameterDTO_V1).
    /// </summary>
    public interface IGGInputParameterDTO : IWelrevelSerializable, IUvInputParameterDTO
    {
    }
}
