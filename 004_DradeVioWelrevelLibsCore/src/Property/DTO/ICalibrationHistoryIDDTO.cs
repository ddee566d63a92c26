using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned CalibrationHistoryID DTOs (CalibrationHistoryIDDTO_V1).
    /// </summary>
    public interface ICalibrationHistoryIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
