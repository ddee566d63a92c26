using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned CalibrationHistories DTOs (CalibrationHistoriesDTO_V1).
    /// </summary>
    public interface ICalibrationHistoriesDTO : IWelrevelSerializable
    {
    }
}
