using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorXYZ DTOs (ColorXYZDTO_V1, ColorXYZDTO_V2, ColorXYZDTO_V3).
    /// </summary>
    public interface IColorXYZDTO : IWelrevelSerializable, IBankDTO, IMeasuredColorBaseDTO, IMeasuredDataComponentDTO
    {
    }
}
