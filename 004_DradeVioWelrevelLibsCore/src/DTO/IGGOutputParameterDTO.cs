using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned GGOutputParameter DTOs (GGOutputParameterDTO_V1).
    /// </summary>
    public interface IGGOutputParameterDTO : IWelrevelSerializable
    {
    }
}
