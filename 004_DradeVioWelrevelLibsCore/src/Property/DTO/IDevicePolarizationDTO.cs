using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DevicePolarization DTOs (DevicePolarizationDTO_V1).
    /// </summary>
    public interface IDevicePolarizationDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
