using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned MeasurementMethod DTOs (MeasurementMethodDTO_V1).
    /// </summary>
    public interface IMeasurementMethodDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
