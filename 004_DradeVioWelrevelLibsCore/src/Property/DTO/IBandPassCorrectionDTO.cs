using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned BandPassCorrection DTOs (BandPassCorrectionDTO_V1).
    /// </summary>
    public interface IBandPassCorrectionDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
