using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceSerial DTOs (DeviceSerialDTO_V1).
    /// </summary>
    public interface IDeviceSerialDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
