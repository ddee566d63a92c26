using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned DeviceIdentifiler DTOs.
    /// </summary>
    public interface IDeviceIdentifilerDTO : IWelrevelSerializable
    {
    }
}
