using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned NullUvFilterData DTOs (NullUvFilterDataDTO_V1).
    /// </summary>
    public interface INullUvFilterDataDTO : IWelrevelSerializable, IUvFilterDataDTO
    {
    }
}
