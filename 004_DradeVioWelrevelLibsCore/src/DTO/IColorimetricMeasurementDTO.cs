using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorimetricMeasurement DTOs.
    /// </summary>
    public interface IColorimetricMeasurementDTO : IWelrevelSerializable
    {
    }
}
