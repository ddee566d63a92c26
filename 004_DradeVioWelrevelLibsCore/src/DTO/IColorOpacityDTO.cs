using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorOpacity DTOs (ColorOpacityDTO_V1, ColorOpacityDTO_V2).
    /// </summary>
    public interface IColorOpacityDTO : IWelrevelSerializable, IMeasuredColorBaseDTO, IMeasuredDataComponentDTO, IPhysicalPropertyMeasurementDTO
    {
    }
}
