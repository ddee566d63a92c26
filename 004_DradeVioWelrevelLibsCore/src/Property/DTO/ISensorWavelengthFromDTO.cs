using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorWavelengthFrom DTOs (SensorWavelengthFromDTO_V1).
    /// </summary>
    public interface ISensorWavelengthFromDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
