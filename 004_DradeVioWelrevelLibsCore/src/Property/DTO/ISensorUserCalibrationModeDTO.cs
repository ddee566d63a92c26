using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned SensorUserCalibrationMode DTOs (SensorUserCalibrationModeDTO_V1).
    /// </summary>
    public interface ISensorUserCalibrationModeDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
