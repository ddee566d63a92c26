using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceClass DTOs (DeviceClassDTO_V1).
    /// </summary>
    public interface IDeviceClassDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
