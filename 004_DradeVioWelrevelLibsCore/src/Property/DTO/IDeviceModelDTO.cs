using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceModel DTOs (DeviceModelDTO_V1).
    /// </summary>
    public interface IDeviceModelDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
