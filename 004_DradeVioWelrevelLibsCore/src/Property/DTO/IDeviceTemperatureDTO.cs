using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceTemperature DTOs (DeviceTemperatureDTO_V1).
    /// </summary>
    public interface IDeviceTemperatureDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
