using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned PhysicalPropertyMeasurement DTOs.
    /// </summary>
    public interface IPhysicalPropertyMeasurementDTO : IWelrevelSerializable, IMeasuredColorBaseDTO
    {
    }
}
