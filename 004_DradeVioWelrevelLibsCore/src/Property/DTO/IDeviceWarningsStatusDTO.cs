using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceWarningsStatus DTOs (DeviceWarningsStatusDTO_V1).
    /// </summary>
    public interface IDeviceWarningsStatusDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
