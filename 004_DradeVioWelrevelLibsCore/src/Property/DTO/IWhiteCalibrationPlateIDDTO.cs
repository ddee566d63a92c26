using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned WhiteCalibrationPlateID DTOs (WhiteCalibrationPlateIDDTO_V1).
    /// </summary>
    public interface IWhiteCalibrationPlateIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
