using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned AnnualCalibrationDate DTOs (AnnualCalibrationDateDTO_V1).
    /// </summary>
    public interface IAnnualCalibrationDateDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
