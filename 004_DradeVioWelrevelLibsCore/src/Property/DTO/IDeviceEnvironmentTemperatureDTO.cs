using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceEnvironmentTemperature DTOs (DeviceEnvironmentTemperatureDTO_V1).
    /// </summary>
    public interface IDeviceEnvironmentTemperatureDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
