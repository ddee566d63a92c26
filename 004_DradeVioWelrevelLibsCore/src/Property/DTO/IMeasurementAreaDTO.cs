using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasurementArea DTOs (MeasurementAreaDTO_V1).
    /// </summary>
    public interface IMeasurementAreaDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
