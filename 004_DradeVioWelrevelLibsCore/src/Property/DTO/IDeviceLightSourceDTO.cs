using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceLightSource DTOs (DeviceLightSourceDTO_V1).
    /// </summary>
    public interface IDeviceLightSourceDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
