using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UserCalibrationPlateID DTOs (UserCalibrationPlateIDDTO_V1).
    /// </summary>
    public interface IUserCalibrationPlateIDDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
