using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned GlossCalibrationPlateID DTOs (GlossCalibrationPlateIDDTO_V1).
    /// </summary>
    public interface IGlossCalibrationPlateIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
