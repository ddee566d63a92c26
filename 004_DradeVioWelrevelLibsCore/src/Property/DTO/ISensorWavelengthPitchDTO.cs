using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorWavelengthPitch DTOs (SensorWavelengthPitchDTO_V1).
    /// </summary>
    public interface ISensorWavelengthPitchDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
