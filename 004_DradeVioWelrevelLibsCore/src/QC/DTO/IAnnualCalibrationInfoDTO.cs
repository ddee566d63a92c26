using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned AnnualCalibrationInfo DTOs (AnnualCalibrationInfoDTO_V1).
    /// </summary>
    public interface IAnnualCalibrationInfoDTO : IWelrevelSerializable
    {
    }
}
