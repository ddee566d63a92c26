using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Wavelength DTOs (WavelengthDTO_V1).
    /// </summary>
    public interface IWavelengthDTO : IWelrevelSerializable
    {
    }
}
