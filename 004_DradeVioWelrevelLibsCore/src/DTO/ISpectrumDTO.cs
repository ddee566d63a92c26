using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned Spectrum DTOs (SpectrumDTO_V1).
    /// </summary>
    public interface ISpectrumDTO : IWelrevelSerializable, IBankDTO, IMeasuredDataComponentDTO
    {
    }
}
