using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorGloss DTOs (ColorGlossDTO_V1, ColorGlossDTO_V2).
    /// </summary>
    public interface IColorGlossDTO : IWelrevelSerializable, IMeasuredColorBaseDTO, IMeasuredDataComponentDTO, IPhysicalPropertyMeasurementDTO
    {
    }
}
