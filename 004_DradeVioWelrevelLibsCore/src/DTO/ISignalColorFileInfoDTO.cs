using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned SignalColorFileInfo DTOs.
    /// </summary>
    public interface ISignalColorFileInfoDTO : IWelrevelSerializable
    {
    }
}
