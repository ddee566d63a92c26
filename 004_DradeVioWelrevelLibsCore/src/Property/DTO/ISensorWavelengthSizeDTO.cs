using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorWavelengthSize DTOs (SensorWavelengthSizeDTO_V1).
    /// </summary>
    public interface ISensorWavelengthSizeDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
