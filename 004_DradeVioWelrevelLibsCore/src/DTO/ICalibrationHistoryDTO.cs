using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned CalibrationHistory DTOs (CalibrationHistoryDTO_V2, CalibrationHistoryDTO_V3).
    /// </summary>
    public interface ICalibrationHistoryDTO : IWelrevelSerializable
    {
    }
}
