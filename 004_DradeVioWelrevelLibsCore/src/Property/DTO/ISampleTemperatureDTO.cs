using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SampleTemperature DTOs (SampleTemperatureDTO_V1).
    /// </summary>
    public interface ISampleTemperatureDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
