using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Colorimetric DTOs (ColorimetricDTO_V1, ColorimetricDTO_V2, ColorimetricDTO_V3).
    /// </summary>
    public interface IColorimetricDTO : IWelrevelSerializable, IBankDTO, IColorimetricMeasurementDTO, IMeasuredColorBaseDTO, IMeasuredDataComponentDTO
    {
    }
}
