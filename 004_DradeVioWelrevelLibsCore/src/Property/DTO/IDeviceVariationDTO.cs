using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceVariation DTOs (DeviceVariationDTO_V1).
    /// </summary>
    public interface IDeviceVariationDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
