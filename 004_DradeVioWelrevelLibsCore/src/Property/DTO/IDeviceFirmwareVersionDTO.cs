using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceFirmwareVersion DTOs (DeviceFirmwareVersionDTO_V1).
    /// </summary>
    public interface IDeviceFirmwareVersionDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
