using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceEnvironmentHumidity DTOs (DeviceEnvironmentHumidityDTO_V1).
    /// </summary>
    public interface IDeviceEnvironmentHumidityDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
