using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UVCalibrationDataID DTOs (UVCalibrationDataIDDTO_V1).
    /// </summary>
    public interface IUVCalibrationDataIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
