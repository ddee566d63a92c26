using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceManufacture DTOs (DeviceManufactureDTO_V1).
    /// </summary>
    public interface IDeviceManufactureDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
