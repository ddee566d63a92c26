using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned AnnualCalibrationID DTOs (AnnualCalibrationIDDTO_V1).
    /// </summary>
    public interface IAnnualCalibrationIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
